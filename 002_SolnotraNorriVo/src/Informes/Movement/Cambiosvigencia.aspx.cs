/*
 * Backs a report page whose data comes from GetVigencyChanges. It reads the logged-in employee
 * from the "Empleado" session entry and, on first load only, reads the gym's report day limit and
 * builds company option HTML. That option list is limited to the user's own branch entries when
 * branch restriction applies, and otherwise lists every company. Static web methods called from
 * client script then load a company's branches using the same restriction rule, load sellers,
 * fetch report rows for a date range, and read a role's export permissions. Every web method
 * requires the session object and throws when it is missing.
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
using System.IO.Compression;
using System.Linq;
using System.Net.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Movement
{
    public class VigencyChanges : System.Web.UI.Page
    {
        /// <summary>
        /// Raw option markup assembled in Page_Load; every value and text is HTML-encoded as it is
        /// appended.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has at least one branch entry, otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit kept as text; starts at 31 and is replaced by the configured limit when one
        /// exists.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The new instance is overwritten at once; userSession ends up null when the session
            // has no "Empleado", and then no lists are built.
            ObjSession userSession = new ObjSession();
            userSession = (ObjSession)Session["Empleado"];
            // A new page instance is created per request, so on postbacks these fields keep their
            // initial values and ListEmpresa is empty.
            if (!IsPostBack)
            {
                if (userSession != null)
                {
                    
                    DataTable DtResultado = new DataTable("dtSuc");
                    int SucrusalPermitida = userSession.intSucursal_Permitida;
                    int gim = userSession.cdgimnasio;
                    string IdEmpleado1 = userSession.IdentificacionUsuario;
                    bool TieneConfigSuc = false;

                    tblConfiguracion objEntConfig = new tblConfiguracion();
                    ConfiguracionBll configBll = new ConfiguracionBll(userSession.cdgimnasio);
                    objEntConfig = configBll.GetConfiguration(userSession.cdgimnasio);

                    if (objEntConfig != null)
                    {
                        // A configured limit replaces the default, for example 60 gives "60"; a
                        // null limit leaves "31".
                        if (objEntConfig.intLimitNumberDaysReports != null)
                        {
                            diasReporte = objEntConfig.intLimitNumberDaysReports == null ? "31" : objEntConfig.intLimitNumberDaysReports.ToString();
                        }
                    }
                    SucursalesIngresoUsrBll objSucIngreso = new SucursalesIngresoUsrBll(gim);
                    List<User_Branches_Entry> ListltbConfigSuc = new List<User_Branches_Entry>();

                    // Restriction applies only when intSucursal_Permitida is positive and the user
                    // has at least one branch entry; zero, a negative value or an empty list all
                    // lead to the unrestricted company list.
                    if (SucrusalPermitida > 0)
                    {
                        ListltbConfigSuc = objSucIngreso.List_User_Branches_Entry(gim, IdEmpleado1);

                        if (ListltbConfigSuc.Count > 0)
                        {
                            TieneConfigSuc = true;
                        }
                    }

                    if (TieneConfigSuc == true)
                    {
                        this.ConfiguradoSuc = "SI";

                        // Rows are read through their DESCRIPCION and ID columns, with ID used as
                        // the option value.
                        DtResultado = objSucIngreso.TablaSucursalIngresoUsuario(gim, IdEmpleado1, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Assignment, not append, so the restricted list always starts with one
                        // blank-valued "Seleccione" placeholder, even when no rows come back.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (DtResultado != null && DtResultado.Rows.Count > 0)
                        {
                            for (int fila = 0; fila < DtResultado.Rows.Count; fila++)
                            {
                                string Descripcion = DtResultado.Rows[fila]["DESCRIPCION"].ToString();
                                string rowId = DtResultado.Rows[fila]["ID"].ToString();
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(rowId) + "'>" + HttpUtility.HtmlEncode(Descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {

                        EmpresasBll objEmpresasBll = new EmpresasBll();
                        List<gim_empresas> empresas = objEmpresasBll.ListsRazonSocialGym(userSession.cdgimnasio);
                        // The unrestricted list starts with a "Todas" option whose value is 0,
                        // followed by each company keyed by its gim_nit.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas empressa in empresas)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(empressa.gim_nit) + "'>" + HttpUtility.HtmlEncode(empressa.gim_razon_social) + "</option>";
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Checks the session and the date order, then passes the gym and the user identification
        /// from the session to GetVigencyChanges, so the client cannot choose either.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string employeeId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado)
        {
            ObjSession userSession = new ObjSession();
            InformeBll objEntGen = new InformeBll();
            List<eGeneralReports> lstResultados = new List<eGeneralReports>();

            userSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (userSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los cambios de vigencia.");
            }
            // Equal dates pass, so a single-day range such as start and end on the same day is
            // accepted.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }
            lstResultados = objEntGen.GetVigencyChanges(userSession.cdgimnasio, branchId, employeeId, startDate, endDate, ddlcomercialEmpleado, userSession.IdentificacionUsuario);
            return lstResultados;
        }

        /// <summary>
        /// Returns a company's branches sorted by Description, applying the same restriction test
        /// as Page_Load.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession userSession = new ObjSession();
            userSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (userSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> knowledges = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> knowledgesOrder = new List<DropDownInfoEntityString>();
            DataTable DtResultado = new DataTable("dtSuc");
            int SucrusalPermitida = userSession.intSucursal_Permitida;
            int gim = userSession.cdgimnasio;
            string IdEmpleado1 = userSession.IdentificacionUsuario;
            bool TieneConfigSuc = false;
            SucursalesIngresoUsrBll objSucIngreso = new SucursalesIngresoUsrBll(gim);
            List<User_Branches_Entry> ListltbConfigSuc = new List<User_Branches_Entry>();

            if (SucrusalPermitida > 0)
            {
                ListltbConfigSuc = objSucIngreso.List_User_Branches_Entry(gim, IdEmpleado1);

                if (ListltbConfigSuc.Count > 0)
                {
                    TieneConfigSuc = true;
                }
            }

            if (TieneConfigSuc == true)
            {
                // Only this path trims nit, and a null nit throws here; the unrestricted path
                // passes nit unchanged.
                DtResultado = objSucIngreso.TablaSucursalIngresoUsuario(gim, IdEmpleado1, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (DtResultado != null && DtResultado.Rows.Count > 0)
                {
                    for (int fila = 0; fila < DtResultado.Rows.Count; fila++)
                    {
                        DropDownInfoEntityString ent_descInfo = new DropDownInfoEntityString();
                        ent_descInfo.Description = DtResultado.Rows[fila]["DESCRIPCION"].ToString();
                        ent_descInfo.Value = DtResultado.Rows[fila]["ID"].ToString();

                        knowledges.Add(ent_descInfo);
                    }
                }
                // When no rows come back the result is an empty list, not null.
                knowledgesOrder = knowledges.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sucursal = new SucursalesBll();
                knowledges = sucursal.GetDropDownListInfoNit(userSession.cdgimnasio, nit);
                knowledgesOrder = knowledges.OrderBy(o => o.Description).ToList();
            }

            return knowledgesOrder;
        }

        /// <summary>
        /// Only the exact, case-sensitive name "Seller" is handled; any other name returns null to
        /// the caller.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession userSession = new ObjSession();
            userSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (userSession == null)
            {
                throw new Exception("DeadSession");
            }
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(userSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lists the gym's employees ordered by Description. Because it has no WebMethod attribute,
        /// it is not exposed as a page method and is only reached through GetDropDownInformation.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones metodos = new Funciones();
            List<DropDownInfoEntityString> knowledges = new List<DropDownInfoEntityString>();
            EmpleadosBll purchOrder = new EmpleadosBll(cdgimnasio);
            knowledges = purchOrder.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> knowledgesOrder = knowledges.OrderBy(o => o.Description).ToList();
            return knowledgesOrder;
        }

        /// <summary>
        /// Permission row sent to the client, with each boolean flag turned into the text "SI" or
        /// "NO".
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }

        /// <summary>
        /// Parses idRoll with Convert.ToInt32, so non-numeric text throws a FormatException and a
        /// null value becomes role 0, then asks the SOAP service for that role's forms using the
        /// "ListarFormularioPermiso" operation.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(String idRoll)
        {
            ObjSession userSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (userSession == null) throw new Exception("DeadSession");
            List<Formulario> listRoles = new List<Formulario>();
            DataTable dtRoles = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient transacciones = new wsMelleTiaSoapClient();
            dtRoles = transacciones.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            // An empty result returns null rather than an empty list, so the caller must handle
            // null.
            if (dtRoles.Rows.Count > 0 && dtRoles != null)
            {
                foreach (DataRow rows in dtRoles.Rows)
                {
                    Formulario form = new Formulario();
                    form.intfkIdFormulario = rows["intpkIdFormulario"].ToString();
                    form.strDescripcion = rows["strDescripcion"].ToString();
                    // Convert.ToBoolean on text accepts only "True" or "False" in any letter case;
                    // text such as "1" throws a FormatException and fails the whole call.
                    if (Convert.ToBoolean(rows["bitIngresar"].ToString()))
                    {
                        form.bitIngresar = "SI";
                    }
                    else
                    {
                        form.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(rows["bitExportar"].ToString()))
                    {
                        form.bitExportar = "SI";
                    }
                    else
                    {
                        form.bitExportar = "NO";
                    }
                    listRoles.Add(form);
                }
                return listRoles;
            }
            else
            {
                return null;
            }
        }
    }
}
