/*
 * Builds an app-entries report page: the first load reads the "Empleado" session object, takes the
 * day limit for reports from the configuration and builds the company options as HTML text. The
 * static web methods then answer client calls without page state: branches for a chosen company,
 * branch and seller lists, and the entry rows for the chosen filters. Each one reads the same
 * session key and throws "DeadSession" when it is missing. Branch access is restricted when
 * intSucursal_Permitida is above zero and the user has at least one branch-entry row. Page_Load
 * and CargarSucursales each work this out again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Informes
{
    public partial class AppEntries : System.Web.UI.Page
    {
        /// <summary>
        /// Option elements built as HTML text, with each value and description HtmlEncoded before
        /// it is joined in. Stays empty on postbacks and when there is no session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when restricted branch access applies; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Default limit for the report's day range, replaced by the configured value when the
        /// configuration row has one.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];

            // All work is done on the first request only; postbacks keep the field defaults.
            if (!IsPostBack)
            {
                if (session != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");

                    int intSucursal_Permitida = session.intSucursal_Permitida;
                    int cdgimnasio = session.cdgimnasio;
                    string UserId = session.IdentificacionUsuario;
                    bool Bln_Restricted_Access = false;

                    //Consultar la Config
                    tblConfiguracion getConfig = new tblConfiguracion();
                    ConfiguracionBll mdlConfigBll = new ConfiguracionBll(cdgimnasio);

                    //Lee los datos de la tabla Configuración
                    getConfig = mdlConfigBll.GetConfiguration(cdgimnasio);
                    // With no configuration row, diasReporte keeps its default of "31".
                    if (getConfig != null)
                    {
                        if (getConfig.intLimitNumberDaysReports != null)
                        {
                            diasReporte = getConfig.intLimitNumberDaysReports == null ? "31" : getConfig.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll objUsrIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
                    var user_Branches_Entry = new List<User_Branches_Entry>();

                    // Both conditions are needed for restriction: intSucursal_Permitida = 1 with
                    // an empty branch-entry list still gives the full, unrestricted company list.
                    if (intSucursal_Permitida > 0)
                    {
                        user_Branches_Entry = objUsrIngreso.List_User_Branches_Entry(cdgimnasio, UserId);
                        if (user_Branches_Entry.Count > 0)
                        {
                            Bln_Restricted_Access = true;
                        }
                    }

                    if (Bln_Restricted_Access == true)
                    {                   
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" query text selects company rows for this user;
                        // each row must carry the DESCRIPCION and ID columns read below.
                        dtSuc = objUsrIngreso.TablaSucursalIngresoUsuario(cdgimnasio, UserId, "EmpresaSucursal", "", 0, false, 0, 0);

                        // The restricted list starts with a placeholder whose value is empty and
                        // has no "all" choice, so the user must pick one allowed company. The
                        // unrestricted list uses value '0' for Todas.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {

                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {

                                string Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string Value = dtSuc.Rows[i]["ID"].ToString();

                                //agrega las opciones NIT y nombre de empresa de la sucursal a la que el usuario tiene acceso
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(Value) + "'>" + HttpUtility.HtmlEncode(Description) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        // Unrestricted path: every company of the gym is offered, keyed by
                        // gim_nit, after a preselected "Todas" option with value 0.
                        EmpresasBll objempresa = new EmpresasBll();
                        List<gim_empresas> lstempresa = objempresa.ListsRazonSocialGym(session.cdgimnasio);

                        //agrega la opccion de TODAS para que el usuario pueda ver todas las empresas a las que el tiene acceso
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        //recorre las empresas a las que el usuario tiene acceso y agrega el nit de la empresa y el nombre como lo ve
                        // en la opccion de gestion de empresa
                        foreach (var item in lstempresa)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                        
                    }

                }
            }
        }

        /// <summary>
        /// Method for load branchOffices by NIT
        /// </summary>
        /// <param name="nit"></param>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // Static web methods have no page instance, so the session is read through
            // HttpContext.Current.
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lstSelect = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstSelectOrder = new List<DropDownInfoEntityString>();

            DataTable dtSuc = new DataTable("dtSuc");

            int intSucursal_Permitida = session.intSucursal_Permitida;
            int cdgimnasio = session.cdgimnasio;
            string UserId = session.IdentificacionUsuario;        
            bool Bln_Restricted_Access = false;

            SucursalesIngresoUsrBll objUsrIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
            var user_Branches_Entry = new List<User_Branches_Entry>();

            // Same restriction rule as Page_Load, recomputed on every call because nothing from
            // the page load is kept.
            if (intSucursal_Permitida > 0)
            {
                user_Branches_Entry = objUsrIngreso.List_User_Branches_Entry(cdgimnasio, UserId);
                if (user_Branches_Entry.Count > 0)
                {
                    Bln_Restricted_Access = true;
                }
            }
            if(Bln_Restricted_Access == true)
            {            
                
                // Restricted path: only the branches the user may enter under the trimmed NIT,
                // read from the DESCRIPCION and ID columns.
                dtSuc = objUsrIngreso.TablaSucursalIngresoUsuario(cdgimnasio, UserId, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                // A null or empty table leaves lstSelect empty, so an empty list is returned
                // rather than null.
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {

                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString dropDowninformation = new DropDownInfoEntityString();

                        dropDowninformation.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        dropDowninformation.Value = dtSuc.Rows[i]["ID"].ToString();

                        //agrega las opciones de las sucursales que el usuario tenga permitidas
                        lstSelect.Add(dropDowninformation);
                    }
                }

                //ordena por el nombre de la sucursal
                lstSelectOrder = lstSelect.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll objSucursal = new SucursalesBll();
                lstSelect = objSucursal.GetDropDownListInfoNit(session.cdgimnasio, nit);

                //ordena por el nombre de la sucursal
                lstSelectOrder = lstSelect.OrderBy(o => o.Description).ToList();
            }

            return lstSelectOrder;
        }

        /// <summary>
        /// Método para obtener información para el drop down de sucursales
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones funcion = new Funciones();
            List<DropDownInfoEntityString> lstSelect = new List<DropDownInfoEntityString>();
            SucursalesBll objSucursal = new SucursalesBll();
            lstSelect = objSucursal.GetDropDownListInfo(cdgimnasio);

            //ordena por el nombre de la sucursal
            List<DropDownInfoEntityString> lstSelectOrder = lstSelect.OrderBy(o => o.Description).ToList();

            return lstSelectOrder;
        }

        /// <summary>
        /// Método para cargar los selects
        /// </summary>
        /// <param name="ddlName"></param>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");

            // The name match is case-sensitive. Any name other than "BranchOffices" or "Seller"
            // returns null, not an empty list.
            switch (ddlName)
            {
                case "BranchOffices":
                    return GetlistBranchOffices(session.cdgimnasio);
                case "Seller":
                    return GetlistSeller(session.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Checks the session and both dates, parses the dates with Convert.ToDateTime under the
        /// current culture (bad text throws), and passes every filter plus the user's
        /// identification to InformeBll.GetAppEntries. It then maps each returned row to an
        /// eAppEntries.
        /// </summary>
        [WebMethod]
        public static List<eAppEntries> GetAppEntries(string strNit, int branchId, string clientId, string initialDate, string finalDate, string ddlcomercialEmpleado)
        {
            var dtAppEntries = new System.Data.DataTable();
            DateTime IniDate;
            DateTime endDate;

            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");

            if (string.IsNullOrEmpty(initialDate) || string.IsNullOrEmpty(finalDate))
            {
                throw new Exception("Debe ingresar las fechas para realizar la consulta.");
            }

            // Only emptiness is checked above; a value the current culture can't parse throws here
            // and goes back to the caller.
            IniDate = Convert.ToDateTime(initialDate);
            endDate = Convert.ToDateTime(finalDate);

            //lista que voy a devolver
            var lstAppEntries = new List<eAppEntries>();
            var cls_appEntries = new InformeBll(session.cdgimnasio);

            dtAppEntries = cls_appEntries.GetAppEntries(session.cdgimnasio, strNit, branchId, clientId, IniDate, endDate, ddlcomercialEmpleado, session.IdentificacionUsuario);

            if(dtAppEntries!= null)
            {
                if (dtAppEntries.Rows.Count > 0)
                {
                    foreach (DataRow row in dtAppEntries.Rows)
                    {
                        var objLst = new eAppEntries();
                        // branchId must be stored as an integer; a value whose text doesn't parse
                        // as one makes Convert.ToInt32 throw.
                        objLst.branchId = Convert.ToInt32(row["branchId"].ToString());
                        objLst.branchName = row["branchName"].ToString();
                        objLst.clientEmail = row["email"].ToString();
                        objLst.clientId = row["cli_identifi"].ToString();
                        objLst.clientName = row["clientName"].ToString();
                        // Each row counts as a single entry, so a client summing quantity gets the
                        // row count.
                        objLst.quantity = 1;
                        // A DBNull date becomes an empty string; otherwise, for example, the 5th
                        // of March at 14:07:09 becomes "...-03-05 14:07:09" in the yyyy-MM-dd
                        // HH:mm:ss form.
                        objLst.date = row["entryDate"] == null || row["entryDate"] == DBNull.Value ? string.Empty : Convert.ToDateTime(row["entryDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                        lstAppEntries.Add(objLst);
                    }
                }
            }

            // No rows or a null table gives an empty list, not null.
            return lstAppEntries;
        }

        /// <summary>
        /// Method for load branchOffices by NIT
        /// </summary>
        /// <param name="strNit"></param>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetBranches(string strNit)
        {
            // Unlike CargarSucursales, no branch restriction is applied here: all of the gym's
            // branches for the NIT are returned, sorted by Description.
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> lstSelect = new List<DropDownInfoEntityString>();
            SucursalesBll objSucursal = new SucursalesBll();
            lstSelect = objSucursal.GetDropDownListInfoNit(session.cdgimnasio, strNit);

            //ordena por el nombre de la sucursal
            List<DropDownInfoEntityString> lstSelectOrder = lstSelect.OrderBy(o => o.Description).ToList();

            return lstSelectOrder;
        }

        /// <summary>
        /// Obtiene el listado de Empelados
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones funcion = new Funciones();
            List<DropDownInfoEntityString> lstSelect = new List<DropDownInfoEntityString>();
            EmpleadosBll objSeller = new EmpleadosBll(cdgimnasio);
            // Employees of the gym as drop-down items, sorted by Description with the default
            // string comparer.
            lstSelect = objSeller.GetDropDownListInfo(cdgimnasio);
            //ordena por el nombre del empleado
            List<DropDownInfoEntityString> lstSelectOrder = lstSelect.OrderBy(o => o.Description).ToList();
            return lstSelectOrder;
        }

        /// <summary>
        /// Row shape returned by GetAppEntries; the web method serializes it to JSON, and these
        /// property names become the keys the client reads.
        /// </summary>
        public class eAppEntries
        {
            public string date { get; set; }
            public string clientId { get; set; }
            public string clientName { get; set; }
            public string clientEmail { get; set; }
            public int branchId { get; set; }
            public string branchName { get; set; }
            public int quantity { get; set; }
        }
    }
}
