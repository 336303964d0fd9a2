/*
 * Shows a logged-in client's training plan, with the gym and identification taken from the Cliente
 * session object. Page_Load redirects to login when there is no session; otherwise it writes the
 * latest routine id, or 0, to window.idRutina. The CargarInformacionRutina page method returns
 * that routine with its exercises, objectives, media and client name, and refuses any other id.
 * btEnviarCorreo_Click records a mail entry and emails the client a link to download the routine,
 * reporting the outcome through the client-side abrirError function.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Cliente.PlanEntrenamiento
{
    public partial class Cliente_PlanEntrenamiento_PlanEntrenamiento : System.Web.UI.Page
    {
        /// <summary>
        /// This property is static, so one value is shared by every request and user of the
        /// application. Each successful Page_Load overwrites it with the current client's email.
        /// </summary>
        public static string mailCliente { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // Redirect with false does not end the response, so the return is what stops
                    // the rest of Page_Load from running.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                var objSession = new ObjSession();
                // A Cliente entry that is not an ObjSession makes this cast throw, and the catch
                // shows the error.
                objSession = (ObjSession)Session["Cliente"];

                //Verifica si existe alguna rutina creada para el cliente logueado
                RutinasClientesBll _clsRutinasClientes = new RutinasClientesBll();
                RutinaXObjetivoClienteBll _clsRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll();
                tblRutinasClientes _ultimaRutina = _clsRutinasClientes.ConsultarUltimaRutinaCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                string idRutina = _ultimaRutina == null ? "0" : _ultimaRutina.intPKRutina.ToString();

                // The id is written as an unquoted number, e.g. window.idRutina = 42; or 0 when
                // the client has no routine.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Rutina", "javascript:window.idRutina = " + idRutina + ";", true);
                mailCliente = objSession.CorreoUsuario;
            }
            catch (Exception Ex)
            {
                MostrarMensajeError(Ex.Message);
            }
        }

        /// <summary>
        /// The message is placed between single quotes in a client-side MostrarError call that runs
        /// as a startup script.
        /// </summary>
        private void MostrarMensajeError(string mensaje)
        {
            ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:MostrarError('"+mensaje+"');", true);
        }


        /// <summary>
        /// Page method that returns a JSON-serialized anonymous object. The routine is looked up
        /// again from the session rather than taken from the argument. If the client has no routine
        /// or idRutina differs, UnauthorizedAccessException fails the call. Without a Cliente
        /// session, objSession is null and the lookup throws.
        /// </summary>
        [WebMethod]
        public static object CargarInformacionRutina(int idRutina)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            ClientesBll _clsClientesBll = new ClientesBll();
            RutinasClientesBll _clsRutinasClientes = new RutinasClientesBll();
            RutinaEjercicioClienteBll _clsRutinaEjercicioCliente = new RutinaEjercicioClienteBll();
            RutinaXObjetivoClienteBll _clsRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll();
            ObjetivosBll _clsObjetivos = new ObjetivosBll();
            EjerciciosBll _clsEjercicios = new EjerciciosBll();
            tblRutinasClientes _ultimaRutina = _clsRutinasClientes.ConsultarUltimaRutinaCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);
            if (_ultimaRutina == null || _ultimaRutina.intPKRutina != idRutina)
                throw new UnauthorizedAccessException();
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente> listadoRutinaEjercicios = _clsRutinaEjercicioCliente.ObtenerEjerciciosPorRutina(idRutina);
            List<int> listadoObjetivos = _clsRutinaXObjetivoCliente.ConsultarIdsRutinasXObjetivos(idRutina);
            List<tblObjetivos> objetivos = _clsObjetivos.ObtenerObjetivosActivos(objSession.cdgimnasio);

            List<int> idEjercicios = new List<int>();

            var listadoEjercicios = new List<object>();

            // Each routine row becomes one entry, while idEjercicios holds each exercise id once.
            // For example, exercise 7 on two days adds two rows but only one id for
            // ObtenerImagenesYVideos.
            foreach (RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente ejercicio in listadoRutinaEjercicios)
            {
                if (!idEjercicios.Contains(ejercicio.ejercicio.intFKEjercicio))
                {
                    idEjercicios.Add(ejercicio.ejercicio.intFKEjercicio);
                }

                // These keys are what the serialized JSON exposes. intIntensidad holds the string
                // value strIntensidad.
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

            // These are all active objectives of the gym, separate from rutina.objetivos, which
            // lists only the ids attached to this routine.
            foreach (var objetivo in objetivos)
            {
                listadoObjetivosN.Add(new
                {
                    idObjetivo = objetivo.intPkObjetivo,
                    nombre = objetivo.strDescripcion
                });
            }
            // When no client matches, the field reads inside info throw.
            var cliente = _clsClientesBll.GetClienteByIdentificacionYGym(_ultimaRutina.strIdentificacionCliente, objSession.cdgimnasio);

            // idSerie and estado are constants. nombre joins nombres and both surnames with
            // spaces, so an empty second surname leaves a trailing space.
            var info = new
            {
                rutina = new {
                    idRutina = _ultimaRutina.intPKRutina,
                    nombre = _ultimaRutina.strDescripcion,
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

        protected void btEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                var envMailbll = new EnviomailBll();
                int id = 0;
                // Without a Cliente session the user is sent to login. The return is needed
                // because a redirect with false keeps processing.
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                var objSession = new ObjSession();
                objSession = (ObjSession)Session["Cliente"];
                // The id is one past the last stored id. It is computed before Insert and passed
                // into the mail body; envMail is not given this id here.
                id = envMailbll.GetLastId() + 1;
                gim_envio_mail envMail = new gim_envio_mail();
                envMail.fecha_envio = DateTime.Now;
                envMail.tipo_envio = "Rutina Cliente";
                envMail.cdgimnasio = objSession.cdgimnasio;
                envMail.cdcliente = objSession.IdentificacionUsuario;
                envMail.activo = true;

                string cuerpo_mail = "";
                var enviomail = new EnvioMail();
                // Convert.ToInt32 gives 0 when the Id query value is absent and throws on
                // non-numeric text. The same value picks the sending gym below.
                cuerpo_mail = enviomail.Cuerpo_Correo_EnvioRutinaCliente(objSession.NombreUsuario, objSession.IdentificacionUsuario.ToString(), id, Convert.ToInt32(Request.QueryString["Id"]));
                // The record is inserted before sending, so it remains even when the send fails.
                envMailbll.Insert(envMail);
                bool envio = enviomail.Enviar_Correo_Desde_Gimnasio(Convert.ToInt32(Request.QueryString["Id"]), objSession.CorreoUsuario.ToString(), objSession.NombreGimnasio + " - Descarga tu Rutina de Entrenamiento\u200F", cuerpo_mail);
                // A false result is turned into an exception, so failures and errors share the
                // single abrirError path in the catch.
                if (envio)
                {
                    string mensaje = "Hemos enviado un e-mail a su cuenta " + objSession.CorreoUsuario.ToString() + " donde podra descargar su Rutina, es recomendable que lo haga desde Google Chrome";
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Exitoso", "javascript:abrirError('Exitoso','" + mensaje + "');", true);
                }
                else
                    throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");
            }
            catch (Exception ex)
            {
                // The exception text goes between single quotes in the client-side abrirError
                // call.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }
    }
}
