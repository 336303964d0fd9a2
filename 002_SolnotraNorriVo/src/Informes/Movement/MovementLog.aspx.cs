/*
 * Serves the movement log report page. On the first request it sets the report day limit and the
 * company dropdown markup, using the same branch restriction rule as the sibling report pages. Its
 * page methods supply the table list, an employee search and the movement rows. Each page method
 * reads the ObjSession under "Empleado", throws "DeadSession" when it is absent, and scopes its
 * business-layer call to the session's cdgimnasio.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Movement
{
    using NorriVo = global::NorriVo;
    public partial class MovementLog : System.Web.UI.Page
    {
        /// <summary>
        /// Company option markup. It stays empty on postbacks and when no session exists.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only for users restricted to assigned branches.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text, "31" unless configured.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {


            ObjSession InfoUserSession = new ObjSession();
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
                        // Example: a configured limit of 45 gives "45", while a missing row or a
                        // null limit keeps "31".
                        if (Estado.intLimitNumberDaysReports != null) //Dias maximos del reporte si fueron configurados
                        {
                            diasReporte = (Estado.intLimitNumberDaysReports == null) ? "31" : Estado.intLimitNumberDaysReports.ToString();
                        }
                    }

                    NorriVo.Core.BLL.SucursalesIngresoUsrBll Suc_IngUsr = new NorriVo.Core.BLL.SucursalesIngresoUsrBll(IdGym);
                    System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry> ListSuc_IngUsr = new System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry>();

                    // Restriction needs both a positive intSucursal_Permitida and at least one
                    // branch entry; otherwise every company of the gym is listed.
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
                        // Restricted users get only their companies, headed by a placeholder whose
                        // empty value leaves no company preselected.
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
                        // Unrestricted users get "Todas" with value '0', followed by all companies
                        // keyed by gim_nit.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var empresa in Empresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(empresa.gim_nit) + "'>" + HttpUtility.HtmlEncode(empresa.gim_razon_social) + "</option>";
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns the table choices that GetTableList produces for the session's gym.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> LoadTables()
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }
            MovementsBll db = new MovementsBll(InfoUserSession.cdgimnasio);

            List<NorriVo.Core.Entidades.DropDownInfoEntityString> res = db.GetTableList(InfoUserSession.cdgimnasio);

            return res;

        }

        /// <summary>
        /// Searches the gym's employees by searchKey and returns display names with their
        /// identifications.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.eEmployee> GetEmployeesByLikeIdServer(string searchKey)
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }
            EmpleadosBll access = new EmpleadosBll(InfoUserSession.cdgimnasio);

            // Sorting uses the same concatenation as the display name, so employees are ordered by
            // first name, then by first and second surname.
            List<NorriVo.Core.DAL.gim_empleados> DB_employees = access.GetEmployeesListLike(InfoUserSession.cdgimnasio, searchKey)
                .OrderBy(x => x.emp_nombre + " " + x.emp_primer_apellido + " " + x.emp_segundo_apellido).ToList();

            List<NorriVo.Core.Entidades.eEmployee> employees = new List<NorriVo.Core.Entidades.eEmployee>();
            // String concatenation treats a null surname as empty, so a missing second surname
            // leaves a trailing space in name.
            foreach (var db in DB_employees)
            {
                employees.Add(new NorriVo.Core.Entidades.eEmployee
                {
                    name = (db.emp_nombre + " " + db.emp_primer_apellido + " " + db.emp_segundo_apellido),
                    employeeID = db.emp_identifi
                });
            }
            return employees;
        }

        /// <summary>
        /// Passes the client's options unchanged, together with the session's gym id, to
        /// GetMovementsList and returns its rows as given.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.eMovement.data> GetDataMovementServer(NorriVo.Core.Entidades.eMovement.opts opts)
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }
            MovementsBll bll = new MovementsBll(InfoUserSession.cdgimnasio);
            List<NorriVo.Core.Entidades.eMovement.data> res = bll.GetMovementsList(InfoUserSession.cdgimnasio, opts);

            return res;
        }


    }
}
