/*
 * Serves a report page that asks GetClientsWithoutVigentPlan for clients, filtered by branch and
 * seller from a single date. Page load uses the session employee, the gym's report day limit and
 * the user's branch entries to build the company dropdown markup in public fields. The static web
 * methods each re-check the session before answering client calls: branches for a company,
 * sellers, a role's export permissions and the report itself. Loading the branch list depends on
 * the company value that the markup options supply.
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
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Administration
{
    public partial class ClientsWithoutVigentPlan : System.Web.UI.Page
    {
        /// <summary>
        /// Company dropdown markup. It is written only on a first load with a session, so postbacks
        /// leave it empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// "SI" marks a user limited to their own branch entries. It is empty for everyone else.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// The gym's configured report day limit as text, with "31" kept when the configuration is
        /// missing or has no value.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session the method stops here and the fields keep their defaults.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

            // The lists are built only on the first request, so a postback renders empty or
            // default fields.
            if (!Page.IsPostBack)
            {
                if (objSession != null)
                {

                    DataTable dt = new DataTable("dtSuc");
                    int varIntSucursalPermitida = objSession.intSucursal_Permitida;
                    int cdgym = objSession.cdgimnasio;
                    string IdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool varTieneSucursalPermitida = false;

                    tblConfiguracion objConfig = new tblConfiguracion();
                    ConfiguracionBll configBll = new ConfiguracionBll(cdgym);
                    objConfig = configBll.GetConfiguration(cdgym);

                    if (objConfig != null)
                    {
                        // A null configured limit keeps "31". A configured 60 becomes "60".
                        if (objConfig.intLimitNumberDaysReports.HasValue)
                        {
                            this.diasReporte = !objConfig.intLimitNumberDaysReports.HasValue ? "31" : objConfig.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll oSucd = new SucursalesIngresoUsrBll(cdgym);
                    List<User_Branches_Entry> rs = new List<User_Branches_Entry>();

                    // A user is treated as restricted only when the flag is positive and
                    // List_User_Branches_Entry returns at least one row. That list must be
                    // non-null, because its Count is read.
                    if (varIntSucursalPermitida > 0)
                    {
                        rs = oSucd.List_User_Branches_Entry(cdgym, IdentificacionUsuario);

                        if (rs.Count > 0)
                        {
                            varTieneSucursalPermitida = true;
                        }
                    }

                    if (varTieneSucursalPermitida)
                    {
                        ConfiguradoSuc = "SI";
                        // Restricted users see only the companies from their branch entries, under
                        // an empty-value "Seleccione" placeholder that forces a choice.
                        dt = oSucd.TablaSucursalIngresoUsuario(cdgym, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string desc = dt.Rows[i]["DESCRIPCION"].ToString();
                                string val = dt.Rows[i]["ID"].ToString();
                                // Both the ID and the description are encoded before being joined
                                // into the option markup.
                                this.ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(val) + "'>" + System.Web.HttpUtility.HtmlEncode(desc) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll empresabll = new EmpresasBll();
                        List<gim_empresas> lista = empresabll.ListsRazonSocialGym(objSession.cdgimnasio);
                        // Unrestricted users get "Todas" with value 0 preselected, then one option
                        // per company valued by its NIT.
                        this.ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        foreach (gim_empresas o in lista)
                        {
                            this.ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(o.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(o.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes one date, not a range, and returns whatever GetClientsWithoutVigentPlan gives.
        /// Null and empty lists pass through to the client unchanged.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, DateTime startDate, string ddlcomercialEmpleado)
        {
            ObjSession objSession = new ObjSession();
            List<eGeneralReports> lista = new List<eGeneralReports>();

            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {

                throw new Exception("Debe Iniciar Sesión.");
            }

            // Built only after the session check because it needs the gym code from the session.
            InformeBll reportBll = new InformeBll(objSession.cdgimnasio);

            if (string.IsNullOrEmpty(startDate.ToString()))
            {

                throw new Exception("Debe ingresar una fecha para poder consultar los clientes sin plan vigente.");
            }

            // The fourth argument is fixed at false, so the client cannot change it. The gym and
            // user come from the session.
            lista = reportBll.GetClientsWithoutVigentPlan(objSession.cdgimnasio, branchId, startDate, false, ddlcomercialEmpleado, objSession.IdentificacionUsuario);

            return lista;
        }

        /// <summary>
        /// Returns the company's branches sorted by description. Restricted users get their entry
        /// branches for the trimmed NIT, and everyone else gets all gym branches for the NIT as
        /// passed.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {

                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> listObj = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> list;

            DataTable dt = new DataTable("dtSuc");
            int varIntSucursalPermitida = objSession.intSucursal_Permitida;
            int cdgym = objSession.cdgimnasio;
            string IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool varTieneSucursalPermitida = false;

            SucursalesIngresoUsrBll oSucd = new SucursalesIngresoUsrBll(cdgym);
            List<User_Branches_Entry> rs = new List<User_Branches_Entry>();

            if (varIntSucursalPermitida > 0)
            {
                rs = oSucd.List_User_Branches_Entry(cdgym, IdentificacionUsuario);

                if (rs.Count > 0)
                {
                    varTieneSucursalPermitida = true;
                }
            }

            if (varTieneSucursalPermitida)
            {
                // A null nit makes Trim throw before the query runs.
                dt = oSucd.TablaSucursalIngresoUsuario(cdgym, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString objDDL = new DropDownInfoEntityString();
                        objDDL.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        objDDL.Value = dt.Rows[i]["ID"].ToString();
                        listObj.Add(objDDL);
                    }
                }

                // Rows are copied into dropdown entries (DESCRIPCION as text, ID as value) before
                // sorting. With no rows the result is an empty list, not null.
                list = listObj.OrderBy(o=>o.Description).ToList();
            }
            else
            {
                SucursalesBll branchBll = new SucursalesBll();
                listObj = branchBll.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                list = listObj.OrderBy(o => o.Description).ToList();
            }

            return list;
        }

        /// <summary>
        /// Only the name "Seller" gives a list. Every other name returns null after the session
        /// check.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {

                throw new Exception("DeadSession");
            }

            switch (ddlName)
            {

                case "Seller":
                    return GetlistSeller(objSession.cdgimnasio);

                default:
                    return null;

            }
        }

        /// <summary>
        /// Public but not a web method. It returns the gym's employees ordered by description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones ufn = new Funciones();
            List<DropDownInfoEntityString> listObj = new List<DropDownInfoEntityString>();
            EmpleadosBll datobj = new EmpleadosBll(cdgimnasio);
            listObj = datobj.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> list = listObj.OrderBy(o => o.Description).ToList();

            return list;
        }

        /// <summary>
        /// Reads the role's form permissions from the wsMelleTia service and turns each boolean
        /// column into "SI" or "NO". idRoll must parse as an integer, and a table with no rows
        /// returns null.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            List<Formulario> lst = new List<Formulario>();
            DataTable dt = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient clientRest = new wsMelleTiaSoapClient();

            dt = clientRest.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    Formulario i = new Formulario();
                    i.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    i.strDescripcion = row["strDescripcion"].ToString();

                    // The flag goes through ToString before Convert.ToBoolean, so only
                    // "True"/"False" text parses and any other value throws.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        i.bitIngresar = "SI";
                    }
                    else
                    {
                        i.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        i.bitExportar = "SI";
                    }
                    else
                    {
                        i.bitExportar = "NO";
                    }

                    lst.Add(i);
                }
                return lst;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Flat string DTO for the permission rows. Its flags are text, not booleans, so client
        /// code compares them against "SI".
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
