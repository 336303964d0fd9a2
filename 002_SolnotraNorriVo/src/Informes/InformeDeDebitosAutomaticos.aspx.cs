/*
 * Serves the automatic-debits report page and the page methods its client script calls. On the
 * first request with a logged-in employee, Page_Load reads the gym's report-day limit and builds
 * the company <option> markup into ListEmpresa. It uses the user's own branch-access rows when the
 * user is branch-restricted and has entries, and otherwise lists every company of the gym. The
 * static web methods read Session["Empleado"] themselves and throw "DeadSession" when it is
 * missing. They fill branch and filter dropdowns, and they run the report, turning each result row
 * into an eInformeDeDebitosAutomaticos object.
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
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes
{
    using NorriVo = global::NorriVo;
    public class InformeDeDebitosAutomaticos : System.Web.UI.Page
    {
        /// <summary>
        /// Option markup for the company select. It is only filled on a first GET with a session,
        /// so on postbacks or without a session it stays empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Holds "SI" only when the user-restricted branch path is taken; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for reports, kept as a string. It stays "31" unless the gym configuration has
        /// intLimitNumberDaysReports; for example, a limit of 15 yields "15".
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // The cast gives null when no employee is stored in the session. Page_Load then skips
            // all setup rather than throwing, unlike the web methods below.
            objSession = (ObjSession)Session["Empleado"];

            // A new page instance is created per request, so the public fields are only populated
            // on the initial load, not on postbacks.
            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int IntSucursal_Permitida = objSession.intSucursal_Permitida;
                    int cdgimnasio = objSession.cdgimnasio;
                    string IdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool IsCongifuracion = false;

                    var config = new NorriVo.Core.DAL.tblConfiguracion();
                    var objConfigBLL = new NorriVo.Core.BLL.ConfiguracionBll(cdgimnasio);
                    config = objConfigBLL.GetConfiguration(cdgimnasio);
                    if (config != null)
                    {
                        if (config.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = ((config.intLimitNumberDaysReports == null) ? "31" : config.intLimitNumberDaysReports.ToString());
                        }
                    }

                    var userbranch = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> listUserBranchEntry = new List<User_Branches_Entry>();
                    // The restricted path needs both a positive intSucursal_Permitida and at least
                    // one entry row for this user. A positive value with no rows still falls back
                    // to the full company list.
                    if (IntSucursal_Permitida > 0)
                    {
                        listUserBranchEntry = userbranch.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                        if (listUserBranchEntry.Count > 0)
                        {
                            IsCongifuracion = true;
                        }
                    }

                    if (IsCongifuracion == true)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" query returns the companies this user may access.
                        // Each row must have DESCRIPCION and ID columns, or the indexers below
                        // throw.
                        dt = userbranch.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // "Todas" with value 0 is always the first, preselected option, even when
                        // the query returns no rows.
                        ListEmpresa = "<option value='0' selected='selected'>Todas</option>";
                        if (dt != null && dt.Rows.Count > 0)
                        { 
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string text="";
                                text = dt.Rows[i]["DESCRIPCION"].ToString();
                                string value = "";
                                value = dt.Rows[i]["ID"].ToString();

                                // The description and id are HTML-encoded before they go into the
                                // markup.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(value) + "'>" + HttpUtility.HtmlEncode(text) + "</option>";
                            }
                        }
                    }
                    else
                    {   

                        var empresaBll = new EmpresasBll();
                        // In the fallback, each option's value is the company NIT and its text is
                        // the razón social.
                        var listempresa = empresaBll.ListsRazonSocialGym(objSession.cdgimnasio);

                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in listempresa)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item.gim_nit)) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(item.gim_razon_social)) + "</option>";

                        }                        
                    }
                }
            }
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> list = new List<NorriVo.Core.Entidades.DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lsAO = new List<DropDownInfoEntityString>();

            DataTable dt = new DataTable("dtSuc");

            int IntSucursal_Permitida = objSession.intSucursal_Permitida;
            int cdgimnasio = objSession.cdgimnasio;
            string IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool IsCongifuracion = false;

            var userbranch = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listUserBranchEntry = new List<User_Branches_Entry>();
            if (IntSucursal_Permitida > 0)
            {
                listUserBranchEntry = userbranch.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (listUserBranchEntry.Count > 0)
                {
                    IsCongifuracion = true;
                }
            }

            if (IsCongifuracion == true)
            {
                // The "SucursalesIngreso" query filters by the trimmed NIT, so nit must be
                // non-null on this path.
                dt = userbranch.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString lstAFP = new DropDownInfoEntityString();
                        lstAFP.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        lstAFP.Value = dt.Rows[i]["ID"].ToString();
                        list.Add(lstAFP);
                    }
                }
                // Both paths sort by Description. An empty query result gives an empty list, not
                // null.
                lsAO = list.OrderBy(o => o.Description).ToList();
            }
            else
            {
                var funciones = new NorriVo.Core.BLL.SucursalesBll();
                list = funciones.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                lsAO = list.OrderBy(o => o.Description).ToList();
            }      

            return lsAO;
        }


        /// <summary>
        /// This is not a web method; GetDropDownInformation reaches it for "BranchOffices". It
        /// returns every branch of the gym with no per-user restriction.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            var funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            var functionBLL = new SucursalesBll();
            list = functionBLL.GetDropDownListInfo(cdgimnasio);
            var lsAO = list.OrderBy(o => o.Description).ToList();
            return lsAO;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            // Selects the dropdown source by name. "BranchOffices" gives gym branches, "Seller"
            // gives employees and "MediosDePago" gives payment methods; any other name returns
            // null to the client.
            switch (ddlName)
            {
                case "BranchOffices":
                    return GetlistBranchOffices(objSession.cdgimnasio);
                case "Seller":
                    return GetlistSeller(objSession.cdgimnasio);
                case "MediosDePago":
                     return GetlistMediosDePago(objSession.cdgimnasio);
                default:
                    return null;
            }            
        }

        /// <summary>
        /// One report row sent to the client. Every field is a string because each value is copied
        /// with ToString, so a database null becomes an empty string.
        /// </summary>
        public class eInformeDeDebitosAutomaticos
        {
            public string Identificacion { get; set; }
            public string NombresApellidos { get; set; }
            public string Sucursal { get; set; }
            public string CodigoPlan { get; set; }
            public string Plan { get; set; }
            public string FechaDeinscripcion { get; set; }
            public string MetodoDePago { get; set; }
            public string Estado { get; set; }
            public string Reintentos { get; set; }
            public string UltimoReintento { get; set; }
            public string SiguientePago { get; set; }
            public string branchId { get; set; }
            public string branchName { get; set; }
            public string COBROS { get; set; }
        }


        [WebMethod]
        public static List<eInformeDeDebitosAutomaticos> GetInformeDeDebitosAutomaticos(string strNit,int branchId,
        string clientId,string fechaInicialDeCreacion,string fechaFinalDeCreacion,string fechaInicialDeCancelacion,
        string fechaFinalDeCancelacion,string Estado, string MedioDePago,bool bitFcreacion,bool bitFCancelacion)
        {
            var objDt = new DataTable();

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            // The creation-date range is only parsed and checked when bitFcreacion is set;
            // otherwise both bounds are sent to the report as empty strings.
            if (bitFcreacion)
            { 
                DateTime dtInicialC,dtFinalC;
                // Convert.ToDateTime parses with the server's current culture. It throws
                // FormatException for unparseable text and returns DateTime.MinValue for null.
                dtInicialC = Convert.ToDateTime(fechaInicialDeCreacion);
                dtFinalC = Convert.ToDateTime(fechaFinalDeCreacion);
                // Only the date parts are compared, so a start and end on the same day, at any
                // times, pass.
                if (dtInicialC.Date > dtFinalC.Date)
                {
                    throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                }
                // The time is dropped. In the custom format the "/" is replaced by the current
                // culture's date separator, so the exact text depends on server culture.
                fechaInicialDeCreacion = dtInicialC.Date.ToString("yyyy/MM/dd");
                fechaFinalDeCreacion = dtFinalC.Date.ToString("yyyy/MM/dd");
            }
            else
            {
                fechaInicialDeCreacion = "";
                fechaFinalDeCreacion = "";
            }
            // The cancellation range follows the same rules as the creation range: it is parsed
            // and ordered only when bitFCancelacion is set, and is otherwise sent as empty
            // strings.
            if (bitFCancelacion)
            { 
                DateTime dtInicialCan,dtFinalCan;
                dtInicialCan = Convert.ToDateTime(fechaInicialDeCancelacion);
                dtFinalCan = Convert.ToDateTime(fechaFinalDeCancelacion);
                if (dtInicialCan.Date > dtFinalCan.Date)
                {
                    throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                }
                fechaInicialDeCancelacion = dtInicialCan.Date.ToString("yyyy/MM/dd");
                fechaFinalDeCancelacion = dtFinalCan.Date.ToString("yyyy/MM/dd");
            }
            else
            {
                fechaInicialDeCancelacion ="";
                fechaFinalDeCancelacion = "";
            }
           
            List<eInformeDeDebitosAutomaticos> list = new List<eInformeDeDebitosAutomaticos>();

            var InformeBll = new NorriVo.Core.BLL.InformeBll(objSession.cdgimnasio);

            // The gym and the user's identification come from the session rather than from the
            // client. Estado and MedioDePago are passed through unchanged.
            objDt = InformeBll.GetInformeDeDebitosAutomaticos(objSession.cdgimnasio, strNit,branchId,clientId, fechaInicialDeCreacion,
            fechaFinalDeCreacion,fechaInicialDeCancelacion,fechaFinalDeCancelacion,"",objSession.IdentificacionUsuario,
            Estado,MedioDePago);

            // A null table or a table with no rows makes the method return null rather than an
            // empty list, so the client script has to handle null.
            if (objDt != null)
            {
                if (objDt.Rows.Count > 0)
                {
                    // The column names, including spaces and accents, must match the result set
                    // exactly; a missing column throws ArgumentException.
                    foreach (DataRow row in objDt.Rows)
                    {
                        eInformeDeDebitosAutomaticos obj = new eInformeDeDebitosAutomaticos();
                        obj.Identificacion= row["Identificación"].ToString();
                        obj.NombresApellidos= row["Nombres y Apellidos"].ToString();
                        obj.Sucursal= row["Sucursal"].ToString();
                        obj.CodigoPlan= row["Código Plan"].ToString();
                        obj.Plan= row["Plan"].ToString();
                        obj.FechaDeinscripcion= row["Fecha de inscripción"].ToString();
                        obj.MetodoDePago= row["Método de pago"].ToString();
                        obj.Estado= row["Estado"].ToString();
                        obj.Reintentos= row["Reintentos"].ToString();
                        obj.UltimoReintento= row["Ultimo Reintento"].ToString();
                        obj.SiguientePago= row["Siguiente pago"].ToString();
                        obj.branchId= row["branchId"].ToString();
                        obj.branchName= row["branchName"].ToString();
                        obj.COBROS = row["COBROS"].ToString();
                        list.Add(obj);
                    }
                    if (list != null && list.Count > 0)
                    {
                        return list;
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
            else
            {
                return null;
            }
        }


        [WebMethod]
        public static List<DropDownInfoEntityString> GetBranches(string strNit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            List<DropDownInfoEntityString> list = new List<NorriVo.Core.Entidades.DropDownInfoEntityString>();

            var funciones = new NorriVo.Core.BLL.SucursalesBll();
            list = funciones.GetDropDownListInfoNit(objSession.cdgimnasio, strNit);
            var lsAO = list.OrderBy(o => o.Description).ToList();

            return lsAO;
        }

        /// <summary>
        /// Employees of the gym for the "Seller" dropdown, sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            var funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            var functionBLL = new EmpleadosBll(cdgimnasio);
            list = functionBLL.GetDropDownListInfo(cdgimnasio);
            var lsAO = list.OrderBy(o => o.Description).ToList();
            return lsAO;
        }

        /// <summary>
        /// Payment methods for the "MediosDePago" dropdown, loaded by cargarMetodosDePago_Informe
        /// and sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistMediosDePago(int cdgimnasio)
        {
            var funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            var functionBLL = new MetodosPagoBll();
            list =functionBLL.cargarMetodosDePago_Informe();
            var lsAO = list.OrderBy(o => o.Description).ToList();
            return lsAO;
        }
    }
}
