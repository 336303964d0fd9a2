/*
 * Page code-behind whose static web methods serve an employee page for companies of the gym and
 * for promotional-code campaigns. Every web method first reads the ObjSession stored under the
 * "Empleado" session key and throws when it is missing. It then takes the gym id (cdgimnasio) and
 * branch from that session, so client values for them are overwritten or never asked for. Company
 * calls map between page DTOs and EmpresasBll entities, while campaign calls build a gim_Campanas
 * header plus one gim_Campanas_Det row per selected plan and hand them to CampanasBLL. Several
 * read methods turn DataTable rows into string DTOs and return null instead of an empty list when
 * nothing is found.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class CampaniaCodigoPromocionales : Page
    {
        /// <summary>
        /// Returns at once when RegistrarSesion.ValidarSiHaySesion reports no session; otherwise
        /// reads the ObjSession stored under "Empleado".
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Empleado"];
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        #region "CODIGOS PROMOCIONALES"
        #region WEBMETHOS


        /// <summary>
        /// Company data exchanged with the page. WM_ConsultaPrincipal fills it from report columns,
        /// and GuardarActualizar reads it, where updateSave true means insert and false means
        /// update. gim_logo arrives as text whose first 22 characters Base64ToImage drops before
        /// decoding.
        /// </summary>
        public class EmpresasEntidad
        {
            public string gim_nit { get; set; }
            public string gim_nombre_gimnasio { get; set; }
            public string gim_direccion { get; set; }
            public string gim_telefono { get; set; }
            public string gim_telefono2 { get; set; }
            public string gim_fax { get; set; }
            public string gim_celular { get; set; }
            public string gim_mail { get; set; }
            public string gim_web { get; set; }
            public string gim_represen { get; set; }
            public string gim_logo { get; set; }
            public string departamento { get; set; }
            public string ciudad { get; set; }
            public int gim_departamento { get; set; }
            public int gim_ciudad { get; set; }
            public string gim_sucursal { get; set; }
            public string gim_razon_social { get; set; }
            public Boolean updateSave { get; set; }
            public string gim_ban_codsuper { get; set; }
            public string gim_codredeban { get; set; }
        }

        #region Estructuras
        /// <summary>
        /// Plan id and trimmed description returned by CargarPlanes for the plan selector.
        /// </summary>
        public class Plan
        {
            public Int32 IdPlan { get; set; }
            public String DescPlan { get; set; }
        }

        /// <summary>
        /// Pair of campaign id and promotional code returned by CargarCodigosPromocionalesCampana.
        /// </summary>
        public class Codigos
        {
            public Int32 Id { get; set; }
            public String DescCodigoPromocional { get; set; }
        }

        /// <summary>
        /// One report row from CargarReporteCodigosCampanas. Every value is the ToString of a
        /// DataTable cell, so database nulls arrive as empty strings and dates arrive in the server
        /// culture's format.
        /// </summary>
        public class Campanas
        {
            public String ID_CAMPANA { get; set; }
            public String NOMBRE_CAMPANA { get; set; }
            public String CODIGO_PROMOCIONAL { get; set; }
            public String NOMBRE_PLAN { get; set; }
            public String FECHA_CREACION { get; set; }
            public String FECHA_HORA_INICIO { get; set; }
            public String FECHA_HORA_FINALIZACION { get; set; }
            public String ESTADO { get; set; }
        }

        /// <summary>
        /// Campaign values for the edit popup, filled by CargarCodigosPromocionalesFiltro. PLANES
        /// holds the raw comma-separated plan ids, and PLANES_ID_NOMBRE holds the same ids resolved
        /// to names; it stays null when PLANES is empty. HORA_INICIO and HORA_FIN are either
        /// "HH:mm" or empty.
        /// </summary>
        public class CampanaCodigosFiltroEditar
        {
            public String NOMBRE_CAMPANA { get; set; }
            public String CODIGO_PROMOCIONAL { get; set; }
            public String TERMINOS_CONDICIONES { get; set; }
            public String PORCENTAJE_DESCUENTO { get; set; }
            public String VALOR_DESCUENTO { get; set; }
            public String CANTIDAD_USOS { get; set; }
            public String FECHA_INICIO_COMPLETA { get; set; }
            public String FECHA_INICIO { get; set; }
            public string HORA_INICIO { get; set; }
            public String FECHA_FIN_COMPLETA { get; set; }
            public String FECHA_FIN { get; set; }
            public string HORA_FIN { get; set; }
            public String PLANES { get; set; }
            public List<PlanesIdNombre> PLANES_ID_NOMBRE { get; set; }
        }

        /// <summary>
        /// Plan id and name resolved from one entry of CampanaCodigosFiltroEditar.PLANES.
        /// </summary>
        public class PlanesIdNombre
        {
            public Int32 Id { get; set; }
            public String DescPlan { get; set; }
        }

        #endregion


        /// <summary>
        /// Lists the gym's companies from EmpresasBll.ConsultadeTablaSp called with the "PARATABLA"
        /// option, copying named columns of each row into an EmpresasEntidad. An empty result gives
        /// an empty list, and a missing session throws "SesionMuerta".
        /// </summary>
        [WebMethod]
        public static List<EmpresasEntidad> WM_ConsultaPrincipal()
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("SesionMuerta");
            EmpresasBll gimnasio = new EmpresasBll(objSession.cdgimnasio);
            List<EmpresasEntidad> empresas = new List<EmpresasEntidad>();
            DataTable results = new DataTable();
            results = gimnasio.ConsultadeTablaSp("PARATABLA", objSession.cdgimnasio);
            results.TableName = "tblResultado";
            if (results.Rows.Count > 0)
            {
                // Column names must match the procedure's result set, because the DataRow indexer
                // throws ArgumentException for a column that is not there.
                for (int l = 0; l < results.Rows.Count; l++)
                {
                    EmpresasEntidad julio = new EmpresasEntidad();
                    julio.ciudad = results.Rows[l]["CIUDAD"].ToString();
                    julio.gim_nit = results.Rows[l]["NIT"].ToString();
                    julio.gim_razon_social = results.Rows[l]["RAZON_SOCIAL"].ToString();
                    julio.gim_represen = results.Rows[l]["CIUDAD"].ToString();
                    julio.gim_nombre_gimnasio = results.Rows[l]["NOMBRE"].ToString();
                    julio.departamento = results.Rows[l]["DEPARTAMENTO"].ToString();
                    julio.gim_direccion = results.Rows[l]["DIRECCION"].ToString();
                    julio.gim_telefono = results.Rows[l]["TELEFONOS"].ToString();
                    julio.gim_ban_codsuper = results.Rows[l]["COD_BANCO"].ToString();
                    julio.gim_codredeban = results.Rows[l]["COD_REDEBAN"].ToString();
                    empresas.Add(julio);
                }
            }

            return empresas;
        }

        /// <summary>
        /// Adds or updates a company. The branch and gym ids from the session overwrite whatever
        /// the client sent, then saveEnterprise decides between insert and edit by NIT.
        /// </summary>
        [WebMethod]
        public static void saveNewEnterprise(eEnterprise enterprise)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("SessionFailed");
                enterprise.branchID = objSession.IdSucursal;
                enterprise.cdgimnasio = objSession.cdgimnasio;
                saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks the company up by NIT within the gym. A hit routes to editEnterprise, so sending
        /// an existing NIT to saveNewEnterprise updates that record instead of adding a second one.
        /// </summary>
        private static void saveEnterprise(eEnterprise enterprise)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();
                eEnterprise res = bll.geteEnterprise(enterprise.nit, enterprise.cdgimnasio);

                if (res != null) editEnterprise(enterprise);
                else bll.saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns gym-level company data for the session's gym by delegating to the private
        /// overload that takes the gym id.
        /// </summary>
        [WebMethod]
        public static eDataEnterprise getDataEnterprise()
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("SessionFailed");

                return getDataEnterprise(objSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads company data for the given gym id through EmpresasBll.getDataEnterprise.
        /// </summary>
        private static eDataEnterprise getDataEnterprise(int gymID)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();

                return bll.getDataEnterprise(gymID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Lists the cities of one department for the session's gym. cod goes through
        /// Convert.ToInt32, so non-numeric text throws FormatException and null becomes 0.
        /// </summary>
        [WebMethod]
        public static List<gim_ciudades> ConsultaCiudadList(string cod)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("SesionMuerta");
            CiudadesBll gimnasio = new CiudadesBll(objSession.cdgimnasio);
            List<gim_ciudades> city = new List<gim_ciudades>();
            city = gimnasio.listaCiudadesByDepartmentGym(objSession.cdgimnasio, Convert.ToInt32(cod));
            return city;
        }

        /// <summary>
        /// Returns one company by NIT for the session's gym, using the same BLL lookup that
        /// saveEnterprise uses to choose between insert and edit.
        /// </summary>
        [WebMethod]
        public static eEnterprise getDetailEnterprise(string nit)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("SessionFailed");

                return getDetailEnterprise(nit, objSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static eEnterprise getDetailEnterprise(string nit, int cdgimnasio)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();
                return bll.geteEnterprise(nit, cdgimnasio);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Edits a company after stamping the branch and gym ids from the session, without the
        /// existence check that saveNewEnterprise performs.
        /// </summary>
        [WebMethod]
        public static void saveEditEnterprise(eEnterprise enterprise)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("SessionFailed");
                enterprise.branchID = objSession.IdSucursal;
                enterprise.cdgimnasio = objSession.cdgimnasio;
                editEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shared by saveEditEnterprise and by saveEnterprise when the NIT already exists for the
        /// gym.
        /// </summary>
        private static void editEnterprise(eEnterprise enterprise)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();
                bll.editEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the logo text into bytes by dropping its first 22 characters and decoding the rest
        /// as base64. Any failure yields null instead of an exception, so GuardarActualizar then
        /// stores a null logo. This covers a null input, a string shorter than 22 characters, and
        /// invalid base64.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {

                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;


            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the companies matching the NIT in the session's gym. An empty match is turned into
        /// null, so the client receives null rather than an empty array.
        /// </summary>
        [WebMethod]
        public static List<gim_empresas> Detalle(string NIT)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("SesionMuerta");
            EmpresasBll gimnasio = new EmpresasBll(objSession.cdgimnasio);
            List<gim_empresas> empresas = new List<gim_empresas>();
            empresas = gimnasio.ListsRazonSocialNit(objSession.cdgimnasio, NIT);
            if (empresas.Count == 0)
            {
                empresas = null;
            }
            return empresas;
        }

        /// <summary>
        /// Returns the stored logo of the company with this NIT as base64 text. The result is an
        /// empty string when no company is found or the company has no logo.
        /// </summary>
        [WebMethod]
        public static String PhotoEmpresa(string NIT)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("SesionMuerta");
            EmpresasBll gimnasio = new EmpresasBll(objSession.cdgimnasio);
            gim_empresas empresas = new gim_empresas();
            empresas = gimnasio.ConsultadeRazonSocial(objSession.cdgimnasio, NIT);
            string Path = "";
            if (empresas != null)
            {
                if (empresas.gim_logo != null)
                {
                    var data = empresas.gim_logo.ToArray();
                    Path = Convert.ToBase64String(data);
                }
            }
            return Path;
        }

        /// <summary>
        /// Builds a full gim_empresas from the page DTO, inserts it when updateSave is true or
        /// updates it otherwise, and returns the BLL's success flag. Fields the page does not send
        /// are set to fixed empty, zero or flag values before either call. Without a [WebMethod]
        /// attribute it cannot be called from the page as a page method.
        /// </summary>
        public static bool GuardarActualizar(EmpresasEntidad jsonClase)
        {
            bool GuardarActualizar = jsonClase.updateSave;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            EmpresasBll gimnasio = new EmpresasBll(objSession.cdgimnasio);
            gim_empresas razonSocial = new gim_empresas();
            razonSocial.cdgimnasio = objSession.cdgimnasio;
            razonSocial.gim_nit = jsonClase.gim_nit;
            // A logo that fails to decode is stored as null rather than stopping the save.
            razonSocial.gim_logo = Base64ToImage(jsonClase.gim_logo);
            razonSocial.bits_replica = "111111111111111111111111111111";
            razonSocial.bool_modificado_replica = true;
            razonSocial.gim_ban_codsuper = jsonClase.gim_ban_codsuper;
            razonSocial.gim_celular = jsonClase.gim_celular;
            razonSocial.gim_ciudad = jsonClase.gim_ciudad;
            razonSocial.gim_codredeban = "";
            razonSocial.gim_departamento = jsonClase.gim_departamento;
            razonSocial.gim_direccion = jsonClase.gim_direccion;
            razonSocial.gim_fax = jsonClase.gim_fax;
            razonSocial.gim_mail = jsonClase.gim_mail;
            razonSocial.gim_modificado = true;
            razonSocial.gim_nombre_gimnasio = jsonClase.gim_nombre_gimnasio;
            razonSocial.gim_razon_social = jsonClase.gim_razon_social;
            razonSocial.gim_represen = jsonClase.gim_represen;
            // The branch comes from the session, not from the DTO's gim_sucursal.
            razonSocial.gim_sucursal = objSession.IdSucursal;
            razonSocial.gim_telefono = jsonClase.gim_telefono;
            razonSocial.gim_telefono2 = jsonClase.gim_telefono2;
            razonSocial.gim_web = jsonClase.gim_web;
            razonSocial.gim_UsuarioFTP = "";
            razonSocial.gim_tiq_cortesia = 0;
            razonSocial.gim_strnulius = null;
            razonSocial.gim_smtp = "";
            razonSocial.gim_servidorFTP = "";
            razonSocial.gim_sede = 0;
            razonSocial.gim_rutaXML = "";
            razonSocial.gim_mensaje_mail = "";
            razonSocial.gim_indVersXmlActual = 0;
            razonSocial.gim_indVersActulizada = 0;
            razonSocial.gim_firma_mail = "";
            razonSocial.gim_fec_pro = "";
            razonSocial.gim_dias_f = "0";
            razonSocial.gim_dias_cortesia = 0;
            razonSocial.gim_cupos_spinning = 0;
            razonSocial.gim_con_mes = "0";
            razonSocial.gim_con_act = 0;
            razonSocial.gim_claveFTP = "";
            razonSocial.gim_acmolius = "";
            // updateSave true inserts and false updates; in both cases the boolean from the BLL is
            // returned unchanged.
            if (GuardarActualizar)
            {
                if (gimnasio.InsertarRazonSocial(razonSocial))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else//ACTUALIZAR
            {
                if (gimnasio.ActualizarRazonSocial(razonSocial))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #region "CODIGOS PROMOCIONALES CAMPAÑAS"
        
        /// <summary> 
        /// Metodo configurado para la carga de los planes del gimnasio.
        /// </summary>
        /// <returns>Planes del gimnasio.</returns>
        [WebMethod]
        public static List<Plan> CargarPlanes()
        {
            // A missing session throws. Otherwise each plan returned by
            // PlanesBll.ListaDePlanesByGym1 for the session's gym becomes one Plan, in the same
            // order.
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");

            List<Plan> Planes = new List<Plan>();
            PlanesBll spBll = new PlanesBll();
            List<gim_planes> resultados = new List<gim_planes>();
            resultados = spBll.ListaDePlanesByGym1(session.cdgimnasio);
            foreach (gim_planes planes in resultados)
            {
                Plan PlanesAdd = new Plan();
                // pla_codigo is converted to Int32, and the description is trimmed of surrounding
                // spaces before it reaches the selector.
                PlanesAdd.IdPlan = Convert.ToInt32(planes.pla_codigo);
                PlanesAdd.DescPlan = planes.pla_descripc.ToString().Trim();
                Planes.Add(PlanesAdd);
            }
            return Planes;
        }
        /// <summary> 
        /// Metodo configurado para guardar la Campaña con código promocional.
        /// </summary>
        /// <param name="nombreCampana">Nombre de la campaña.</param>
        /// <param name="codigoPromocional">Codigo de la campaña.</param>
        /// <param name="terminosCondiciones">Términos y condiciones de la campaña.</param>
        /// <param name="BitPorcentajeDescuento">Check box que aplica descuento en porcentajes.</param>
        /// <param name="porcentajeDesc">Valor del descuento en porcentaje.</param>
        /// <param name="BitValorDescuento">Check box que aplica descuento en pesos.</param>
        /// <param name="ValorPromocion">Valor del descuento en pesos.</param>
        /// <param name="txtFechaInicio">Fecha de inicio de la campaña.</param>
        /// <param name="txtFechaFinal">Fecha de finalización de la campaña.</param>
        /// <param name="HoraInicio">Hora de inicio de la campaña.</param>
        /// <param name="txtHoraFinal">Hora de finalización de la campaña.</param>
        /// <param name="txtCantidadUso">Cantidad de usos del código en campaña.</param>
        /// <param name="ddlPlan">Planes aplica el código en la campaña.</param>
        /// <param name="BitActivo">Check box que activa el código en la campaña.</param>
        /// <param name="GuardarActualizar">Bool true inserta false actuliaza.</param>
        /// <returns>Guardar o actualizar campaña con código promocional</returns>
        [WebMethod]
        public static Boolean GuardarCodigoCampana(string nombreCampana, string codigoPromocional, string terminosCondiciones
          , Boolean BitPorcentajeDescuento, string porcentajeDesc, Boolean BitValorDescuento, string ValorPromocion,
          string txtFechaInicio, string txtFechaFinal, string HoraInicio, string txtHoraFinal, string txtCantidadUso
          , string ddlPlan, Boolean BitActivo, Boolean BitInactivo, Boolean GuardarActualizar)
        {
            // The session is checked before any input is parsed, so an expired session throws
            // before any format error can surface.
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");
            string[] dplan = null;

            // ddlPlan is a comma-separated list of plan ids, and "" or "0" means no plan, in which
            // case no detail rows are written. Example: "3,0,,7" splits into "3", "0", "" and "7",
            // and only "3" and "7" become rows.
            if (ddlPlan == "" || ddlPlan == "0")
            {
                dplan = null;
            }
            else
            {
                dplan = ddlPlan.Split(',');
            }
            gim_Campanas result = new gim_Campanas();
            gim_Campanas campanias = new gim_Campanas();
            CampanasBLL campanasBll = new CampanasBLL(session.cdgimnasio);
            List<gim_Campanas_Det> ListCampanaDet = new List<gim_Campanas_Det>();
            // true creates a campaign, and false updates the one stored under codigoPromocional.
            if (GuardarActualizar == true)
            {
                // The code must be unused within the gym. A found campaign throws "El código
                // ingresado ya pertenece a otra Campaña" further down, so the code works as the
                // campaign's key for both creation and update.
                result = campanasBll.consultarCampana(session.cdgimnasio, codigoPromocional);
                if (result == null)
                {
                    // All four date and hour fields empty means a campaign with no time window,
                    // and every date field is stored null. If any of the four is filled, each
                    // field is parsed on its own instead.
                    if (txtFechaInicio.Trim() == "" && HoraInicio.Trim() == "" && txtFechaFinal.Trim() == "" && txtHoraFinal.Trim() == "")
                    {
                        campanias.fechaInicio = null;
                        campanias.fechaFinaliza = null;
                        campanias.HoraInicia = null;
                        campanias.HoraFin = null;
                    }
                    else
                    {
                        // The order check runs only when both dates are present and compares
                        // calendar dates alone, so a same-day campaign passes whatever its hours
                        // are. A start date after the end date throws.
                        if(txtFechaInicio != null && txtFechaInicio.Trim() != "" && txtFechaFinal != null && txtFechaFinal.Trim() != "")
                        {
                            // Convert.ToDateTime reads the text with the server's current culture,
                            // so the client's date format has to be one that culture accepts.
                            DateTime fechaInicio = Convert.ToDateTime(txtFechaInicio.Trim());
                            DateTime fechaFinal = Convert.ToDateTime(txtFechaFinal.Trim());
                            if (fechaInicio.Date > fechaFinal.Date)
                            {
                                throw new Exception("Recuerda ingresar una fecha de inicio menor que la fecha de finalización");
                            }
                        }
                        TimeSpan ts1 = new TimeSpan();
                        TimeSpan ts2 = new TimeSpan();
                        DateTime fInicio = new DateTime();
                        DateTime fFinal = new DateTime();
                        // Each date is stored on its own: if only one date is given, it is kept
                        // and the other is null. fInicio and fFinal keep the DateTime default when
                        // their text is empty.
                        if (txtFechaInicio.Trim() != "" && txtFechaInicio != null)
                        {
                            fInicio = Convert.ToDateTime(txtFechaInicio.Trim());
                            campanias.fechaInicio = fInicio;
                        }
                        else
                        {
                            campanias.fechaInicio = null;
                        }
                        if (txtFechaFinal.Trim() != "" && txtFechaFinal != null)
                        {
                            fFinal = Convert.ToDateTime(txtFechaFinal.Trim());
                            campanias.fechaFinaliza = fFinal;
                        }
                        else
                        {
                            campanias.fechaFinaliza = null;
                        }
                        // An hour counts only together with its date: the date's short string and
                        // the parsed TimeSpan are joined and parsed again. So a start date D with
                        // HoraInicio "08:30" stores D at 08:30:00, while "08:30" with no start
                        // date stores null. TimeSpan.Parse throws on text such as "8h30".
                        if (HoraInicio.Trim() != "" && HoraInicio != null)
                        {
                            ts1 = TimeSpan.Parse(HoraInicio.ToString().Trim());
                            if (campanias.fechaInicio != null)
                            {
                                campanias.HoraInicia = Convert.ToDateTime(fInicio.ToShortDateString().Trim() + " " + ts1);
                            }
                            else
                            {
                                campanias.HoraInicia = null;
                            }
                        }
                        else
                        {
                            campanias.HoraInicia = null;
                        }
                        // The end hour follows the same rule, joined to the end date.
                        if (txtHoraFinal.Trim() != "" && txtHoraFinal != null)
                        {
                            ts2 = TimeSpan.Parse(txtHoraFinal.ToString().Trim());
                            if (campanias.fechaFinaliza != null)
                            {
                                campanias.HoraFin = Convert.ToDateTime(fFinal.ToShortDateString().Trim() + " " + ts2);
                            }
                            else
                            {
                                campanias.HoraFin = null;
                            }
                            
                        }
                        else
                        {
                            campanias.HoraFin = null;
                        }
                    }
                    // The creation time comes from the server clock, not from the client.
                    campanias.strNombreCampaña = nombreCampana;
                    campanias.CodigoPromocional = codigoPromocional;
                    campanias.fechaCreacion = DateTime.Now;
                    campanias.Terminos_Condiciones = terminosCondiciones;
                    // Active wins over inactive, and with neither box checked the campaign is
                    // stored active. Example: BitActivo=false and BitInactivo=false give Estado
                    // true.
                    if (BitActivo)
                    {
                        campanias.Estado = true;
                    }
                    else if (BitInactivo)
                    {
                        campanias.Estado = false;
                    }
                    else
                    {
                        campanias.Estado = true;
                    }
                    if (BitPorcentajeDescuento)
                    {
                        campanias.PorcentajeDescuento = Convert.ToDouble(porcentajeDesc);
                    }
                    else
                    {
                        campanias.PorcentajeDescuento = 0;
                    }
                    if (BitValorDescuento)
                    {
                        campanias.valorDescuento = Convert.ToDouble(ValorPromocion);
                    }
                    else
                    {
                        campanias.valorDescuento = 0;
                    }
                    // An empty usage count is stored as null, and non-numeric text throws
                    // FormatException.
                    if (txtCantidadUso != null && txtCantidadUso != "")
                    {
                        campanias.CantidadDeUsos = Convert.ToInt32(txtCantidadUso);
                    }
                    else
                    {
                        campanias.CantidadDeUsos = null;
                    }
                    campanias.cdgimnasio = session.cdgimnasio;
                    // The header insert comes first, so a failed header insert throws before any
                    // plan row is built. A plan-row failure throws only after the header has been
                    // handed to GuardarCampana.
                    if (campanasBll.GuardarCampana(session.cdgimnasio, campanias))
                    {
                        if (dplan != null)
                        {
                            foreach (var item in dplan)
                            {
                                if (item != "" && item != "0")
                                {
                                    // Each plan row copies the campaign's discount values, so
                                    // those values must be set before this loop runs.
                                    gim_Campanas_Det Det = new gim_Campanas_Det();
                                    Det.fk_CodigoPromocional = codigoPromocional;
                                    Det.PorcentajeDescuento = campanias.PorcentajeDescuento;
                                    Det.valorDescuento = campanias.valorDescuento;
                                    Det.idPlan = item;
                                    Det.cdgimnasio = session.cdgimnasio;
                                    ListCampanaDet.Add(Det);
                                }
                            }
                            // If every entry was blank or "0", the list is empty but is still
                            // passed to GuardarCodigoPromoCampana_Planes, and its result decides
                            // success.
                            if (campanasBll.GuardarCodigoPromoCampana_Planes(session.cdgimnasio, ListCampanaDet))
                            {
                                return true;
                            }
                            else
                            {
                                throw new Exception("No se pudo insertar el código promocional asociado a los planes seleccionados");
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        throw new Exception("No se pudo insertar la Campaña del código promocional: " + codigoPromocional);
                    }
                }
                else
                {
                    throw new Exception("El código ingresado ya pertenece a otra Campaña");
                }
            }
            //Actualizar
            else
            {
                // The campaign stored under the code is loaded, changed in place and passed to
                // ActualizarCampana. Fields not set here, such as the creation time, keep their
                // loaded values.
                campanias = new gim_Campanas();
                List<gim_Campanas_Det> ListCampanaDet2 = new List<gim_Campanas_Det>();
                result = campanasBll.consultarCampana(session.cdgimnasio, codigoPromocional);
                if (result != null)
                {
                    result.strNombreCampaña = nombreCampana;
                    result.CodigoPromocional = codigoPromocional;
                    result.Terminos_Condiciones = terminosCondiciones;
                    // The same date, hour and ordering rules as in creation are applied to the
                    // loaded campaign.
                    if (txtFechaInicio.Trim() == "" && HoraInicio.Trim() == "" && txtFechaFinal.Trim() == "" && txtHoraFinal.Trim() == "")
                    {
                        result.fechaInicio = null;
                        result.fechaFinaliza = null;
                        result.HoraInicia = null;
                        result.HoraFin = null;
                    }
                    else
                    {
                        if (txtFechaInicio != null && txtFechaInicio.Trim() != "" && txtFechaFinal != null && txtFechaFinal.Trim() != "")
                        {
                            DateTime fechaInicio = Convert.ToDateTime(txtFechaInicio.Trim());
                            DateTime fechaFinal = Convert.ToDateTime(txtFechaFinal.Trim());
                            if (fechaInicio.Date > fechaFinal.Date)
                            {
                                throw new Exception("Recuerda ingresar una fecha de inicio menor que la fecha de finalización");
                            }
                        }
                        TimeSpan ts1 = new TimeSpan();
                        TimeSpan ts2 = new TimeSpan();
                        DateTime fInicio = new DateTime();
                        DateTime fFinal = new DateTime();
                        if (txtFechaInicio.Trim() != "" && txtFechaInicio != null)
                        {
                            fInicio = Convert.ToDateTime(txtFechaInicio.Trim());
                            result.fechaInicio = fInicio;
                        }
                        else
                        {
                            result.fechaInicio = null;
                        }
                        if (txtFechaFinal.Trim() != "" && txtFechaFinal != null)
                        {
                            fFinal = Convert.ToDateTime(txtFechaFinal.Trim());
                            result.fechaFinaliza = fFinal;
                        }
                        else
                        {
                            result.fechaFinaliza = null;
                        }
                        if (HoraInicio.Trim() != "" && HoraInicio != null)
                        {
                            ts1 = TimeSpan.Parse(HoraInicio.ToString().Trim());
                            if (result.fechaInicio != null)
                            {
                                result.HoraInicia = Convert.ToDateTime(fInicio.ToShortDateString().Trim() + " " + ts1);
                            }
                            else
                            {
                                result.HoraInicia = null;
                            }
                        }
                        else
                        {
                            result.HoraInicia = null;
                        }
                        if (txtHoraFinal.Trim() != "" && txtHoraFinal != null)
                        {
                            ts2 = TimeSpan.Parse(txtHoraFinal.ToString().Trim());
                            if (result.fechaFinaliza != null)
                            {
                                result.HoraFin = Convert.ToDateTime(fFinal.ToShortDateString().Trim() + " " + ts2);
                            }
                            else
                            {
                                result.HoraFin = null;
                            }
                        }
                        else
                        {
                            result.HoraFin = null;
                        }
                    }
                    campanias.strNombreCampaña = nombreCampana;
                    campanias.CodigoPromocional = codigoPromocional;
                    campanias.Terminos_Condiciones = terminosCondiciones;
                    // The Estado and discount rules match creation: active by default, and a
                    // discount is 0 when its box is unchecked.
                    if (BitActivo)
                    {
                        result.Estado = true;
                    }
                    else if (BitInactivo)
                    {
                        result.Estado = false;
                    }
                    else
                    {
                        result.Estado = true;
                    }
                    if (BitPorcentajeDescuento)
                    {
                        result.PorcentajeDescuento = Convert.ToDouble(porcentajeDesc);
                    }
                    else
                    {
                        result.PorcentajeDescuento = 0;
                    }
                    if (BitValorDescuento)
                    {
                        result.valorDescuento = Convert.ToDouble(ValorPromocion);
                    }
                    else
                    {
                        result.valorDescuento = 0;
                    }
                    if (txtCantidadUso != null && txtCantidadUso != "")
                    {
                        result.CantidadDeUsos = Convert.ToInt32(txtCantidadUso);
                    }
                    else
                    {
                        result.CantidadDeUsos = null;
                    }
                    result.cdgimnasio = session.cdgimnasio;
                    if (campanasBll.ActualizarCampana(session.cdgimnasio, result))
                    {
                        // After the header update, all plan rows of the code are deleted and
                        // rebuilt from ddlPlan, so the new selection replaces the old one rather
                        // than adding to it. When ddlPlan is empty or "0", the rows are deleted
                        // and none are inserted.
                        if (campanasBll.EliminarDetCodPromo(codigoPromocional, session.cdgimnasio))
                        {
                            ListCampanaDet2 = new List<gim_Campanas_Det>();
                            if (dplan != null)
                            {
                                foreach (var item in dplan)
                                {
                                    // As in creation, blank and "0" entries are skipped.
                                    if (item == "" || item == "0") continue;
                                    gim_Campanas_Det Det = new gim_Campanas_Det();
                                    Det.fk_CodigoPromocional = codigoPromocional;
                                    // Rows take the updated discount values so they stay equal to
                                    // the header.
                                    Det.PorcentajeDescuento = result.PorcentajeDescuento;
                                    Det.valorDescuento = result.valorDescuento;
                                    Det.idPlan = item;
                                    Det.cdgimnasio = session.cdgimnasio;
                                    ListCampanaDet2.Add(Det);
                                }
                                if (campanasBll.GuardarCodigoPromoCampana_Planes(session.cdgimnasio, ListCampanaDet2))
                                {
                                    return true;
                                }
                                else
                                {
                                    throw new Exception("No se pudo insertar el código promocional asociado a los planes seleccionados");
                                }
                            }
                        }
                    }
                }
                return true;
            }
        }




        /// <summary> 
        /// Metodo configurado para Cargar codigos promocionales de las campañas.
        /// </summary>
        /// <returns>Retorna la coleccion de los codigos promocionales de las campañas.</returns>
        [WebMethod]
        public static List<Codigos> CargarCodigosPromocionalesCampana()
        {
            // Maps each campaign of the gym to its numeric id and code. Returns null when the BLL
            // returns null, and an empty list when it returns no campaigns.
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");
            List<Codigos> CodigosList = new List<Codigos>();
            List<gim_Campanas> respuestaQuery = new List<gim_Campanas>();
            CampanasBLL campanasBll = new CampanasBLL(session.cdgimnasio);

            respuestaQuery = campanasBll.ConsultarCodigosCampanas(session.cdgimnasio);
            if (respuestaQuery != null)
            {
                foreach (gim_Campanas item in respuestaQuery)
                {
                    Codigos Cod = new Codigos();
                    Cod.Id = item.intID;
                    Cod.DescCodigoPromocional = item.CodigoPromocional;
                    CodigosList.Add(Cod);
                }
                if (CodigosList != null)
                {
                    return CodigosList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary> 
        /// Metodo configurado para cargar informe de la campaña en base las búsquedas requeridas.
        /// </summary>
        /// <param name="codigoPromocional">Código promocional filtro que buscan los usuarios.</param>
        /// <param name="fechaDesde">Fecha de inicio del filtro.</param>
        /// <param name="fechaHasta">Fecha de finalización del filtro.</param>
        /// <returns>Retorna la reconsulta de campañas que se realizaron.</returns>
        [WebMethod]
        public static List<Campanas> CargarReporteCodigosCampanas(string codigoPromocional, string fechaDesde, string fechaHasta)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");
            DataTable respuestaQuery = new DataTable();
            List<Campanas> CodigosList = new List<Campanas>();
            CampanasBLL campanasBll = new CampanasBLL(session.cdgimnasio);

            // The two dates are checked for order only when both are given, comparing calendar
            // dates only. Otherwise a null bound becomes "", so ReporteCampanas always receives
            // strings, and a single given bound is passed on unchecked. The raw text, not the
            // parsed DateTime, is what reaches ReporteCampanas.
            if (fechaDesde != null && fechaDesde != "" && fechaHasta != null && fechaHasta != "")
            {
                DateTime fechaInicio = Convert.ToDateTime(fechaDesde);
                DateTime fechaFinal = Convert.ToDateTime(fechaHasta);
                if (fechaInicio.Date > fechaFinal.Date)
                {
                    throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                }
            }
            else
            {
                if (fechaDesde == null || fechaDesde == "")
                {
                    fechaDesde = "";
                }
                if (fechaHasta == null || fechaHasta == "")
                {
                    fechaHasta = "";
                }
            }
            respuestaQuery = campanasBll.ReporteCampanas(session.cdgimnasio, codigoPromocional
                , fechaDesde, fechaHasta);
            // A null table or one with no rows returns null rather than an empty list. The PLANES
            // column fills NOMBRE_PLAN.
            if (respuestaQuery != null && respuestaQuery.Rows.Count > 0)
            {
                foreach (DataRow item in respuestaQuery.Rows)
                {
                    Campanas Cod = new Campanas();
                    Cod.ID_CAMPANA = item["ID_CAMPANA"].ToString();
                    Cod.NOMBRE_CAMPANA = item["NOMBRE_CAMPANA"].ToString();
                    Cod.CODIGO_PROMOCIONAL = item["CODIGO_PROMOCIONAL"].ToString();
                    Cod.NOMBRE_PLAN = item["PLANES"].ToString();
                    Cod.FECHA_CREACION = item["FECHA_CREACION"].ToString();
                    Cod.FECHA_HORA_INICIO = item["FECHA_HORA_INICIO"].ToString();
                    Cod.FECHA_HORA_FINALIZACION = item["FECHA_HORA_FINALIZACION"].ToString();
                    Cod.ESTADO = item["ESTADO"].ToString();
                    CodigosList.Add(Cod);
                }
                if (CodigosList != null)
                {
                    return CodigosList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary> 
        /// Metodo configurado que carga los campos para editar la campaña.
        /// </summary>
        /// <param name="idCampana">Id de la campaña.</param>
        /// <returns>Retorna los datos para asignar en el popup editar campaña.</returns>
        [WebMethod]
        public static CampanaCodigosFiltroEditar CargarCodigosPromocionalesFiltro(string idCampana)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");
            DataTable respuestaQuery = new DataTable();
            CampanasBLL campanasBll = new CampanasBLL(session.cdgimnasio);
            CampanaCodigosFiltroEditar Codigos = new CampanaCodigosFiltroEditar();
            // idCampana is passed through as text to consultarCampanaPorID.
            respuestaQuery = campanasBll.consultarCampanaPorID(session.cdgimnasio, idCampana);
            if (respuestaQuery != null)
            {
                // Every row overwrites the same object, so with several rows the last one wins.
                // With no rows, the object is returned with all fields null.
                foreach (DataRow item in respuestaQuery.Rows)
                {
                    Codigos.NOMBRE_CAMPANA = item["NOMBRE_CAMPANA"].ToString();
                    Codigos.CODIGO_PROMOCIONAL = item["CODIGO_PROMOCIONAL"].ToString();
                    Codigos.TERMINOS_CONDICIONES = item["TERMINOS_CONDICIONES"].ToString();
                    Codigos.PORCENTAJE_DESCUENTO = item["PORCENTAJE_DESCUENTO"].ToString();
                    Codigos.VALOR_DESCUENTO = item["VALOR_DESCUENTO"].ToString();
                    Codigos.CANTIDAD_USOS = item["CANTIDAD_USOS"].ToString();
                    Codigos.FECHA_INICIO_COMPLETA = item["FECHA_INICIO_COMPLETA"].ToString();
                    Codigos.FECHA_INICIO = item["FECHA_INICIO"].ToString();
                    // An empty hour cell stays empty, since DBNull prints as "". Otherwise the
                    // value is read as a DateTime and cut to "HH:mm"; for example, a stored time
                    // of 14:05:30 becomes "14:05".
                    Codigos.HORA_INICIO = item["HORA_INICIO"].ToString() == "" ? "" : Convert.ToDateTime(item["HORA_INICIO"]).ToString("HH:mm");
                    Codigos.FECHA_FIN_COMPLETA = item["FECHA_FIN_COMPLETA"].ToString();
                    Codigos.FECHA_FIN = item["FECHA_FIN"].ToString();
                    Codigos.HORA_FIN = item["HORA_FIN"].ToString() == "" ? "" : Convert.ToDateTime(item["HORA_FIN"]).ToString("HH:mm");
                    Codigos.PLANES = item["PLANES"].ToString();
                }
                if (Codigos != null)
                {
                    if (Codigos.PLANES != null && Codigos.PLANES != "")
                    {
                        // Each comma-separated id is resolved on its own with
                        // campanasBll.PlanesIdNombre, one call per plan. Entries are neither
                        // trimmed nor filtered, so "3,7" gives ids "3" and "7" in that order.
                        string[] planID = Codigos.PLANES.Split(",".ToCharArray());
                        List<PlanesIdNombre> ListPlanes = new List<PlanesIdNombre>();
                        foreach (var item in planID)
                        {
                            PlanesIdNombre PlanIdNombre = new PlanesIdNombre();
                            gim_planes plan = new gim_planes();
                            plan = campanasBll.PlanesIdNombre(session.cdgimnasio, item);
                            PlanIdNombre.Id = plan.pla_codigo;
                            PlanIdNombre.DescPlan = plan.pla_descripc;
                            ListPlanes.Add(PlanIdNombre);
                        }
                        if (ListPlanes != null)
                        {
                            Codigos.PLANES_ID_NOMBRE = ListPlanes;
                            return Codigos;
                        }
                    }
                    return Codigos;

                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary> 
        /// Metodo configurado para la consulta de los codigos de las campañas del filtro.
        /// </summary>
        /// <param name="codigoPromocional">Código promocional de la campaña.</param>
        /// <param name="ddlPlan">Plan que realiza el filtro.</param>
        /// <returns>Retorna null.</returns>
        [WebMethod]
        public static List<Campanas> consultarCodigoCreadoCampanas(string codigoPromocional, string ddlPlan)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("Error,La sesion ha caducado");
            return null;
        }
        #endregion

        #endregion
        #endregion
    }
}
