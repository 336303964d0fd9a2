/*
 * Backs a page that reports, per client plan, the invoice number, plan dates, consumed and
 * remaining counts, Pasivo and branch. Page_Load runs on the first request only: it reads the
 * "Empleado" session, sets the report day limit and builds company option markup, either from the
 * user's branch entries or from every company. Static page methods then fill the dropdowns:
 * branches of a nit (permission-aware or not), all branches, sellers and active plans.
 * CargarInformePasivos maps the report DataTable into eInformePasivos rows. Every page method
 * throws "DeadSession" without a session, and each method works only with the session's
 * cdgimnasio.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes
{
    public class InformedePasivosModulo : System.Web.UI.Page
    {
        /// <summary>
        /// Raw HTML option markup that the .aspx writes out as it stands. Descriptions and values
        /// are HTML-encoded before concatenation, so any quote or angle bracket in a name reaches
        /// the markup as an entity.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has configured branch entries; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text; "31" unless the configuration supplies a value.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// Does nothing on postbacks or without a session, so the public fields then keep their
        /// initial values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (ObjSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int Sucursal_Permitida = ObjSession.intSucursal_Permitida;
                    int cdgimnasio = ObjSession.cdgimnasio;
                    string Usuario = ObjSession.IdentificacionUsuario;

                    //BRANCHES PERMITTED BY CONFIGURATION
                    bool Branches_Permitted_Configured = false;

                    // NUMBER OF DAYS LIMIT IN REPORTS
                    var tblConfiguracion = new tblConfiguracion();
                    var confBll = new ConfiguracionBll(cdgimnasio);
                    // If no configuration is found, diasReporte remains "31"; a configured 60
                    // would become "60".
                    tblConfiguracion = confBll.GetConfiguration(cdgimnasio);
                    if (tblConfiguracion != null)
                    {
                        if (tblConfiguracion.intLimitNumberDaysReports != null)
                            diasReporte = tblConfiguracion.intLimitNumberDaysReports == null ? "31" : tblConfiguracion.intLimitNumberDaysReports.ToString();
                    }

                    //PERMITIR SUCURSALES CONFIGUACIÓN
                    SucursalesIngresoUsrBll BrnchsAllwBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstBranchesConf = new List<User_Branches_Entry>();
                    // Branch entries matter only when intSucursal_Permitida is above zero and the
                    // user has at least one entry; an empty list means the full company list.
                    if (Sucursal_Permitida > 0)
                    {
                        //VALIDA SI EL USUARIO INGRESO SUCURSALES QUE PUEDE VER
                        lstBranchesConf = BrnchsAllwBll.List_User_Branches_Entry(cdgimnasio, Usuario);
                        if (lstBranchesConf.Count > 0)
                        {
                            Branches_Permitted_Configured = true;
                        }
                    }

                    if (Branches_Permitted_Configured)
                    {
                        ConfiguradoSuc = "SI";
                        //LLENA EMPRESAS - SUCURSALES
                        dtSuc = BrnchsAllwBll.TablaSucursalIngresoUsuario(cdgimnasio, Usuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The restricted case opens with an empty-value "Seleccione" placeholder,
                        // so a company must be chosen; the unrestricted case preselects "Todas"
                        // with value 0.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null)
                        {
                            if (dtSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSuc.Rows.Count; i++)
                                {
                                    string Dato = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string Valor = dtSuc.Rows[i]["ID"].ToString();
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(Valor) + "'>" + HttpUtility.HtmlEncode(Dato) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll oEmpresasBll = new EmpresasBll();
                        List<gim_empresas> listEmpresa = oEmpresasBll.ListsRazonSocialGym(ObjSession.cdgimnasio);
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        foreach (gim_empresas ob in listEmpresa)
                        {
                            // Options carry the company nit as value and the razon social as text,
                            // both HTML-encoded.
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(ob.gim_nit) + "'>" + HttpUtility.HtmlEncode(ob.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }
        #region METODOS DE CARGA DE DATOS INICIALES DE UNICONTROL
        /// <summary>
        /// Branches of one company nit. Users with configured entries get the "SucursalesIngreso"
        /// table filtered by the trimmed nit; everyone else gets SucursalesBll's list for the
        /// untrimmed nit. Both results are sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();
            DataTable dtSuc = new DataTable("dtSuc");

            int Sucursal_Permitida = ObjSession.intSucursal_Permitida;
            int cdgimnasio = ObjSession.cdgimnasio;
            string Usuario = ObjSession.IdentificacionUsuario;

            //BRANCHES PERMITTED BY CONFIGURATION
            bool Branches_Permitted_Configured = false;

            //PERMITIR SUCURSALES CONFIGURACIÓN
            SucursalesIngresoUsrBll BrnchsAllwBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> lstBranchesConf = new List<User_Branches_Entry>();
            // Repeats Page_Load's test, so the branches shown follow the same rule that built the
            // company list.
            if (Sucursal_Permitida > 0)
            {
                //VALIDA SI EL USUARIO INGRESO SUCURSALES QUE PUEDE VER
                lstBranchesConf = BrnchsAllwBll.List_User_Branches_Entry(cdgimnasio, Usuario);
                if (lstBranchesConf.Count > 0)
                {
                    Branches_Permitted_Configured = true;
                }
            }

            if (Branches_Permitted_Configured)
            {
                //LLENA SUCURSALES
                dtSuc = BrnchsAllwBll.TablaSucursalIngresoUsuario(cdgimnasio, Usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                // A null or empty table leaves lst empty, so the result is an empty list rather
                // than null.
                if (dtSuc != null)
                {
                    if (dtSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSuc.Rows.Count; i++)
                        {
                            DropDownInfoEntityString ob = new DropDownInfoEntityString();
                            ob.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                            ob.Value = dtSuc.Rows[i]["ID"].ToString();
                            lst.Add(ob);
                        }
                    }
                }
                // The sort uses the default string comparer, which follows the current culture.
                lstSucursales = lst.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll ocls = new SucursalesBll();
                lst = ocls.GetDropDownListInfoNit(ObjSession.cdgimnasio, nit);
                lstSucursales = lst.OrderBy(o => o.Description).ToList();
            }

            return lstSucursales;
        }

        /// <summary>
        /// Not a page method; GetDropDownInformation reaches it. It lists every branch of the
        /// cdgimnasio with no per-user or per-company filter, sorted by description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            SucursalesBll ocls = new SucursalesBll();
            lst = ocls.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> lstSucursales = lst.OrderBy(o => o.Description).ToList();
            return lstSucursales;
        }

        /// <summary>
        /// Chooses a list by exact, case-sensitive key: "BranchOffices" gives all branches,
        /// "Seller" gives the employee list, and any other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            switch (ddlName)
            {
                case "BranchOffices":
                    return GetlistBranchOffices(ObjSession.cdgimnasio);
                case "Seller":
                    return GetlistSeller(ObjSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Branches for a nit straight from SucursalesBll. Unlike CargarSucursales, it skips the
        /// user's branch entries and does not trim the nit.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetBranches(string strNit)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            SucursalesBll ocls = new SucursalesBll();
            lst = ocls.GetDropDownListInfoNit(ObjSession.cdgimnasio, strNit);
            List<DropDownInfoEntityString> lstSucursales = lst.OrderBy(o => o.Description).ToList();
            return lstSucursales;
        }

        /// <summary>
        /// Active plans of the session's gym. A null result from PlanesBll raises an exception
        /// whose message says no active plans were found, while an empty list is returned
        /// unchanged.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> ConsultaPlanesActivos(string nit)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            PlanesBll opbll = new PlanesBll(ObjSession.cdgimnasio);
            lst = opbll.GetDropDownListInfoActivo(ObjSession.cdgimnasio);

            if (lst != null)
            {
                return lst;
            }
            else
            {
                throw new Exception("No se encontraron planes activos en Gymsoft");
            }
        }

        /// <summary>
        /// Report query: both dates are required and are parsed with the current culture. The
        /// session employee's identification is passed along with the filters, and each row becomes
        /// one eInformePasivos.
        /// </summary>
        [WebMethod]
        public static List<eInformePasivos> CargarInformePasivos(string strNit, int branchId, string clientId, string initialDate, string finalDate, string cmbFiltroPlan, string ddlcomercialEmpleado)
        {

            DataTable dt = new DataTable();
            DateTime initialDateTime;
            DateTime finalDateTime;

            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");


            // Checking for empty text first gives a readable message instead of a FormatException
            // from Convert.ToDateTime.
            if (string.IsNullOrEmpty(initialDate) || string.IsNullOrEmpty(finalDate))
            {
                throw new Exception("Debe ingresar las fechas para realizar la consulta.");
            }

            initialDateTime = Convert.ToDateTime(initialDate);
            finalDateTime = Convert.ToDateTime(finalDate);

            List<eInformePasivos> gym_informePasivosModuloesReporte = new List<eInformePasivos>();
            InformeBll oInformeBll = new InformeBll(ObjSession.cdgimnasio);

            // The filter strings from the client pass through as they arrive; only the dates are
            // converted here.
            dt = oInformeBll.cargaInformePasivos(ObjSession.cdgimnasio, strNit, branchId, clientId, initialDateTime, finalDateTime, cmbFiltroPlan, ddlcomercialEmpleado, ObjSession.IdentificacionUsuario);

            // A null or empty table gives an empty list, so the client always gets an array.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        eInformePasivos gym_informePasivoModuloesReporte = new eInformePasivos();
                        gym_informePasivoModuloesReporte.identificacion = row["identificacion"].ToString();
                        gym_informePasivoModuloesReporte.NombreApellidos = row["NombreApellidos"].ToString();
                        // Convert.ToInt32 throws on DBNull, so NumeroFactura, Consumidos,
                        // Restantes, Pasivo and IdSucursal must be non-null in every row.
                        gym_informePasivoModuloesReporte.NumeroFactura = Convert.ToInt32(row["NumeroFactura"]);
                        gym_informePasivoModuloesReporte.NombrePlan = row["NombrePlan"].ToString();
                        // Only the two plan dates accept DBNull, which becomes an empty string.
                        // Other values are formatted in 24-hour form, e.g. 14:05 is written as
                        // "14:05:00" after the date.
                        gym_informePasivoModuloesReporte.FechaInicioPlan = row["FechaInicioPlan"] == DBNull.Value ? String.Empty : Convert.ToDateTime(row["FechaInicioPlan"]).ToString("yyyy-MM-dd HH:mm:ss");
                        gym_informePasivoModuloesReporte.FechaVctoPlan = row["FechaVctoPlan"] == DBNull.Value ? String.Empty : Convert.ToDateTime(row["FechaVctoPlan"]).ToString("yyyy-MM-dd HH:mm:ss");
                        gym_informePasivoModuloesReporte.Consumidos = Convert.ToInt32(row["Consumidos"]);
                        gym_informePasivoModuloesReporte.Restantes = Convert.ToInt32(row["Restantes"]);
                        gym_informePasivoModuloesReporte.Pasivo = Convert.ToInt32(row["Pasivo"]);
                        // The label is prefixed here, so a branch named "Norte" reaches the client
                        // as "SUCURSAL: Norte"; IdSucursal keeps the plain numeric key.
                        gym_informePasivoModuloesReporte.NombreSucursal = "SUCURSAL: "+ row["NombreSucursal"].ToString();
                        gym_informePasivoModuloesReporte.IdSucursal = Convert.ToInt32(row["IdSucursal"]);
                        gym_informePasivosModuloesReporte.Add(gym_informePasivoModuloesReporte);
                    }
                }
            }

            return gym_informePasivosModuloesReporte;

        }

        /// <summary>
        /// Employees of the gym from EmployeesBll-style GetDropDownListInfo, sorted by description;
        /// it serves the "Seller" key of GetDropDownInformation.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            EmpleadosBll ocls = new EmpleadosBll(cdgimnasio);
            lst = ocls.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> lstSucursales = lst.OrderBy(o => o.Description).ToList();
            return lstSucursales;
        }
        #endregion


        /// <summary>
        /// Row shape that the page method returns to the client. Dates are preformatted strings, so
        /// the client gets them exactly as the server wrote them.
        /// </summary>
        public class eInformePasivos
        {
            public string identificacion { get; set; }
            public string NombreApellidos { get; set; }
            public int NumeroFactura { get; set; }
            public string NombrePlan { get; set; }
            public string FechaInicioPlan { get; set; }
            public string FechaVctoPlan { get; set; }
            public int Consumidos { get; set; }
            public int Restantes { get; set; }
            public int  Pasivo { get; set; }
            public string NombreSucursal { get; set; }
            public int IdSucursal { get; set; }
        }
    }
}
