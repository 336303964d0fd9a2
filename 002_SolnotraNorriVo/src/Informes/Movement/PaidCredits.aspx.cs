/*
 * Serves a paid-credits report. On first load it sets the company option markup and the day limit
 * from the session's gym. The page then calls static web methods for the report rows, the currency
 * symbol, the branches of a chosen company, the seller list and a role's form permissions.
 * CargarSucursales repeats the Page_Load check for branch-entry records, so a restricted user sees
 * only permitted branches while others see every branch of the company. Every web method needs the
 * Empleado session object and scopes its data by that object's cdgimnasio.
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
using System.Linq;
using System.Web.UI;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class PaidCredits : Page
    {
        /// <summary>
        /// No session-validation call runs here. Without an Empleado object the null check below
        /// skips setup, and the fields keep their defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession miObjSession = new ObjSession();
            // The session entry under Empleado casts to null when absent.
            miObjSession = (ObjSession)Session["Empleado"];

            //Si no es postBack, validamos los combos
            if (!IsPostBack)
            {
                // Setup runs only on the first request with a session. Postbacks leave the fields
                // at their initial values.
                if (miObjSession != null)
                {

                    DataTable dtSuc = new DataTable("dtSuc");
                    int cdgSuc = miObjSession.intSucursal_Permitida;
                    int cdgimnasio = miObjSession.cdgimnasio;
                    string nIdentificacion = miObjSession.IdentificacionUsuario;
                    bool configurado = false;

                    tblConfiguracion miConfig = new tblConfiguracion();
                    ConfiguracionBll miConfigBLL = new ConfiguracionBll(cdgimnasio);
                    miConfig = miConfigBLL.GetConfiguration(cdgimnasio);

                    // diasReporte keeps "31" without a configuration row or a stored limit. A
                    // stored 90 becomes "90".
                    if (miConfig != null)
                    {
                        if (miConfig.intLimitNumberDaysReports != null)
                            diasReporte = miConfig.intLimitNumberDaysReports == null ? "31" : miConfig.intLimitNumberDaysReports.ToString();
                    }

                    SucursalesIngresoUsrBll miSucursalIUBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstSucIngreso = new List<User_Branches_Entry>();

                    // A user is restricted only when intSucursal_Permitida is positive and at
                    // least one branch-entry record exists. A non-positive code never queries the
                    // records.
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

                        // Restricted users get only their companies from the EmpresaSucursal
                        // table, headed by an empty-valued Seleccione option. ConfiguradoSuc is
                        // set to SI on this path only.
                        dtSuc = miSucursalIUBll.TablaSucursalIngresoUsuario(cdgimnasio, nIdentificacion, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            // nit y empresa                            
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string NamesCompany = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string clp_intPK = dtSuc.Rows[i]["ID"].ToString();
                                // Each ID and description is HTML-encoded before concatenation, so
                                // special characters stay text in the option markup.
                                ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(clp_intPK) + "'>" + System.Web.HttpUtility.HtmlEncode(NamesCompany) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        //Quiere decir que no hay configurado nada, por consiguiente, muestro la data como sin restricción
                        EmpresasBll miEmpresaBLL = new EmpresasBll();
                        List<gim_empresas> miEmpresas = miEmpresaBLL.ListsRazonSocialGym(miObjSession.cdgimnasio);
                        // Unrestricted users get every company of the gym, keyed by gim_nit, after
                        // a preselected Todas option whose value is 0.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";

                        foreach (var references in miEmpresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(references.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(references.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns paid credits for a branch, a client, a date range and the commercial-employee
        /// choice. The session user's identification is passed as the last argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string clientId,
            DateTime startDate, DateTime endDate, string ddlcomercialEmpleado)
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
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los créditos pagados.");
            }
            else
            {
                // A start date equal to the end date is accepted. Only a start later than the end
                // throws before the query runs.
                if (startDate > endDate)
                {
                    throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
                }
            }

            //2. LLamar el método del Bll            
            lista = miInforme.GetPaidCredits(miObjSession.cdgimnasio, branchId, clientId, startDate, endDate, ddlcomercialEmpleado, miObjSession.IdentificacionUsuario);

            // The list from GetPaidCredits is returned without further filtering.
            return lista;
        }

        [System.Web.Services.WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession miObjSession = new ObjSession();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
                throw new Exception("DeadSession");

            // Returns the strSimboloMoneda value held in the session object, after the same
            // session check as the other methods.
            return miObjSession.strSimboloMoneda;
        }

        /// <summary>
        /// Lists the branches of one company as value and description pairs, sorted by description.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession miObjSession = new ObjSession();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            var lstSucursales = new List<DropDownInfoEntityString>();
            var lstSortedByName = new List<DropDownInfoEntityString>();
            System.Data.DataTable dtSuc = new System.Data.DataTable("dtSuc");
            int cdgSuc = miObjSession.intSucursal_Permitida;
            int cdgimnasio = miObjSession.cdgimnasio;
            string nIdentificacion = miObjSession.IdentificacionUsuario;
            bool configurado = false;

            SucursalesIngresoUsrBll miSucursalIUBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> lstSucIngreso = new List<User_Branches_Entry>();

            // This is the same restriction test as in Page_Load. It repeats per call because web
            // methods are static and cannot read the page fields.
            if (cdgSuc > 0)
            {
                lstSucIngreso = miSucursalIUBll.List_User_Branches_Entry(cdgimnasio, nIdentificacion);

                if (lstSucIngreso.Count > 0)
                {
                    configurado = true;
                }
            }

            // A restricted user's branches come from the SucursalesIngreso mode of
            // TablaSucursalIngresoUsuario, with nit trimmed first.
            if (configurado)
            {
                //La sucursal esta configurada para empresas, miramos que empresas tiene el usuario                
                dtSuc = miSucursalIUBll.TablaSucursalIngresoUsuario(cdgimnasio, nIdentificacion, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);


                // An empty or null table yields an empty sorted list rather than null.
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString Port = new DropDownInfoEntityString();

                        Port.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        // The ID column becomes Value and DESCRIPCION becomes Description, the
                        // same pair the other path returns.
                        Port.Value = dtSuc.Rows[i]["ID"].ToString();

                        lstSucursales.Add(Port);
                    }
                }

                lstSortedByName = lstSucursales.OrderBy(o => o.Description).ToList();
            }
            else
            {
                // An unrestricted user gets every branch of the company from
                // GetDropDownListInfoNit, with the nit passed untrimmed.
                SucursalesBll miEmBLL = new SucursalesBll();
                lstSucursales = miEmBLL.GetDropDownListInfoNit(miObjSession.cdgimnasio, nit);
                lstSortedByName = lstSucursales.OrderBy(o => o.Description).ToList();
            }

            // Both paths end sorted by Description ascending, so the caller gets one order
            // whichever path ran.
            return lstSortedByName;
        }

        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession miObjSession = new ObjSession();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
                throw new Exception("DeadSession");

            // Seller is the only recognized, case-sensitive name. Anything else returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(miObjSession.cdgimnasio);

                default:
                    return null;
            }
        }

        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            var miFunc = new Funciones();
            var miListaDropDown = new List<DropDownInfoEntityString>();

            EmpleadosBll empBLL = new EmpleadosBll(cdgimnasio);
            miListaDropDown = empBLL.GetDropDownListInfo(cdgimnasio);

            // The seller list from GetDropDownListInfo is ordered by Description. OrderBy is
            // stable, so duplicate descriptions keep their original relative order.
            var lstAniosFinales = miListaDropDown.OrderBy(o => o.Description).ToList();
            return lstAniosFinales;
        }

        [System.Web.Services.WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
                throw new Exception("DeadSession");

            List<Formulario> lista = new List<Formulario>();

            DataTable datos = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient service = new wsMelleTiaSoapClient();

            // Convert.ToInt32 turns idRoll into the role id and throws a FormatException for
            // non-numeric text. The service returns the ListarFormularioPermiso rows for that
            // role.
            datos = service.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (datos.Rows.Count > 0 && datos != null)
            {
                foreach (DataRow row in datos.Rows)
                {
                    Formulario objFormul = new Formulario();

                    objFormul.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    objFormul.strDescripcion = row["strDescripcion"].ToString();

                    // Each flag is read as text and parsed with Convert.ToBoolean, so only True or
                    // False forms are accepted, and each maps to SI or NO.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                        objFormul.bitIngresar = "SI";
                    else
                        objFormul.bitIngresar = "NO";

                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                        objFormul.bitExportar = "SI";
                    else
                        objFormul.bitExportar = "NO";

                    lista.Add(objFormul);
                }

                return lista;
            }
            else
            {
                // When the service returns no rows the method returns null, not an empty list.
                return null;
            }
        }

        /// <summary>
        /// Company option markup, built only on the first request with a session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Marks a user with branch-entry records as SI, and stays empty otherwise.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text, "31" unless configured.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// Permission row built per data row by consultarPermisosExportar. Its two flags are the
        /// strings SI or NO.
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
