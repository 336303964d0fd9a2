/*
 * Serves the pending-credits report page. On first load it reads the signed-in employee from
 * Session["Empleado"], takes the report day limit from the gym configuration, and builds the
 * company dropdown markup into public string fields that the page markup prints. The static web
 * methods are called later by client script. Each one re-reads the same session entry and throws
 * when it is missing. CargarSucursales fills branches for a chosen company value,
 * GetDropDownInformation fills the seller list, LoadDataReport checks the date range and returns
 * the report rows, and consultarPermisosExportar turns a role's form permissions into SI/NO flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class PendingCredits : Page
    {
        /// <summary>
        /// Raw option markup for the company dropdown. Only the first-load path with a session
        /// fills it, so on postbacks it stays empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch entries. It stays empty otherwise, which tells
        /// the page whether ListEmpresa holds ID-valued or NIT-valued options.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for the report range as text. It stays "31" unless the gym configuration
        /// supplies a value.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            // Dropdown data is built only on the first request. A postback gets a new page
            // instance, so all three fields keep their initial values.
            if (Page.IsPostBack == false)
            {
                // With no session entry nothing is loaded, and the fields keep their defaults.
                if (objSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    var sucursalesPermitidas = objSession.intSucursal_Permitida;
                    var gim = objSession.cdgimnasio;
                    var usuario = objSession.IdentificacionUsuario;
                    var configurado = false;

                    tblConfiguracion Configuracion = new tblConfiguracion();
                    ConfiguracionBll dato_Configuracion = new ConfiguracionBll(gim);
                    Configuracion = dato_Configuracion.GetConfiguration(gim);
                    if (Configuracion != null)
                    {
                        // Only a configured value replaces the default. For example, a limit of 60
                        // yields "60", while a missing configuration or a null limit leaves "31".
                        if (Configuracion.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = !Configuracion.intLimitNumberDaysReports.HasValue
                                ? "31"
                                : Configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }

                    var tblSucursal = new SucursalesIngresoUsrBll(gim);
                    List<User_Branches_Entry> lista = new List<User_Branches_Entry>();

                    // The branch restriction applies only when intSucursal_Permitida is positive
                    // and the user also has at least one entry. A positive flag with an empty list
                    // falls back to the full company list.
                    if (sucursalesPermitidas > 0)
                    {
                        lista = tblSucursal.List_User_Branches_Entry(gim, usuario);
                        if (lista.Count > 0)
                        {
                            configurado = true;
                        }
                    }

                    if (configurado)
                    {
                        ConfiguradoSuc = "SI";
                        // Each returned row supplies DESCRIPCION as the option text and ID as the
                        // option value.
                        dtSuc = tblSucursal.TablaSucursalIngresoUsuario(gim, usuario, "EmpresaSucursal", "", 0, false, 0, 0);

                        // The restricted list starts with a selected empty-value placeholder, so
                        // nothing is chosen until the user picks a company.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                var Descripcion = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                var Id = dtSuc.Rows[i]["ID"].ToString();
                                // Id and description are HTML-encoded because ListEmpresa is
                                // written into the page as raw markup.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(Id) + "'>" + HttpUtility.HtmlEncode(Descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        var dato_Empresa = new EmpresasBll();
                        List<gim_empresas> ListarRazonSocial = dato_Empresa.ListsRazonSocialGym(objSession.cdgimnasio);
                        // ListEmpresa is still empty here, so the selected "Todas" option with
                        // value 0 comes first. Companies follow, valued by their NIT.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas s in ListarRazonSocial)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(s.gim_nit) + "'>" + HttpUtility.HtmlEncode(s.gim_razon_social) +
                                          "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs a session and a range whose start is not after its end. It passes the gym, branch,
        /// client, seller filter and user identification to GetPendingCredits and returns the rows
        /// unchanged.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string clientId, DateTime startDate,
            DateTime endDate, string ddlcomercialEmpleado)
        {
            ObjSession objSession = new ObjSession();
            InformeBll dato = new InformeBll();
            List<eGeneralReports> result = new List<eGeneralReports>();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception(
                    "Debe ingresar un rango de fechas para poder consultar los créditos pendientes.");
            }

            // Equal dates pass this check, so a single-day range such as the 5th to the 5th is
            // accepted.
            if (startDate > endDate)
            {
                throw new Exception(
                    "La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            result = dato.GetPendingCredits(objSession.cdgimnasio, branchId, clientId, startDate, endDate,
                ddlcomercialEmpleado, objSession.IdentificacionUsuario);
            return result;
        }

        /// <summary>
        /// Repeats Page_Load's branch-restriction test so the branch list matches the kind of
        /// company value the page offered. Both paths return entries sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> Resultados = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> result = new List<DropDownInfoEntityString>();
            DataTable dtSuc = new DataTable("dtSuc");
            var sucursalesPermitidas = objSession.intSucursal_Permitida;
            var gim = objSession.cdgimnasio;
            var usuario = objSession.IdentificacionUsuario;
            var configurado = false;

            var tblSucursal = new SucursalesIngresoUsrBll(gim);
            List<User_Branches_Entry> lista = new List<User_Branches_Entry>();

            if (sucursalesPermitidas > 0)
            {
                lista = tblSucursal.List_User_Branches_Entry(gim, usuario);
                if (lista.Count > 0)
                {
                    configurado = true;
                }
            }

            if (configurado)
            {
                // On this path a null nit throws at Trim. The fallback path passes nit as given.
                dtSuc = tblSucursal.TablaSucursalIngresoUsuario(gim, usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                // An empty or null table leaves Resultados empty, so the method returns an empty
                // list, not null.
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString info = new DropDownInfoEntityString();
                        info.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        info.Value = dtSuc.Rows[i]["ID"].ToString();
                        Resultados.Add(info);
                    }
                }

                result = Resultados.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll dato = new SucursalesBll();
                Resultados = dato.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                result = Resultados.OrderBy(o => o.Description).ToList();
            }

            return result;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            // Only "Seller" is recognised. Any other name returns null, which the caller receives
            // as an empty response.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Funcion creada para CARGAR LOS COMERCIALES O EMPLEADOS
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> resultado = new List<DropDownInfoEntityString>();
            EmpleadosBll dato = new EmpleadosBll(cdgimnasio);
            // Employees are fetched for the session's gym and sorted by Description before
            // returning.
            resultado = dato.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> Resultado = resultado.OrderBy(o => o.Description).ToList();
            return Resultado;
        }

        /// <summary>
        /// Permission row sent to the client. The flags are the strings "SI" or "NO", not booleans,
        /// and intfkIdFormulario is filled from the intpkIdFormulario column.
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }

        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            List<Formulario> lmenu = new List<Formulario>();
            DataTable table = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient Menu = new wsMelleTiaSoapClient();
            // Convert.ToInt32 throws FormatException for non-numeric text and gives 0 for null
            // before the service is called.
            table = Menu.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (table.Rows.Count > 0 && table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    Formulario c = new Formulario();
                    c.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    c.strDescripcion = row["strDescripcion"].ToString();

                    // Convert.ToBoolean on the cell text accepts "True" or "False" in any case and
                    // throws on other text, such as an empty cell.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        c.bitIngresar = "SI";
                    }
                    else
                    {
                        c.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        c.bitExportar = "SI";
                    }
                    else
                    {
                        c.bitExportar = "NO";
                    }

                    lmenu.Add(c);
                }

                return lmenu;
            }

            // When the table has no rows the method returns null instead of an empty list.
            return null;
        }
    }
}
