/*
 * Serves a report page listing clients who obtained or renewed a plan within a date range. The
 * first request reads the "Empleado" session object, applies the gym's configured day limit and
 * prepares the company option markup. That markup is limited to the user's entry branches when
 * branch restriction applies, and covers all companies of the gym otherwise. Static web methods
 * called from client script return branches for a chosen company, the seller list, the report rows
 * and a role's export permissions. Each of them depends on the same session entry and throws when
 * it is missing.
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
using System.Web.UI;

namespace Solnotra.NorriVo.Informes.Movement
{
    /// <summary>
    /// Representa la página que muestra el informe de clientes que obtuvieron y renovaron plan.
    /// </summary>
    public partial class ClientObtainedRenewedPlans : Page
    {
        /// <summary>
        /// Company option markup, written only on the non-postback path, so it is empty on every
        /// postback.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Holds "SI" when the user's company list was built from entry branches, otherwise stays
        /// empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text; "31" unless the configuration supplies a value.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// Método que se ejecuta cuando se carga la página por primera vez y cuando se envía un comentario del servidor.
        /// </summary>
        /// <param name="sender">Referencia al objeto que envío el evento (Page).</param>
        /// <param name="e">El objeto con los argumentos del evento.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session ends the load at once, with all fields left at their initial
            // values.
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession Objses = new ObjSession();
            // Null when the session lacks "Empleado", which the check below handles by skipping
            // all setup.
            Objses = (ObjSession)Session["Empleado"];

           
          
            // Everything below runs once per page visit, not on postbacks.
            if (!IsPostBack)
            {

                if (Objses != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int ifisucursal_Permitida = Objses.intSucursal_Permitida;
                    int cdgimnasio = Objses.cdgimnasio;
                    string sId = Objses.IdentificacionUsuario;

                    bool configuradoSucursales = false;
                    tblConfiguracion objConfigGym = new tblConfiguracion();
                    ConfiguracionBll BllConfigGim = new ConfiguracionBll(cdgimnasio);
                    objConfigGym = BllConfigGim.GetConfiguration(cdgimnasio);
                   
                    if (objConfigGym != null)
                    {
                        // Only a configured value replaces the default; a configuration row with a
                        // null limit keeps "31".
                        if(objConfigGym.intLimitNumberDaysReports.HasValue)
                        diasReporte = objConfigGym.intLimitNumberDaysReports == null ? "31" : objConfigGym.intLimitNumberDaysReports.ToString();

                    }
                
                    SucursalesIngresoUsrBll bllsuc = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> ListSuc = new List<User_Branches_Entry>(); 

                    // Branch restriction requires a flag above zero and at least one entry row for
                    // the user; otherwise the unrestricted company list is built.
                    if (ifisucursal_Permitida > 0)
                    {
                        ListSuc = bllsuc.List_User_Branches_Entry(cdgimnasio, sId);
                        if (ListSuc.Count > 0)
                        {
                            configuradoSucursales = true;
                        }
                    }
                    if (configuradoSucursales == true)
                    {
                        ConfiguradoSuc = "SI";
                        // Rows for the reachable companies are requested in "EmpresaSucursal" mode
                        // with an empty nit; the loop below reads their DESCRIPCION and ID
                        // columns.
                        dtSuc = bllsuc.TablaSucursalIngresoUsuario(cdgimnasio, sId, "EmpresaSucursal", "", 0, false, 0,0);

                        // Inicializar la lista de empresas
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        // Verificar si hay datos y agregarlos a la lista de empresas
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string nombre = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string id = dtSuc.Rows[i]["ID"].ToString();
                                // Ids and names are HTML-encoded so characters such as ' or <
                                // cannot end the attribute or tag early.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(id) + "'>" + HttpUtility.HtmlEncode(nombre) + "</option>";

                            }

                           
                        }
                    }
                    else
                    {
                        EmpresasBll bllEmpresa = new EmpresasBll();
                        List<gim_empresas> ListEmpresas = new List<gim_empresas>();
                        ListEmpresas = bllEmpresa.ListsRazonSocialGym(Objses.cdgimnasio);
                        // The unrestricted list starts with "Todas" valued 0 and preselected,
                        // unlike the restricted one, which starts with an empty-valued
                        // "Seleccione".
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (var Lista in ListEmpresas)
                        {
                            // Company NIT becomes the option value and the business name its
                            // visible text.
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(Lista.gim_nit) + "'>" + HttpUtility.HtmlEncode(Lista.gim_razon_social) + "</option>";

                        }
                    }


                }

                
            }
        }

        /// <summary>
        /// Método utilizado para cargar la información del reporte.
        /// </summary>
        /// <param name="branchId">El identificador de la sucursal.</param>
        /// <param name="clientId">El identificador del cliente.</param>
        /// <param name="startDate">La fecha de inicio de la busqueda.</param>
        /// <param name="endDate">La fecha final de la busqueda.</param>
        /// <returns>Un listado de clientes que obtuvieron y renovaron plan en un rango de fechas.</returns>
        [WebMethod]

           public static List<eGeneralReports> LoadDataReport(int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado)
           {
               // Checks the session and the date order, then passes the filters to
               // GetClientObtainedRenewedPlans together with the gym code and user id held in the
               // session.
               ObjSession Objses = new ObjSession();
               InformeBll bll = new InformeBll();

               List<eGeneralReports> objReport = new List<eGeneralReports>();
               Objses = (ObjSession)HttpContext.Current.Session["Empleado"];
               if (Objses == null) { throw new Exception("Debe Iniciar Sesión."); }

               if (String.IsNullOrEmpty(startDate.ToString()) || String.IsNullOrEmpty(endDate.ToString()))
                   throw new Exception("Debe ingresar un rango de fechas para poder consultar los planes obtenidos y nrenovados.");

               // Only a start later than the end is rejected; identical dates give a single-day
               // report.
               if (startDate > endDate)
                   throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");

               // clientId is a string here and is forwarded untouched, as are branchId and
               // ddlcomercialEmpleado.
               objReport = bll.GetClientObtainedRenewedPlans(Objses.cdgimnasio, branchId, clientId, startDate, endDate, ddlcomercialEmpleado, Objses.IdentificacionUsuario);

               return objReport;
           }


        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // Lists the branches of the company given by nit, ordered by Description, using entry
            // branches when restriction applies; a missing session throws "DeadSession".
            ObjSession Objses = new ObjSession();
            Objses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Objses == null) { throw new Exception("DeadSession"); }

            List<DropDownInfoEntityString> SucursalesInfo = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> SucursalesInfoOrd = new List<DropDownInfoEntityString>();
            DataTable dtSuc = new DataTable("dtSuc");
            int ifisucursal_Permitida = Objses.intSucursal_Permitida;
            int cdgimnasio = Objses.cdgimnasio;
            string sId = Objses.IdentificacionUsuario;

            bool configuradoSucursales = false;
              
            SucursalesIngresoUsrBll bllsuc = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> ListSuc = new List<User_Branches_Entry>(); 

            // Repeats the gating from Page_Load, so the branch list and the company list follow
            // the same rule for a given user.
            if(ifisucursal_Permitida > 0)
            {
                ListSuc = bllsuc.List_User_Branches_Entry(cdgimnasio, sId);
                if (ListSuc.Count > 0)
                {
                    configuradoSucursales = true;
                }
            }

            if (configuradoSucursales == true)
            {
                // "SucursalesIngreso" mode filters the user's entry branches by the trimmed nit;
                // the other path does not trim.
                dtSuc = bllsuc.TablaSucursalIngresoUsuario(cdgimnasio, sId, "SucursalesIngreso", nit.Trim(), 0, false, 0,0);

                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString Branches = new DropDownInfoEntityString();
                        Branches.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        Branches.Value = dtSuc.Rows[i]["ID"].ToString();
                        SucursalesInfo.Add(Branches);
                    }
                }
                // An empty result gives an empty list rather than null; two branches named "Sur"
                // and "Este" are returned as "Este", "Sur".
                SucursalesInfoOrd = SucursalesInfo.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll bll = new SucursalesBll();
                SucursalesInfo = bll.GetDropDownListInfoNit(Objses.cdgimnasio, nit);
                // GetDropDownListInfoNit receives the gym code from the session and the nit as
                // sent by the caller.
                SucursalesInfoOrd = SucursalesInfo.OrderBy(o => o.Description).ToList();
            }
            return SucursalesInfoOrd;
        }


        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession Objses = new ObjSession();
            Objses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Objses == null) { throw new Exception("DeadSession"); }

            // The switch recognises only "Seller", compared case-sensitively; any other name
            // returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(Objses.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Helper reached through GetDropDownInformation; it takes the gym's employee entries and
        /// returns them ordered by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones Func = new Funciones();
            List<DropDownInfoEntityString> ListSeller = new List<DropDownInfoEntityString>();
            EmpleadosBll bll = new EmpleadosBll(cdgimnasio);
            ListSeller = bll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> ListSellerOrd = ListSeller.OrderBy(o => o.Description).ToList();
            return ListSellerOrd;
        }

        /// <summary>
        /// Método utilizado para consultar si el rol tiene permisos para exportar
        /// </summary>
        /// <param name="idRoll">identificador del rol</param>
        /// <returns>Retornar la consulta correspondiente a los permisos del rol</returns>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            // Maps each permission row of the role to a Formulario, turning the two bit columns
            // into "SI" or "NO".
            ObjSession Objses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Objses == null) throw new Exception("DeadSession");
            List<Formulario> listaFormularioPermisos = new List<Formulario>();
            DataTable tabla = new DataTable("tbl_Roles");
            Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient instancia = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
            // A non-numeric idRoll makes Convert.ToInt32 throw FormatException before the
            // consultaFormularioPerfiles call, and one beyond the Int32 range throws
            // OverflowException.
            tabla = instancia.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (tabla != null && tabla.Rows.Count > 0)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    Formulario formulario = new Formulario();
                    formulario.intfkIdFormulario = fila["intpkIdFormulario"].ToString();
                    formulario.strDescripcion = fila["strDescripcion"].ToString();
                    // The flag is parsed from its text, so "True" and "false" work while an empty
                    // value from DBNull throws FormatException.
                    if (Convert.ToBoolean(fila["bitIngresar"].ToString()))
                    {
                        formulario.bitIngresar = "SI";
                    }
                    else
                    {
                        formulario.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(fila["bitExportar"].ToString()))
                    {
                        formulario.bitExportar = "SI";
                    }
                    else
                    {
                        formulario.bitExportar = "NO";
                    }
                    listaFormularioPermisos.Add(formulario);
                }
                return listaFormularioPermisos;
            }
            else
            {
                // No rows, or no table, makes the method return null instead of an empty list.
                return null;
            }
        }

        /// <summary>
        /// Clase utilizada para mapear los parámetros a utilizar
        /// </summary>
        public class Formulario
        {
            /// <summary>
            /// Text form of one form's permissions: the id taken from intpkIdFormulario, its
            /// description, and the entry and export flags as "SI" or "NO".
            /// </summary>
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        } 

    }

}
