/*
 * Serves a report page on validity changes. On the first load it builds the company selector's
 * option markup and reads the report day limit. Its static page methods answer client calls for
 * branches, companies, employees, sellers, export permissions and the report rows. Every method
 * reads the ObjSession stored under Session["Empleado"] and throws when that session object is
 * missing. Branch lists follow one rule: a user with intSucursal_Permitida above zero and at least
 * one branch-entry record sees only the branches assigned to them. Any other user sees every
 * company or branch of their gym.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class VigencyChanges2 : System.Web.UI.Page
    {
        /// <summary>
        /// Option elements for the company selector, built in Page_Load. Ids and descriptions are
        /// HTML-encoded before they are concatenated.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch-entry records. Otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit kept as a string. It stays "31" unless the gym configuration has a value in
        /// intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        #region Funciones JQuery API
        /// <summary>
        /// Setup runs only on the first request, not on postbacks, and only when a session user
        /// exists. In every other case the public fields keep their initial values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession OJBPayUser = new ObjSession();
            // If the session key is missing or expired, the cast yields null and all of the setup
            // below is skipped.
            OJBPayUser = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                //Proceso que valida la configuración de sucursales autorizadas.
                if (OJBPayUser != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int numSucursales = OJBPayUser.intSucursal_Permitida;
                    int cdgimnasio = OJBPayUser.cdgimnasio;
                    string IdentificacionUsuario = OJBPayUser.IdentificacionUsuario;
                    bool hayAlguna = false;
                    //Validamos la configuracion de los dias en el reporte.
                    tblConfiguracion configuracion = new tblConfiguracion();
                    ConfiguracionBll cfgBll = new ConfiguracionBll(cdgimnasio);
                    // The configuration is looked up by the session's gym code. A null result, or
                    // a null day limit, leaves diasReporte at "31".
                    configuracion = cfgBll.GetConfiguration(cdgimnasio);
                    if (configuracion != null)
                    {
                        if (configuracion.intLimitNumberDaysReports.HasValue)
                        {
                            this.diasReporte = (configuracion.intLimitNumberDaysReports == null) ? "31" : configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }
                    SucursalesIngresoUsrBll useIngresoSuc = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> LstpaySucActivos = new List<User_Branches_Entry>();
                    // Only users with intSucursal_Permitida above zero are checked for assigned
                    // branches. With 0, hayAlguna stays false and the unrestricted company list is
                    // built.
                    if (numSucursales > 0)
                    {
                        LstpaySucActivos = useIngresoSuc.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                        if (LstpaySucActivos.Count > 0)
                        {
                            hayAlguna = true;
                        }
                    }
                    // A restricted user gets only the companies tied to their branch-entry
                    // records.
                    if (hayAlguna)
                    {
                        this.ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode returns rows that are read below through
                        // their DESCRIPCION and ID columns. The other arguments are passed as
                        // empty or zero.
                        dt = useIngresoSuc.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // In this branch the "Todas" option has an empty value. The unrestricted
                        // branch uses '0', so client code receives a different value for "all"
                        // depending on the path taken.
                        this.ListEmpresa = "<option value='' selected='selected'>Todas</option>";
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string Descripcion = dt.Rows[i]["DESCRIPCION"].ToString();
                                string Id = dt.Rows[i]["ID"].ToString();
                                this.ListEmpresa = this.ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(Id) + "'>" + System.Web.HttpUtility.HtmlEncode(Descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        // Unrestricted path: every company of the gym, with the company nit as the
                        // option value and the business name as the text.
                        EmpresasBll EmpresasBll = new EmpresasBll();
                        List<gim_empresas> ListEmpresas = EmpresasBll.ListsRazonSocialGym(OJBPayUser.cdgimnasio);
                        this.ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas Emp in ListEmpresas)
                        {
                            this.ListEmpresa = this.ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(Emp.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(Emp.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Client-callable lookup of branches for a company nit. It repeats Page_Load's restriction
        /// check on every call, because a static method cannot read the page's fields.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession OJBPayUser = new ObjSession();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null)
            {
                // The fixed text "DeadSession" is what the calling script receives when the
                // session has expired.
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> sucursalesEmpleado = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();
            // Validamos si alguna configuración de sucursales.
            DataTable dt = new DataTable("dtSuc");
            int numSucursales = OJBPayUser.intSucursal_Permitida;
            int cdgimnasio = OJBPayUser.cdgimnasio;
            string IdentificacionUsuario = OJBPayUser.IdentificacionUsuario;
            bool hayAlguna = false;

            //Validamos si hay alguna
            SucursalesIngresoUsrBll useIngresoSuc = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> LstpaySucActivos = new List<User_Branches_Entry>();
            if (numSucursales > 0)
            {
                LstpaySucActivos = useIngresoSuc.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (LstpaySucActivos.Count > 0)
                {
                    hayAlguna = true;
                }
            }
            if (hayAlguna)
            {
                // The "SucursalesIngreso" mode filters the user's assigned branches by the trimmed
                // nit. Because nit is trimmed, it must not be null here.
                dt = useIngresoSuc.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString itemsucursales = new DropDownInfoEntityString();
                        itemsucursales.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        itemsucursales.Value = dt.Rows[i]["ID"].ToString();
                        sucursalesEmpleado.Add(itemsucursales);
                    }
                }
                // Both paths return the list sorted by Description in ascending order.
                lstSucursales = sucursalesEmpleado.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sultucursalesBll = new SucursalesBll();
                // Unrestricted path: all branches of the company, with nit passed untrimmed.
                sucursalesEmpleado = sultucursalesBll.GetDropDownListInfoNit(OJBPayUser.cdgimnasio, nit);
                lstSucursales = sucursalesEmpleado.OrderBy(o => o.Description).ToList();
            }
            return lstSucursales;
        }

        /// <summary>
        /// Returns every company of the session's gym and ignores any branch restriction. Value
        /// holds the nit and Description holds the business name.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> getCompaniesServer()
        {
            ObjSession OJBPayUser = new ObjSession();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null) throw new Exception("DeadSession");

            List<DropDownInfoEntityString> LoEmpresas = new List<DropDownInfoEntityString>();

            EmpresasBll EmpresasBll = new EmpresasBll();
            List<gim_empresas> ListEmpresas = EmpresasBll.ListsRazonSocialGym(OJBPayUser.cdgimnasio);
            foreach (gim_empresas Emp in ListEmpresas)
            {
                LoEmpresas.Add(new DropDownInfoEntityString { Value = Emp.gim_nit, Description = Emp.gim_razon_social });
            }
            return LoEmpresas;
        }

        /// <summary>
        /// Returns every branch for the nit, sorted by description. Unlike CargarSucursales, it
        /// never applies the user's branch-entry restriction.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer(string nit)
        {
            ObjSession OJBPayUser = new ObjSession();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null) throw new Exception("DeadSession");

            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> Branches = new List<DropDownInfoEntityString>();
            SucursalesBll BancheBll = new SucursalesBll();

            Branches = BancheBll.GetDropDownListInfoNit(OJBPayUser.cdgimnasio, nit);
            lstSucursales = Branches.OrderBy(o => o.Description).ToList();
            return lstSucursales;
        }

        /// <summary>
        /// Returns additional-income report rows for the filter object sent by the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eRptAdditionalIncome> getReportAdditionalIncome(eAdditionalIcome JsonAdditional)
        {
            ObjSession OJBPayUser = new ObjSession();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null) throw new Exception("DeadSession");

            // The gym code is always replaced with the session's value, whatever the client sent,
            // before the query runs.
            JsonAdditional.cdgimnasio = OJBPayUser.cdgimnasio;
            AdditionalIncomeBLL ai = new AdditionalIncomeBLL();
            return ai.getReportAdditionalIncome(JsonAdditional);
        }

        /// <summary>
        /// Returns the form permissions of a role, read through the SOAP service client. idRoll
        /// must be numeric text, or Convert.ToInt32 throws a FormatException.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null) throw new Exception("DeadSession");
            List<Formulario> LstRoles = new List<Formulario>();
            DataTable dt = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient _obwsmelletia = new wsMelleTiaSoapClient();
            // The "ListarFormularioPermiso" action name chooses what the service returns. Rows are
            // read by column name below.
            dt = _obwsmelletia.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    Formulario FormRol = new Formulario();
                    // The intfkIdFormulario property is filled from the intpkIdFormulario column.
                    FormRol.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    FormRol.strDescripcion = row["strDescripcion"].ToString();

                    // Convert.ToBoolean on a string accepts "True" or "False" in any letter case
                    // and throws on other text. Both flags are turned into "SI" or "NO" for the
                    // client.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        FormRol.bitIngresar = "SI";
                    }
                    else
                    {
                        FormRol.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        FormRol.bitExportar = "SI";
                    }
                    else
                    {
                        FormRol.bitExportar = "NO";
                    }
                    LstRoles.Add(FormRol);
                }
                return LstRoles;
            }
            else
            {
                // When there are no rows, the caller gets null, not an empty list.
                return null;
            }
        }

        /// <summary>
        /// Builds a key/value list of employees for a branch. The branch id "0" means all branches
        /// of the gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> LoadEmployees(string branchId)
        {
            ObjSession OJBPayUser = new ObjSession();
            List<EKeyValue> oLst = new List<EKeyValue>();
            List<gim_empleados> lstEmployees = new List<gim_empleados>();
            EmpleadosBll clientBll = new EmpleadosBll();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (OJBPayUser == null)
            {
                // This method and LoadDataReport throw a readable message instead of "DeadSession"
                // when the session is missing.
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (string.IsNullOrEmpty(branchId.ToString()))
            {
                throw new Exception("No se pueden mostrar los empleados ya que la sucursal no fue enviada de forma correcta.");
            }

            if (branchId == "0")
            {
                lstEmployees = clientBll.GetEmployeesUserListAll(OJBPayUser.cdgimnasio);
            }
            else
            {
                // Any other id is parsed as an integer, so non-numeric text throws a
                // FormatException.
                lstEmployees = clientBll.GetEmployeesUserList(OJBPayUser.cdgimnasio, Convert.ToInt32(branchId));
            }

            if (lstEmployees != null && lstEmployees.Count > 0)
            {
                foreach (var data in lstEmployees)
                {
                    EKeyValue obj = new EKeyValue();
                    obj.key = data.emp_identifi.ToString();
                    // Each missing name part becomes one space, and the parts are joined with
                    // spaces and not trimmed. Example: "Ana", null, "Ruiz" gives "Ana" + " " + " "
                    // + " " + "Ruiz" = "Ana   Ruiz", with three spaces.
                    obj.value = ((data.emp_nombre == null) ? " " : data.emp_nombre) + " " + ((data.emp_primer_apellido == null) ? " " : data.emp_primer_apellido) + " " + ((data.emp_segundo_apellido == null) ? " " : data.emp_segundo_apellido);
                    oLst.Add(obj);
                }
            }

            // With no employees found, the result is an empty list, not null.
            return oLst;
        }

        /// <summary>
        /// Returns dropdown data by name. Only "Seller" is recognised, and any other name returns
        /// null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession OJBPayUser = new ObjSession();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null)
            {
                throw new Exception("DeadSession");
            }

            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(OJBPayUser.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the gym's employees in dropdown form, sorted by description.
        /// GetDropDownInformation calls it for the "Seller" case.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones fn = new Funciones();
            List<DropDownInfoEntityString> sucursalesEmpleado = new List<DropDownInfoEntityString>();
            EmpleadosBll sultempleadosBll = new EmpleadosBll(cdgimnasio);
            sucursalesEmpleado = sultempleadosBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> lstEmployeesRegister = sucursalesEmpleado.OrderBy(o => o.Description).ToList();
            return lstEmployeesRegister;
        }

        /// <summary>
        /// Returns the validity-change rows for a branch, an employee, a date range and the
        /// ddlcomercialEmpleado filter.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string employeeId, DateTime startDate, DateTime endDate,string ddlcomercialEmpleado)
        {
            ObjSession OJBPayUser = new ObjSession();
            InformeBll reportBll = new InformeBll();
            List<eGeneralReports> oLst = new List<eGeneralReports>();
            OJBPayUser = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (OJBPayUser == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los cambios de vigencia.");
            }

            // Only a start date later than the end date is rejected. Equal dates pass, so a
            // single-day range is allowed.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }
            // The gym code and the user identification come from the session, never from the
            // client. The client values pass through unchanged.
            oLst = reportBll.GetVigencyChanges2(OJBPayUser.cdgimnasio, branchId, employeeId, startDate, endDate,ddlcomercialEmpleado, OJBPayUser.IdentificacionUsuario);

            return oLst;
        }
        #endregion

        /// <summary>
        /// Permitir cargar los permisos a la pagina
        /// </summary>
        public class Formulario
        {
            /// <summary>
            /// A parameterless constructor, so instances can be created before each property is
            /// assigned in consultarPermisosExportar.
            /// </summary>
            public Formulario()
            {
            }

            /// <summary>
            /// Every property is a string. The two bit properties hold "SI" or "NO", not booleans.
            /// </summary>
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }
    }
}
