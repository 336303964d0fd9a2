/*
 * Serves a client's latest training routine to the browser for download. Page_Load checks that the
 * id and cli query values match the logged-in client and copies them into Session["idGym"] and
 * Session["idCliente"]. It then emits the latest routine's key as window.idRutina. Client script
 * passes that key to the CargarInformacionRutina page method, which returns the routine, its
 * exercises, objectives, media and client name as one object. ImagenABase64 and LogoABase64 turn
 * image files under ~/images into Base64 strings, and the page methods read the session values
 * Page_Load sets.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.PlanEntrenamiento
{
    public partial class Cliente_PlanEntrenamiento_DescargaEntrenamiento : System.Web.UI.Page
    {
        public string mailCliente { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession cliente = (ObjSession)Session["Cliente"];
                // The session values are overwritten only when both query values equal the
                // logged-in client's gym code and identification; otherwise the idGym and
                // idCliente already in session are used below.
                if (this.Page.Request.QueryString["id"] != null && this.Page.Request.QueryString["cli"] != null && cliente != null
                    && this.Page.Request.QueryString["id"] == cliente.cdgimnasio.ToString() && this.Page.Request.QueryString["cli"] == cliente.IdentificacionUsuario) {

                    Session["idGym"] = this.Page.Request.QueryString["id"].ToString();
                    Session["idCliente"] = this.Page.Request.QueryString["cli"].ToString();
                }


                //Verifica si existe alguna rutina creada para el cliente
                RutinasClientesBll _clsRutinasClientes = new RutinasClientesBll();
                RutinaXObjetivoClienteBll _clsRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll();
                // If Session["idCliente"] was never set, the ToString call throws, and the catch
                // shows the message instead of emitting a routine id.
                tblRutinasClientes _ultimaRutina = _clsRutinasClientes.ConsultarUltimaRutinaCliente(Session["idCliente"].ToString(), Convert.ToInt32(Session["idGym"]));
                // "0" tells the client script that the latest-routine lookup found nothing.
                string idRutina = _ultimaRutina == null ? "0" : _ultimaRutina.intPKRutina.ToString();

                // The id is written into the script as a bare numeric literal, e.g.
                // window.idRutina = 57;.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Rutina", "javascript:window.idRutina = " + idRutina + ";", true);
            }
            catch (Exception Ex)
            {
                MostrarMensajeError(Ex.Message);
            }
        }

        private void MostrarMensajeError(string mensaje)
        {
            ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:MostrarError('"+mensaje+"');", true);
        }


        /// <summary>
        /// A static page method called from client script; its only state is what Page_Load left in
        /// HttpContext.Current.Session.
        /// </summary>
        [WebMethod]
        public static object CargarInformacionRutina(int idRutina)
        {
            ClientesBll _clsClientesBll = new ClientesBll();
            RutinasClientesBll _clsRutinasClientes = new RutinasClientesBll();
            RutinaEjercicioClienteBll _clsRutinaEjercicioCliente = new RutinaEjercicioClienteBll();
            RutinaXObjetivoClienteBll _clsRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll();
            ObjetivosBll _clsObjetivos = new ObjetivosBll();
            EjerciciosBll _clsEjercicios = new EjerciciosBll();
            tblRutinasClientes _ultimaRutina = _clsRutinasClientes.ConsultarUltimaRutinaCliente(HttpContext.Current.Session["idCliente"].ToString(), Convert.ToInt32(HttpContext.Current.Session["idGym"]));
            // Only the client's latest routine can be loaded: any other id, or a client with no
            // routine, gets null.
            if (_ultimaRutina == null || _ultimaRutina.intPKRutina != idRutina)
                return null;
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente> listadoRutinaEjercicios = _clsRutinaEjercicioCliente.ObtenerEjerciciosPorRutina(idRutina);
            // These are the objective ids linked to this routine; the next line loads every active
            // objective of the gym, so the client can show names for those ids.
            List<int> listadoObjetivos = _clsRutinaXObjetivoCliente.ConsultarIdsRutinasXObjetivos(idRutina);
            List<tblObjetivos> objetivos = _clsObjetivos.ObtenerObjetivosActivos(Convert.ToInt32(HttpContext.Current.Session["idGym"]));

            // Exercise ids are collected without repeats, so media is fetched once per exercise
            // even when it appears on several rows; e.g. rows for exercises 4, 9, 4 give [4, 9].
            List<int> idEjercicios = new List<int>();

            var listadoEjercicios = new List<object>();

            foreach (RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente ejercicio in listadoRutinaEjercicios)
            {
                if (!idEjercicios.Contains(ejercicio.ejercicio.intFKEjercicio))
                {
                    idEjercicios.Add(ejercicio.ejercicio.intFKEjercicio);
                }

                // Every routine row is kept, repeats included; only idEjercicios is deduplicated.
                listadoEjercicios.Add(new
                {
                    idRutinaEjercicio = ejercicio.ejercicio.intPKRutinaEjercicio,
                    idRutina = idRutina,
                    idEjercicio = ejercicio.ejercicio.intFKEjercicio,
                    tipoEjercicio = ejercicio.ejercicio.intFKTipoEjercicio,
                    idEmpresa = ejercicio.ejercicio.intEmpresa,
                    intDia = ejercicio.ejercicio.intDia,
                    intSecuencia = ejercicio.ejercicio.intSecuencia,
                    intCircuito = ejercicio.ejercicio.intCircuito,
                    intTiempo = ejercicio.ejercicio.intTiempo,
                    intIntensidad = ejercicio.ejercicio.strIntensidad,
                    intPulso = ejercicio.ejercicio.intPulso,
                    intSeries = ejercicio.ejercicio.intSeries,
                    intRepeticiones = ejercicio.ejercicio.intRepeticiones,
                    intCarga = ejercicio.ejercicio.intCarga,
                    floPeso = ejercicio.ejercicio.floPeso,
                    intVelocidad = ejercicio.ejercicio.intVelocidad,
                    intDescanso = ejercicio.ejercicio.intDescanso,
                    nombreTipoEjercicio = ejercicio.nombreTipoEjercicio,
                    nombreEjercicio = ejercicio.nombreEjercicio,
                    idGrupoMuscular = ejercicio.idGrupoMuscular,
                    nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                });
            }

            var imagenesVideos = _clsEjercicios.ObtenerImagenesYVideos(idEjercicios);

            var listadoObjetivosN = new List<object>();

            foreach (var objetivo in objetivos)
            {
                listadoObjetivosN.Add(new
                {
                    idObjetivo = objetivo.intPkObjetivo,
                    nombre = objetivo.strDescripcion
                });
            }
            // The client is looked up by the routine's own identification within the session gym,
            // and the name joins given names and both surnames with spaces.
            var cliente = _clsClientesBll.GetClienteByIdentificacionYGym(_ultimaRutina.strIdentificacionCliente, Convert.ToInt32(HttpContext.Current.Session["idGym"]));

            // idSerie and estado are fixed at 0 and true rather than read from the routine.
            var info = new
            {
                rutina = new {
                    idRutina = _ultimaRutina.intPKRutina,
                    nombre = _ultimaRutina.strDescripcion,
                    tipo = _ultimaRutina.strCiclo,
                    idSerie = 0,
                    dias = _ultimaRutina.intDiasRutina,
                    estado = true,
                    idEmpresa = _ultimaRutina.intEmpresa,
                    idTipoRutina = _ultimaRutina.intTipoRutina,
                    objetivos = listadoObjetivos,
                    Comentarios = _ultimaRutina.strComentarios,
                    fechaV = _ultimaRutina.datVigencia,
                    ejercicios = listadoEjercicios
                },
                objetivos = listadoObjetivosN,
                imagenesVideos = imagenesVideos,
                cliente = new {
                    identificacion = cliente.cli_identifi,
                    nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido,
                }
            };
            return info;
        }

        /// <summary>
        /// Resolves a virtual or relative URL to a physical path; a relative URL is resolved
        /// against the current request's folder.
        /// </summary>
        public static string URLImagenARutaAbsoluta(string urlImagen)
        {
            return HttpContext.Current.Server.MapPath(urlImagen);
        }

        /// <summary>
        /// Both paths go through Path.GetFullPath before the prefix test, so ".." segments collapse
        /// first; e.g. with images at C:\site\images\, C:\site\images\..\web.config becomes
        /// C:\site\web.config and is rejected.
        /// </summary>
        private static bool EstaDentroDeImagenes(string rutaAbsoluta)
        {
            // The trailing separator stops a sibling folder such as C:\site\images2 from matching
            // the prefix C:\site\images.
            string carpetaImagenes = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/images")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(rutaAbsoluta).StartsWith(carpetaImagenes, StringComparison.OrdinalIgnoreCase);
        }

        [WebMethod]
        public static string ImagenABase64(string urlImagen, bool encabezado, bool modoCliente)
        {
            // The literal "_logo" stands in for the current gym's logo path.
            if (String.IsNullOrEmpty(urlImagen))
                return "";
            else if (urlImagen == "_logo")
                return LogoABase64(encabezado, modoCliente);
            else
            {
                string rutaAbsolutaImagen = URLImagenARutaAbsoluta(urlImagen);
                // A file outside ~/images or missing from disk gives an empty string, the same
                // result as an empty URL.
                if (!EstaDentroDeImagenes(rutaAbsolutaImagen) || !File.Exists(rutaAbsolutaImagen))
                {
                    return "";
                }
                else
                {
                    // The extension without its dot becomes the MIME subtype; e.g. logo.png yields
                    // "png" and a result starting "data:image/png;base64,".
                    string extension = new FileInfo(rutaAbsolutaImagen).Extension.Substring(1).ToString();
                    string base64Result = Convert.ToBase64String(File.ReadAllBytes(rutaAbsolutaImagen));
                    if (encabezado)
                    {
                        base64Result = "data:image/" + extension + ";base64," + base64Result;
                    }
                    return base64Result;
                }
            }
        }

        /// <summary>
        /// Loads the logo of the gym in Session["idGym"] and passes it through ImagenABase64, so
        /// the same folder and existence checks apply. A missing gym or an empty logo URL gives "".
        /// </summary>
        [WebMethod]
        public static string LogoABase64(bool encabezado, bool modoCliente) //modoCliente - false: modo Empleado
        {
            var GymBll = new GimnasioBll();
            var session = new ObjSession();

            string tipoUsuario = modoCliente ? "Cliente" : "Empleado";

            session = (ObjSession)HttpContext.Current.Session[tipoUsuario];

            var _gym = GymBll.GetGymById(Convert.ToInt32(HttpContext.Current.Session["idGym"]));
            if (_gym == null)
                return "";
            else
            {
                var logoURL = _gym.url_imagen;
                
                // From the page's folder, ../../ reaches the site root, so the path points into
                // images/Gimnasios.
                if (String.IsNullOrEmpty(logoURL))
                    return "";
                else
                    return ImagenABase64("../../images/Gimnasios/" + logoURL, encabezado, modoCliente);
            }

        }
    }
}
