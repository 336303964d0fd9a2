/*
 * Serves the accounting-interfaces page for a logged-in employee, whose session object sits under
 * the "Empleado" key. On the first, non-postback load it builds HTML option strings for a company
 * list and an interface list and keeps them in public string fields for the markup to write out.
 * The company list is either the user's permitted branch companies or every company of the gym.
 * Static web methods called from client script each re-read the session and throw "DeadSession"
 * when it is missing. They list the files of an interface, load branches for a company NIT and
 * fetch generated interface content for a date range, branch and file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Web.Services;
using ClosedXML.Excel;
using System.Web.Script.Serialization;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class InterfacesContables : System.Web.UI.Page
    {
        /// <summary>
        /// Raw option markup for the company selector, empty until a first load with a live session
        /// fills it.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Becomes "SI" only when the user has permitted branches; otherwise it stays empty, so the
        /// markup can tell restricted users apart.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for report ranges, kept as a string; it holds "31" unless the gym
        /// configuration carries intLimitNumberDaysReports (e.g. 15 gives "15").
        /// </summary>
        public string diasReporte = "31";
        public string ListInterfaces = "";
        /// <summary>
        /// All work is gated on a first load with a session present; on postbacks or a missing
        /// session the public fields keep their initial values.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // The cast replaces the fresh instance and yields null when the session key is absent,
            // which the null check below relies on.
            objSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {


                if (objSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int isucpermitidas = objSession.intSucursal_Permitida;
                    int cdgimnasio = objSession.cdgimnasio;
                    string usuario = objSession.IdentificacionUsuario;
                    bool haveSucAllow = false;


                    tblConfiguracion configuration = new tblConfiguracion();
                    ConfiguracionBll SerConfiguration = new ConfiguracionBll(cdgimnasio);
                    configuration = SerConfiguration.GetConfiguration(cdgimnasio);
                    if (configuration != null)
                    {
                        if (configuration.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = (!configuration.intLimitNumberDaysReports.HasValue ? "31" : configuration.intLimitNumberDaysReports.ToString());
                        }
                    }


                    SucursalesIngresoUsrBll SerUserBranches = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> ListUserBranches = new List<User_Branches_Entry>();

                    //Revisa si tiene sucursales permitidas configuradas
                    if (isucpermitidas > 0)
                    {
                        // Branch restriction needs both a positive intSucursal_Permitida and at
                        // least one assigned entry; a positive flag with an empty list still falls
                        // to the unrestricted path.
                        ListUserBranches = SerUserBranches.List_User_Branches_Entry(cdgimnasio, usuario);
                        if (ListUserBranches.Count > 0)
                        {
                            haveSucAllow = true;
                        }
                    }

                    if (haveSucAllow)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode returns company rows with DESCRIPCION and ID
                        // columns, which the loop below reads by name.
                        dtSuc = SerUserBranches.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "EmpresaSucursal", "", 0, false, 0, 0);


                        // In the restricted case the default option has an empty value
                        // ("Seleccione"), while the unrestricted list defaults to value '0'
                        // ("Todas"), so a restricted user must pick a company explicitly.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string Nombre = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string ID = dtSuc.Rows[i]["ID"].ToString();
                                // IDs and names are HTML-encoded because the string is written
                                // into the page as raw markup.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(ID) + "'>" + HttpUtility.HtmlEncode(Nombre) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll SerEmp = new EmpresasBll();
                        List<gim_empresas> Lista = SerEmp.ListsRazonSocialGym(objSession.cdgimnasio);
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in Lista)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }

                    InterfacesContablesBll ser = new InterfacesContablesBll();
                    List<gim_InterfacesContables> lst = ser.listaInterfacesContables(objSession.cdgimnasio);

                    // "Todas" with value 0 comes first, followed by one option per interface keyed
                    // by its Codigo.
                    ListInterfaces += "<option value='0' selected='selected'>Todas</option>";
                    foreach(var item in lst)
                    {
                        ListInterfaces = ListInterfaces + "<option value='" + item.Codigo + "'>" + item.NombreInterfaz + "</option>";
                    }


                }
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when the interface has no file rows, so callers must
        /// handle both null and a list. For a file whose Codigo is "02", the name gets the range
        /// appended as yyyyMMdd_yyyyMMdd. Any other code gets nothing appended.
        /// </summary>
        [WebMethod]
        public static List<gim_InterfacesContables> getInterfacesArchivosContables(string fechadesde, string fechahasta, string codigo)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null)
            {
                throw new Exception("DeadSession");
            }
            List<gim_InterfacesContables> listaInterfaces = new List<gim_InterfacesContables>();

            InterfacesContablesBll ser = new InterfacesContablesBll(obj.cdgimnasio);
            DataTable detail = new DataTable();
            // The gym scope comes from the constructor argument; only the interface code is passed
            // here.
            detail = ser.listaInterfacesArchivosContables(codigo);
            if (detail.Rows.Count > 0)
            {
                for (int i = 0; i < detail.Rows.Count; i++)
                {
                    
                    gim_InterfacesContables item = new gim_InterfacesContables();

                    item.Codigo = detail.Rows[i]["Codigo"].ToString();
                    // Convert.ToDateTime parses with the server culture and runs only for code
                    // "02", so a bad date string throws only for that file.
                    item.NombreArchivo = detail.Rows[i]["NombreArchivo"].ToString() + (detail.Rows[i]["Codigo"].ToString() == "02" ? Convert.ToDateTime(fechadesde).ToString("yyyyMMdd") + "_" + Convert.ToDateTime(fechahasta).ToString("yyyyMMdd") : "");
                    item.DescripcionArchivo = detail.Rows[i]["DescripcionArchivo"].ToString();
                    item.ExtensionArchivo = detail.Rows[i]["ExtensionArchivo"].ToString();
                    listaInterfaces.Add(item);
                }
            } else
            {
                return null;
            }
            
            return listaInterfaces;
        }

        /// <summary>
        /// Applies the same branch-permission rule as Page_Load, but loads branches rather than
        /// companies. A restricted user gets only their permitted branches under the given NIT
        /// ("SucursalesIngreso" mode), and anyone else gets all branches for that NIT. Both results
        /// are sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> Lista = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> Resultado = new List<DropDownInfoEntityString>();

            //Consulta si el usuario tiene sucursales permitidas asignadas
            DataTable dtSuc = new DataTable("dtSuc");
            int isucpermitidas = obj.intSucursal_Permitida;
            int cdgimnasio = obj.cdgimnasio;
            string usuario = obj.IdentificacionUsuario;
            bool haveSucAllow = false;

            SucursalesIngresoUsrBll SerUserBranches = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> ListUserBranches = new List<User_Branches_Entry>();

            //Revisa si tiene sucursales permitidas configuradas
            if (isucpermitidas > 0)
            {
                ListUserBranches = SerUserBranches.List_User_Branches_Entry(cdgimnasio, usuario);
                if (ListUserBranches.Count > 0)
                {
                    haveSucAllow = true;

                }
            }

            if (haveSucAllow)
            {
                // The NIT is trimmed only on this path; the unrestricted path passes it unchanged.
                dtSuc = SerUserBranches.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "SucursalesIngreso", nit.Trim(), 0, false,0,0);
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString item = new DropDownInfoEntityString();
                        item.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        item.Value = dtSuc.Rows[i]["ID"].ToString();
                        Lista.Add(item);
                    }
                }
                // Sorting happens after loading, so rows come back alphabetical whatever order the
                // table held.
                Resultado = Lista.OrderBy(o => o.Description).ToList();
            } else
            {
                SucursalesBll SerSuc = new SucursalesBll();
                Lista = SerSuc.GetDropDownListInfoNit(obj.cdgimnasio, nit);
                Resultado = Lista.OrderBy(o => o.Description).ToList();
            }
           
            return Resultado;
        }



        /// <summary>
        /// Both dates are parsed before the business layer is touched, so an unparsable date fails
        /// with a FormatException and no query runs. The string built by InterfacesContablesBll for
        /// the branch, file and range is returned unchanged to the client.
        /// </summary>
        [WebMethod]
        public static string getDescargarDetalle(string fechadesde, string fechahasta, int cdSucursal, string archivo)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null)
            {
                throw new Exception("DeadSession");
            }
            DateTime d1 = Convert.ToDateTime(fechadesde);
            DateTime d2 = Convert.ToDateTime(fechahasta);

            InterfacesContablesBll ser = new InterfacesContablesBll(obj.cdgimnasio);

            return ser.getInterfacesContablesxArchivos(d1, d2, cdSucursal, archivo, obj.cdgimnasio);
        }

        /// <summary>
        /// Turns each row into a dictionary keyed by column name and serializes the list as a JSON
        /// array. For example, columns A and B with one row (1, "x") give [{"A":1,"B":"x"}], and a
        /// table with no rows gives "[]".
        /// </summary>
        public static string dataTableJSON(System.Data.DataTable dt)
        {
            try
            {

                JavaScriptSerializer ser = new JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }

                return ser.Serialize(rows);
            }
            catch (Exception err)
            {
                // Any failure, including serializer errors, propagates to the caller.
                throw err;
            }
        }

        #region Methods

        /// <summary>
        /// Wraps the same session lookup the web methods do inline: it returns the employee session
        /// or throws "DeadSession".
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("DeadSession");
            return objsession;
        }

        #endregion

    }

}
