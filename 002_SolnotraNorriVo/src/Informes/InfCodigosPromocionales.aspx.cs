/*
 * Serves the promotional-code report page: on the first load it builds the company selector markup
 * and the report day limit from the logged-in employee's session, and its static web methods then
 * answer the page's later requests for master codes, report rows, branches of a chosen company,
 * sellers and a role's export permissions. Every entry point reads the "Empleado" session object
 * first, and the web methods throw when it is missing. Page_Load and CargarSucursales apply the
 * same branch rule: when the user has a positive intSucursal_Permitida and at least one configured
 * branch entry, only those entries are offered; otherwise every company or branch of the gym is
 * listed. The option value written for each company in the unrestricted case is its gim_nit, which
 * is the value CargarSucursales later receives as nit.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Data;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Informes
{
    public partial class InfCodigosPromocionales : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the raw option markup for the company selector, built only on the first
        /// non-postback load with a session; on postbacks or without a session it stays empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is restricted to configured branches; otherwise it keeps
        /// the empty string.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text, defaulting to "31" and replaced by the gym configuration's
        /// intLimitNumberDaysReports when that value is present, e.g. a configured 60 gives "60".
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            // Each request creates a new page instance, so on postbacks these public fields fall
            // back to their initial values.
            if (!IsPostBack)
            {
                if (objSession != null)
                {

                    DataTable dt = new DataTable("dtSuc");
                    int perSucursal = objSession.intSucursal_Permitida;
                    int gimnasio = objSession.cdgimnasio;
                    string perUsuario = objSession.IdentificacionUsuario;
                    bool sucConfigurado = false;

                    // The configuration is looked up by the session's gym code; with no
                    // configuration row the default of 31 days stays.
                    global::NorriVo.Core.DAL.tblConfiguracion ObjConfiguracionPersonalizada = new global::NorriVo.Core.DAL.tblConfiguracion();
                    global::NorriVo.Core.BLL.ConfiguracionBll ManjConfiguracionPersonalizada = new global::NorriVo.Core.BLL.ConfiguracionBll(gimnasio);
                    ObjConfiguracionPersonalizada = ManjConfiguracionPersonalizada.GetConfiguration(gimnasio);
                    if (ObjConfiguracionPersonalizada != null)
                    {
                        if (ObjConfiguracionPersonalizada.intLimitNumberDaysReports != null)
                        {
                            diasReporte = ObjConfiguracionPersonalizada.intLimitNumberDaysReports == null ? "31" : ObjConfiguracionPersonalizada.intLimitNumberDaysReports.ToString();
                        }
                    }

                    global::NorriVo.Core.BLL.SucursalesIngresoUsrBll objSucursalesIngreso = new global::NorriVo.Core.BLL.SucursalesIngresoUsrBll(gimnasio);
                    List<global::NorriVo.Core.DAL.User_Branches_Entry> listSucursales = new List<global::NorriVo.Core.DAL.User_Branches_Entry>();

                    // A restriction needs both conditions: a user with intSucursal_Permitida of 1
                    // but no branch entries still falls through to the full company list below.
                    if (perSucursal > 0)
                    {
                        listSucursales = objSucursalesIngreso.List_User_Branches_Entry(gimnasio, perUsuario);
                        if (listSucursales.Count > 0)
                        {
                            sucConfigurado = true;
                        }
                    }
                    if (sucConfigurado)
                    {
                        ConfiguradoSuc = "SI";
                        //Si recibo la sucursal en Cero es porque el usuario tiene permiso a todas las sucursales del gimnasio       
                        dt = objSucursalesIngreso.TablaSucursalIngresoUsuario(gimnasio, perUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // A restricted user gets an empty-valued "Seleccione" placeholder, so a
                        // company has to be picked, whereas the unrestricted list below starts
                        // with value 0 meaning all companies.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Retorno la informacion 
                                string strDescription = dt.Rows[i]["DESCRIPCION"].ToString();
                                string strValue = dt.Rows[i]["ID"].ToString();
                                // Values and descriptions are HTML-encoded because they are
                                // concatenated straight into option markup.
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(strValue) + "'>" + HttpUtility.HtmlEncode(strDescription) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        global::NorriVo.Core.BLL.EmpresasBll ObjEmp = new global::NorriVo.Core.BLL.EmpresasBll();
                        List<global::NorriVo.Core.DAL.gim_empresas> listRazonSocial = ObjEmp.ListsRazonSocialGym(objSession.cdgimnasio);
                        // ListEmpresa is still empty at this point, so appending here starts the
                        // markup with the "Todas" option.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (global::NorriVo.Core.DAL.gim_empresas p in listRazonSocial)
                        {
                            // The NIT is used as the option value so the chosen company can be
                            // passed to CargarSucursales.
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(p.gim_nit) + "'>" + HttpUtility.HtmlEncode(p.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        //METODOS WEB

        [WebMethod]
        public static List<global::NorriVo.Core.DAL.tblMaestroCodigosPromocionales> cargarMaestroCodigos()
        {
            // The instance created here is replaced by the session value on the next line; only
            // that value matters for the check.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            // The master list comes from a parameterless Get on the business object, so no gym or
            // user filter is applied here.
            return listarMaestroCodigos();
        }

        private static List<global::NorriVo.Core.DAL.tblMaestroCodigosPromocionales> listarMaestroCodigos()
        {
            global::NorriVo.Core.BLL.MaestroCodigosPromocionalesBll objTabla = new global::NorriVo.Core.BLL.MaestroCodigosPromocionalesBll();
            List<global::NorriVo.Core.DAL.tblMaestroCodigosPromocionales> lista = new List<global::NorriVo.Core.DAL.tblMaestroCodigosPromocionales>();

            // Listo todos los MaestroCodigosPromocionales sin importar el gimnasio
            lista = objTabla.Get();

            return lista;
        }

        /// <summary>
        /// Report entry point; the gym code and user identification come from the session rather
        /// than from the client, and the other filters are passed through unchanged.
        /// </summary>
        [WebMethod]
        public static List<eClientesXCodigopromocional> cargarInformeCodigosPromocionales(int tipoCodigo, DateTime fechaInicio, DateTime fechaFin, int sucursal, string codigo, string ddlcomercialEmpleado)
        {   //Eventos 7527
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }
            return listaInforme(objSession.cdgimnasio, tipoCodigo, fechaInicio, fechaFin, sucursal, codigo, ddlcomercialEmpleado, objSession.IdentificacionUsuario);//Eventos 7527
        }//Eventos 7527

        //Eventos 7527 Se incluyo Empleado Comercial
        private static List<eClientesXCodigopromocional> listaInforme(int cdgimnasio, int tipoCodigo, DateTime fechaInicio, DateTime fechaFin, int sucursal, string codigo, string ddlcomercialEmpleado, string IdentificacionUsuario)//
        {
            // Wraps the business call so the session-derived gym code and user identification are
            // combined with the client filters in one place.
            global::NorriVo.Core.BLL.ClientesXCodigosPromocionalesBll objTabla = new global::NorriVo.Core.BLL.ClientesXCodigosPromocionalesBll(cdgimnasio);
            List<eClientesXCodigopromocional> lista = new List<eClientesXCodigopromocional>();
            lista = objTabla.GetByTipoCodigoSucursalFechasCodigoGimnasio2(cdgimnasio, tipoCodigo, sucursal, fechaInicio, fechaFin, codigo, ddlcomercialEmpleado, IdentificacionUsuario);//Eventos 7527                                                                                                                                   
            return lista;
        }

        /// <summary>
        /// Cargar informacion en drop de las sucursales.
        /// </summary>
        /// <param name="nit">Nit seleccionado</param>
        /// <returns>Lista con la informacion de las sucursales.</returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // The session check comes before any lookup, so an expired session never reaches the
            // branch queries.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> ListValue = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listValueSucursal = new List<DropDownInfoEntityString>();

            DataTable dt = new DataTable("dtSuc");
            int perSucursal = objSession.intSucursal_Permitida;
            int gimnasio = objSession.cdgimnasio;
            string perUsuario = objSession.IdentificacionUsuario;
            bool sucConfigurado = false;

            global::NorriVo.Core.BLL.SucursalesIngresoUsrBll objSucursalesIngreso = new global::NorriVo.Core.BLL.SucursalesIngresoUsrBll(gimnasio);
            List<global::NorriVo.Core.DAL.User_Branches_Entry> listSucursales = new List<global::NorriVo.Core.DAL.User_Branches_Entry>();

            // Same branch restriction rule as Page_Load, evaluated again here because a static web
            // method cannot read the page's fields.
            if (perSucursal > 0)
            {
                listSucursales = objSucursalesIngreso.List_User_Branches_Entry(gimnasio, perUsuario);
                if (listSucursales.Count > 0)
                {
                    sucConfigurado = true;
                }
            }
            if (sucConfigurado)
            {
                //Si recibo la sucursal en Cero es porque el usuario tiene permiso a todas las sucursales del gimnasio
                dt = objSucursalesIngreso.TablaSucursalIngresoUsuario(gimnasio, perUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Retorno la informacion 
                        DropDownInfoEntityString objDrop = new DropDownInfoEntityString();
                        objDrop.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        objDrop.Value = dt.Rows[i]["ID"].ToString();
                        ListValue.Add(objDrop);
                    }
                }
                // Both paths return the branches sorted by Description, so the dropdown order does
                // not depend on the source query.
                listValueSucursal = ListValue.OrderBy(o => o.Description).ToList();
            }
            else
            {
                global::NorriVo.Core.BLL.SucursalesBll ObjSuc = new global::NorriVo.Core.BLL.SucursalesBll();
                ListValue = ObjSuc.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                listValueSucursal = ListValue.OrderBy(o => o.Description).ToList();
            }

            return listValueSucursal;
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

            // Only "Seller" is recognised; any other dropdown name returns null to the caller
            // rather than an empty list.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Not exposed as a web method; it loads the gym's employees as dropdown entries and sorts
        /// them by Description before returning.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            List<DropDownInfoEntityString> ListValue = new List<DropDownInfoEntityString>();

            global::NorriVo.Core.BLL.EmpleadosBll ObjEve = new global::NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);
            ListValue = ObjEve.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> listValueOr = (from o in ListValue orderby o.Description select o).ToList();
            return listValueOr;

        }
        /// <summary>
        /// Consulta los permisos de ingreso y exportacion de los formularios de un perfil
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            List<Formulario> lstMenuFormulario = new List<Formulario>();
            DataTable dtMenuFormulario = new DataTable("tbl_Roles");

            // A new SOAP client is created on every call and the role permissions are fetched with
            // the "ListarFormularioPermiso" operation.
            wsMelleTiaSoapClient datosSoap = new wsMelleTiaSoapClient();

            // Convert.ToInt32 throws a FormatException when idRoll is not a whole number, so the
            // client must send the numeric role id.
            dtMenuFormulario = datosSoap.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dtMenuFormulario != null && dtMenuFormulario.Rows.Count > 0)
            {
                foreach (DataRow item in dtMenuFormulario.Rows)
                {
                    Formulario objMenuFormulario = new Formulario();
                    objMenuFormulario.intfkIdFormulario = item["intpkIdFormulario"].ToString();
                    objMenuFormulario.strDescripcion = item["strDescripcion"].ToString();
                    // The bit column's text ("True" or "False") is converted back to a boolean and
                    // mapped to "SI" or "NO" for the client.
                    if (Convert.ToBoolean(item["bitIngresar"].ToString()))
                    {
                        objMenuFormulario.bitIngresar = "SI";
                    }
                    else
                    {
                        objMenuFormulario.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(item["bitExportar"].ToString()))
                    {
                        objMenuFormulario.bitExportar = "SI";
                    }
                    else
                    {
                        objMenuFormulario.bitExportar = "NO";
                    }
                    lstMenuFormulario.Add(objMenuFormulario);
                }
                // Only a non-empty result yields a list; when the service returns no rows or null
                // the method returns null instead of an empty list.
                return lstMenuFormulario;
            }
            return null;
        }
        /// <summary>
        /// Flat transfer object for the permissions call; every property is a string, with the two
        /// flags holding "SI" or "NO".
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }
    }//Fin clase
}//Fin
