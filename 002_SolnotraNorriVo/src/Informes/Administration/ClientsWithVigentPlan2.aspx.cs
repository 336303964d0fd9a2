/*
 * Backs a report page listing clients with an active plan. On the first GET it builds HTML option
 * markup for the company select. Static page methods, called from the browser, return branches,
 * companies, employees, sellers, EPS, contract types, export permissions and the report rows.
 * Every method reads the ObjSession stored under the "Empleado" session key and throws when it is
 * missing, so every call needs a logged-in employee. Branch and company lists come from the user's
 * own branch entries when intSucursal_Permitida is positive and such entries exist. Otherwise they
 * cover every company or branch of the session's cdgimnasio.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using ClosedXML.Excel;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Informes.Administration
{
    public partial class ClientsWithVigentPlan2 : System.Web.UI.Page
    {
        /// <summary>
        /// Raw option markup for the company select, built once in Page_Load; each value and text
        /// is HTML-encoded before it is concatenated.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch entries of their own; otherwise it stays
        /// empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit kept as text; it starts at 31 and is replaced by the gym's
        /// intLimitNumberDaysReports only when the configuration defines one.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// All setup runs only on the first request, never on postbacks, and only with a session;
        /// without a session the public fields keep their defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            ObjSession m_objSesion = new ObjSession();
            // A missing session entry casts to null, which the check below relies on; the
            // ObjSession created above is discarded.
            m_objSesion = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                if (m_objSesion != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int pin_consecutivoper = m_objSesion.intSucursal_Permitida;
                    int lngGym = m_objSesion.cdgimnasio;
                    string pidentificacion = m_objSesion.IdentificacionUsuario;
                    bool lbConfigSucUsr = false;
                    tblConfiguracion tblConfiguracion = new tblConfiguracion();
                    ConfiguracionBll configuracionBll = new ConfiguracionBll(lngGym);
                    // If GetConfiguration gives null, diasReporte keeps 31; a configured 15, for
                    // example, becomes "15".
                    tblConfiguracion = configuracionBll.GetConfiguration(lngGym);
                    if (tblConfiguracion != null)
                    {
                        if (tblConfiguracion.intLimitNumberDaysReports.HasValue)
                        {
                            this.diasReporte = !tblConfiguracion.intLimitNumberDaysReports.HasValue ? "31" : tblConfiguracion.intLimitNumberDaysReports.ToString();
                        }
                    }

                    /**********************************Sucursal En Usuario****************************************/
                    SucursalesIngresoUsrBll clSucIngUsr = new SucursalesIngresoUsrBll(lngGym);
                    List<User_Branches_Entry> lstUser_Branches_Entry = new List<User_Branches_Entry>();
                    // Per-user entries are looked up only when intSucursal_Permitida is positive;
                    // with zero or less the user always gets the full company list.
                    if (pin_consecutivoper > 0)
                    {
                        lstUser_Branches_Entry = clSucIngUsr.List_User_Branches_Entry(lngGym, pidentificacion);
                        // An empty entry list also falls back to the full company list.
                        if (lstUser_Branches_Entry.Count > 0) { lbConfigSucUsr = true; };
                    }

                    if (lbConfigSucUsr)
                    {
                        /* hay datos configurados por usuario */
                        ConfiguradoSuc = "SI";

                        /* sucursales y empresa */
                        dt = clSucIngUsr.TablaSucursalIngresoUsuario(lngGym, pidentificacion, "EmpresaSucursal", "", 0, false, 0, 0);
                        // This "Todas" option has an empty value, while the fallback path gives it
                        // "0", so code reading the selection has to accept both.
                        ListEmpresa = "<option value='' selected='selected'>Todas</option>";
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    string strDescripcion = dt.Rows[j]["DESCRIPCION"].ToString();
                                    string strId = dt.Rows[j]["ID"].ToString();
                                    // Encoding keeps quotes or angle brackets in ID or DESCRIPCION
                                    // from breaking the markup; for example, an apostrophe in a
                                    // name becomes &#39;.
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(strId) + "'>" + HttpUtility.HtmlEncode(strDescripcion) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        /* no hay datos configurados por usuario */
                        /* sucursales y empresa */
                        EmpresasBll clEmpresas = new EmpresasBll();
                        List<gim_empresas> LisEmpresa = clEmpresas.ListsRazonSocialGym(m_objSesion.cdgimnasio);
                        // Appended to the still-empty string, so "Todas" with value 0 always comes
                        // first, followed by one option per company keyed by its NIT.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas item in LisEmpresa)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        #region "Metodos de llenado de controles y carga de datos"
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // Gives the branches of the company with the given NIT, sorted by description, using
            // the same per-user rule as Page_Load: users with their own entries get only their
            // configured branches, others get every branch of that NIT in the gym.
            ObjSession m_objSesion = new ObjSession();
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                // "DeadSession" is the message these page methods throw when the employee session
                // has expired.
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lstDdl = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstDdlSuc = new List<DropDownInfoEntityString>();

            DataTable dt = new DataTable("dtSuc");
            int pin_consecutivoper = m_objSesion.intSucursal_Permitida;
            int lngGym = m_objSesion.cdgimnasio;
            string pidentificacion = m_objSesion.IdentificacionUsuario;
            bool lbConfigSucUsr = false;

            /**********************************Sucursal En Usuario****************************************/
            SucursalesIngresoUsrBll clSucIngUsr = new SucursalesIngresoUsrBll(lngGym);
            List<User_Branches_Entry> lstUser_Branches_Entry = new List<User_Branches_Entry>();
            // Same gate as in Page_Load: a non-positive intSucursal_Permitida skips the per-user
            // lookup.
            if (pin_consecutivoper > 0)
            {
                lstUser_Branches_Entry = clSucIngUsr.List_User_Branches_Entry(lngGym, pidentificacion);
                if (lstUser_Branches_Entry.Count > 0) { lbConfigSucUsr = true; };
            }

            if (lbConfigSucUsr)
            {
                // nit is trimmed on this path, so it must not be null here; the fallback path
                // passes it unchanged.
                dt = clSucIngUsr.TablaSucursalIngresoUsuario(lngGym, pidentificacion, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DropDownInfoEntityString item = new DropDownInfoEntityString();
                            item.Description = dt.Rows[j]["DESCRIPCION"].ToString();
                            item.Value = dt.Rows[j]["ID"].ToString();
                            lstDdl.Add(item);
                        }
                    }
                }
                // OrderBy is stable, so branches with the same description keep their table order.
                lstDdlSuc = lstDdl.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll clsSucursal = new SucursalesBll();
                lstDdl = clsSucursal.GetDropDownListInfoNit(m_objSesion.cdgimnasio, nit);
                lstDdlSuc = lstDdl.OrderBy(o => o.Description).ToList();
            }

            return lstDdlSuc;

        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getCompaniesServer()
        {
            // Returns every company of the session's gym as NIT/name pairs, in the order the
            // business layer gives, with no per-user filter and no "Todas" entry.
            ObjSession m_objSesion = new ObjSession();
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> lstDdl = new List<DropDownInfoEntityString>();

            EmpresasBll clEmpresas = new EmpresasBll();
            List<gim_empresas> LisEmpresa = clEmpresas.ListsRazonSocialGym(m_objSesion.cdgimnasio);

            foreach (gim_empresas item in LisEmpresa)
            {
                lstDdl.Add(new DropDownInfoEntityString { Value = item.gim_nit, Description = item.gim_razon_social });
            }

            return lstDdl;

        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer(string nit)
        {
            // Same result as the fallback path of CargarSucursales: it always ignores the user's
            // own branch entries.
            ObjSession m_objSesion = new ObjSession();
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> lstDdl = new List<DropDownInfoEntityString>();
            SucursalesBll clsSucursal = new SucursalesBll();
            lstDdl = clsSucursal.GetDropDownListInfoNit(m_objSesion.cdgimnasio, nit);

            List<DropDownInfoEntityString> lstDdlSuc = lstDdl.OrderBy(o => o.Description).ToList();

            return lstDdlSuc;
        }

        [WebMethod]
        public static List<eRptAdditionalIncome> getReportAdditionalIncome(eAdditionalIcome JsonAdditional)
        {
            //validating session
            ObjSession m_objSesion = new ObjSession();
            // The filter object arrives from the browser, but its gym is overwritten below.
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
                throw new Exception("DeadSession");

            // Replacing cdgimnasio with the session's value scopes the report to the logged-in
            // gym, whatever gym the caller sent.
            JsonAdditional.cdgimnasio = m_objSesion.cdgimnasio;

            AdditionalIncomeBLL additionalIncomeBLL = new AdditionalIncomeBLL();
            return additionalIncomeBLL.getReportAdditionalIncome(JsonAdditional);
        }

        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            // Asks the wsMelleTia SOAP service for the forms of a role and maps each row to a
            // Formulario. When the service gives no rows, it returns null rather than an empty
            // list.
            ObjSession m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null) throw new Exception("DeadSession");
            List<Formulario> obFormularios = new List<Formulario>();
            DataTable dt = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            // Convert.ToInt32 returns 0 for a null idRoll and throws FormatException for
            // non-numeric text.
            dt = ws.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow f in dt.Rows)
                {
                    Formulario obFormularioB = new Formulario();
                    obFormularioB.intfkIdFormulario = f["intpkIdFormulario"].ToString();
                    obFormularioB.strDescripcion = f["strDescripcion"].ToString();

                    // Convert.ToBoolean accepts "True" or "False" in any case; any other text
                    // throws, including the empty string that DBNull gives.
                    if (Convert.ToBoolean(f["bitIngresar"].ToString()))
                    {
                        obFormularioB.bitIngresar = "SI";
                    }
                    else

                    {
                        obFormularioB.bitIngresar = "NO";
                    }


                    // Each flag is mapped the same way: true becomes "SI" and false becomes "NO".
                    if (Convert.ToBoolean(f["bitExportar"].ToString()))
                    {
                        obFormularioB.bitExportar = "SI";
                    }
                    else
                    {
                        obFormularioB.bitExportar = "NO";
                    }

                    obFormularios.Add(obFormularioB);
                   
                }
                return obFormularios;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Obtiene la lista de empleados
        /// </summary>
        /// <param name="branchId"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> LoadEmployees(string branchId)
        {
            // Returns employees as key/value pairs, with the identification as key and the full
            // name as value. A branchId of "0" means every branch of the gym; any other value must
            // parse as an int.
            ObjSession m_objSesion = new ObjSession();
            List<EKeyValue> employees = new List<EKeyValue>();
            List<gim_empleados> lstUser = new List<gim_empleados>();

            EmpleadosBll employeesBLL = new EmpleadosBll();

            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                throw (new Exception("Debe Iniciar Sesión."));
            }

            //validating data
            if (string.IsNullOrEmpty(branchId))
            {
                throw (new Exception("No se pueden mostrar los empleados ya que la sucursal no fue enviada de forma correcta."));
            }

            // The "0" check runs after the empty check, so an empty branchId throws and never
            // means every branch.
            if (branchId == "0")
            {
                lstUser = employeesBLL.GetEmployeesUserListAll(m_objSesion.cdgimnasio);
            }
            else
            {
                // Convert.ToInt32 throws FormatException for a non-numeric branchId such as "abc".
                lstUser = employeesBLL.GetEmployeesUserList(m_objSesion.cdgimnasio, Convert.ToInt32(branchId));

            }

            if (lstUser != null && lstUser.Count > 0)
            {
                foreach (gim_empleados item in lstUser)
                {
                    EKeyValue employee = new EKeyValue();
                    // In the value built next, each null name part becomes one space; for example,
                    // "Ana", "Ruiz" and a null second surname give "Ana Ruiz  " with two trailing
                    // spaces.
                    employee.key = item.emp_identifi.ToString();
                    /*Se llama el campo concatenado del nombre en lugar de identificación*/
                    employee.value = (item.emp_nombre ?? " ") + " " + (item.emp_primer_apellido ?? " ") + " " + (item.emp_segundo_apellido ?? " ");

                    employees.Add(employee);
                }
            }

            // Empty list, not null, when the lookup finds no employees.
            return employees;
        }

        /// <summary>
        /// Obtienen la informacion para todos los selects
        /// </summary>
        /// <param name="ddlName"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            //validating session
            ObjSession m_objSesion = new ObjSession();
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            // Only "Seller" is handled; any other select name returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(m_objSesion.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Obtiene la informacion de los vendedores
        /// </summary>
        /// <returns></returns>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            // Loads the gym's employees as select options and sorts them by description before
            // returning them.
            Funciones clfun = new Funciones();
            List<DropDownInfoEntityString> lstDdl = new List<DropDownInfoEntityString>();
            EmpleadosBll clDDL = new EmpleadosBll(cdgimnasio);

            lstDdl = clDDL.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lstDdlSuc = lstDdl.OrderBy(o => o.Description).ToList();

            return lstDdlSuc;
        }

        /// <summary>
        ///  Obtiene la informacion del reporte
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="epsId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="includeInvoices"></param>
        /// <param name="includeCourtesy"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeInvoices, bool includeCourtesy, string company, bool BitUnificarPlanesVigentesPorCliente, string ddlcomercialEmpleado, int tipoContrato, int estadoFirmaContrato)
        {
            // Checks the session and that startDate is not after endDate. It then passes every
            // filter, plus the session's gym and user identification, to
            // GetClientsWithVigentPlan2. Both a null and an empty result come back as null, so
            // callers must handle null.
            ObjSession m_objSesion = new ObjSession();
            InformeBll clInforme = new InformeBll();
            List<eGeneralReports> lst_ElstReporteTransaccionDetalle = new List<eGeneralReports>();

            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                throw (new Exception("Debe Iniciar Sesión."));
            }

            /*validating data*/
            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw (new Exception("Debe ingresar un rango de fechas para poder consultar los clientes con plan vigente."));
            }

            // Equal dates pass, so a one-day range is allowed; only a start later than the end is
            // rejected.
            if (startDate > endDate)
            {
                throw (new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo."));
            }

            // cdgimnasio and IdentificacionUsuario always come from the session, never from the
            // caller.
            lst_ElstReporteTransaccionDetalle = clInforme.GetClientsWithVigentPlan2(m_objSesion.cdgimnasio, branchId, epsId, startDate, endDate, includeInvoices, includeCourtesy, company, BitUnificarPlanesVigentesPorCliente, ddlcomercialEmpleado, m_objSesion.IdentificacionUsuario, tipoContrato, estadoFirmaContrato);


            // Null and empty results are both turned into null below.
            if (lst_ElstReporteTransaccionDetalle != null)
            {
                if (lst_ElstReporteTransaccionDetalle.Count > 0)
                {
                    return lst_ElstReporteTransaccionDetalle;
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
        /// Retorna las EPS
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> GetEPS()
        {
            // Returns the gym's EPS entries, or null when there are none, so callers get null
            // rather than an empty list.
            ObjSession m_objSesion = new ObjSession();
            EPSBll _EPSBll = new EPSBll();
            List<EKeyValue> lstEPS = new List<EKeyValue>(); 
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                throw (new Exception("Debe Iniciar Sesión."));
            }

            lstEPS = _EPSBll.GetEPSByGym(m_objSesion.cdgimnasio);

            // Count is read directly, so GetEPSByGym must not return null.
            if (lstEPS.Count > 0)
            {
                return lstEPS;
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Retorna los tipos de contrato
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> GetTiposContrato()
        {
            // Returns the gym's contract types as key/value pairs, or null when the gym has none.
            ObjSession m_objSesion = new ObjSession();
            ContratoBll _ContratoBll = new ContratoBll();
            List<EKeyValue> lstTiposContrato = new List<EKeyValue>();
            m_objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (m_objSesion == null)
            {
                throw (new Exception("Debe Iniciar Sesión."));
            }

            lstTiposContrato = _ContratoBll.GetTiposContratoByGym(m_objSesion.cdgimnasio);

            // As with GetEPS, an empty result becomes null, and the list from
            // GetTiposContratoByGym must not be null.
            if (lstTiposContrato.Count > 0)
            {
                return lstTiposContrato;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Shape sent to the browser by consultarPermisosExportar. Every field is a string:
        /// intfkIdFormulario holds the text of the row's intpkIdFormulario, and the two bit fields
        /// hold "SI" or "NO".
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
