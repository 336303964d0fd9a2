/*
 * Runs the branch (sucursal) master page. On its first load it builds the HTML option lists for
 * the page's selectors. Static web methods then serve listing, loading, validation and saving
 * calls. Every web method reads the employee session stored under "Empleado" and passes its gym
 * code (cdgimnasio) to the business-layer classes. Saving goes through guardarSucursalUpdate: it
 * checks the code and the branch limit, maps the client payload onto a gim_sucursales entity, may
 * take the branch out of pre-opening, and then inserts or updates it before rewriting its benefits
 * and main image. Image upload, benefit lookup, dependent country/department/city lists and
 * numbering-range checks are separate calls.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using static Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_sucursales;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    /// <summary>
    /// Page class whose only instance state is the hidden fields and option strings built on load;
    /// every web method is static and depends only on the session and its own arguments.
    /// </summary>
    public class Empleado_Maestros_sucursales : System.Web.UI.Page
    {
        /// <summary>
        /// Carries error text back to the page. Page_Load clears it on every request and, on an
        /// exception, sets it to "Error," followed by the message, the same status-comma-text shape
        /// the save method returns.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected System.Web.UI.WebControls.HiddenField hdEjercicios;
        protected System.Web.UI.WebControls.HiddenField hdidedit;
        protected System.Web.UI.HtmlControls.HtmlButton btnExport;

        /// <summary>
        /// Each public string holds concatenated &lt;option&gt; markup built by cargarDatosCombos.
        /// They are reset to empty on every request and filled only when IsPostBack is false, so
        /// they stay empty on postbacks.
        /// </summary>
        public string empresasList = "";
        public string empleadosList = "";
        public string paisesList = "";
        public string dptoList = "";
        public string ciudadesList = "";
        public string barriosList = "";
        public string localidadesList = "";
        public string resDianList = "";
        public string resDianOnlineList = "";
        public string resCreditNotOnlineList = "";
        public string dividsaList = "";

        /// <summary>
        /// Datos de una sucursal para el listado
        /// </summary>
        public class Sucursales
        {
            /// <summary>
            /// One listing row; listSucursales fills each property from a column of the branch
            /// query, parsing idRegistro from suc_intpkIdentificacion and bitActivo from the text
            /// of suc_bitActiva.
            /// </summary>
            public int idRegistro { get; set; }
            public string codigo { get; set; }
            public string nombre { get; set; }
            public string empresa { get; set; }
            public string direccion { get; set; }
            public string telefono { get; set; }
            public string contacto { get; set; }
            public string IdTokenTG { get; set; }
            public string TokenTG { get; set; }
            public string resolucion { get; set; }
            public string resolucionNoElectronica { get; set; }
            public bool bitActivo { get; set; }
            public string suc_Codigo_MSW { get; set; }
            public string suc_strCodInfraestructuraCob { get; set; }
            public string suc_strCodCompInterfazCont { get; set; }
        }

        /// <summary>
        /// Datos de la sucursal a guardar o actualizar
        /// </summary>
        public class SucursalesUpdateSave
        {
            /// <summary>
            /// Read only on the update path; an insert takes its id from getIdConsecutivo and
            /// ignores this value.
            /// </summary>
            public int suc_intpkIdentificacion { get; set; }
            public string suc_strfkGimnasioNit { get; set; }
            public string suc_strCodigo { get; set; }
            public string suc_strNombre { get; set; }
            public string suc_strDireccion { get; set; }
            public string suc_strTelefono { get; set; }
            public string suc_strfkEmpleado { get; set; }
            /// <summary>
            /// Local billing resolution code; ValidateBranchData rejects any payload where it
            /// equals suc_intfkCodigoDianWeb, including both left at 0.
            /// </summary>
            public int suc_intfkCodigoDian { get; set; }
            public bool suc_bitActiva { get; set; }
            public bool suc_bitCambiarFechaInicioDiaCompra { get; set; }
            public bool suc_bitPermiteCambioPlan { get; set; }
            public string suc_strDescripcionCampo1 { get; set; }
            public string suc_strDescripcionCampo2 { get; set; }
            public string suc_strDescripcionCampo3 { get; set; }
            public DateTime suc_dtmHoraFinTurnoManana { get; set; }
            public string suc_strDatoCorreo { get; set; }
            public string suc_strDatoFtp { get; set; }
            public string suc_strDatoPagina { get; set; }
            public int suc_modificado { get; set; }
            public int bool_modificado_replica { get; set; }
            public int cdgimnasio { get; set; }
            public int suc_Codigo_MSW { get; set; }
            public int suc_intfkCodigoDianWeb { get; set; }
            public string strNuCLA { get; set; }
            public string bits_replica { get; set; }
            public string suc_strCodInfraestructuraCob { get; set; }
            public string suc_strIDCentro_TG { get; set; }
            public string suc_strToken_TG { get; set; }
            public int suc_Ciudad { get; set; }
            public int suc_Departamento { get; set; }
            public string suc_strHorario { get; set; }
            public string suc_strCodCompInterfazCont { get; set; }
            public int suc_Pais { get; set; }
            /// <summary>
            /// Opening date as text; it is parsed with Convert.ToDateTime only when an existing
            /// branch leaves pre-opening during the save.
            /// </summary>
            public string suc_dtmFechaApertura { get; set; }
            public bool GuardarImprimeFactura { get; set; }
            /// <summary>
            /// Pre-opening flag; when it arrives false for a branch stored with it true, the save
            /// runs the leave-pre-opening procedure.
            /// </summary>
            public bool swPreapertura { get; set; }
            public string suc_strMail { get; set; }
            public int div_intId { get; set; }
            /// <summary>
            /// Selects the insert path when true and the update path when false; only inserts are
            /// subject to the duplicate-code and branch-limit checks.
            /// </summary>
            public bool insertar { get; set; }
            /// <summary>
            /// Comma-separated benefit ids; SaveBranchBenefits makes the branch's stored benefits
            /// exactly this set, and an empty value removes them all.
            /// </summary>
            public string benefitsList { get; set; }
            /// <summary>
            /// Comma-separated image ids; on update the first entry becomes the branch's main image
            /// and the rest are not used.
            /// </summary>
            public string imgList { get; set; }
            /// <summary>
            /// Branch limit sent with the payload; an insert is refused once the gym's current
            /// branch count reaches it.
            /// </summary>
            public int cantidadlicencia { get; set; }
            public string suc_strCodCentroCostos { get; set; }
            public string healthAdministratorEntityCode { get; set; }
            public string nameHealthAdministratorEntity { get; set; }
            public string codeHealthServiceProvider { get; set; }
            public string suc_strMediosDePago { get; set; }
            public bool applyCommissionDA { get; set; }
            public int commissionDAId { get; set; }
            /// <summary>
            /// Time-of-day text that the save joins with the current date to build
            /// suc_dtmHoraFinTurnoManana, so it must parse as a time, e.g. "14:30".
            /// </summary>
            public string hora { get; set; }
            public string EstablishmentInvoiceNumber { get; set; }
            public string apiTokenForTechnologicalSupplier { get; set; }
            public int intCodigoConfNotaCredito { get; set; }
            public int barrio { get; set; }
            public int localidad { get; set; }
            public int intfkCodigoDianNoElectronica { get; set; }
            public int intFkIdDocumentoSoporte { get; set; }
        }

        /// <summary>
        /// Carga general de los daot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that an error shown on an earlier request does not carry over
                // to this one.
                hdMensajeError.Value = "";
                ObjSession ObjSession = new ObjSession();
                ObjSession = (ObjSession)Session["Empleado"];

                // Lists are built only on the first request and only while a session exists; a
                // postback skips this block entirely.
                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;

                    cargarDatosCombos(ObjSession.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading the lists becomes the error text for the page rather
                // than a server error page.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Método que permite llenar todos los combos utilizados en el modulo de sucursales
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            // The session is read again here; the method uses both the argument and
            // ObjSession.cdgimnasio, which hold the same value when called from Page_Load.
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            //Empresa
            EmpresasBll empresasBllGym = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> listGim_Empresas = empresasBllGym.ListsRazonSocialGym2(cdGimnasioAct);
            foreach (gim_empresas item in listGim_Empresas)
            {
                // The company list has no placeholder entry. Values are NITs, and both value and
                // text are HTML-encoded so that quotes in the data cannot break the option markup.
                empresasList += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
            }

            //Empleado
            EmpleadosBll empleadosBllMaestros = new EmpleadosBll(cdGimnasioAct);
            DataTable dtEmpleados = empleadosBllMaestros.GetListadoEmpleadosActivos(cdGimnasioAct);

            // Value 0 means no contact employee; each row's identifica and nombres columns supply
            // the value and the text.
            empleadosList = "<option value='0'>Ninguno</option>";
            foreach (DataRow item in dtEmpleados.Rows)
            {
                empleadosList += "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item["identifica"])) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(item["nombres"])) + "</option>";
            }

            //Resolucion dian
            DianBll dianBllGym = new DianBll(cdGimnasioAct);
            List<gim_dian> listDian = dianBllGym.ListaDian(cdGimnasioAct);
            // Both resolution lists start with 0 "Ninguna"; that 0 is what ValidateBranchData sees
            // when no resolution is picked.
            resDianList = "<option value='0'>Ninguna</option>";
            resDianOnlineList = "<option value='0'>Ninguna</option>";
            // Every resolution goes into the local list, but only those with dia_bitventaonline
            // true also go into the online list, and a null flag counts as false. For example,
            // three resolutions flagged true, null and false give three local options and one
            // online option after the placeholder.
            foreach (gim_dian item in listDian)
            {
                resDianList += "<option value='" + item.dia_codigo + "'>" + HttpUtility.HtmlEncode(item.dia_resolucion) + "</option>";
                if (item.dia_bitventaonline ?? false)
                {
                    resDianOnlineList += "<option value='" + item.dia_codigo + "'>" + HttpUtility.HtmlEncode(item.dia_resolucion) + "</option>";
                }
            }

            //Resolución Nota Creditos
            eCodigoNotaCreditos eCodigoNotaCreditos = new eCodigoNotaCreditos();
            eCodigoNotaCreditos.cdgimnasio = cdGimnasioAct;
            // Tipo chooses the action requested from spConfigCodigo_Nota_Creditos;
            // "ConsultarTabla" asks for the numbering rows listed below.
            eCodigoNotaCreditos.Tipo = "ConsultarTabla";
            CodigosNotaCreditosBLL codigosNotaCreditosBLL = new CodigosNotaCreditosBLL(cdGimnasioAct);
            DataTable dt_NotaCreditos = new DataTable();
            dt_NotaCreditos = codigosNotaCreditosBLL.spConfigCodigo_Nota_Creditos(eCodigoNotaCreditos);
            resCreditNotOnlineList = "<option value='0'>Ninguna</option>";
            foreach (DataRow item in dt_NotaCreditos.Rows)
            {
                // Only numberings whose bitEstado text converts to true are offered.
                // Convert.ToBoolean throws on text other than true or false, and Page_Load then
                // reports that as the page error.
                if (Convert.ToBoolean(item["bitEstado"].ToString()) == true)
                {
                    resCreditNotOnlineList += "<option value='" + HttpUtility.HtmlEncode(item["Codigo"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["NombreNumeracion"].ToString()) + "</option>";
                }
            }

            //Paises
            PaisesBll paisBll = new PaisesBll();
            List<tblPaises> listaPais = new List<tblPaises>();
            // Countries, departments and cities are loaded in full for the gym here; the narrowed
            // lists for a chosen country or department come from GetDataSelect. A null or empty
            // result leaves only the 0 "Seleccione" placeholder.
            paisesList = "<option value='0'>Seleccione</option>";
            listaPais = paisBll.obtenerTodos(ObjSession.cdgimnasio);
            if (listaPais != null && listaPais.Count > 0)
            {
                foreach (tblPaises item in listaPais)
                {
                    paisesList += "<option value='" + item.pai_codigo + "'>" + HttpUtility.HtmlEncode(item.pai_nombre) + "</option>";
                }
            }

            //Departamentos
            DepartamentosBll deptoBll = new DepartamentosBll();
            List<gim_departamentos> listaDepartamento = new List<gim_departamentos>();
            dptoList = "<option value='0'>Seleccione</option>";
            listaDepartamento = deptoBll.listaDepartamentos(ObjSession.cdgimnasio);
            if (listaDepartamento != null && listaDepartamento.Count > 0)
            {
                foreach (gim_departamentos item in listaDepartamento)
                {
                    dptoList += "<option value='" + item.dep_codigo + "'>" + HttpUtility.HtmlEncode(item.dep_nombre) + "</option>";
                }
            }

            //Ciudades
            CiudadesBll ciudadBll = new CiudadesBll();
            List<gim_ciudades> listaCiudad = new List<gim_ciudades>();
            ciudadesList = "<option value='0'>Seleccione</option>";
            listaCiudad = ciudadBll.listaCiudadesByGym(ObjSession.cdgimnasio);
            if (listaCiudad != null && listaCiudad.Count > 0)
            {
                foreach (gim_ciudades item in listaCiudad)
                {
                    ciudadesList += "<option value='" + item.ciu_codigo + "'>" + HttpUtility.HtmlEncode(item.ciu_nombre) + "</option>";
                }
            }

            //Divisas
            SucursalesBll sucursalesBll = new SucursalesBll(cdGimnasioAct);
            List<gim_divisas> listaDivisas = new List<gim_divisas>();
            listaDivisas = sucursalesBll.ListasDivisas(ObjSession.cdgimnasio);
            dividsaList = "<option value='0'>Seleccione</option>";

            // Only null is tested here; an empty list simply leaves the placeholder as the sole
            // option.
            if (listaDivisas != null)
            {
                foreach (gim_divisas item in listaDivisas)
                {
                    dividsaList += "<option value='" + item.div_intId + "'>" + HttpUtility.HtmlEncode(item.div_strDescripcion) + "</option>";
                }
            }

            //Barrios
            BarriosBll barBll = new BarriosBll(cdGimnasioAct);
            List<gim_barrios> listaBarrios = new List<gim_barrios>();
            barriosList = "<option value='0'>Seleccione</option>";
            listaBarrios = barBll.listadoBarriosByGym(ObjSession.cdgimnasio);
            if (listaBarrios != null && listaBarrios.Count > 0)
            {
                foreach (gim_barrios item in listaBarrios)
                {
                    barriosList += "<option value='" + item.bar_codigo + "'>" + HttpUtility.HtmlEncode(item.bar_descripcion) + "</option>";
                }
            }

            //Localidades
            LocalidadesBll locBll = new LocalidadesBll(cdGimnasioAct);
            List<tbl_Maestro_Localidades> listaLocalidades = new List<tbl_Maestro_Localidades>();
            localidadesList = "<option value='0'>Seleccione</option>";
            listaLocalidades = locBll.listadoLocalidadesByGym(ObjSession.cdgimnasio);
            if (listaLocalidades != null && listaLocalidades.Count > 0)
            {
                foreach (tbl_Maestro_Localidades item in listaLocalidades)
                {
                    localidadesList += "<option value='" + item.id + "'>" + HttpUtility.HtmlEncode(item.descripcion) + "</option>";
                }
            }
        }

        /// <summary>
        /// Carga el maestro de sucursales
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static List<Sucursales> cargarSucursales()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // With no session this returns null instead of throwing, unlike the other web methods,
            // which throw "DeadSession" or a sign-in message.
            if (objSession == null)
                return null;
            else
                return listSucursales(objSession.cdgimnasio, objSession.IdSucursal);
        }

        /// <summary>
        /// Carga una sucursal especifica especifica
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public static eBranchComplete cargarEditarSucursales(int id)
        {
            // A missing session throws "DeadSession", the same marker text the save and several
            // lookup methods use.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            SucursalesBll sucursalBll = new SucursalesBll(objSession.cdgimnasio);
            eBranchComplete sucursales = new eBranchComplete();
            // Looks up the branch by numeric id within the session's gym, whereas the save
            // method's duplicate check looks it up by code.
            sucursales = sucursalBll.GetBranchByIdSpecial(id, objSession.cdgimnasio);

            if (sucursales != null)
            {
                // Normalizes endHour to 24-hour "HH:mm" text, so a stored date-time becomes e.g.
                // "14:30". Text that does not parse is replaced by the current time so the load
                // still succeeds.
                if (!string.IsNullOrEmpty(sucursales.endHour))
                {
                    try
                    {
                        sucursales.endHour = Convert.ToDateTime(sucursales.endHour).ToString("HH:mm");
                    }
                    catch
                    {
                        sucursales.endHour = DateTime.Now.ToString("HH:mm");
                    }
                }
            }
            return sucursales;
        }

        [WebMethod]
        /// <summary>
        /// Guarda o actualiza la informacion de la sucursal
        /// </summary>
        /// <param name="sucursalUpdateSave"></param>
        /// <returns></returns>
        public static string guardarSucursalUpdate(SucursalesUpdateSave SupdSav)
        {
            // Returns "Exitoso," or "Error," followed by text for expected outcomes. It throws for
            // a dead session, equal resolutions, a taken consecutive id, a failed pre-opening exit
            // or missing location data on an online-sales branch. The steps run in order: checks,
            // mapping, pre-opening, location rules, then insert or update with benefits and
            // images.
            ObjSession objSession = new ObjSession();
            int valorid = 0;

            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // Runs before any lookup, so equal local and web resolutions fail the call before any
            // stored data is read or written.
            ValidateBranchData(SupdSav);
            
            SucursalesBll sucursalBll = new SucursalesBll(objSession.cdgimnasio);
            gim_sucursales gimSucursales = new gim_sucursales();
            // Looks up the stored branch by code. The result drives the duplicate check, the
            // pre-opening comparison and the commerce-data lookup below, so an update whose code
            // matches no stored branch gets null for all three.
            gimSucursales = sucursalBll.GetBranchByIdCod(SupdSav.suc_strCodigo, objSession.cdgimnasio);

            // Only inserts are blocked by a matching code; an update that keeps its code finds its
            // own record here and carries on.
            if ((SupdSav.insertar == true) && (gimSucursales != null))
            {
                return "Error,No se pudo insertar el registro. Ya existe el código ingresado" ;
            }

            DataTable dtCantidadSucursales = new DataTable();
            dtCantidadSucursales = sucursalBll.consultaSucursales(objSession.cdgimnasio);
            // Compares the gym's branch row count with the limit sent in the payload. For example,
            // cantidadlicencia 5 with 5 existing rows gives 5 <= 5, so the insert is refused; with
            // 4 rows the insert goes ahead.
            int valorCantidadCrear = dtCantidadSucursales.Rows.Count;

            if ((SupdSav.insertar == true) && (SupdSav.cantidadlicencia <= valorCantidadCrear))
            {
                return "Error,No se pudo insertar el registro. Excede la cantidad de sucursales permitidas";
            }

            gim_sucursales gim_Sucursales = new gim_sucursales();

            /////Si me insertan un registro nuevo
            if (SupdSav.insertar == true)
            {
                // A new branch takes its id from the gym's consecutive. If ValidateBranch reports
                // that id as already used, the insert aborts with an exception rather than an
                // "Error," string.
                valorid = sucursalBll.getIdConsecutivo(objSession.cdgimnasio);

                if (sucursalBll.ValidateBranch(objSession.cdgimnasio, valorid) == true)
                {
                    throw new Exception("Ya existe una sucursal con el código asignado, por lo tanto no se puede guardar esta.");
                }

                gim_Sucursales.suc_intpkIdentificacion = valorid;
                gim_Sucursales.suc_strCodigo = SupdSav.suc_strCodigo;
            }
            else
            {
                // On update, id and code are copied from the payload as given; the code may differ
                // from the one currently stored.
                gim_Sucursales.suc_intpkIdentificacion = SupdSav.suc_intpkIdentificacion;
                gim_Sucursales.suc_strCodigo = SupdSav.suc_strCodigo;
            }
            gim_Sucursales.suc_strNombre = SupdSav.suc_strNombre;
            gim_Sucursales.suc_strTelefono = SupdSav.suc_strTelefono;
            gim_Sucursales.suc_strDireccion = SupdSav.suc_strDireccion;
            gim_Sucursales.suc_strfkEmpleado = SupdSav.suc_strfkEmpleado;
            gim_Sucursales.suc_intfkCodigoDian = SupdSav.suc_intfkCodigoDian;
            gim_Sucursales.suc_intfkCodigoDianWeb = SupdSav.suc_intfkCodigoDianWeb;
            // Joins today's date in yyyy/MM/dd form, a space and hora, then parses the result, so
            // only the time part carries information. hora "14:30" gives today at 14:30, while an
            // empty or malformed hora throws a FormatException.
            gim_Sucursales.suc_dtmHoraFinTurnoManana = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/dd") + " " + SupdSav.hora);
            gim_Sucursales.suc_strDescripcionCampo1 = SupdSav.suc_strDescripcionCampo1;
            gim_Sucursales.suc_strDescripcionCampo2 = SupdSav.suc_strDescripcionCampo2;
            gim_Sucursales.suc_strDescripcionCampo3 = SupdSav.suc_strDescripcionCampo3;
            gim_Sucursales.cdgimnasio = objSession.cdgimnasio;
            // Every insert and update writes this same fixed bits_replica value, whatever was
            // stored before.
            gim_Sucursales.bits_replica = "111111111111111111111111111111";
            gim_Sucursales.suc_strCodInfraestructuraCob =SupdSav.suc_strCodInfraestructuraCob;
            gim_Sucursales.suc_strIDCentro_TG = SupdSav.suc_strIDCentro_TG;
            gim_Sucursales.suc_strToken_TG = SupdSav.suc_strToken_TG;
            gim_Sucursales.strNuCLA = SupdSav.strNuCLA;
            gim_Sucursales.suc_bitActiva = SupdSav.suc_bitActiva;
            gim_Sucursales.suc_bitCambiarFechaInicioDiaCompra = SupdSav.suc_bitCambiarFechaInicioDiaCompra;
            gim_Sucursales.suc_bitPermiteCambioPlan = SupdSav.suc_bitPermiteCambioPlan;
            gim_Sucursales.suc_Codigo_MSW = SupdSav.suc_Codigo_MSW;
            gim_Sucursales.suc_modificado = SupdSav.suc_modificado;
            gim_Sucursales.suc_strDatoCorreo = SupdSav.suc_strDatoCorreo;
            gim_Sucursales.suc_strDatoFtp = SupdSav.suc_strDatoFtp;
            gim_Sucursales.suc_strDatoPagina = SupdSav.suc_strDatoPagina;
            gim_Sucursales.suc_strfkGimnasioNit = SupdSav.suc_strfkGimnasioNit;
            gim_Sucursales.suc_strHorario = SupdSav.suc_strHorario;
            gim_Sucursales.suc_strMail = SupdSav.suc_strMail;
            gim_Sucursales.suc_strCodCompInterfazCont= SupdSav.suc_strCodCompInterfazCont;
            gim_Sucursales.div_intId = Convert.ToInt32(SupdSav.div_intId);
            gim_Sucursales.GuardarImprimeFactura = SupdSav.GuardarImprimeFactura;
            gim_Sucursales.apiTokenForTechnologicalSupplier = SupdSav.apiTokenForTechnologicalSupplier;


            //Validar si se elimina la bandera de no cerrar 
            bool removeSignbranchDoNotClore = false;
            // Set only when the stored branch with this code is in pre-opening and the payload
            // turns pre-opening off; any other combination, including any insert whose code is
            // new, leaves it false.
            if (gimSucursales != null)
            {
                if (Convert.ToBoolean(gimSucursales.swPreapertura) == true)
                {
                    if (Convert.ToBoolean(SupdSav.swPreapertura) == false)
                    {
                        removeSignbranchDoNotClore = true;
                    }
                }
            }

            // The payload's pre-opening flag replaces the stored one only after the comparison
            // above, which needed the old value from gimSucursales.
            gim_Sucursales.swPreapertura = Convert.ToBoolean(SupdSav.swPreapertura);
            gim_Sucursales.suc_strCodCentroCostos = SupdSav.suc_strCodCentroCostos;
            gim_Sucursales.CodeHealthServiceProvider = SupdSav.codeHealthServiceProvider;
            gim_Sucursales.HealthAdministratorEntityCode = SupdSav.healthAdministratorEntityCode;
            gim_Sucursales.NameHealthAdministratorEntity = SupdSav.nameHealthAdministratorEntity;
            gim_Sucursales.suc_strMediosDePago = SupdSav.suc_strMediosDePago;
            gim_Sucursales.ApplyCommissionDebitAccount = SupdSav.applyCommissionDA;
            gim_Sucursales.CommissionDebitAccountId = SupdSav.commissionDAId;
            gim_Sucursales.EstablishmentInvoiceNumber = SupdSav.EstablishmentInvoiceNumber;
            gim_Sucursales.intCodigoConfNotaCredito = SupdSav.intCodigoConfNotaCredito;
            gim_Sucursales.intfkCodigoDianNoElectronica = SupdSav.intfkCodigoDianNoElectronica;
            // Neighborhood and locality codes are stored as text, e.g. 7 becomes "7" and the
            // placeholder 0 becomes "0".
            gim_Sucursales.Barrio = SupdSav.barrio.ToString();
            gim_Sucursales.Localidad = SupdSav.localidad.ToString();

            string msjBlock = "";

            // The leave-pre-opening procedure runs only on update, with a non-empty opening date
            // and the flag set above. The date is parsed first, so malformed text throws before
            // the procedure is called.
            if ((SupdSav.suc_dtmFechaApertura.ToString() != "") && (SupdSav.insertar == false) && removeSignbranchDoNotClore)
            {

                gim_Sucursales.suc_dtmFechaApertura = Convert.ToDateTime(SupdSav.suc_dtmFechaApertura);

                DataSet ds = new DataSet("Preapertura");
                // The procedure receives the gym, the branch id and the acting user, and its first
                // table holds a single summary row of affected counts.
                ds = sucursalBll.TblSacardeAperturaSucursal(objSession.cdgimnasio, SupdSav.suc_intpkIdentificacion, objSession.IdentificacionUsuario);

                if (ds.Tables[0].Rows.Count > 0 )
                {
                    // Empty column values are replaced by "0" so that the counts can be compared
                    // as text against "0" below.
                    string CantCobrosRecurrente = ds.Tables[0].Rows[0]["CantCobrosRecurrente"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["CantCobrosRecurrente"].ToString();
                    string CantDebitoAutomatico = ds.Tables[0].Rows[0]["CantDebitoAutomatico"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["CantDebitoAutomatico"].ToString();
                    string cantfacturas = ds.Tables[0].Rows[0]["CantFacturas"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["CantFacturas"].ToString();
                    string cantCortesias = ds.Tables[0].Rows[0]["CantCortesias"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["CantCortesias"].ToString();

                    // The detailed message is built only when invoices or courtesies changed; the
                    // recurring-charge and automatic-debit counts are reported but do not decide
                    // which message is used. For example, CantFacturas "3" with an empty
                    // CantCortesias produces the detailed text showing 3 and 0.
                    if (cantfacturas != "0" || cantCortesias != "0")
                    {
                        msjBlock = " <br> Se saco la sucursal de preapertura de manera exitosa. <br> Cantidad de planes actualizados en su vigencia: " + cantfacturas + " <br> Cantidad de Cortesia/Abonos actualizados en su vigencia: " + cantCortesias + " <br> Cantidad de débitos automáticos actualizados en su fecha del siguiente cobro: " + CantCobrosRecurrente + " <br> Cantidad de cuentas actualizadas como pendientes por inscribir: " + CantDebitoAutomatico;
                    }
                    else
                    {
                        msjBlock = " No se encontraron Facturas/Cortesias/Abonos para sacar de Preapertura";
                    }
                }
                else
                {
                    // An empty summary means the branch could not leave pre-opening. The whole
                    // save then stops with an exception before any insert or update runs.
                    gim_Sucursales.suc_dtmFechaApertura = null;
                    gim_Sucursales.swPreapertura = true;
                    throw new Exception("No se pudo sacar la sucursal de preapertura por favor pongase en contacto con el equipo de proyectos de SOLNOTRA Avance");
                }
            }

			DataCommerceBll dataCommerceBll = new DataCommerceBll(objSession.cdgimnasio);
			List<eDataCommerce> listDataCommerce = new List<eDataCommerce>();
			eDataCommerce eDataCommerce = new eDataCommerce();
			// Commerce data is looked up only when updating a branch found by code, and only the
			// first record is used. No record, or an insert, leaves eDataCommerce null.
			if (SupdSav.insertar == false && gimSucursales != null)
			{
				listDataCommerce = dataCommerceBll.getByGymBranch(objSession.cdgimnasio, SupdSav.suc_intpkIdentificacion);
				if (listDataCommerce.Count > 0)
					eDataCommerce = listDataCommerce[0];
				else
					eDataCommerce = null;
			}
			else
				eDataCommerce = null;
			
			
			// Without commerce data, the location codes are copied as sent, 0 included. With
			// commerce data, a 0 for country, department or city throws, because an online-sales
			// branch needs all three. Country is checked first, so only the first missing field is
			// reported.
			if (eDataCommerce == null)
			{
				if (SupdSav.suc_Pais.ToString() != String.Empty)
					gim_Sucursales.suc_Pais = SupdSav.suc_Pais;
				else
					gim_Sucursales.suc_Pais = 0;

				if (SupdSav.suc_Departamento.ToString() != String.Empty)
					gim_Sucursales.suc_Departamento = SupdSav.suc_Departamento;
				else
					gim_Sucursales.suc_Departamento = 0;

                if (SupdSav.suc_Ciudad.ToString() != String.Empty)
					gim_Sucursales.suc_Ciudad = SupdSav.suc_Ciudad;
                else
					gim_Sucursales.suc_Ciudad = 0;
			}
            else
			{
				if (SupdSav.suc_Pais.ToString() != String.Empty && SupdSav.suc_Pais.ToString() != "0")
					gim_Sucursales.suc_Pais = SupdSav.suc_Pais;
				else
					throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo de pais es obligatorio seleccionarlo.");

				if (SupdSav.suc_Departamento.ToString() != String.Empty && SupdSav.suc_Departamento.ToString() != "0")
					gim_Sucursales.suc_Departamento = SupdSav.suc_Departamento;
				else
					throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo departamento es obligatorio seleccionarlo.");

                if (SupdSav.suc_Ciudad.ToString() != String.Empty && SupdSav.suc_Ciudad.ToString() != "0")
					gim_Sucursales.suc_Ciudad = SupdSav.suc_Ciudad;
				else
					throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo de ciudad es obligatorio seleccionarlo.");
			}

			gim_Sucursales.intFkIdDocumentoSoporte = SupdSav.intFkIdDocumentoSoporte;

			////Si me insertan un registro nuevo
			if (SupdSav.insertar == true)
            {
                // On insert, benefits are stored under the consecutive id and images are not
                // touched; the main image is only set on update.
                if (sucursalBll.Insert(gim_Sucursales))
                {
                    //Guardar los beneficios
                    SaveBranchBenefits(objSession.cdgimnasio, valorid, SupdSav.benefitsList);

                    return "Exitoso,La Sucursal se registró correctamente";
                }
                else
                {
                    return "Error,No se pudo insertar el registro";
                }
            }
            else
            {
                //Se actualiza el registro
                int idSuc = SupdSav.suc_intpkIdentificacion;
                // The update path re-reads the branch by id and returns "Error," if it is not
                // found. msjBlock is appended to both the success and the failure text, so
                // pre-opening results are shown either way.
                gim_sucursales entgim_Sucursales = sucursalBll.GetBranchById(idSuc, objSession.cdgimnasio);

                if (entgim_Sucursales != null)
                {
                    //Se actualiza el código
                    try
                    {
                        gim_Sucursales.suc_intpkIdentificacion = SupdSav.suc_intpkIdentificacion;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }

                    // Images and benefits are written only after Update returns true; a false
                    // result leaves them as they were.
                    if (sucursalBll.Update(gim_Sucursales))
                    {
                        //Guardar imagenes
                        SaveBranchImages(objSession.cdgimnasio, SupdSav.suc_intpkIdentificacion, SupdSav.imgList, objSession.IdentificacionUsuario);

                        //Guarda los beneficios
                        SaveBranchBenefits(objSession.cdgimnasio, SupdSav.suc_intpkIdentificacion, SupdSav.benefitsList);

                        return "Exitoso,La Sucursal se actualizó correctamente " + msjBlock;
                    }
                    else
                    {
                        return "Error,No se pudo actualizar el registro " + msjBlock;
                    }
                }
                else
                {
                    //Retorna error
                    return "Error,No se pudo actualizar el registro " + msjBlock;
                }
            }
        }

        /// <summary>
        /// Valida los campos ingresados por el usuario
        /// </summary>
        /// <param name="supdSav"></param>
        private static void ValidateBranchData(SucursalesUpdateSave supdSav)
        {
            // For example, local 4 and web 4 throw. Local 0 and web 0, both "Ninguna" in the
            // lists, also throw, so the two can only be left unset if they differ.
            if (supdSav.suc_intfkCodigoDian == supdSav.suc_intfkCodigoDianWeb)
            {
                throw new Exception(@"La resolución de facturación web debe ser diferente a la resolución de facturación local.");
            }
        }

        /// <summary>
        /// Obtienen los datos por select: Paises, Departamento, ciudad.
        /// </summary>
        /// <param name="selectId">ID del select que se ejeucto en el botón localidad, de acuerdo al tipo regresa el dato adjunto</param>
        /// <param name="codDptoPais">Es el codigo del departamento o purde ser codigo del país de acuerdo al caso</param>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> GetDataSelect(string selectId, int codDptoPais)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // Code 0, the placeholder value of every location list, is rejected with an exception
            // rather than answered with an empty list.
            if (string.IsNullOrEmpty(selectId) || codDptoPais == 0 || codDptoPais.ToString() == String.Empty)
                throw new Exception("Ocurrió un error al consultar los maestros.");

            List<EKeyValue> dataList = new List<EKeyValue>();

            // selectId names the control that changed: a country code returns its departments and
            // a department code returns its cities. Any other id returns an empty list, while a
            // known id with no matching rows returns null.
            switch (selectId)
            {
                #region

                case "ddlPais":
                    DepartamentosBll deptoBll = new DepartamentosBll(objSession.cdgimnasio);
                    List<gim_departamentos> listaDepartamentos = new List<gim_departamentos>();
                    listaDepartamentos = deptoBll.listaDepartamentos(objSession.cdgimnasio, codDptoPais);

                    if (listaDepartamentos != null && listaDepartamentos.Count > 0)
                    {
                        foreach (gim_departamentos item in listaDepartamentos)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            keyValue.key = item.dep_codigo.ToString();
                            keyValue.value = item.dep_nombre;
                            dataList.Add(keyValue);
                        }
                    }
                    else
                    {
                        dataList = null;
                    }
                    break;

                #endregion

                #region

                case "ddlDpto":
                    CiudadesBll ciudadBll = new CiudadesBll(objSession.cdgimnasio);
                    List<gim_ciudades> listaCiudad = new List<gim_ciudades>();
                    listaCiudad = ciudadBll.listaCiudadesByGym(objSession.cdgimnasio, codDptoPais);

                    if (listaCiudad != null && listaCiudad.Count > 0)
                    {
                        foreach (gim_ciudades item in listaCiudad)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            keyValue.key = item.ciu_codigo.ToString();
                            keyValue.value = item.ciu_nombre;
                            dataList.Add(keyValue);
                        }
                    }
                    else
                    {
                        dataList = null;
                    }

                    break;

                    #endregion
            }

            return dataList;
        }

        /// <summary>
        /// Obtener beneficios de una sucursal determinada
        /// </summary>
        /// <param name="branchId">Identificador de la sucursal</param>
        /// <returns>Retorna listado de beneficios</returns>
        [WebMethod]
        public static List<eBenefitsSpecial> GetBenefits(int branchId)
        {
            ObjSession objSession = new ObjSession();
            List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
            BeneficiosBll bb = new BeneficiosBll();

            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // Id 0 requests the benefits offered to a branch not yet saved, and a positive id
            // requests those of that branch; a negative id returns an empty list.
            if (branchId == 0)
            {
                benefitsList = bb.GetBenefitsToNewBranch(objSession.cdgimnasio);
            }
            else if (branchId > 0)
            {
                benefitsList = bb.GetBenefitsToBranch(objSession.cdgimnasio, branchId);
            }

            return benefitsList;
        }

        /// <summary>
        /// Obtiene un beneficio en específico
        /// </summary>
        /// <param name="benefitId">Identificador del beneficio</param>
        /// <returns>Retorna un objeto de beneficio</returns>
        [WebMethod]
        public static eBenefitsSpecial GetSpecificBenefit(int benefitId)
        {
            ObjSession objSession = new ObjSession();
            eBenefitsSpecial benefitsList = new eBenefitsSpecial();
            BeneficiosBll bb = new BeneficiosBll();

            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // Scoped by the session gym and the benefit id; whatever the business layer returns,
            // null included, is passed back unchanged.
            benefitsList = bb.GetSpecificBenefit(objSession.cdgimnasio, benefitId);

            return benefitsList;
        }

        /// <summary>
        /// Carga las imagenes de una sucursal
        /// </summary>
        /// <param name="branchId">Identificador de la sucursal</param>
        /// <returns>Retorna Listado de imagenes</returns>
        [WebMethod]
        public static List<eImages> LoadImages(int branchId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            List<eImages> imagesList = new List<eImages>();
            BranchImagesBll bmi = new BranchImagesBll();

            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // Returns the stored image records for the branch within the session gym, as the
            // business layer provides them.
            imagesList = bmi.GetBranchImages(objSession.cdgimnasio, branchId);

            return imagesList;
        }

        /// <summary>
        /// Eliminar imagen de la sucursal
        /// </summary>
        /// <param name="branchId">Identificador de la sucursal</param>
        /// <param name="imageId">Identificador de la imagen</param>
        /// <returns>Retorna verdadero o falso</returns>
        [WebMethod]
        public static bool DeleteImage(int branchId, int imageId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            BranchImagesBll branchImagesBll = new BranchImagesBll();
            ImagenesSucursal imgSucursal = new ImagenesSucursal();

            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // The record carries the ids plus the modification date and user, and the boolean from
            // Delete is returned as is.
            imgSucursal.cdgimnasio = objSession.cdgimnasio;
            imgSucursal.imgSuc_intFKIdSuc = branchId;
            imgSucursal.imgSuc_intPKId = imageId;
            imgSucursal.imgSuc_dtmModifiedDate = DateTime.Now;
            imgSucursal.imgSuc_strModifiedUser = objSession.IdentificacionUsuario;

            if (branchImagesBll.Delete(imgSucursal))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Guarda una imagen
        /// </summary>
        /// <param name="imageCanvas">Imagen en dataurl scheme</param>
        /// <param name="imageName">Nombre de la imagen</param>
        /// <returns>Retorna verdadero o falso</returns>
        [WebMethod]
        public static bool SaveImage(int branchId, string imageCanvas, string imageName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            BranchImagesBll branchImagesBll = new BranchImagesBll();
            ImagenesSucursal imgSucursal = new ImagenesSucursal();

            if (objSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            // Decodes the data URL first. The file goes under images/Sucursales/<gym>/<branch>/
            // inside the application, and the folder is created on first use.
            byte[] imageBytes = Base64ToImage(imageCanvas);
            string path = HttpContext.Current.Server.MapPath("~/images/Sucursales/" + objSession.cdgimnasio + "/" + branchId + "/");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Removes spaces, lets Path.GetFileName drop any directory part, then adds a
            // millisecond timestamp prefix so that repeated uploads get distinct names. For
            // example, "my photo.png" becomes yyyyMMddHHmmssfff + "_myphoto.png".
            imageName = Path.GetFileName(imageName.Replace(" ", ""));
            imageName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + imageName;

            path = path + imageName;

            MemoryStream imgMemoryStream = new MemoryStream(imageBytes);
            imgMemoryStream.Write(imageBytes, 0, imageBytes.Length);

            // Loads the decoded bytes with validation and always saves them as JPEG, whatever
            // extension the name carries.
            Image image = Image.FromStream(imgMemoryStream, true);
            image.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);

            // A database record with the generated file name is inserted only after the file has
            // been written, and Insert's result is returned.
            imgSucursal.cdgimnasio = objSession.cdgimnasio;
            imgSucursal.imgSuc_intFKIdSuc = branchId;
            imgSucursal.imgSuc_strNombreImg = imageName;
            imgSucursal.stateImg = true;
            imgSucursal.imgSuc_dtmCreatedDate = DateTime.Now;
            imgSucursal.imgSuc_strCreatedUser = objSession.IdentificacionUsuario;

            if (branchImagesBll.Insert(imgSucursal))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Convertir una imagen a bytes
        /// </summary>
        /// <param name="base64String">Imagen en formato dataurl scheme</param>
        /// <returns>Retorna un arreglo de bytes</returns>
        private static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Drops the first 22 characters, the length of a data URL header such as
                // "data:image/png;base64,", before decoding the Base64 payload. A shorter string
                // or invalid Base64 ends in the catch and yields null.
                base64String = base64String.Remove(0, 22);
                byte[] b = Convert.FromBase64String(base64String);
                return b;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Guardar las imagenes
        /// </summary>
        /// <param name="gymId">Identificador del gimnasio</param>
        /// <param name="branchId">Identificador de la sucursal</param>
        /// <param name="imgList">Listado separado por comas de imagenes seleccionadas</param>
        private static void SaveBranchImages(int gymId, int branchId, string imgList, string userId)
        {
            BranchImagesBll branchImagesBll = new BranchImagesBll();
            ImagenesSucursal imgSucursal = new ImagenesSucursal();
            if (!string.IsNullOrEmpty(imgList))
            {
                // Only the first id matters, as the requested main image. If a main image exists
                // and differs, UpdateMain runs before the chosen image is updated; if none exists,
                // the chosen image is updated directly; if it already matches, nothing is written.
                // For example, "12,15" with current main 9 calls UpdateMain and then Update for
                // 12. A non-numeric first entry throws.
                string[] data = imgList.Split(',');
                if (data.Length > 0)
                {
                    imgSucursal = branchImagesBll.GetSpecificBranchImageMain(gymId, branchId);

                    if (imgSucursal != null)
                    {
                        if (imgSucursal.imgSuc_intPKId != Convert.ToInt32(data[0].ToString()))
                        {
                            branchImagesBll.UpdateMain(gymId, branchId, userId);

                            ImagenesSucursal imgSucursalNew = new ImagenesSucursal();
                            imgSucursalNew.cdgimnasio = gymId;
                            imgSucursalNew.imgSuc_intFKIdSuc = branchId;
                            imgSucursalNew.imgSuc_intPKId = Convert.ToInt32(data[0].ToString());
                            imgSucursalNew.imgSuc_dtmModifiedDate = DateTime.Now;
                            imgSucursalNew.imgSuc_strModifiedUser = userId;

                            branchImagesBll.Update(imgSucursalNew);
                        }
                    }
                    else
                    {
                        ImagenesSucursal imgSucursalNew = new ImagenesSucursal();
                        imgSucursalNew.cdgimnasio = gymId;
                        imgSucursalNew.imgSuc_intFKIdSuc = branchId;
                        imgSucursalNew.imgSuc_intPKId = Convert.ToInt32(data[0].ToString());
                        imgSucursalNew.imgSuc_dtmModifiedDate = DateTime.Now;
                        imgSucursalNew.imgSuc_strModifiedUser = userId;

                        branchImagesBll.Update(imgSucursalNew);
                    }
                }
            }
        }

        /// <summary>
        /// Guardar los beneficios
        /// </summary>
        /// <param name="gymId">Identificador del gimansio</param>
        /// <param name="branchId">Identificador de la sucursal</param>
        /// <param name="benefitsList">Listado de identificadores separados por comas</param>
        private static void SaveBranchBenefits(int gymId, int branchId, string benefitsList)
        {
            BranchBenefitsBll branchBenefits = new BranchBenefitsBll();
            if (!string.IsNullOrEmpty(benefitsList))
            {
                // Works as replace-all: existing benefits are deleted, then each listed id is
                // inserted, so the stored set mirrors the list. An id repeated in the list is
                // inserted once per occurrence, and a non-numeric id throws from Convert.ToInt32.
                string[] data = benefitsList.Split(',');
                if (data.Length > 0)
                {
                    branchBenefits.Delete(gymId, branchId);

                    foreach (string item in data)
                    {
                        BeneficioSucursal beneficioSucursal = new BeneficioSucursal();
                        beneficioSucursal.IdBeneficio = Convert.ToInt32(item.ToString());
                        beneficioSucursal.IdSucursal = branchId;
                        beneficioSucursal.cdgimansio = gymId;
                        branchBenefits.Insert(beneficioSucursal);
                    }
                }
            }
            else
            {
                // A null or empty list clears every benefit of the branch.
                branchBenefits.Delete(gymId, branchId);
            }
        }

        /// <summary>
        /// Método que permite retornar el listado de sucursales
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="idsucursal"></param>
        /// <returns></returns>
        public static List<Sucursales> listSucursales(int cdgimnasio, int idsucursal)
        {
            Funciones fun = new Funciones();
            List<Sucursales> listaSucursal = new List<Sucursales>();
            DataTable dtSucursales = new DataTable();
            SucursalesBll sucursalBll = new SucursalesBll(cdgimnasio);
            // The action name "SeleccionarTodoParaTabla" selects the listing query, which receives
            // both the gym and the session's branch id.
            dtSucursales = sucursalBll.SpConsultaSucursales("SeleccionarTodoParaTabla", cdgimnasio, idsucursal);

            // No rows yields null rather than an empty list, the same value cargarSucursales
            // returns when there is no session.
            if (dtSucursales.Rows.Count == 0)
                return null;

            foreach (DataRow row in dtSucursales.Rows)
            {
                Sucursales sucursal = new Sucursales();
                sucursal.idRegistro = int.Parse(row["suc_intpkIdentificacion"].ToString());
                sucursal.codigo = row["suc_strCodigo"].ToString();
                sucursal.nombre = row["suc_strNombre"].ToString();
                sucursal.empresa = row["gim_nombre_gimnasio"].ToString();
                sucursal.direccion = row["suc_strDireccion"].ToString();
                sucursal.telefono = row["suc_strTelefono"].ToString();
                sucursal.contacto = row["emp_nombre"].ToString();
                sucursal.resolucion = row["dia_resolucion"].ToString();
                sucursal.resolucionNoElectronica = row["dia_resolucionNoElectronica"].ToString();
                sucursal.IdTokenTG = row["suc_strIDCentro_TG"].ToString();
                sucursal.TokenTG = row["suc_strToken_TG"].ToString();
                sucursal.suc_Codigo_MSW = row["suc_Codigo_MSW"].ToString();
                sucursal.suc_strCodInfraestructuraCob = row["suc_strCodInfraestructuraCob"].ToString();
                sucursal.suc_strCodCompInterfazCont = row["suc_strCodCompInterfazCont"].ToString();
                // suc_bitActiva is converted from its text, which must read True or False for
                // Convert.ToBoolean to succeed.
                sucursal.bitActivo = Convert.ToBoolean(row["suc_bitActiva"].ToString());
                listaSucursal.Add(sucursal);
            }
            return listaSucursal;

        }

        /// <summary>
        /// Carga informacion asociada a las sucursales
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public static DataTable consultarSucursales(int cdgimnasio)
        {
            DataTable dtSucursales = new DataTable();
            SucursalesBll sucursalBll = new SucursalesBll(cdgimnasio);
            // Passes the gym code straight through and returns the business layer's table of
            // branches with their company and resolution data.
            dtSucursales = sucursalBll.consultaSucursalesEmpresaResolucion(cdgimnasio);
            return dtSucursales;
        }

        [WebMethod]
        /// <summary>
        /// Consulta la información de melleTia
        /// </summary>
        public static List<EmpresaMelleTia> CargardatosEmpresaMelleTia()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            List<EmpresaMelleTia> arrempresaMelleTia = new List<EmpresaMelleTia>();
            if (objSession == null)
                throw new Exception("DeadSession");

            // The using block disposes the SOAP client, including when the lookups inside it
            // throw.
            using (wsMelleTiaSoapClient wsMelleTiaSoapCli = new wsMelleTiaSoapClient())
            {
                DataTable dt_EmpresaMelleTia = new DataTable("tbMelleTia");
                GimnasioBll gimnasioBll = new GimnasioBll(objSession.cdgimnasio);
                gim_gimnasio dt_GimnasioBll = new gim_gimnasio();
                // Reads the gym record's IdMelleTia and sends it as text to
                // EmpresaPlanActivoVigente. The first returned row's intCantidadMaximaSucursales
                // becomes numerosucursalescrear.
                dt_GimnasioBll = gimnasioBll.GetGymById(objSession.cdgimnasio);

                int IdMelleTia = Convert.ToInt32(dt_GimnasioBll.IdMelleTia.ToString());

                dt_EmpresaMelleTia = wsMelleTiaSoapCli.EmpresaPlanActivoVigente(IdMelleTia.ToString());

                // A null or empty table gives an empty list, so the caller receives at most one
                // element.
                if (dt_EmpresaMelleTia != null)
                {
                    if (dt_EmpresaMelleTia.Rows.Count > 0)
                    {
                        EmpresaMelleTia objEmpresaMelleTia = new EmpresaMelleTia();
                        objEmpresaMelleTia.numerosucursalescrear = Convert.ToInt32(dt_EmpresaMelleTia.Rows[0]["intCantidadMaximaSucursales"].ToString() != null ? dt_EmpresaMelleTia.Rows[0]["intCantidadMaximaSucursales"].ToString() : "0");
                        arrempresaMelleTia.Add(objEmpresaMelleTia);
                    }
                }
                return arrempresaMelleTia;
            }
        }

        /// <summary>
        /// Result item of CargardatosEmpresaMelleTia, carrying the maximum number of branches read
        /// from the web service.
        /// </summary>
        public class EmpresaMelleTia
        {
            public int numerosucursalescrear { get; set; }
            public string codigo { get; set; }
        }


        [WebMethod]
        public static String ConsultarConsetivoDian(string dia_codigo, string intsuc)
        {
            string resultado = string.Empty;

            // An empty, null or "undefined" code returns the empty string at once, before the
            // session is even read.
            if (dia_codigo != "" && dia_codigo != null && dia_codigo != "undefined")
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                List<EmpresaMelleTia> arrempresaMelleTia = new List<EmpresaMelleTia>();
                if (objSession == null)
                    throw new Exception("DeadSession");

                DataTable dt_EmpresaMelleTia = new DataTable("XD");
                SucursalesBll sucursalBll = new SucursalesBll(objSession.cdgimnasio);
                // Numbering rows are looked up first with branch "0", and the query is repeated
                // with the given branch only if that returns nothing.
                dt_EmpresaMelleTia = sucursalBll.TablaConsecutivoDian(objSession.cdgimnasio, dia_codigo, "0");

                if (dt_EmpresaMelleTia.Rows.Count == 0)
                {
                    dt_EmpresaMelleTia = sucursalBll.TablaConsecutivoDian(objSession.cdgimnasio, dia_codigo, intsuc);
                }

                if (dt_EmpresaMelleTia.Rows.Count > 0)
                {
                    int factura = 0;
                    int actual = 0;
                    int inicio = 0;
                    int desde = 0;
                    int hasta = 0;

                    string _mayor = string.Empty;
                    bool superaMax = false;
                    bool superaIni = false;

                    // actual, the current number, and hasta, the upper limit, come from the first
                    // row and are compared against every row's factura.
                    actual = Convert.ToInt32(dt_EmpresaMelleTia.Rows[0]["actual"].ToString());
                    hasta = Convert.ToInt32(dt_EmpresaMelleTia.Rows[0]["hasta"].ToString());

                    string MsjMay = "Debes cambiar el número actual de esta resolución. </br> Se encontraron facturas que superan el número registrado. </br> Número actual resolución: <b>" + actual + "</b>";
                    string MsjIni = "Debes cambiar el número de terminación (Rango superior) de esta resolución. </br> Se encontraron facturas que superan ese número. </br> Número actual resolución: <b>" + actual + "</b></br>Rago superior actual: <b>" + hasta + "</b>";

                    for (int i = 0; i < dt_EmpresaMelleTia.Rows.Count; i++)
                    {
                        factura = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["factura"].ToString());
                        inicio = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["inicio"].ToString());
                        desde = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["desde"].ToString());
                        _mayor = dt_EmpresaMelleTia.Rows[i]["SUCURSAL"].ToString();

                        // Each row lands in at most one message: a number above actual goes to the
                        // current-number message, otherwise a number at or above hasta goes to the
                        // upper-limit message. For example, with actual 600 and hasta 500, factura
                        // 550 is not above 600 but reaches 500, so it is an upper-limit case,
                        // while factura 650 counts only as a current-number case.
                        if (factura > actual)
                        {
                            MsjMay += "</br>Sucursal: <b>" + _mayor + "</b> último número de factura actual: <b>" + factura + "</b>";
                            superaMax = true;
                        }
                        else if (factura >= hasta)
                        {
                            MsjIni += "</br>Sucursal: <b>" + _mayor + "</b> último número de factura actual: <b>" + factura + "</b>";
                            superaIni = true;
                        }
                    }

                    // The upper-limit message takes precedence when both apply. Success returns
                    // the empty string, while problems come back as exceptions whose text contains
                    // HTML.
                    if (superaIni)
                    {
                        throw new Exception(MsjIni);
                    }
                    if (superaMax)
                    {
                        throw new Exception(MsjMay);
                    }
                }
            }

            return resultado;
        }

        [WebMethod]
        public static String ConsultarConsetivoNotaCredito(string codigo, string intsuc)
        {
            string resultado = string.Empty;

            // Applies the same range check as ConsultarConsetivoDian to credit-note numbering; an
            // empty, null or "undefined" code returns the empty string without a session check.
            if (codigo != "" && codigo != null && codigo != "undefined")
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                List<EmpresaMelleTia> arrempresaMelleTia = new List<EmpresaMelleTia>();
                if (objSession == null) throw new Exception("DeadSession");

                DataTable dt_EmpresaMelleTia = new DataTable("XD");
                CodigosNotaCreditosBLL codigosNotaCreditosBLL = new CodigosNotaCreditosBLL(objSession.cdgimnasio);
                // Queried first with branch "0", and with the given branch only when that returns
                // no rows.
                dt_EmpresaMelleTia = codigosNotaCreditosBLL.TablaConsecutivoNotasCreditos(objSession.cdgimnasio, codigo, "0");

                if (dt_EmpresaMelleTia.Rows.Count == 0)
                {
                    dt_EmpresaMelleTia = codigosNotaCreditosBLL.TablaConsecutivoNotasCreditos(objSession.cdgimnasio, codigo, intsuc);
                }

                if (dt_EmpresaMelleTia.Rows.Count > 0)
                {
                    int factura = 0;
                    int actual = 0;
                    int inicio = 0;
                    int desde = 0;
                    int hasta = 0;

                    string _mayor = string.Empty;
                    bool superaMax = false;
                    bool superaIni = false;

                    actual = Convert.ToInt32(dt_EmpresaMelleTia.Rows[0]["actual"].ToString());
                    hasta = Convert.ToInt32(dt_EmpresaMelleTia.Rows[0]["hasta"].ToString());

                    string MsjMay = "Debes cambiar el número actual de la númeracion de nota credito. </br> Se encontraron Notas creditos que superan el número registrado. </br> Número actual es: <b>" + actual + "</b>";
                    string MsjIni = "Debes cambiar el número de terminación (Número Final). </br> Se encontraron Notas creditos que superan ese número. </br> Número actual: <b>" + actual + "</b></br>Númeracion Final actual: <b>" + hasta + "</b>";

                    for (int i = 0; i < dt_EmpresaMelleTia.Rows.Count; i++)
                    {
                        factura = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["factura"].ToString());
                        inicio = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["inicio"].ToString());
                        desde = Convert.ToInt32(dt_EmpresaMelleTia.Rows[i]["desde"].ToString());
                        _mayor = dt_EmpresaMelleTia.Rows[i]["SUCURSAL"].ToString();

                        // For example, actual 40, hasta 100 and factura 45 go to the
                        // current-number message, while actual 120, hasta 100 and factura 110 go
                        // to the upper-limit message.
                        if (factura > actual)
                        {
                            MsjMay += "</br>Sucursal: <b>" + _mayor + "</b> último número de notas creditos actual: <b>" + factura + "</b>";
                            superaMax = true;
                        }
                        else if (factura >= hasta)
                        {
                            MsjIni += "</br>Sucursal: <b>" + _mayor + "</b> último número de notas creditos actual: <b>" + factura + "</b>";
                            superaIni = true;
                        }
                    }

                    if (superaIni)
                    {
                        throw new Exception(MsjIni);
                    }
                    if (superaMax)
                    {
                        throw new Exception(MsjMay);
                    }
                }
            }
            return resultado;
        }

        [WebMethod]
        public static List<EKeyValue> GetAdditionalCashingList()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            List<EKeyValue> dataList = new List<EKeyValue>();
            CobrosAdicionalesBll cobrosAdicionalesBll = new CobrosAdicionalesBll(objSession.cdgimnasio);
            List<gim_cobros_adicionales> gim_cobros_adicionaleslist = new List<gim_cobros_adicionales>();

            gim_cobros_adicionaleslist = cobrosAdicionalesBll.GetAdditionalCashingList(objSession.cdgimnasio);

            // Each extra charge becomes a pair with nro_cobro as key and detalle_cobro as text;
            // when none are found the result is an empty list, not null.
            if (gim_cobros_adicionaleslist != null && gim_cobros_adicionaleslist.Count > 0)
            {
                foreach (gim_cobros_adicionales item in gim_cobros_adicionaleslist)
                {
                    EKeyValue keyValue = new EKeyValue();
                    keyValue.key = item.nro_cobro.ToString();
                    keyValue.value = item.detalle_cobro;
                    dataList.Add(keyValue);
                }
            }
            return dataList;
        }

        [WebMethod]
        public static List<eGenericaMaestros> obtenerDocumentosSoporte()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            int cdgimnasio = objSession.cdgimnasio;

            tblDocumentosSoporteBLL tblDocumentosSoporteBLL = new tblDocumentosSoporteBLL();
            // Returns the support-document options for the session gym exactly as the business
            // layer produces them.
            return tblDocumentosSoporteBLL.obtenerTodosSelect(cdgimnasio);
        }

    }
}
