/*
 * Serves the page that reports the electronic invoicing state of invoices. On the first request it
 * reads the report day limit, builds the company dropdown under the same branch restriction rule
 * as the sibling report pages, and builds a dropdown of electronic states. The
 * LoadElectronicStates page method checks the session, then hands the gym id and the client's
 * filter to listElectronicInvoincingStates. That method validates the date range, runs the query
 * and maps each DataRow to an ElectronicInvoicingStates row with a formatted date.
 * CargarSucursales answers branch lookups for a chosen company.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Informes.Movement
{
    using NorriVo = global::NorriVo;
    public partial class ElectronicInvoicingState : System.Web.UI.Page
    {
        private ObjSession session_Emp = new ObjSession();
        /// <summary>
        /// Option markup for the state filter. It is built on every first request, even when no
        /// session exists.
        /// </summary>
        public string ListElectronicStates = "";
        /// <summary>
        /// Company option markup. It stays empty on postbacks and when no session exists.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is restricted to assigned branches.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Maximum report range in days, as text. It defaults to "31" unless the gym configuration
        /// sets intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// One report row as sent to the client. Every value is text, and the state date arrives
        /// already formatted.
        /// </summary>
        public class ElectronicInvoicingStates
        {
            public string Identifier { get; set; }
            public string ID_Client { get; set; }
            public string Name_Client { get; set; }
            public string ElectronicStateDescription { get; set; }
            public string ElectronicStateDate { get; set; }
            public string ElectronicStateResponse { get; set; }
            public string ElectronicStateID { get; set; }
            public string BranchName { get; set; }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession InfoUserSession = new ObjSession();
            // A null session skips the company and day-limit setup below but not the state list.
            InfoUserSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {

                if (InfoUserSession != null)
                {
                    System.Data.DataTable dtSuc = new System.Data.DataTable("dtSuc");
                    int IntRestriccion = InfoUserSession.intSucursal_Permitida;
                    int IdGym = InfoUserSession.cdgimnasio;
                    string IdentUsr = InfoUserSession.IdentificacionUsuario;
                    bool Configurado = false;

                    NorriVo.Core.DAL.tblConfiguracion Estado = new NorriVo.Core.DAL.tblConfiguracion();
                    ConfiguracionBll config_bll = new ConfiguracionBll(IdGym);
                    Estado = config_bll.GetConfiguration(IdGym);
                    if (Estado != null)
                    {
                        // Example: a configured limit of 90 gives "90", while no configuration row
                        // or a null limit keeps "31".
                        if (Estado.intLimitNumberDaysReports != null) //Dias maximos del reporte si fueron configurados
                        {
                            diasReporte = (Estado.intLimitNumberDaysReports == null) ? "31" : Estado.intLimitNumberDaysReports.ToString();
                        }
                    }

                    NorriVo.Core.BLL.SucursalesIngresoUsrBll Suc_IngUsr = new NorriVo.Core.BLL.SucursalesIngresoUsrBll(IdGym);
                    System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry> ListSuc_IngUsr = new System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry>();

                    // Restriction needs a positive intSucursal_Permitida and at least one branch
                    // entry for the user; either condition failing gives the full company list.
                    if (IntRestriccion > 0) //Hay Sucursales Configuradas
                    {

                        ListSuc_IngUsr = Suc_IngUsr.List_User_Branches_Entry(IdGym, IdentUsr); //REVISA SI TIENE SUCURSAL IGUAL
                        if (ListSuc_IngUsr.Count > 0)
                        {
                            Configurado = true; //ESTA CONFIGURADO ... TIENE ALMENOS UNA SUCURSAL

                        }

                    }

                    if (Configurado) //Si tiene Sucursal Configurada
                    {

                        ConfiguradoSuc = "SI";
                        // Restricted users see only their companies from the "EmpresaSucursal"
                        // query, headed by a placeholder with an empty value.
                        dtSuc = Suc_IngUsr.TablaSucursalIngresoUsuario(IdGym, IdentUsr, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null)
                        {
                            if (dtSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSuc.Rows.Count; i++)
                                {
                                    string NombreEmpresa = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string IdEmpresa = dtSuc.Rows[i]["ID"].ToString();
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(IdEmpresa) + "'>" + HttpUtility.HtmlEncode(NombreEmpresa) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll Empresa_Controller = new EmpresasBll();
                        List<NorriVo.Core.DAL.gim_empresas> Empresas = Empresa_Controller.ListsRazonSocialGym(InfoUserSession.cdgimnasio);
                        // Unrestricted users get "Todas" with value '0', then each company keyed
                        // by gim_nit, all HTML-encoded.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var empresa in Empresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(empresa.gim_nit) + "'>" + HttpUtility.HtmlEncode(empresa.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
            // This second first-request block sits outside the session check, so it runs whether
            // or not a session exists.
            if (!IsPostBack)
            {

                ElectronicStatesBLL bll = new ElectronicStatesBLL();
                List<NorriVo.Core.DAL.ElectronicState> _ListElectronicStates = new List<NorriVo.Core.DAL.ElectronicState>();
                _ListElectronicStates = bll.listElectronicStates();
                // The list starts with "Todas" carrying value '0'. Each state then gets its
                // ElectronicStateID as value, FullDescription in data-description, and its
                // Description upper-cased as the visible text.
                ListElectronicStates = "<option value='0' selected='selected'>Todas</option>";
                foreach (var element in _ListElectronicStates)
                {
                    ListElectronicStates += "<option value='" + element.ElectronicStateID + "' data-description = '" + element.FullDescription + "'>" + element.Description.ToString().ToUpper() + "</option>";
                }

            }
        }

        /// <summary>
        /// Builds the report rows for one gym from a filter. A null filter, or a query that returns
        /// no rows, yields null rather than an empty list.
        /// </summary>
        public static List<ElectronicInvoicingStates> listElectronicInvoincingStates(int cdgimnasio, eElectronicStates cFilter)
        {
            try
            {

                ElectronicStatesBLL electroniStatesBLL = new ElectronicStatesBLL();
                Funciones func = new Funciones();

                List<ElectronicInvoicingStates> _ListElectronicInvoincingStates = new List<ElectronicInvoicingStates>();
                DataTable _DataTableListElectronicInvoincingStates = new DataTable("XD");


                if (cFilter != null)
                {
                    // The filter's start date goes into fin and its end date into fi, both parsed
                    // with the current culture. Only the date parts are compared, so a range
                    // within one day passes, and a start day after the end day throws a message
                    // meant for the user.
                    DateTime fin = Convert.ToDateTime(cFilter.txtFfacturaini);
                    DateTime fi = Convert.ToDateTime(cFilter.txtFfacturafin);
                    if (fin.Date > fi.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de inicio debe ser menor que la fecha final");
                    }

                    // The gym id comes from the caller, not from the filter object.
                    _DataTableListElectronicInvoincingStates = electroniStatesBLL.GetElectronicInvoicingStates(cFilter, cdgimnasio);
                    if (_DataTableListElectronicInvoincingStates.Rows.Count == 0)
                        return null;
                    foreach (DataRow _DataRow in _DataTableListElectronicInvoincingStates.Rows)
                    {
                        ElectronicInvoicingStates _ElectronicInvoincingStates = new ElectronicInvoicingStates();
                        _ElectronicInvoincingStates.Identifier = _DataRow["Identifier"].ToString();
                        _ElectronicInvoincingStates.ID_Client = _DataRow["ID_Client"].ToString();
                        _ElectronicInvoincingStates.Name_Client = _DataRow["Name_Client"].ToString();
                        _ElectronicInvoincingStates.ElectronicStateDescription = _DataRow["ElectronicStateDescription"].ToString();
                        _ElectronicInvoincingStates.BranchName = _DataRow["BranchName"].ToString();
                        // Rows whose trimmed state description is exactly "No enviada" get an
                        // empty date. Every other row must hold a parseable ElectronicStateDate,
                        // which is rewritten as "dd/MM/yyyy HH:mm:ss".
                        if (_ElectronicInvoincingStates.ElectronicStateDescription.ToString().Trim() == "No enviada")
                        {
                            _ElectronicInvoincingStates.ElectronicStateDate = "";
                        }
                        else
                        {
                            // An unparseable date in any such row throws FormatException and fails
                            // the whole request.
                            _ElectronicInvoincingStates.ElectronicStateDate = Convert.ToDateTime(_DataRow["ElectronicStateDate"].ToString()).ToString("dd/MM/yyyy HH:mm:ss");

                        }
                        _ElectronicInvoincingStates.ElectronicStateResponse = _DataRow["ElectronicStateResponse"].ToString();
                        _ListElectronicInvoincingStates.Add(_ElectronicInvoincingStates);

                    }
                    return _ListElectronicInvoincingStates;
                }
                return null;

            }
            catch (Exception Ex)
            {

                throw Ex;
            }

        }

        /// <summary>
        /// Page method for the report: it rejects a missing session with "DeadSession" and
        /// delegates using the session's gym id.
        /// </summary>
        [WebMethod]
        public static List<ElectronicInvoicingStates> LoadElectronicStates(eElectronicStates json)
        {
            try
            {
                ObjSession InfoUserSession = new ObjSession();
                InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (InfoUserSession == null)
                    throw new Exception("DeadSession");

                return listElectronicInvoincingStates(InfoUserSession.cdgimnasio, json);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the branches of one company, applying the same restriction rule as Page_Load.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }

            List<DropDownInfoEntityString> Suc_ = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> Suc_Download = new List<DropDownInfoEntityString>();

            System.Data.DataTable dtSuc = new System.Data.DataTable("dtSuc");
            int IntRestriccion = InfoUserSession.intSucursal_Permitida;
            int IdGym = InfoUserSession.cdgimnasio;
            string IdentUsr = InfoUserSession.IdentificacionUsuario;
            bool Configurado = false;
            SucursalesIngresoUsrBll Suc_IngUsr = new SucursalesIngresoUsrBll(IdGym);
            System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry> ListSuc_IngUsr = new System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry>();

            if (IntRestriccion > 0) //Hay Sucursales Configuradas
            {
                ListSuc_IngUsr = Suc_IngUsr.List_User_Branches_Entry(IdGym, IdentUsr); //REVISA SI TIENE SUCURSAL IGUAL
                if (ListSuc_IngUsr.Count > 0)
                {
                    Configurado = true; //ESTA CONFIGURADO ... TIENE ALMENOS UNA SUCURSAL

                }

            }

            if (Configurado) //Si tiene Sucursal Configurada
            {
                // On the restricted path the nit is trimmed, so a null nit throws. A null or empty
                // result table gives an empty list.
                dtSuc = Suc_IngUsr.TablaSucursalIngresoUsuario(IdGym, IdentUsr, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSuc != null)
                {
                    if (dtSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSuc.Rows.Count; i++)
                        {
                            DropDownInfoEntityString sucursal = new DropDownInfoEntityString();
                            sucursal.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                            sucursal.Value = dtSuc.Rows[i]["ID"].ToString();

                            Suc_.Add(sucursal);
                        }

                    }
                }

                // Both paths sort by Description with the default culture-sensitive comparison.
                Suc_Download = Suc_.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sucursales = new SucursalesBll();
                // On the unrestricted path the nit is passed untrimmed to GetDropDownListInfoNit.
                Suc_ = sucursales.GetDropDownListInfoNit(InfoUserSession.cdgimnasio, nit);
                Suc_Download = Suc_.OrderBy(o => o.Description).ToList();
            }

            return Suc_Download;
        }

    }
}
