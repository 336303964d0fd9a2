/*
 * Serves the trainer's screen for running a client's training plan. On first load
 * cargarClientesRutinaVigente builds the table body of clients with a routine, each listed once,
 * into datosGrid, and the query string can preset the client, routine and day through public
 * fields. The static web methods work without a postback. cargarEjercicioClienteDia returns the
 * day's exercises as HTML plus a flag for an open entry today, insertarMarcacion writes a new
 * entry for the client, and actualizarMarcacion stamps the exit on the latest one. Each returns
 * null when there is no "Empleado" session.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_RealizarPlanEntrenamiento : System.Web.UI.Page
    {
        #region "Eventos Pagina"

        /// <summary>
        /// Public fields filled on first load. datosGrid holds the rows markup, and the others echo
        /// query parameters: cedula goes into identiInicial and planEnt into codigoRutina.
        /// </summary>
        public string datosGrid = "";
        public string identiInicial = "";
        public string nombreInicial = "";
        public string codigoRutina = "";
        public string id = "";
        public string dia = "";

        /// <summary>
        /// The grid is built before the query parameters are read, and an exception from either is
        /// caught and written to hdMensajeError.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {

                    // Without a valid session nothing is loaded and the fields stay empty.
                    if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion()) return;

                    ObjSession objsession = new ObjSession();
                    objsession = (ObjSession)Session["Empleado"];



                    cargarClientesRutinaVigente();

                    if (Request.QueryString.GetValues("id") != null)
                    {
                        id = Request.QueryString.GetValues("id")[0];
                    }
                    if (Request.QueryString.GetValues("cedula") != null)
                    {
                        identiInicial = Request.QueryString.GetValues("cedula")[0];
                    }
                    if (Request.QueryString.GetValues("nombre") != null)
                    {
                        nombreInicial = Request.QueryString.GetValues("nombre")[0];
                    }
                    if (Request.QueryString.GetValues("planEnt") != null)
                    {
                        codigoRutina = Request.QueryString.GetValues("planEnt")[0];
                    }

                    if (Request.QueryString.GetValues("Dia") != null)
                    {
                        dia = Request.QueryString.GetValues("Dia")[0];
                    }

                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion

        #region "Metodos"

        /// <summary>
        /// Builds one table row per client from the gym's routines. A client found in several
        /// routines keeps only the first one met, and that routine's intPKRutina goes into data-id.
        /// </summary>
        public void cargarClientesRutinaVigente()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            string printCli = "";
            datosGrid = "<tbody>";


            RutinasClientesBll objRutinasClientesBll = new RutinasClientesBll(objsession.cdgimnasio);
            List<RutinasClientesBll.ResultadoRutinasClientes> lstRutinasClientes =
                objRutinasClientesBll.ConsultarRutinas(objsession.cdgimnasio);

            var lstEstados = new List<Object>();

            foreach (RutinasClientesBll.ResultadoRutinasClientes objResRutinasClientes in lstRutinasClientes)
            {
                // printCli collects identifications as "id, " text. Prefixing ", " and searching
                // for ", id, " matches whole entries only: with printCli "123, 456, ", the search
                // for ", 45, " in ", 123, 456, " fails, so 45 is still added.
                if ((", " + printCli).IndexOf(", " + objResRutinasClientes.cliente.cli_identifi + ", ", StringComparison.Ordinal) < 0)
                {
                    // The shown name and identification are HTML-encoded; the routine key is a
                    // number placed in the attribute directly.
                    string txt = "<tr data-id='" + objResRutinasClientes.rutina.intPKRutina + "'>" +
                                      "<td>" + HttpUtility.HtmlEncode(objResRutinasClientes.cliente.cli_nombres + " " + objResRutinasClientes.cliente.cli_primer_apellido + " " + objResRutinasClientes.cliente.cli_segundo_apellido + "-" + objResRutinasClientes.cliente.cli_identifi) + "</td>" +
                                      "</tr>";
                    datosGrid = datosGrid + txt;
                    printCli = printCli + objResRutinasClientes.cliente.cli_identifi + ", ";
                }
            }
            datosGrid = datosGrid + "</tbody>";
        }


        /// <summary>
        /// Returns the exercises of routine rutina on day dia as HTML, grouped under a heading per
        /// exercise type, followed by "!!!" and a flag. dia must be numeric. The flag is "1" only
        /// when the client's latest entry is dated today and has an empty second element; every
        /// other case gives "0", including no entries at all.
        /// </summary>
        [WebMethod]
        public static string cargarEjercicioClienteDia(string dia, string identificacion, int rutina)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                return null;
            string strEjercicios = "<div id='ejercicios'>";
            // tipoEjer starts at 0, so the first exercise opens a heading unless its own type is
            // 0.
            int tipoEjer = 0;



            RutinaEjercicioClienteBll objRutinaEjercicioClienteBll;
            objRutinaEjercicioClienteBll = new RutinaEjercicioClienteBll(objsession.cdgimnasio);
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto> listRutinaEjercicioClienteFoto = objRutinaEjercicioClienteBll.ObtenerEjerciciosPorRutinaFoto(rutina, int.Parse(dia));


            foreach (RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteFoto ejercicio in listRutinaEjercicioClienteFoto)
            {
                // A heading and list are opened whenever the type differs from the previous
                // exercise's, so a type that reappears later gets a second group.
                if (ejercicio.tipoEjer != tipoEjer)
                {
                    tipoEjer = ejercicio.tipoEjer;
                    if (strEjercicios.Length > 0)
                    {
                        strEjercicios += "</ul>";
                    }
                    strEjercicios += "<div class='row card-title'><div class='input-field col m6 s12'><h6 class='THC'>" + ejercicio.nombreTipoEjer + "</h6></div></div>" +
                                     "<ul class='collection'>";
                }

                // Each item's image calls fotoImagen with the exercise id when clicked, and the
                // picture is loaded from images/Ejercicios two folders up.
                strEjercicios +=
                                   "<li class='collection-item avatar'>" +
                                   "<img onclick='fotoImagen(" + ejercicio.rutina.intFKEjercicio + ");' src='../../images/Ejercicios/" + ejercicio.nombreArchivoFoto + "' alt='' class='circle' />" +
                                   "<span class='title'>" + ejercicio.nombreEjercicio + "</span>" +
                                   "</li>";
            }


            if (strEjercicios.Length > 0)
            {
                strEjercicios += "</ul></div>";
            }


            EntradasUsuarioBll objEntradasUsuarioBll = new EntradasUsuarioBll(objsession.cdgimnasio);
            List<string> lstIngresoSalida = objEntradasUsuarioBll.GetUltimoIngresoSalidaCliente(identificacion, objsession.cdgimnasio);
            if (lstIngresoSalida != null && lstIngresoSalida.Count > 0)
            {
                // Compares the first ten characters of the entry timestamp with today's date in
                // yyyy/MM/dd form, so the stored text must begin with the date in that layout. An
                // empty element 1 means no exit has been recorded yet.
                if (lstIngresoSalida[0].Substring(0, 10) == DateTime.Now.ToString("yyyy/MM/dd"))
                {
                    if (lstIngresoSalida[1] == "")
                    {
                        strEjercicios = strEjercicios + "!!!" + "1";
                    }
                    else
                    {
                        strEjercicios = strEjercicios + "!!!" + "0";
                    }

                }
                else
                {
                    strEjercicios = strEjercicios + "!!!" + "0";
                }
            }
            else
            {
                strEjercicios = strEjercicios + "!!!" + "0";
            }


            return strEjercicios;
        }

        /// <summary>
        /// Writes a new entry for the client, stamped with the current time and the session's gym
        /// and branch. The plan code and invoice come from the client's current plan, with concept
        /// "Factura". Failing that they come from a current special plan, with concept "Cortesia".
        /// </summary>
        [WebMethod]
        public static string insertarMarcacion(string identificacion)
        {

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }
            else
            {
                EntradasUsuarioBll objEntradasUsuarioBll = new EntradasUsuarioBll(objsession.cdgimnasio);

                int intPlanEsp = 0;
                double fltFactura = 0;
                string strConcepto = "Cortesia";
                PlanesUsuarioBll objplanesUsuarioBll = new PlanesUsuarioBll(objsession.cdgimnasio);
                gim_planes_usuario objgim_planes_usuario = objplanesUsuarioBll.GetPlanActualDelCliente(identificacion, objsession.cdgimnasio);
                if (objgim_planes_usuario == null)
                {
                    gim_planes_usuario_especiales objgim_planes_usuario_especiales = objplanesUsuarioBll.GetPlanEspecialActualDelCliente(identificacion, objsession.cdgimnasio);
                    if (objgim_planes_usuario_especiales != null)
                    {
                        intPlanEsp = (int)objgim_planes_usuario_especiales.plusu_codigo_plan;
                        fltFactura = objgim_planes_usuario_especiales.plusu_numero_fact;
                        strConcepto = "Cortesia";
                    }
                }
                else
                {
                    intPlanEsp = (int)objgim_planes_usuario.plusu_codigo_plan;
                    fltFactura = objgim_planes_usuario.plusu_numero_fact;
                    strConcepto = "Factura";
                }

                gim_entradas_usuarios nvo = new gim_entradas_usuarios();
                nvo.cdgimnasio = objsession.cdgimnasio;
                nvo.enusu_identifi = identificacion;
                nvo.enusu_fecha_entrada = DateTime.Now;
                nvo.enusu_hora_entrada = DateTime.Now;
                nvo.bool_modificado_replica = true;
                nvo.enusu_modificado = 1;
                // IdSucursal is converted through its text to Int16, so it must fit that range;
                // the same value also goes into enusu_sede.
                nvo.enusu_sucursal = Int16.Parse(objsession.IdSucursal.ToString());
                nvo.enusu_sede = objsession.IdSucursal;

                nvo.bits_replica = "111111111111111111111111111111";
                // A plan code of 0 means no plan was found, so the plan and reference fields are
                // left unset.
                if (intPlanEsp > 0)
                {
                    nvo.enusu_plan = intPlanEsp;
                    nvo.enusu_referenciacodigo = fltFactura.ToString();
                    nvo.enusu_referenciadesc = strConcepto;
                    nvo.enusu_strtipoventa = strConcepto;
                    nvo.enusu_intnumero = int.Parse(fltFactura.ToString());
                    nvo.enusu_strconcepto = strConcepto;
                }


                objEntradasUsuarioBll.insertarEntrada(nvo, objsession.cdgimnasio, objsession.IdSucursal);

                return "";
            }

        }

        /// <summary>
        /// Closes the client's latest entry by setting exit date and hour to now, then saves it
        /// through mGuardarIngresos as a one-item list. A prior entry must exist, because the
        /// returned record is used directly.
        /// </summary>
        [WebMethod]
        public static string actualizarMarcacion(string identificacion)
        {

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return null;
            }
            else
            {
                EntradasUsuarioBll objEntradasUsuarioBll = new EntradasUsuarioBll(objsession.cdgimnasio);

                gim_entradas_usuarios objEnvioEntradaCliente = new gim_entradas_usuarios();
                objEnvioEntradaCliente = objEntradasUsuarioBll.GetUltimoIngresoSalidaIdCliente(identificacion, objsession.cdgimnasio);


                objEnvioEntradaCliente.enusu_fecha_salida = DateTime.Now;
                objEnvioEntradaCliente.enusu_hora_salida = DateTime.Now;


                objEnvioEntradaCliente.bits_replica = "111111111111111111111111111111";

                List<gim_entradas_usuarios> lstIngresos = new List<gim_entradas_usuarios>();
                lstIngresos.Add(objEnvioEntradaCliente);

                objEntradasUsuarioBll.mGuardarIngresos(lstIngresos);


                return "";
            }

        }
        #endregion
    }
}
