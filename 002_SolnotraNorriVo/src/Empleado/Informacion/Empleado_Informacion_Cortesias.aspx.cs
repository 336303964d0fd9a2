/*
 * Code-behind for an employee page about courtesies that, on the first request, reads the employee
 * session object and fills page fields with HTML option strings, table headers and permission
 * flags for the markup to render. Page_Load must set sucActual before calling cargarDatosCombos,
 * because that method compares each branch against it to mark the current branch as selected. When
 * all four query parameters are present, a style block is produced that hides the main layout and
 * shows the courtesy modal full screen. The two static methods load a gym's courtesy rows and turn
 * them into Cortesias objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;
        public int ProfilesAllowCortesies;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The new instance is replaced right away by the object stored under the
                // "Empleado" session key.
                global::NorriVo.Core.Session.ObjSession ObjSession = new global::NorriVo.Core.Session.ObjSession();
                // Cleared on every request, postbacks included, so a message from an earlier
                // request is not shown again.
                hdMensajeError.Value = "";
                ObjSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                // Combos, flags and styles are built only on the first load; on postbacks these
                // fields are not filled here.
                if (!IsPostBack)
                {
                    simboloMoneda = ObjSession.strSimboloMoneda;
                    if (!RegistrarSesion.ValidarSiHaySesion()) { return; }
                sucActual = ObjSession.IdSucursal.ToString();
                    cargarDatosCombos(ObjSession.cdgimnasio);
                    // The session's MELLETIA_CREAR flag sets permitirCrear to "SI" or "NO" and
                    // gives OcultarBoton an inline style that shows or hides the create button.
                    if (!ObjSession.MELLETIA_CREAR)
                    {
                        permitirCrear = "NO";
                        OcultarBoton = "style='display:none'";
                    }
                    else
                    {
                        permitirCrear = "SI";
                        OcultarBoton = "style='display:block'";
                    }



                    // The modal-only view is chosen only when id, suc, dian and fac are all in the
                    // query string; if any one is missing, style is not set.
                    if (Request.QueryString["id"] != null && Request.QueryString["suc"] != null && Request.QueryString["dian"] != null && Request.QueryString["fac"] != null)
                    {
                        style = " <style type='text/css'> " +
                        "#btnVolver,#divContenedorPrincipal, #divModalSiNo, #menuNavegacion, #divErroGenerico {" +
                        "display: none !important;" +
                        "}" +
                        "#ModalCortesia{" +
                        "display: block !important;" +
                        "" +
                        "}" +
                        ".modal-lg1 {" +
                        "z-index: 5001 !important;" +
                        "height: 100% !important;" +
                        "width: 100% !important;" +
                        "max-height: 100% !important;" +
                        "top:0px !important;" +
                        "}" +
                        ".modal-fixed-footer {" +
                            "height: 100% !important;" +
                        "}" +
            "</style>";
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception thrown in the load is reported through the hidden field as
                // "Error," followed by the exception message, and the page still renders.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #region Metodos


        #region Metodo para Cargar Datos Combos
        /// <summary>
        /// Metodo para cargar los datos de los combos de la pagina
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            // Reads the employee from HttpContext.Current.Session rather than Page.Session; both
            // refer to the same session state for this request.
            global::NorriVo.Core.Session.ObjSession ObjSession = new global::NorriVo.Core.Session.ObjSession();
            ObjSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            CobrosAdicionalesBll cobrosAdicionalesBll = new CobrosAdicionalesBll(cdGimnasioAct);
            List<gim_cobros_adicionales> listaCobos = cobrosAdicionalesBll.GetListaCobrosAdicionales(cdGimnasioAct);
            // Assigned rather than appended, so the list always starts with a single "Ninguno"
            // option whose value is 0.
            incripcionList = "<option value='0'>Ninguno</option>";
            foreach (var item in listaCobos)
            {
                // Each additional charge becomes an option whose value is its number, with its
                // amount and VAT percentage in data-valor and data-iva; only the visible text is
                // HTML-encoded.
                incripcionList += "<option value='" + item.nro_cobro + "' data-valor='" + item.valor_cobro + @"' data-iva='" + item.por_iva + "'>" + HttpUtility.HtmlEncode(item.detalle_cobro) + "</option>";
            }

            // Five fixed header cells come first, then one cell per branch, so a gym with 3
            // branches gives a row of 8 headers.
            columnasGrid = "<tr><th>Se vende en</th><th>Sucursal</th><th>Valor</th><th>Venta online</th><th>Venta a nuevos</th>";

            SucursalesBll sucursalesBllh = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> sucursaleslisth = sucursalesBllh.listaSucursalesByGym(cdGimnasioAct);
            foreach (var item in sucursaleslisth)
            {
                columnasGrid += "<th>" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</th>";
            }
            columnasGrid += "</tr>";

            SucursalesBll sucursalesBlli = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> sucursalesLista = sucursalesBlli.listaSucursalesByGym(cdGimnasioAct);
            var selected = "selected='selected'";
            // The first option, value 0, stands for all branches; after it comes one option per
            // branch.
            sucursalesList = "<option value='0'>Todas las sucursales</option>";
            foreach (var item in sucursalesLista)
            {
                // Uses a string comparison because sucActual holds the branch id as text; for
                // example, if sucActual is "4", the branch whose id is 4 gets selected='selected'.
                if (sucActual == item.suc_intpkIdentificacion.ToString())
                {
                    sucursalesList += "<option value='" + item.suc_intpkIdentificacion + "' " + selected + " >" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }
                else
                {
                    sucursalesList += "<option value='" + item.suc_intpkIdentificacion + "' >" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }
            }

            using (wsMelleTia.wsMelleTiaSoapClient PServicio = new wsMelleTia.wsMelleTiaSoapClient())
            {
                // Asks the web service for the permissions of the logged-in user's identification
                // in the gym given by cdgimnasio_MSW; the rows that come back decide which plan
                // list is used.
                DataTable dtListadoPermisos = PServicio.ConsultarPermisos(0, "ListarPorIdentification", ObjSession.IdentificacionUsuario, ObjSession.cdgimnasio_MSW);
                if (dtListadoPermisos.Rows.Count > 0)
                {
                    // The idRoll column of the first permission row is taken as the user's profile
                    // and used to filter the plans.
                    int perfilActiva = Convert.ToInt32(dtListadoPermisos.Rows[0]["idRoll"].ToString());
                    PlanesBll planesMS = new PlanesBll(cdGimnasioAct);
                    List<gim_planes> planesListaLista = planesMS.ListPlanesByGymAndProfilesAllowCourtesies(cdGimnasioAct, perfilActiva);
                    // Uses +=, so the "Seleccione" option with value 0 is added after whatever
                    // planesList already holds.
                    planesList += "<option value='0' selected='selected'>Seleccione</option>";

                    foreach (var item in planesListaLista)
                    {
                        planesList += "<option value='" + item.pla_codigo + "'>" + HttpUtility.HtmlEncode(item.pla_descripc) + "</option>";
                    }
                }
                else
                {
                    // When no permission rows come back, the plans are listed for the gym without
                    // packages, with no filter by profile.
                    PlanesBll planesMS = new PlanesBll(cdGimnasioAct);
                    List<gim_planes> planesListaLista = planesMS.ListaDePlanesByGymSinPaquetes(cdGimnasioAct);
                    planesList += "<option value='0' selected='selected'>Seleccione</option>";

                    foreach (var item in planesListaLista)
                    {
                        planesList += "<option value='" + item.pla_codigo + "'>" + HttpUtility.HtmlEncode(item.pla_descripc) + "</option>";
                    }
                }
            }

            ListComercial += "<option value='0' selected='selected'>Seleccione</option>";
            EmpleadosBll empleadosListaBll = new EmpleadosBll(cdGimnasioAct);
            DataTable listaEmpleados = new DataTable();
            listaEmpleados = empleadosListaBll.GetListadoEmpleadosActivos(cdGimnasioAct);

            foreach (DataRow item in listaEmpleados.Rows)
            {
                // Each active employee becomes an option whose value is the identification and
                // whose text is the name, with both HTML-encoded.
                ListComercial += "<option value=" + "'" + HttpUtility.HtmlEncode(item["identifica"].ToString()) + "'" + ">" + HttpUtility.HtmlEncode(item["nombres"].ToString()) + "</option>";
            }

            MotivosBLL mton = new MotivosBLL();
            List<gim_motivos> listamotivos = mton.listadoMotivos(cdGimnasioAct);
            // The first option, value 0, is labelled "Otro", and the gym's reasons follow it.
            ListMotivos += "<option value='0' selected='selected'>Otro</option>";
            foreach (var item in listamotivos)
            {
                ListMotivos += "<option value='" + item.mot_Numero + "' selected>" + HttpUtility.HtmlEncode(item.mot_Descripcion) + "</option>";
            }
        }
        #endregion

        /// <summary>
        /// Returns the table from consultaCortesiasUsuariosGym for the gym, with false and the
        /// current date and time as its other arguments; the empty DataTable created first is
        /// replaced.
        /// </summary>
        public static DataTable consultarCortesia(int cdgimnasio)
        {
            DataTable dtInfo = new DataTable();
            PlanesUsuarioEspecialBll plan_usuario_especial = new PlanesUsuarioEspecialBll(cdgimnasio);
            return dtInfo = plan_usuario_especial.consultaCortesiasUsuariosGym(cdgimnasio, false, DateTime.Now);
        }
        /// <summary>
        /// Returns null, not an empty list, when the query gives no rows, so callers must check for
        /// null before they iterate.
        /// </summary>
        public static List<Cortesias> listCortesias(int cdgimnasio)
        {
            Funciones funcion = new Funciones();
            List<Cortesias> cortesiasLista = new List<Cortesias>();
            DataTable dtListado = new DataTable();
            dtListado = consultarCortesia(cdgimnasio);
            if (dtListado.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in dtListado.Rows)
                {
                    Cortesias cortesia = new Cortesias();
                    // These parses throw if a column holds text that is not a number, so one bad
                    // row stops the whole conversion.
                    cortesia.id = int.Parse(item["cdplusuesp"].ToString());
                    cortesia.numero = Convert.ToInt32(item["plusu_numero_fact"].ToString());
                    cortesia.codigoPlan = Convert.ToInt32(item["plusu_codigo_plan"].ToString());
                    cortesia.Producto = item["pla_descripc"].ToString();
                    cortesia.documento = item["plusu_identifi_cliente"].ToString();
                    // Joins the first name and both surnames with single spaces, so a missing
                    // second surname leaves a trailing space.
                    cortesia.nombre = item["cli_nombres"].ToString() + " " + item["cli_primer_apellido"].ToString() + " " + item["cli_segundo_apellido"].ToString();
                    // Dates are parsed and then formatted with ToShortDateString, so the text
                    // follows the current thread culture.
                    cortesia.fechaCompra = Convert.ToDateTime(item["plusu_fecha_compra"].ToString()).ToShortDateString();
                    cortesia.fechaVcto = Convert.ToDateTime(item["plusu_fecha_vcto"].ToString()).ToShortDateString();
                    // Convert.ToBoolean on the column text accepts only "True" or "False",
                    // ignoring case; other text throws.
                    cortesia.Avisado = Convert.ToBoolean(item["plusu_avisado"].ToString());
                    cortesia.fechaInicio = Convert.ToDateTime(item["plusu_fecha_inicio"].ToString()).ToShortDateString();
                    cortesia.Anulado = Convert.ToBoolean(item["plusu_est_anulada"].ToString());
                    cortesiasLista.Add(cortesia);
                }
                return cortesiasLista;
            }
        }
        #endregion
    }
}
