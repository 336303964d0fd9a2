/*
 * Builds the cash box balance report page. First load reads the session employee, applies the
 * configured day limit and renders the company options as HTML text. It follows the same rule as
 * the other report pages: users with assigned branches see only those, and others see all of the
 * gym's companies. Client-side page methods load sellers and branches and return one balance
 * object for the chosen filters. They also fetch a role's form permissions from the wsMelleTia
 * SOAP service, turning its boolean columns into "SI"/"NO" strings. Every page method reads the
 * "Empleado" session object and throws when it is absent.
 */
using NorriVo.Core.BLL;
using NorriVo.Core;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;



namespace Solnotra.NorriVo.Informes.Movement
{
    public class CashBoxBalance : Page
    {
        /// <summary>
        /// Company option markup, rebuilt only on the first request, with values and labels
        /// HTML-encoded.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// "SI" marks a user restricted to assigned branches; empty otherwise.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report range limit in days as text; "31" unless the gym configuration supplies one.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Returns early when ValidarSiHaySesion reports no session, before any session field
            // is read.
            if (!RegistrarSesion.ValidarSiHaySesion()) return;

            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {

                DataTable dt = new DataTable("dtSuc");
                int idsucursal_usuario_e = objSesion.intSucursal_Permitida;
                int cdgimnasio = objSesion.cdgimnasio;
                string IdentificacionUsuario = objSesion.IdentificacionUsuario;
                bool accesoSucursal = false;

                // LIMITAR CANT DE DIAS PARA CONSULTAR INFORMES
                tblConfiguracion config = new tblConfiguracion();
                ConfiguracionBll ConfigurBLL = new ConfiguracionBll(cdgimnasio);
                config = ConfigurBLL.GetConfiguration(cdgimnasio);
                // With no configuration or a null limit the default stays; a configured 90 becomes
                // "90".
                if (config != null)
                {
                    if (config.intLimitNumberDaysReports != null)
                    {
                        diasReporte = (config.intLimitNumberDaysReports == null) ? "31" : config.intLimitNumberDaysReports.ToString();
                    }
                }

                // VALIDAR SI EXISTEN SUCURSALES CONFIGURADAS 
                SucursalesIngresoUsrBll ConsultaSucurUser = new SucursalesIngresoUsrBll(cdgimnasio);
                List<User_Branches_Entry> listaSucursalesUsr = new List<User_Branches_Entry>();
                // Only a permitted-branch id above zero triggers the branch-entry lookup; a user
                // with no entries is treated as unrestricted.
                if (idsucursal_usuario_e > 0)
                {
                    listaSucursalesUsr = ConsultaSucurUser.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                    if (listaSucursalesUsr.Count > 0)
                    {
                        accesoSucursal = true;
                    }
                }

                if (accesoSucursal)
                {
                    ConfiguradoSuc = "SI";
                    dt = ConsultaSucurUser.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                    // Overwrites ListEmpresa with an empty-valued placeholder so the restricted
                    // user must choose; each option value is the row's ID.
                    ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            var descripcion = dt.Rows[i]["DESCRIPCION"].ToString();
                            var idempresa = dt.Rows[i]["ID"].ToString();
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(idempresa) + "'>" + HttpUtility.HtmlEncode(descripcion) + "</option>";
                        }
                    }
                }
                else
                {
                    EmpresasBll GyMBll = new EmpresasBll();
                    List<gim_empresas> lisEmpresas = GyMBll.ListsRazonSocialGym(objSesion.cdgimnasio);
                    // Value "0" means all companies; each following option carries the company
                    // NIT.
                    ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                    foreach (var item in lisEmpresas)
                    {
                        ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                    }
                }




            }
        }


        /// <summary>
        /// Returns a single balance object rather than a list, built from branch, employee, date
        /// range, company and seller filters.
        /// </summary>
        [WebMethod]
        public static eRptCashBoxBalance LoadDataReport(int branchId, string employeeId, DateTime startDate, DateTime endDate, string Company, string ddlcomercialEmpleado)
        {

            ObjSession objSesion = new ObjSession();
            InformeBll reportBll = new InformeBll();
            eRptCashBoxBalance report = new eRptCashBoxBalance();

            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSesion == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if ((string.IsNullOrEmpty(startDate.ToString())) || (string.IsNullOrEmpty(endDate.ToString())))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar el cuadre de caja.");
            }

            // Only a start after the end is rejected; equal dates give a one-day report.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            // The gym code and user identification are taken from the session, never from the
            // client.
            report = reportBll.GetCashBoxBalance(objSesion.cdgimnasio, branchId, employeeId, startDate, endDate, Company, ddlcomercialEmpleado, objSesion.IdentificacionUsuario);

            return report;
        }


        /// <summary>
        /// Carga las sucursales dependiendo el nit de la empresa seleccionada por el usuario
        /// </summary>
        /// <param name="nit"> Nit de la empresa </param>
        /// <returns>lista de las sucursales filtradas por nit </returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> result = new List<DropDownInfoEntityString>();
            var resultado = new List<DropDownInfoEntityString>();

            // SE COMPRUEBA SI ES ADMINISTRADOR O USUARIO CON ROLES LIMITADOS
            DataTable dt = new DataTable("dtSuc");
            int idsucursal_usuario_e = objSesion.intSucursal_Permitida;
            int cdgimnasio = objSesion.cdgimnasio;
            string IdentificacionUsuario = objSesion.IdentificacionUsuario;
            bool accesoSucursal = false;

            SucursalesIngresoUsrBll ConsultaSucurUser = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listaSucursalesUsr = new List<User_Branches_Entry>();
            if (idsucursal_usuario_e > 0)
            {
                listaSucursalesUsr = ConsultaSucurUser.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (listaSucursalesUsr.Count > 0)
                {
                    accesoSucursal = true;
                }
            }

            if (accesoSucursal)
            {
                // Restricted users get their assigned branches for the trimmed NIT; no rows leaves
                // an empty list.
                dt = ConsultaSucurUser.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString nvo = new DropDownInfoEntityString();
                        nvo.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        nvo.Value = dt.Rows[i]["ID"].ToString();
                        result.Add(nvo);
                    }
                }
                // Sorting by Description gives the same alphabetical order on both paths.
                resultado = result.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll GyMBll = new SucursalesBll();
                // Unrestricted users get every gym branch of that NIT, passed untrimmed.
                result = GyMBll.GetDropDownListInfoNit(objSesion.cdgimnasio, nit);
                resultado = result.OrderBy(o => o.Description).ToList();
            }

            return resultado;
        }


        /// <summary>
        /// Carga los Comerciales para el dropdownList
        /// </summary>
        /// <param name="ddlName"> Nombre de los DropDownList que se deasean inicializar </param>
        /// <returns>Retorna la lista de los vendedores </returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            // Only "Seller" yields data; other names return null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(objSesion.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lista los vendedores
        /// </summary>
        /// <param name="cdgimnasio"> Código del gimnasio </param>
        /// <returns>lista de vendedores </returns>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones funcion = new Funciones();
            var resultado = new List<DropDownInfoEntityString>();

            EmpleadosBll GimProMem = new EmpleadosBll(cdgimnasio);
            resultado = GimProMem.GetDropDownListInfo(cdgimnasio);
            // Sellers are ordered by Description before being sent to the dropdown.
            var ListSenderOrdenda = resultado.OrderBy(o => o.Description).ToList();

            return ListSenderOrdenda;

        }

        /// <summary>
        /// Metodo que me consulta los permisos dependiendo del rol del usuario
        /// </summary>
        /// <returns>Me Retorna la lista con los formularios y sus respectivos permisos</returns>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            // Fails with "DeadSession" before any service call when the session has expired.
            ObjSession objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");

            List<Formulario> listaFormularios = new List<Formulario>();

            DataTable dt = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient wsMetodos = new wsMelleTiaSoapClient();
            // Convert.ToInt32 throws FormatException for a non-numeric idRoll, and that exception
            // reaches the caller.
            dt = wsMetodos.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            // With no rows the method returns null instead of an empty list.
            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow registro in dt.Rows)
                {
                    Formulario objFormulario = new Formulario();

                    // The service's intpkIdFormulario column feeds the intfkIdFormulario property.
                    objFormulario.intfkIdFormulario = registro["intpkIdFormulario"].ToString();
                    objFormulario.strDescripcion = registro["strDescripcion"].ToString();

                    // Convert.ToBoolean parses the text "True" or "False" case-insensitively; any
                    // other text throws FormatException.
                    if (Convert.ToBoolean(registro["bitIngresar"].ToString()))
                    {
                        objFormulario.bitIngresar = "SI";
                    }
                    else
                    {
                        objFormulario.bitIngresar = "NO";
                    }

                    // The export permission is mapped the same way, so "True" becomes "SI" and
                    // "False" becomes "NO".
                    if (Convert.ToBoolean(registro["bitExportar"].ToString()))
                    {
                        objFormulario.bitExportar = "SI";
                    }
                    else
                    {
                        objFormulario.bitExportar = "NO";
                    }

                    listaFormularios.Add(objFormulario);
                }
                return listaFormularios;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// All properties are strings so the permission flags reach the client as "SI"/"NO" text.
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
