/*
 * Serves the suspended-plans report page. Page_Load first checks for a session, then on the first
 * request fills the report day limit and company dropdown markup into public fields read by the
 * page markup. Client script then calls CargarSucursales for branches of the chosen company,
 * GetDropDownInformation for the seller list, and LoadDataReport for the rows. Each web method
 * re-reads Session["Empleado"] and throws when it is missing. The report itself takes no dates,
 * only a branch and a seller filter.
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

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class SuspendedPlans : Page
    {
        /// <summary>
        /// Raw option markup for the company dropdown, filled only on the first request.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// "SI" only when the user's branch entries restrict the company list.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit sent to the page, defaulting to "31". LoadDataReport here does not use dates.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session the method stops before touching any field, so the defaults
            // remain.
            if (RegistrarSesion.ValidarSiHaySesion() == false)
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            if (Page.IsPostBack == false)
            {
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
                        // A configured value replaces the default. For example, 45 yields "45",
                        // while a null limit keeps "31".
                        if (Configuracion.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = !Configuracion.intLimitNumberDaysReports.HasValue
                                ? "31"
                                : Configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }

                    var tblSucursal = new SucursalesIngresoUsrBll(gim);
                    List<User_Branches_Entry> lista = new List<User_Branches_Entry>();

                    // Both a positive intSucursal_Permitida and a non-empty entry list are needed
                    // to restrict the list.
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
                        dtSuc = tblSucursal.TablaSucursalIngresoUsuario(gim, usuario, "EmpresaSucursal", "", 0, false, 0, 0);

                        // Restricted users start at an empty-value placeholder instead of an
                        // all-companies option.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                var Descripcion = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                var Id = dtSuc.Rows[i]["ID"].ToString();
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(Id) + "'>" + HttpUtility.HtmlEncode(Descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        var dato_Empresa = new EmpresasBll();
                        List<gim_empresas> ListarRazonSocial = dato_Empresa.ListsRazonSocialGym(objSession.cdgimnasio);
                        // ListEmpresa is still empty, so "Todas" with value 0 is first and
                        // selected. Companies follow, valued by NIT.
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
        /// Needs only a session. No range check is made, because the report is filtered by branch
        /// and seller alone.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string ddlcomercialEmpleado)
        {
            ObjSession objSession = new ObjSession();
            InformeBll dato = new InformeBll();
            List<eGeneralReports> result = new List<eGeneralReports>();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            // Passes the gym, branch, seller filter and user identification to GetSuspendedPlans,
            // and returns the rows unchanged.
            result = dato.GetSuspendedPlans(objSession.cdgimnasio, branchId, ddlcomercialEmpleado,
                objSession.IdentificacionUsuario);
            return result;
        }

        /// <summary>
        /// Chooses the branch source with the same test as Page_Load, so option values line up with
        /// the company list the page built.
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
                // The nit is trimmed here, and a null nit throws on this path. The fallback passes
                // it untrimmed.
                dtSuc = tblSucursal.TablaSucursalIngresoUsuario(gim, usuario, "SucursalesIngreso", nit.Trim(), 0, false,
                    0, 0);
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
                // Either path ends sorted by Description. A restricted user with no matching rows
                // gets an empty list.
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

            // Only "Seller" returns data. Other names return null.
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
            // The employee list for the session gym is sorted by Description before returning.
            resultado = dato.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> Resultado = resultado.OrderBy(o => o.Description).ToList();
            return Resultado;
        }
    }
}
