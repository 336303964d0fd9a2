/*
 * Backs the visits report page: Page_Load builds the HTML option markup for the company drop-down
 * into ListEmpresa and sets ConfiguradoSuc and diasReporte, which are public fields the page
 * markup can read. The static web methods serve the page's asynchronous calls: sellers and
 * branches for drop-downs, a role's form permissions from the wsMelleTia service, and the visits
 * for the chosen filters once ValidateData has checked them. Every web method reads the ObjSession
 * under the "Empleado" session key and throws when it is absent, so the gym code in each query
 * always comes from the session. Page_Load and CargarSucursales share one branch rule: a user with
 * intSucursal_Permitida above zero and at least one User_Branches_Entry sees only assigned
 * branches, and anyone else sees every company or branch of the gym.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.wsMelleTia;
using System.Web.Services;
using NorriVo.Core.DAL;

#endregion

namespace Solnotra.NorriVo.Informes
{
    /// <summary>
    /// web informe de visitas
    /// </summary>
    
    public partial class Visits : Page
    {
        /// <summary>
        /// Accumulates the option elements for the company select; stays empty when there is no
        /// session object and on postbacks.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to SI only when the user is restricted to assigned branches; otherwise left empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit handed to the page as text; defaults to 31 and is replaced by the gym
        /// configuration's intLimitNumberDaysReports when that has a value.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        ///     Valida el usuario se encuentra autenticado en el sistema, en caso de ser asi continua el flujo sino redirecciona al Login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Autenticacion de usuario y carga de la info de la session

            if (!RegistrarSesion.ValidarSiHaySesion()) return;

            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)Session["Empleado"]);

            #endregion

            // On postback the lists and the day limit are not rebuilt, so this response carries
            // the fields' initial values.
            if (IsPostBack) return;

            #region Carga lista de sucursales activas

            if (objSession != null)
            {
                DataTable dt = new DataTable("dtSuc");
                int Sucursal_Permitida = objSession.intSucursal_Permitida; int cdgimnasio = objSession.cdgimnasio;
                string IdentificacionUsuario = objSession.IdentificacionUsuario;
                bool Mostrar = false;
                tblConfiguracion Confi = new tblConfiguracion();
                ConfiguracionBll Confibll = new ConfiguracionBll(cdgimnasio);

                // Configuration is loaded per gym; a null result leaves diasReporte at 31.
                Confi = Confibll.GetConfiguration(cdgimnasio);
                if (Confi != null)
                {
                    if (Confi.intLimitNumberDaysReports.HasValue)
                    {
                        diasReporte = !Confi.intLimitNumberDaysReports.HasValue ? "31" : Confi.intLimitNumberDaysReports.ToString();
                    }
                }

                SucursalesIngresoUsrBll bllSucursalesIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
                List<User_Branches_Entry> dt2 = new List<User_Branches_Entry>();
                // Restriction applies only when intSucursal_Permitida is positive and the user has
                // at least one branch entry. A value of zero or below, or no entries, falls
                // through to the unrestricted company list.
                if (Sucursal_Permitida > 0)
                {
                    dt2 = bllSucursalesIngreso.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                    if (dt2.Count > 0) { Mostrar = true; }
                }
                if (Mostrar)
                {
                    ConfiguradoSuc = "SI";
                    // Restricted users get a Seleccione placeholder with an empty value, then one
                    // option per row of the EmpresaSucursal table, using its ID and DESCRIPCION
                    // columns.
                    dt = bllSucursalesIngreso.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                    ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string Nombre = dt.Rows[i]["DESCRIPCION"].ToString();
                            string Codigo = dt.Rows[i]["ID"].ToString();
                            // Value and text are both HTML-encoded because they are concatenated
                            // straight into markup.
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(Codigo) + "'>" + HttpUtility.HtmlEncode(Nombre) + "</option>";
                        }
                    }
                }
                else

                {
                    EmpresasBll Razon = new EmpresasBll();
                    // Unrestricted users first get a Todas option with value 0, then one option
                    // per company of the gym, keyed by gim_nit with gim_razon_social as the text.
                    List<gim_empresas> Empresa = Razon.ListsRazonSocialGym(objSession.cdgimnasio);

                    ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                    foreach (var items in Empresa)
                    {
                        ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(items.gim_nit) + "'>" + HttpUtility.HtmlEncode(items.gim_razon_social) + "</option>";
                    }
                }
            }
            #endregion
        }


        /// <summary>
        ///     Retrieves all visits from database between the given range of dates that the user has selected asynchronously.
        /// </summary>
        /// <param name="startDate">Start date given by user.</param>
        /// <param name="endDate">End date given by user.</param>
        /// <param name="visitorId">Identification of the visitor to retrieve.</param>
        /// <param name="whoRegistered">Identification of the employee who registered the visit.</param>
        /// <param name="visitedPerson">Identification of the employee who was being visited.</param>
        /// <returns>List of visits between the given range of dates.</returns>
        [WebMethod]
        public static List<eVisit> GetVisitsToReport(DateTime startDate, DateTime endDate, string visitorId, 
            string whoRegistered, string visitedPerson, string company, int idsucursal, string ddlcomercialEmpleado)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<eVisit> visits = new List<eVisit>();
            var visitBll = new VisitBll();

            // The session check comes before ValidateData, so the gym code passed to it is never
            // read from a null session.
            if (objSession == null)
                throw new Exception("Debe iniciar sesión.");

            // ValidateData throws on the first rule that fails, so the query below runs only for
            // an ordered date range and for a visitor and employees that exist.
            ValidateData(objSession.cdgimnasio, startDate, endDate, visitorId, whoRegistered, visitedPerson);
            // company, idsucursal and ddlcomercialEmpleado are passed as received to
            // VisitBll.GetVisitsToReport, together with the session's gym code.
            visits = visitBll.GetVisitsToReport(objSession.cdgimnasio, visitorId, startDate, endDate, whoRegistered, visitedPerson, company, idsucursal, ddlcomercialEmpleado);

            return visits;
        }

        /// <summary>
        ///     Retrieves a list of information to be used in a drop down asynchronously.
        /// </summary>
        /// <param name="ddlName">Name of the drop down.</param>
        /// <returns>List of objects with the needed information.</returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("DeadSession");

            // Only Seller is recognised; any other name returns null rather than an empty list.
            switch (ddlName)
            {
                case "Seller": // Gets a list of the employees of the gym to use as a seller.
                    return GetlistSeller(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        ///     Retrieves the list of employees of the gym to use as a seller.
        /// </summary>
        /// <param name="cdgimnasio">Identification of the gym.</param>
        /// <returns>List of sellers of the gym.</returns>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> seller = new List<DropDownInfoEntityString>();
            var emplBll = new EmpleadosBll(cdgimnasio);
            // Employees come from EmpleadosBll for the given gym and are returned sorted ascending
            // by Description with the default string comparer.
            seller = emplBll.GetDropDownListInfo(cdgimnasio);

            return seller.OrderBy(o => o.Description).ToList();
        }


        /// <summary>
        ///     Validates that all data being sent is as expected.
        /// </summary>
        /// <param name="gymId">Identification of the gym.</param>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        /// <param name="visitorId">Identification of the visitor.</param>
        /// <param name="whoRegistered">Identification of the employee who registered the visit.</param>
        /// <param name="visitedPerson">Identification of the employee who was being visited in the visit. </param>
        private static void ValidateData(int gymId, DateTime startDate, DateTime endDate, string visitorId, string whoRegistered, string visitedPerson)
        {
            #region validacion de fecha

            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar las visitas.");
            }

            // Equal dates pass, so a one-day range has start equal to end; a start after the end
            // throws.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            #endregion

            #region Validar si existe el visitante

            // An empty or null visitorId means no visitor filter and skips the lookup.
            if (!string.IsNullOrEmpty(visitorId))
            {
                var visitorBll = new VisitorsBll();

                if (!visitorBll.ValidateVisitor(visitorId, gymId))
                {
                    throw new Exception("El visitante que intenta consultar no existe en gymsoft para este gimnasio, por favor verifique y vuelva a intentar.");
                }
            }

            #endregion

            #region Validar si existe el empleado que registro la visita

            // One EmpleadosBll instance serves both employee checks below.
            var emplBll = new EmpleadosBll();

            // For both employee filters, null, empty and "0" mean no filter; any other value must
            // belong to gymId.
            if (!string.IsNullOrEmpty(whoRegistered) && whoRegistered != "0")
            {
                if (!emplBll.ValidateEmployeeGym(whoRegistered, gymId))
                {
                    throw new Exception("El empleado que registró la visita no existe en gymsoft para este gimnasio, por favor verifique y vuelva a intentar.");
                }
            }

            #endregion

            #region Validar si existe el empleado visitado

            if (!string.IsNullOrEmpty(visitedPerson) && visitedPerson != "0")
            {
                if (!emplBll.ValidateEmployeeGym(visitedPerson, gymId))
                {
                    throw new Exception("El empleado visitado no existe en gymsoft para este gimnasio, por favor verifique y vuelva a intentar.");
                }
            }

            #endregion           
        }
        /// <summary>
        /// Reads the permissions of role idRoll from the wsMelleTia service and turns each form
        /// row's bitIngresar and bitExportar into SI or NO. idRoll must be numeric text, since
        /// Convert.ToInt32 throws on anything else. A null or empty table yields null, not an empty
        /// list.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            List<Formulario> ListaPermisos = new List<Formulario>();
            DataTable dttPermisos = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient cliente = new wsMelleTiaSoapClient();
            dttPermisos = cliente.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (dttPermisos != null && dttPermisos.Rows.Count > 0)
            {
                foreach (DataRow row in dttPermisos.Rows)
                {
                    var form = new Formulario();                    
                    form.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    form.strDescripcion = row["strDescripcion"].ToString();
                    // Convert.ToBoolean parses the cell's text, so the row must hold True or False
                    // text; a value such as 1 throws a FormatException.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        form.bitIngresar = "SI";
                    }
                    else
                    {
                        form.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        form.bitExportar = "SI";    
                    }
                    else
                    {
                        form.bitExportar = "NO";
                    }
                    
                    ListaPermisos.Add(form);
                }
                return ListaPermisos;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Row shape for consultarPermisosExportar; every property is text, and the two flags hold
        /// SI or NO.
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }


            public string bitIngresar { get; set; }


            public string bitExportar { get; set; }
        }

        /// <summary>
        /// Returns the branches for company nit, sorted by Description, under the same restriction
        /// rule as Page_Load. Restricted users get their assigned branches from the
        /// SucursalesIngreso table; others get every branch under nit from SucursalesBll.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> suc = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> suc2 = new List<DropDownInfoEntityString>();

            DataTable dt = new DataTable("dtSuc");
            int Sucursal_Permitida = objSession.intSucursal_Permitida; int cdgimnasio = objSession.cdgimnasio;
            string IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool Mostrar = false;
            SucursalesIngresoUsrBll bllSucursalesIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> dt2 = new List<User_Branches_Entry>();
            if (Sucursal_Permitida > 0)
            {
                dt2 = bllSucursalesIngreso.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (dt2.Count > 0) { Mostrar = true; }
            }
            if (Mostrar)
            {
                // nit is trimmed on this path but passed as received on the unrestricted one.
                dt = bllSucursalesIngreso.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                // A null or empty table leaves suc empty, so the method returns an empty list
                // rather than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString d = new DropDownInfoEntityString();
                        d.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        d.Value = dt.Rows[i]["ID"].ToString();

                        suc.Add(d);
                    }
                }
                suc2 = suc.OrderBy(o => o.Description).ToList();
            }

            else

            {
                SucursalesBll Sucursal = new SucursalesBll();
                suc = Sucursal.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                suc2 = suc.OrderBy(o => o.Description).ToList();
            }
            return suc2;

        }
    }
}
