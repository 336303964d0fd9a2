/*
 * Backs a report page of courtesies by plan and by employee. On the first non-postback load, it
 * reads the gym's report-day limit and builds HTML option markup for a company or branch selector.
 * The source of those options depends on whether the signed-in user is tied to specific entry
 * branches. Afterwards the static WebMethod page methods serve the browser. Each one reads the
 * employee from Session["Empleado"], refuses to run when it is missing, and takes the gym id and
 * user identification from that session rather than from parameters.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class CourtesyByPlanByUser : System.Web.UI.Page
    {
        /// <summary>
        /// Concatenated HTML option elements for the company selector. Only the first load with an
        /// employee in session fills it, so on postbacks it stays empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has at least one configured entry branch; otherwise it
        /// keeps the empty string.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text. It stays "31" unless the gym configuration holds a value for
        /// intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing loads unless RegistrarSesion reports an active session. Even then the
            // employee object may be null, so it is checked again below.
            if (RegistrarSesion.ValidarSiHaySesion())
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)Session["Empleado"];

                #region CARGA DE LA PAGINA

                if (!IsPostBack)
                {
                    if (empleado != null)
                    {
                        //CARGA DE LAS SUCURSALES
                        DataTable dtSucursal = new DataTable("dtSuc");
                        int sucursalPermitida = empleado.intSucursal_Permitida;
                        int cdgimnasio = empleado.cdgimnasio;
                        string strusuario = empleado.IdentificacionUsuario;
                        bool ConSucursal = false;

                        tblConfiguracion obj = new tblConfiguracion();
                        ConfiguracionBll rule = new ConfiguracionBll(cdgimnasio);
                        obj = rule.GetConfiguration(cdgimnasio);
                        if (obj != null)
                        {
                            // Only a non-null configured limit replaces the default. A missing
                            // configuration row or a null column leaves "31"; a stored 60 yields
                            // "60".
                            if (obj.intLimitNumberDaysReports != null)
                            {
                                diasReporte = obj.intLimitNumberDaysReports == null ? "31" : obj.intLimitNumberDaysReports.ToString();
                            }
                        }

                        SucursalesIngresoUsrBll objUserSucur = new SucursalesIngresoUsrBll(cdgimnasio);

                        List<User_Branches_Entry> ListaSuc = new List<User_Branches_Entry>();

                        // A user counts as branch-restricted only when intSucursal_Permitida is
                        // positive and at least one User_Branches_Entry row exists. A positive
                        // flag with no rows still falls back to the full company list.
                        if (sucursalPermitida > 0)
                        {
                            ListaSuc = objUserSucur.List_User_Branches_Entry(cdgimnasio, strusuario);

                            if (ListaSuc.Count > 0)
                            {
                                ConSucursal = true;
                            }
                        }

                        if (ConSucursal)
                        {

                            ConfiguradoSuc = "SI";
                            // Restricted users get options from the "EmpresaSucursal" query with
                            // an empty nit, and its ID column becomes each option value.
                            dtSucursal = objUserSucur.TablaSucursalIngresoUsuario(cdgimnasio, strusuario, "EmpresaSucursal", "", 0, false, 0, 0);

                            // The placeholder has an empty value, so a restricted user must pick
                            // an entry. Unrestricted users instead default to value '0', "Todas".
                            ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                            if (dtSucursal != null && dtSucursal.Rows.Count > 0)
                            {

                                for (int i = 0; i < dtSucursal.Rows.Count; i++)
                                {
                                    string descripcionSucursal = dtSucursal.Rows[i]["DESCRIPCION"].ToString();
                                    string idSucursal = dtSucursal.Rows[i]["ID"].ToString();
                                    // Id and description are HTML-encoded because they are
                                    // concatenated into raw markup. An empty table leaves only the
                                    // placeholder.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(idSucursal) + "'>" + HttpUtility.HtmlEncode(descripcionSucursal) + "</option>";
                                }
                            }
                        }
                        else
                        {

                            EmpresasBll empresa = new EmpresasBll();
                            List<gim_empresas> listEmpresas = empresa.ListsRazonSocialGym(empleado.cdgimnasio);
                            // The "Todas" option always comes first, followed by one option per
                            // company with its nit as the value.
                            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                            foreach (gim_empresas item in listEmpresas)
                            {
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                            }
                        }

                    }
                }


                #endregion
            }
        }

        /// <summary>
        /// Throws "Debe Iniciar Sesión." when the session is gone. The gym and user come from the
        /// session, and the remaining filters are passed unchanged to GetCourtesyByPlanByEmployee.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string employeeId, DateTime startDate, DateTime endDate, string ckPrimeraCortesia, string ddlcomercialEmpleado)
        {
            ObjSession session = new ObjSession();
            InformeBll report = new InformeBll();

            List<eGeneralReports> result = new List<eGeneralReports>();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {

                throw new Exception("Debe Iniciar Sesión.");

            }

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar las cortesías por plan por empleado.");
            }

            // The comparison is strict, so equal start and end dates pass and query a single day.
            // The time of day also takes part in the comparison.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            result = report.GetCourtesyByPlanByEmployee(session.cdgimnasio, branchId, employeeId, startDate, endDate, ckPrimeraCortesia, ddlcomercialEmpleado, session.IdentificacionUsuario);

            return result;
        }

        /// <summary>
        /// Returns branches for the given nit sorted by Description, or throws "DeadSession"
        /// without a session. Restricted users, by the same rule as Page_Load, get only their entry
        /// branches; everyone else gets all branches of that nit from SucursalesBll.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listas = new List<DropDownInfoEntityString>();


            DataTable dtSucursal = new DataTable("dtSuc");

            int sucursalPermitida = session.intSucursal_Permitida;
            int cdgimnasio = session.cdgimnasio;
            string strusuario = session.IdentificacionUsuario;

            bool ConSucursal = false;

            SucursalesIngresoUsrBll objUserSucur = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> ListaSuc = new List<User_Branches_Entry>();

            if (sucursalPermitida > 0)
            {

                ListaSuc = objUserSucur.List_User_Branches_Entry(cdgimnasio, strusuario);

                if (ListaSuc.Count > 0)
                {
                    ConSucursal = true;
                }
            }

            if (ConSucursal)
            {

                // The nit is trimmed only on this path; the SucursalesBll path receives it as
                // given.
                dtSucursal = objUserSucur.TablaSucursalIngresoUsuario(cdgimnasio, strusuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (dtSucursal != null && dtSucursal.Rows.Count > 0)
                {

                    // Each row maps DESCRIPCION to Description and ID to Value. No rows yields an
                    // empty list, not null.
                    for (int i = 0; i < dtSucursal.Rows.Count; i++)
                    {

                        DropDownInfoEntityString objsucursal = new DropDownInfoEntityString();
                        objsucursal.Description = dtSucursal.Rows[i]["DESCRIPCION"].ToString();
                        objsucursal.Value = dtSucursal.Rows[i]["ID"].ToString();
                        list.Add(objsucursal);
                    }

                }


                // OrderBy is stable, so branches with the same description keep their query order.
                listas = list.OrderBy(o => o.Description).ToList();

            }
            else
            {

                SucursalesBll objBranches = new SucursalesBll();
                list = objBranches.GetDropDownListInfoNit(session.cdgimnasio, nit);

                listas = list.OrderBy(o => o.Description).ToList();

            }

            return listas;

        }

        /// <summary>
        /// Dispatches by dropdown name with a case-sensitive match. Only "Seller" is known; any
        /// other name returns null rather than an empty list.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(session.cdgimnasio);
                default:
                    return null;
            }
        }

        //VENDEDORES / COMERCIALES
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones fn = new Funciones();

            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            EmpleadosBll empleados = new EmpleadosBll(cdgimnasio);

            // Performs no session check itself, so the gym id must come from a caller that already
            // validated it, as GetDropDownInformation does.
            list = empleados.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> listas = list.OrderBy(o => o.Description).ToList();

            return listas;

        }

        /// <summary>
        /// Loads the forms of role idRoll through the wsMelleTia SOAP service and reports per form
        /// whether entry and export are allowed, as "SI" or "NO". Non-numeric idRoll text makes
        /// Convert.ToInt32 throw FormatException. A result with no rows returns null.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("DeadSession");
            List<Formulario> formulario = new List<Formulario>();
            DataTable roles = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient roll = new wsMelleTiaSoapClient();

            roles = roll.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (roles != null && roles.Rows.Count > 0)
            {
                foreach (DataRow rw in roles.Rows)
                {
                    Formulario form = new Formulario();
                    // The primary-key column intpkIdFormulario is copied into the property named
                    // intfkIdFormulario.
                    form.intfkIdFormulario = rw["intpkIdFormulario"].ToString();
                    form.strDescripcion = rw["strDescripcion"].ToString();
                    // Convert.ToBoolean accepts "True" or "False" in any letter case. Any other
                    // cell text, including the empty string from DBNull, throws FormatException.
                    if (Convert.ToBoolean(rw["bitIngresar"].ToString()))
                    {
                        form.bitIngresar = "SI";
                    }
                    else
                    {
                        form.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(rw["bitExportar"].ToString()))
                    {
                        form.bitExportar = "SI";
                    }
                    else
                    {
                        form.bitExportar = "NO";
                    }

                    formulario.Add(form);
                }
                return formulario;

            }
            else
                return null;

        }


        /// <summary>
        /// Serialized to the browser with every member as a string; the two bit properties hold
        /// "SI" or "NO".
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }
    }
}
