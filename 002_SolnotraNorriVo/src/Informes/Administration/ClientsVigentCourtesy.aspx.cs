/*
 * Serves a report of clients with a current courtesy. The first authenticated request reads the
 * employee from Session["Empleado"], sets diasReporte from the gym configuration and builds
 * company options in ListEmpresa. Later requests go to static web methods that each reread that
 * session entry. LoadDataReport validates the date range and passes all filters to InformeBll. The
 * other methods return a company's branches, the gym's sellers and a role's form rights. A user
 * sees only configured entry branches when intSucursal_Permitida is positive and such entries
 * exist.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Informes.Administration
{
    public partial class ClientsVigentCourtesy : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are filled on the first request only. They hold the option markup, "SI"
        /// when entry branches are configured, and the report day limit, which defaults to "31".
        /// </summary>
        public string ListEmpresa = "", ConfiguradoSuc = "",diasReporte="31";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session nothing is filled. On postbacks the fields keep their initial
            // values because the block below runs only on the first request.
            if (AppCode.RegistrarSesion.ValidarSiHaySesion() == false)
                return;
            else
            {
                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    if (ObjSesion != null)
                    {
                        DataTable dtsuc = new DataTable("dtSuc");
                        int sucpermitida = ObjSesion.intSucursal_Permitida, cdgimnasio = ObjSesion.cdgimnasio;
                        string usuario = ObjSesion.IdentificacionUsuario;
                        bool Existe = false;
                        tblConfiguracion ObjCfg = new tblConfiguracion();
                        ConfiguracionBll objBllCfg = new ConfiguracionBll(cdgimnasio);
                        // A null configuration or a null day limit keeps "31"; a limit of 45, for
                        // instance, gives "45".
                        ObjCfg = objBllCfg.GetConfiguration(cdgimnasio);
                        if (ObjCfg != null)
                        {
                            if (ObjCfg.intLimitNumberDaysReports != null)
                            {
                                diasReporte = ObjCfg.intLimitNumberDaysReports == null ? "31" : ObjCfg.intLimitNumberDaysReports.ToString();
                            }
                        }

                        SucursalesIngresoUsrBll objbllsu = new SucursalesIngresoUsrBll(cdgimnasio);
                        List<User_Branches_Entry> ListSucIngreso = new List<User_Branches_Entry>();
                        // Restricted mode requires both a positive intSucursal_Permitida and a
                        // non-empty list of entry branches for this user.
                        if (sucpermitida > 0)
                        {
                            //buscar si esta configurado
                            ListSucIngreso = objbllsu.List_User_Branches_Entry(cdgimnasio, usuario);
                            if (ListSucIngreso.Count > 0)
                            {
                                Existe = true;
                            }
                        }
                        if (Existe)
                        {
                            ConfiguradoSuc = "SI";
                            dtsuc = objbllsu.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "EmpresaSucursal", "", 0, false, 0, 0);
                            // Restricted users get an empty-valued "Seleccione" option first, so
                            // they must choose a company. Unrestricted users instead get "Todas"
                            // with value 0.
                            ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                            if (dtsuc != null && dtsuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtsuc.Rows.Count; i++)
                                {
                                    string text = dtsuc.Rows[i]["DESCRIPCION"].ToString();
                                    string value = dtsuc.Rows[i]["ID"].ToString();

                                    // HTML-encoding keeps names containing characters such as < or
                                    // & from breaking the option markup.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(value) + "'>" + HttpUtility.HtmlEncode(text) + "</option>";
                                }
                            }
                        }
                        else
                        {
                            EmpresasBll objBllEmp = new EmpresasBll();
                            List<gim_empresas> list = objBllEmp.ListsRazonSocialGym(ObjSesion.cdgimnasio);
                            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                            foreach (gim_empresas enty in list)
                            {
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(enty.gim_nit) + "'>" + HttpUtility.HtmlEncode(enty.gim_razon_social) + "</option>";
                            }
                        }
                    }
                }


            }
        }
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, DateTime startDate, DateTime endDate, string identifi, string ddlcomercialEmpleado)
        {
            // The session is required first. The gym code and user identification for the query
            // come from it rather than from the caller.
            ObjSession ObjSesion = new ObjSession();
            List<eGeneralReports> ListGeneralReports = new List<eGeneralReports>();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            InformeBll ObjInformeBll = new InformeBll(ObjSesion.cdgimnasio);
            if (string.IsNullOrEmpty(startDate.ToString()) || string.IsNullOrEmpty(endDate.ToString()))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los clientes con cortesía vigente.");
            }
            // Equal dates pass; only a start later than the end throws.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }
            // All filters pass unchanged to GetClientsVigentCourtesyClient, and its list is
            // returned as is.
            ListGeneralReports = ObjInformeBll.GetClientsVigentCourtesyClient(ObjSesion.cdgimnasio, branchId, startDate, endDate, identifi,ddlcomercialEmpleado, ObjSesion.IdentificacionUsuario);
            return ListGeneralReports;
        }
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // Returns branches for company nit sorted by description. An expired session throws
            // "DeadSession".
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> lstdrop = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lisSucursales = new List<DropDownInfoEntityString>();
            DataTable dtsuc = new DataTable("dtSuc");
            int sucpermitida = ObjSesion.intSucursal_Permitida, cdgimnasio = ObjSesion.cdgimnasio;
            string usuario = ObjSesion.IdentificacionUsuario;
            bool Existe = false;
            SucursalesIngresoUsrBll objbllsu = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> ListSucIngreso = new List<User_Branches_Entry>();
            if (sucpermitida > 0)
            {
                //buscar si esta configurado
                ListSucIngreso = objbllsu.List_User_Branches_Entry(cdgimnasio, usuario);
                if (ListSucIngreso.Count > 0)
                {
                    Existe = true;
                }
            }
            if (Existe)
            {
                // The NIT is trimmed before the entry-branch query, and a null nit makes Trim
                // throw here.
                dtsuc = objbllsu.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtsuc != null && dtsuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtsuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString objDrop = new DropDownInfoEntityString();

                        objDrop.Description = dtsuc.Rows[i]["DESCRIPCION"].ToString();
                        objDrop.Value = dtsuc.Rows[i]["ID"].ToString();
                        lstdrop.Add(objDrop);
                    }
                }
                lisSucursales = lstdrop.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll objbllsucursales = new SucursalesBll();
                // Without restriction, all branches of the gym for that NIT are listed and then
                // sorted like the restricted ones.
                lstdrop = objbllsucursales.GetDropDownListInfoNit(ObjSesion.cdgimnasio, nit);
                lisSucursales = lstdrop.OrderBy(o => o.Description).ToList();
            }
            return lisSucursales;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            // Only "Seller" is handled; any other name returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(ObjSesion.cdgimnasio);
                default:
                    return null;
            }
        }
        /// <summary>
        /// List of the seller for consultation
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            // Returns the gym's employees as dropdown entries sorted by Description, using the gym
            // code supplied by the caller.
            Funciones objFunciones = new Funciones();
            List<DropDownInfoEntityString> lstdrops = new List<DropDownInfoEntityString>();
            EmpleadosBll ObjEmpleadosBll = new EmpleadosBll(cdgimnasio);
            lstdrops = ObjEmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> listdrops = lstdrops.OrderBy(o => o.Description).ToList();
            return listdrops;
        }

        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null) throw new Exception("DeadSession");
            List<Formulario> formulario = new List<Formulario>();
            DataTable dtRoll = new DataTable("tbl_Roles");
            wsMelleTia.wsMelleTiaSoapClient objwssibo = new wsMelleTia.wsMelleTiaSoapClient();
            // The role id text goes through Convert.ToInt32, so null becomes 0 and non-numeric
            // text throws FormatException.
            dtRoll = objwssibo.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (dtRoll.Rows.Count > 0 && dtRoll != null)
            {
                foreach (DataRow row in dtRoll.Rows)
                {
                    Formulario rol = new Formulario();
                    rol.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    rol.strDescripcion = row["strDescripcion"].ToString();
                    // bitIngresar and bitExportar must read "True" or "False" as text, or
                    // Convert.ToBoolean throws. They are returned as "SI" or "NO".
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        rol.bitIngresar = "SI";
                    }
                    else
                    {
                        rol.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        rol.bitExportar = "SI";
                    }
                    else
                    {
                        rol.bitExportar = "NO";
                    }
                    formulario.Add(rol);
                }
                return formulario;
            }
            else
            {
                // An empty result gives null instead of an empty list.
                return null;
            }
        }


        /// <summary>
        /// Holds one form's rights for a role, with the ingress and export flags stored as "SI" or
        /// "NO".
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
