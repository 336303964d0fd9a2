/*
 * Serves a report page for new, renewed and continuous plans. Page_Load first checks
 * RegistrarSesion.ValidarSiHaySesion and stops when it fails. On the first GET it sets diasReporte
 * and builds the company dropdown markup, either from the user's branch-entry table or from all
 * companies of cdgimnasio. The browser then calls the static WebMethods: LoadDataReport with the
 * date range and filters, GetDropDownInformation for the seller list, and
 * consultarPermisosExportar for a role's flags. Every WebMethod reads the "Empleado" session entry
 * again and throws when it is missing.
 */
using NorriVo.Core.BLL;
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

namespace Solnotra.NorriVo.Informes.Administration
{
    using NorriVo = global::NorriVo;
    public partial class RenewedContinuousNewPlans : System.Web.UI.Page
    {
        /// <summary>
        /// Holds raw HTML option elements for the company dropdown; it is set only on the first
        /// load with a session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Becomes "SI" only in restricted branch-entry mode and is empty otherwise.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Defaults to "31" unless intLimitNumberDaysReports has a value; for example, 45 makes it
        /// "45".
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any further work runs only when ValidarSiHaySesion returns true; otherwise the
            // fields keep their defaults.
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (ObjSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int IdUserBranch = ObjSession.intSucursal_Permitida;
                    int cdgimnasio = ObjSession.cdgimnasio;
                    string IdentificacionUsuario = ObjSession.IdentificacionUsuario;
                    bool isBranchesBusiness = false;
                    NorriVo.Core.DAL.tblConfiguracion objConfiguracion = new NorriVo.Core.DAL.tblConfiguracion();
                    NorriVo.Core.BLL.ConfiguracionBll objConfiguracionesBll = new NorriVo.Core.BLL.ConfiguracionBll(cdgimnasio);
                    objConfiguracion = objConfiguracionesBll.GetConfiguration(cdgimnasio);
                    if (objConfiguracion != null)
                    {
                        if (objConfiguracion.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = !objConfiguracion.intLimitNumberDaysReports.HasValue ? "31" : objConfiguracion.intLimitNumberDaysReports.ToString();
                        }

                    }

                    NorriVo.Core.BLL.SucursalesIngresoUsrBll objAdministration = new NorriVo.Core.BLL.SucursalesIngresoUsrBll(cdgimnasio);
                    List<NorriVo.Core.DAL.User_Branches_Entry> listadoSuc = new List<NorriVo.Core.DAL.User_Branches_Entry>();
                    // Restricted mode needs a positive intSucursal_Permitida and at least one
                    // User_Branches_Entry row. If either is missing, the page lists every company.
                    if (IdUserBranch > 0)
                    {
                        listadoSuc = objAdministration.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                        if (listadoSuc.Count > 0)
                        {
                            isBranchesBusiness = true;
                        }
                    }

                    if (isBranchesBusiness == true)
                    {
                        ConfiguradoSuc = "SI";
                        // Uses the "EmpresaSucursal" query with an empty nit; each row supplies
                        // DESCRIPCION as the text and ID as the value.
                        dtSuc = objAdministration.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Assignment starts the list with an empty-value "Seleccione" placeholder,
                        // so the user must choose a company.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null)
                        {
                            if (dtSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSuc.Rows.Count; i++)
                                {
                                    string razonSo = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string gimnsit = dtSuc.Rows[i]["ID"].ToString();
                                    // Both parts are HTML-encoded because they are concatenated
                                    // straight into the option markup.
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(gimnsit) + "'>" + HttpUtility.HtmlEncode(razonSo) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        NorriVo.Core.BLL.EmpresasBll objSucursalesBll = new NorriVo.Core.BLL.EmpresasBll();
                        List<NorriVo.Core.DAL.gim_empresas> lista = objSucursalesBll.ListsRazonSocialGym(ObjSession.cdgimnasio);
                        // Unrestricted mode preselects "Todas" with value 0, ahead of the
                        // companies.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (NorriVo.Core.DAL.gim_empresas obj in lista)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(obj.gim_nit) + "'>" + HttpUtility.HtmlEncode(obj.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks the session and the date order, then forwards all filters with the session's
        /// cdgimnasio and IdentificacionUsuario to GetRenewedContinuousNewPlans. The result is
        /// sorted by groupName. A null or empty result is returned as null, so the caller never
        /// gets an empty list.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.eGeneralReports> LoadDataReport(int branchId, DateTime startDate, DateTime endDate, string plan, string comercial, string nit, bool VentasAllSedes, bool NuevosClientesCortesiaPrimerPlan, string ddlcomercialEmpleado)
        {
            NorriVo.Core.Session.ObjSession ObjSession = new NorriVo.Core.Session.ObjSession();
            NorriVo.Core.BLL.InformeBll InformeBll = new NorriVo.Core.BLL.InformeBll();
            List<NorriVo.Core.Entidades.eGeneralReports> reports = new List<NorriVo.Core.Entidades.eGeneralReports>();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
                throw new Exception("Debe Iniciar Sesión.");

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los planes nuevos, renovados y continuos.");

            // Equal dates are accepted; only a start later than the end throws.
            if (startDate > endDate)
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");

            reports = InformeBll.GetRenewedContinuousNewPlans(ObjSession.cdgimnasio, branchId, startDate, endDate, plan, comercial, nit, VentasAllSedes, NuevosClientesCortesiaPrimerPlan, ddlcomercialEmpleado, ObjSession.IdentificacionUsuario);
            if (reports != null)
            {
                if (reports.Count > 0)
                {
                    // OrderBy is stable, so rows sharing a groupName keep the order the query
                    // returned them in.
                    List<NorriVo.Core.Entidades.eGeneralReports> lista = reports.OrderBy(o => o.groupName).ToList();
                    return lista;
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
        /// Dispatches on the dropdown name. Only "Seller" is answered; any other name, including
        /// null, returns null after the session check.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            NorriVo.Core.Session.ObjSession ObjSession = new NorriVo.Core.Session.ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
                throw new Exception("DeadSession");

            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(ObjSession.cdgimnasio);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Not a WebMethod, so it runs without a session check of its own and relies on its caller
        /// for that. It returns the employee dropdown entries for cdgimnasio sorted by Description.
        /// </summary>
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones objfunciones = new Funciones();
            List<NorriVo.Core.Entidades.DropDownInfoEntityString> lista_infor = new List<NorriVo.Core.Entidades.DropDownInfoEntityString>();
            NorriVo.Core.BLL.EmpleadosBll objEmpleadosBll = new NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);
            lista_infor = objEmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<NorriVo.Core.Entidades.DropDownInfoEntityString> lista = lista_infor.OrderBy(o => o.Description).ToList();
            return lista;
        }

        /// <summary>
        /// Parses idRoll with Convert.ToInt32, so a non-numeric value throws. It then loads the
        /// "ListarFormularioPermiso" rows for that role through the SOAP client.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("DeadSession");
            List<Formulario> listaPermisos = new List<Formulario>();
            DataTable dtListPermisos = new DataTable("tbl_Roles");            
            Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient objRoles = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
            dtListPermisos = objRoles.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dtListPermisos.Rows.Count > 0 && dtListPermisos != null)
            {
                foreach (DataRow row in dtListPermisos.Rows)
                {

                    // Each row needs intpkIdFormulario, strDescripcion, bitIngresar and
                    // bitExportar. The bit columns must be "True" or "False" text, or
                    // Convert.ToBoolean throws FormatException.
                    Formulario item = new Formulario();
                    item.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    item.strDescripcion = row["strDescripcion"].ToString();


                    //condicional para saber si el rol tiene permiso de ver la opcion 
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        item.bitIngresar = "SI";
                    }
                    else
                    {
                        item.bitIngresar = "NO";
                    }

                    //condicional para saber si el rol tiene permiso de hacer el respectivo cambio
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        item.bitExportar = "SI";
                    }
                    else
                    {
                        item.bitExportar = "NO";
                    }



                    listaPermisos.Add(item);

                }
                return listaPermisos;
            }
            else
            {
                // No rows yields null, not an empty list.
                return null;
            }
        }

        /// <summary>
        /// String-only shape sent back to the browser. intfkIdFormulario carries the
        /// intpkIdFormulario column, and both bit fields are "SI" or "NO".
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
