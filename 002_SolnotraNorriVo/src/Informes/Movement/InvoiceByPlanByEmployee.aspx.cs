/*
 * Serves a report of invoices by plan and employee. On first load it sets the company option
 * markup and the report day limit from the session's gym. Later, static web methods fill dependent
 * lists: all branches of the gym, employees for one branch or for all, and sellers for a named
 * drop-down. The report method checks the date range before it queries. Each web method takes the
 * Empleado object from the session and refuses to run without it, and every query is scoped by
 * that object's cdgimnasio.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class InvoiceByPlanByEmployee : Page
    {
        /// <summary>
        /// Without an active session the method returns at once, and ListEmpresa, ConfiguradoSuc
        /// and diasReporte keep their initial values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Validar si hay una Session Activa
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession miObjSession = new ObjSession();            
            // A missing Empleado entry casts to null. Below, that skips all setup rather than
            // throwing.
            miObjSession = (ObjSession)Session["Empleado"];

            // Nothing is recomputed on postback, so these fields only carry meaningful values on
            // the first render.
            if (!IsPostBack)
            {
                if (miObjSession != null)
                {

                    System.Data.DataTable dtSuc = new System.Data.DataTable("dtSuc");
                    int cdgSuc = miObjSession.intSucursal_Permitida;
                    int cdgimnasio = miObjSession.cdgimnasio;
                    string nIdentificacion = miObjSession.IdentificacionUsuario;
                    bool configurado = false;

                    tblConfiguracion miConfig = new tblConfiguracion();
                    ConfiguracionBll miConfigBLL = new ConfiguracionBll(cdgimnasio);
                    miConfig = miConfigBLL.GetConfiguration(cdgimnasio);

                    // The limit comes from GetConfiguration. Without a row or a value the default
                    // "31" stands, and a stored 45 becomes "45".
                    if (miConfig != null)
                    {
                        if (miConfig.intLimitNumberDaysReports != null)
                            diasReporte = miConfig.intLimitNumberDaysReports == null ? "31" : miConfig.intLimitNumberDaysReports.ToString();
                    }

                    SucursalesIngresoUsrBll miSucursalIUBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstSucIngreso = new List<User_Branches_Entry>();

                    // Restriction applies only when intSucursal_Permitida is positive and
                    // List_User_Branches_Entry returns entries. A zero branch code skips the
                    // lookup and gives the unrestricted list.
                    if (cdgSuc > 0)
                    {
                        lstSucIngreso = miSucursalIUBll.List_User_Branches_Entry(cdgimnasio, nIdentificacion);

                        if (lstSucIngreso.Count > 0)
                        {
                            configurado = true;
                        }
                    }

                    if (configurado)
                    {
                        //La sucursal esta configurada para empresas, miramos que empresas tiene el usuario
                        //despues miramos que sucursales aparecen por cada empresa.
                        ConfiguradoSuc = "SI";

                        // For a restricted user the list holds only the companies from the
                        // EmpresaSucursal table, opening with an empty-valued Seleccione choice.
                        // ConfiguradoSuc becomes SI only on this path.
                        dtSuc = miSucursalIUBll.TablaSucursalIngresoUsuario(cdgimnasio, nIdentificacion, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            // nit y empresa                            
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string NamesCompany = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string clp_intPK = dtSuc.Rows[i]["ID"].ToString();
                                // HTML-encoding each value and description keeps quote and
                                // angle-bracket characters from ending the attribute or the option
                                // early.
                                ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(clp_intPK) + "'>" + System.Web.HttpUtility.HtmlEncode(NamesCompany) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        //Quiere decir que no hay configurado nada, por consiguiente, muestro la data como sin restricción
                        EmpresasBll miEmpresaBLL = new EmpresasBll();
                        // With no restriction every company of the gym is listed, with gim_nit as
                        // the value. A preselected Todas option with value 0 comes first.
                        List<gim_empresas> miEmpresas = miEmpresaBLL.ListsRazonSocialGym(miObjSession.cdgimnasio);
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";

                        foreach (var references in miEmpresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(references.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(references.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        [System.Web.Services.WebMethod]
        public static List<EKeyValue> LoadBranches()
        {
            ObjSession miObjSession = new ObjSession();            
            List<EKeyValue> koList = new List<EKeyValue>();                                            
            List<gim_sucursales> lstBranches = new List<gim_sucursales>();
            SucursalesBll branchBLL = new SucursalesBll();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            
            // Branches come from listaSucursalesByGym for the session's gym. Each is mapped to a
            // key and value pair of id text and name.
            lstBranches = branchBLL.listaSucursalesByGym(miObjSession.cdgimnasio);

            // A null or empty branch list still yields an empty, non-null list.
            if (lstBranches != null && lstBranches.Count > 0)
            {
                foreach (var branches in lstBranches)
                {
                    EKeyValue miKey = new EKeyValue();

                    miKey.key = branches.suc_intpkIdentificacion.ToString();
                    miKey.value = branches.suc_strNombre.ToString();

                    koList.Add(miKey);
                }
            }

            return koList;
        }

        /// <summary>
        /// Returns employees as key and value pairs, with emp_identifi as the key.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> LoadEmployees(int branchId)
        {
            ObjSession miObjSession = new ObjSession();
            List<EKeyValue> koList = new List<EKeyValue>();
            List<gim_empleados> lstEmployees = new List<gim_empleados>();
            EmpleadosBll employeeBLL = new EmpleadosBll();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (string.IsNullOrEmpty(branchId.ToString()))
            {
                throw new Exception("No se pueden mostrar los empleados ya que la sucursal no fue enviada de forma correcta.");
            }

            // Branch 0 means all employees of the gym through GetEmployeesUserListAll. Any other
            // id filters by that branch.
            if (branchId == 0)
            {
                lstEmployees = employeeBLL.GetEmployeesUserListAll(miObjSession.cdgimnasio);
            }
            else
            {
                lstEmployees = employeeBLL.GetEmployeesUserList(miObjSession.cdgimnasio, branchId);
            }

            if (lstEmployees != null && lstEmployees.Count > 0)
            {
                foreach (var employees in lstEmployees)
                {
                    EKeyValue miKey = new EKeyValue();

                    miKey.key = employees.emp_identifi.ToString();
                    // Each null name part becomes a single space before joining with spaces. A
                    // first name N and first surname P with no second surname give "N P  ", ending
                    // in two spaces, so the text may carry extra blanks.
                    miKey.value = (employees.emp_nombre == null ? " " : employees.emp_nombre) + " " +
                                  (employees.emp_primer_apellido == null ? " " : employees.emp_primer_apellido) + " " +
                                  (employees.emp_segundo_apellido == null ? " " : employees.emp_segundo_apellido);

                    koList.Add(miKey);
                }
            }

            return koList;
        }

        /// <summary>
        /// Queries invoices for a branch, an employee, a date range, a company and the
        /// commercial-employee choice. The session user's identification goes in as the last
        /// argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string employeeId, DateTime startDate, DateTime endDate, string company, string ddlcomercialEmpleado)
        {
            ObjSession miObjSession = new ObjSession();
            InformeBll miInforme = new InformeBll();
            var lista = new List<eGeneralReports>();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar las facturas.");
            }
            else
            {
                // Equal dates pass, so a single-day range is allowed. A start after the end throws
                // with a message instead of querying.
                if (startDate > endDate)
                {
                    throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
                }
            }

            //2. LLamar el método del Bll            
            lista = miInforme.GetInvoicesByPlanByEmployee(miObjSession.cdgimnasio, branchId, 
                employeeId, startDate, endDate, company, 
                ddlcomercialEmpleado, miObjSession.IdentificacionUsuario);

            // The list from GetInvoicesByPlanByEmployee is returned as is.
            return lista;
        }

        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession miObjSession = new ObjSession();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
                throw new Exception("DeadSession");

            // Only the exact, case-sensitive name Seller is handled. Any other drop-down name
            // returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(miObjSession.cdgimnasio);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the seller list from EmpleadosBll.GetDropDownListInfo for the given gym.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            var miFunc = new Funciones();
            var miListaDropDown = new List<DropDownInfoEntityString>();

            EmpleadosBll empBLL = new EmpleadosBll(cdgimnasio);
            miListaDropDown = empBLL.GetDropDownListInfo(cdgimnasio);

            // Sorted by Description with OrderBy, which is stable, so equal descriptions keep the
            // order in which the data layer returned them.
            var lstAniosFinales = miListaDropDown.OrderBy(o => o.Description).ToList();
            return lstAniosFinales;
        }

        /// <summary>
        /// Company option markup, assigned only on the first request with a session present.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to SI when the user has branch-entry records, and otherwise left empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit text, "31" unless the configuration supplies a value.
        /// </summary>
        public string diasReporte = "31";
    }
}
