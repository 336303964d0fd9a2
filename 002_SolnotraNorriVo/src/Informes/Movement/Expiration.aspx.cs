/*
 * Backs a report page of plan expirations within a date range. On the first GET, Page_Load takes
 * the logged-in employee from session, sets the report day limit and writes the company dropdown
 * markup into a public field. It picks per-user branches when configured, or else every company of
 * the gym. Static WebMethods then serve branches per company, plans, sellers and export
 * permissions, and run the expiration query through InformeBll.GetExpiration. Each WebMethod
 * depends on the "Empleado" session object and throws without it.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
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
    public partial class Expiration : Page
    {

        /// <summary>
        /// Option markup for the company dropdown. It is written only on the first load with a
        /// session and is empty otherwise.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// "SI" marks that the user has per-user branch entries; empty means all companies are
        /// listed.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report range limit in days as text, "31" unless the gym configuration supplies one.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession _Objsession = new ObjSession();
            // A missing "Empleado" entry leaves this null, and Page_Load then does nothing.
            _Objsession = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                //variables de session
                if (_Objsession != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int sucPer = _Objsession.intSucursal_Permitida;
                    int cdgimnasio = _Objsession.cdgimnasio;
                    string user = _Objsession.IdentificacionUsuario;
                    bool config = false;

                    tblConfiguracion confData = new tblConfiguracion();

                    ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);

                    // When the configuration or its day limit is null, diasReporte keeps "31". For
                    // example, a limit of 15 gives "15".
                    confData = configuracionBll.GetConfiguration(cdgimnasio);
                    if (confData != null)
                    {
                        if (confData.intLimitNumberDaysReports != null)
                        {
                            diasReporte = confData.intLimitNumberDaysReports == null ? "31" : confData.intLimitNumberDaysReports.ToString();
                        }
                    }


                    SucursalesIngresoUsrBll sui = new SucursalesIngresoUsrBll(cdgimnasio);

                    //validar si el usario tiene permitida mas de 1 sucursal para ficha de ingreso
                    List<User_Branches_Entry> dtEntradaPerBol = new List<User_Branches_Entry>();
                    // Only a positive intSucursal_Permitida leads to the per-user lookup;
                    // otherwise every company is offered.
                    if (sucPer > 0)
                    {
                        dtEntradaPerBol = sui.List_User_Branches_Entry(cdgimnasio, user);

                        if (dtEntradaPerBol.Count > 0)
                        {
                            config = true;
                        }
                    }



                    if (config)
                    {
                        ConfiguradoSuc = "SI";
                        //Traer las empresas para abastecer el ddl
                        dt = sui.TablaSucursalIngresoUsuario(cdgimnasio, user, "EmpresaSucursal", "", 0, false, 0, 0);

                        // Assignment resets the string, and the empty-valued "Seleccione"
                        // placeholder is preselected.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string name = dt.Rows[i]["DESCRIPCION"].ToString();
                                string idSuc = dt.Rows[i]["ID"].ToString();
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(idSuc) + "'>" + HttpUtility.HtmlEncode(name) + "</option>";
                            }

                        }


                    }
                    else
                    {
                        EmpresasBll empBll = new EmpresasBll();
                        List<gim_empresas> empresas = empBll.ListsRazonSocialGym(_Objsession.cdgimnasio);
                        // Here "Todas" with value 0 is preselected, and options are keyed by
                        // gim_nit, not by the ID column of the per-user table.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas emp in empresas)
                        {
                            // Both fields go through Convert.ToString before HTML encoding, so
                            // non-string values are rendered as text.
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(emp.gim_nit)) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(emp.gim_razon_social)) + "</option>";
                        }
                    }



                }
            }
        }

        /// <summary>
        /// Repeats Page_Load's per-user test. It trims nit for the "SucursalesIngreso" lookup but
        /// passes it unchanged to GetDropDownListInfoNit.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstSucursalesPermitidas = new List<DropDownInfoEntityString>();

            DataTable dt = new DataTable("dtSuc");

            int sucPer = ObjSession.intSucursal_Permitida;
            int cdgimnasio = ObjSession.cdgimnasio;
            string user = ObjSession.IdentificacionUsuario;
            bool config = false;

            SucursalesIngresoUsrBll sui = new SucursalesIngresoUsrBll(cdgimnasio);

            //validar si el usario tiene permitida mas de 1 sucursal para ficha de ingreso
            List<User_Branches_Entry> dtEntradaPerBol = new List<User_Branches_Entry>();
            if (sucPer > 0)
            {
                dtEntradaPerBol = sui.List_User_Branches_Entry(cdgimnasio, user);

                if (dtEntradaPerBol.Count > 0)
                {
                    config = true;
                }
            }
            
            if (config)
            {
                //obtener las sucursales permitidas de la empresa
                dt = sui.TablaSucursalIngresoUsuario(cdgimnasio, user, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                // A null or empty table gives an empty result list rather than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString item = new DropDownInfoEntityString();
                        item.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        item.Value = dt.Rows[i]["ID"].ToString();
                        lstSucursales.Add(item);
                    }
                }

                // Sorting by Description keeps both sources in the same order.
                lstSucursalesPermitidas = lstSucursales.OrderBy(o => o.Description).ToList();
            }
            else
            {
                
                SucursalesBll sucursalesBll = new SucursalesBll();
                lstSucursales = sucursalesBll.GetDropDownListInfoNit(ObjSession.cdgimnasio, nit);

                lstSucursalesPermitidas = lstSucursales.OrderBy(o => o.Description).ToList();


            }

            return lstSucursalesPermitidas;
        }

        /// <summary>
        /// Checks the session and that start is not after end, then forwards the filters to
        /// InformeBll.GetExpiration with the gym code and user id from session.
        /// </summary>
        [WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeCourtesy, bool onlyExpirated, bool expiratedByClient, string plan, string nit, string ddlcomercialEmpleado)
        {

            ObjSession ObjSession = new ObjSession();
            InformeBll informeBll = new InformeBll();

            List<eGeneralReports> reporteMovimientoGym = new List<eGeneralReports>();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if ((string.IsNullOrEmpty(startDate.ToString())) || (string.IsNullOrEmpty(endDate.ToString())))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los vencimientos");
            }

            // A start equal to the end is accepted as a single day.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            reporteMovimientoGym = informeBll.GetExpiration(ObjSession.cdgimnasio, branchId, epsId, startDate, endDate, includeCourtesy, onlyExpirated, expiratedByClient, plan, nit, ddlcomercialEmpleado, ObjSession.IdentificacionUsuario);
            return reporteMovimientoGym;
        }

        /// <summary>
        /// Turns the gym's plans into key/value pairs of code and description, or returns null when
        /// there are none.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetPlans()
        {
            ObjSession ObjSession = new ObjSession();
            PlanesBll plansBll = new PlanesBll();

            List<gim_planes> planList = new List<gim_planes>();
            List<EKeyValue> rList = new List<EKeyValue>();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
                        
            planList = plansBll.ListaDePlanesByGym(ObjSession.cdgimnasio);

            if (planList.Count > 0)
            {
                foreach (gim_planes grup in planList)
                {
                    EKeyValue item = new EKeyValue();
                    item.key = grup.pla_codigo.ToString();
                    item.value = grup.pla_descripc.ToString();
                    rList.Add(item);
                }
            }
            else
            {
                // An empty plan list returns null, so the page must treat null as "no plans".
                return null;
            }
            

            if (rList.Count > 0)
            {
                return rList;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Answers only "Seller"; every other dropdown name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(ObjSession.cdgimnasio);
                default:
                    return null;
            }

        }
        /// <summary>
        /// Lists the gym's employees for the seller filter, sorted by Description, with no session
        /// check.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones fn = new Funciones();
            List<DropDownInfoEntityString> fichaIngreso = new List<DropDownInfoEntityString>();

            EmpleadosBll EmpleadosBll = new EmpleadosBll(cdgimnasio);
            fichaIngreso = EmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> ListaOrdenada = fichaIngreso.OrderBy(o => o.Description).ToList();

            return ListaOrdenada;
        }

        /// <summary>
        /// The role id must be numeric text, or Convert.ToInt32 throws. Rows from the SOAP service
        /// become Formulario items, and the method returns null when there are none.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("DeadSession");
            List<Formulario> formulario = new List<Formulario>();
            DataTable dt = new DataTable("tbl_Roles");

            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            dt = ws.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow fila in dt.Rows)
                {
                    //Creamos objeto de tipo de formulario
                    Formulario f = new Formulario();
                    f.intfkIdFormulario = fila["intpkIdFormulario"].ToString();
                    f.strDescripcion = fila["strDescripcion"].ToString();
                    // The stored flag must read as "True" or "False"; for example "1" would throw
                    // FormatException.
                    if (Convert.ToBoolean(fila["bitIngresar"].ToString()))
                    {
                        f.bitIngresar = "SI";
                    }
                    else
                    {
                        f.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(fila["bitExportar"].ToString()))
                    {
                        f.bitExportar = "SI";
                    }
                    else
                    {
                        f.bitExportar = "NO";
                    }

                    formulario.Add(f);
                }
                return formulario;
            }
            return null;
        }

        /// <summary>
        /// Text-only permission record returned to the page, with "SI"/"NO" for both flags.
        /// </summary>
        public class Formulario
        {
            public String intfkIdFormulario { get; set; }
            public String strDescripcion { get; set; }
            public String bitIngresar { get; set; }
            public String bitExportar { get; set; }
        }
    }
}
