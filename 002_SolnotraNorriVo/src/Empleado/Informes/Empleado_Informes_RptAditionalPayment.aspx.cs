/*
 * Serves an ASP.NET Web Forms page for a report of additional charges. On the first request,
 * Page_Load reads the employee session, takes the day limit from the gym configuration and builds
 * the company selector markup. It uses the user's permitted branch-entry rows when there are any,
 * and otherwise the gym's company names. Client script then calls the static WebMethods to fill
 * the branch, classification and seller lists, read the currency symbol and fetch report rows.
 * Each WebMethod reads Session["Empleado"] again and throws when it is absent. GetReport and
 * GetReportInac both send a GetReportOptions filter, the session gym code and the user
 * identification to InformeBll and map the first result table into eGetRptAditional objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Web.Script.Serialization;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_RptAditionalPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Holds HTML option elements joined into one string for the company selector. It stays
        /// empty on postbacks and when no session exists, because Page_Load fills it only on the
        /// first request with a session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch-entry rows. Otherwise it keeps its empty
        /// default.
        /// </summary>
        public string ConfiguradoSuc = "";
        //Dias por defecto
        public string diasReporte = "31";
        /// <summary>
        /// All work runs inside the !IsPostBack and non-null session checks, so a postback leaves
        /// the three public fields at their defaults ("", "" and "31").
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession UserSessionf = new global::NorriVo.Core.Session.ObjSession();
            // When the session has no "Empleado" entry, the cast yields null and the ObjSession
            // created on the line above is discarded.
            UserSessionf = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];//Obtenemos la sesion del usuario

            if (!IsPostBack)
            {
                if (UserSessionf != null)
                {

                    DataTable dtSucursales = new DataTable("dtSuc");
                    int intSucursal_Permitida = UserSessionf.intSucursal_Permitida;
                    int cdgimnasio = UserSessionf.cdgimnasio;
                    string email = UserSessionf.IdentificacionUsuario;
                    bool controlSuc = false;
                    #region Consultar el limite de dias de consulta
                    tblConfiguracion configuracion = new tblConfiguracion();
                    ConfiguracionBll ConfigBLL = new ConfiguracionBll(cdgimnasio);
                    configuracion = ConfigBLL.GetConfiguration(cdgimnasio);

                    // diasReporte keeps "31" unless a configuration exists and its limit has a
                    // value. For example, a configured limit of 15 gives "15".
                    if (configuracion != null)
                    {
                        if (configuracion.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = configuracion.intLimitNumberDaysReports == null ? "31" : configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }
                    #endregion
                    SucursalesIngresoUsrBll sucingrBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> listusucur = new List<User_Branches_Entry>();
                    // Branch restriction needs both a positive intSucursal_Permitida and at least
                    // one entry row. A positive flag with zero rows falls through to the full
                    // company list below.
                    if (intSucursal_Permitida > 0)
                    {

                        listusucur = sucingrBll.List_User_Branches_Entry(cdgimnasio, email);
                        if (listusucur.Count > 0) { controlSuc = true; }


                    }

                    if (controlSuc)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode is called with an empty nit. The same BLL
                        // method is called with "SucursalesIngreso" and a company nit in
                        // CargarSucursales.
                        dtSucursales = sucingrBll.TablaSucursalIngresoUsuario(cdgimnasio, email, "EmpresaSucursal", "", 0, false, 0, 0);

                        // The restricted list starts with an empty-valued "Seleccione" option. The
                        // unrestricted list uses "0" for "Todas", so the selected value tells the
                        // two cases apart.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSucursales != null && dtSucursales.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSucursales.Rows.Count; i++)
                            {
                                string desc = dtSucursales.Rows[i]["DESCRIPCION"].ToString();
                                string value = dtSucursales.Rows[i]["ID"].ToString();
                                // ID and description are HTML-encoded before concatenation because
                                // they are inserted directly into option markup.
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(value) + "'>" + HttpUtility.HtmlEncode(desc) + "</option>";

                            }
                        }

                    }
                    else
                    {
                        #region Sucursal combo (Empresas en este caso)
                        EmpresasBll empresasBll = new EmpresasBll();
                        var ListDatos = empresasBll.ListsRazonSocialGym(UserSessionf.cdgimnasio);
                        // Appends to the field's initial empty string. Value 0 stands for every
                        // company, as the existing comment states.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";//Se usa el identificador 0 para identifacar todas las empresas
                        foreach (var item in ListDatos)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                        #endregion

                    }

                }

            }

        }
        /// <summary>
        /// Decides branch restriction the same way Page_Load does, but for one company nit.
        /// Restricted users get only their permitted branches for that nit, and others get every
        /// branch of the company. Both results are sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];//Obtenemos la sesion del usuario
            if (UserSession == null)
            {
                // The message is "DeadSession" here and in most other WebMethods.
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> lstDropDownInfo = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstDropDownInfoFinal = new List<DropDownInfoEntityString>();
            DataTable dtSucursales = new DataTable("dtSuc");
            int intSucursal_Permitida = UserSession.intSucursal_Permitida;
            int cdgimnasio = UserSession.cdgimnasio;
            string email = UserSession.IdentificacionUsuario;
            // Stays false unless the checks below find both a positive permission flag and at
            // least one entry row.
            bool controlSuc = false;
            SucursalesIngresoUsrBll sucingrBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listusucur = new List<User_Branches_Entry>();
            if (intSucursal_Permitida > 0)
            {

                listusucur = sucingrBll.List_User_Branches_Entry(cdgimnasio, email);
                if (listusucur.Count > 0) { controlSuc = true; }
            }

            if (controlSuc)
            {
                // nit is trimmed only on this path, so a null nit throws here. The else path
                // passes it unchanged.
                dtSucursales = sucingrBll.TablaSucursalIngresoUsuario(cdgimnasio, email, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (dtSucursales != null && dtSucursales.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSucursales.Rows.Count; i++)
                    {
                        DropDownInfoEntityString o = new DropDownInfoEntityString();
                        o.Description = dtSucursales.Rows[i]["DESCRIPCION"].ToString();
                        o.Value = dtSucursales.Rows[i]["ID"].ToString();
                        lstDropDownInfo.Add(o);

                    }
                }
                // OrderBy sorts by Description with the default string comparer and keeps ties in
                // their table order. For example, "Norte" and "Centro" come back as "Centro",
                // "Norte".
                lstDropDownInfoFinal = lstDropDownInfo.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll productBo = new SucursalesBll();
                // Sorting happens after the BLL call, so the order the BLL returns does not
                // matter.
                lstDropDownInfo = productBo.GetDropDownListInfoNit(UserSession.cdgimnasio, nit); ;
                lstDropDownInfoFinal = lstDropDownInfo.OrderBy(o => o.Description).ToList();
            }
            return lstDropDownInfoFinal;
        }
        /// <summary>
        /// Returns every company of the session gym, in the order the BLL gives them. Unlike
        /// Page_Load, it adds no "Todas" option and applies no branch restriction.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getCompaniesServer()
        {
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];//Obtenemos la sesion del usuario
            if (UserSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> lstDropDownInfo = new List<DropDownInfoEntityString>();
            EmpresasBll empresasBll = new EmpresasBll();
            var ListsRazonSocial = empresasBll.ListsRazonSocialGym(UserSession.cdgimnasio);
            foreach (var item in ListsRazonSocial)
            {
                lstDropDownInfo.Add(new DropDownInfoEntityString
                {
                    Value = item.gim_nit,
                    Description = item.gim_razon_social
                });
            }
            return lstDropDownInfo;
        }

        /// <summary>
        /// Lists the branches of one company without checking the user's branch-entry rows, unlike
        /// CargarSucursales. The result is sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer(string nit)
        {
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];//Obtenemos la sesion del usuario
            if (UserSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> lstDropDownInfo = new List<DropDownInfoEntityString>();
            SucursalesBll productBo = new SucursalesBll();
            lstDropDownInfo = productBo.GetDropDownListInfoNit(UserSession.cdgimnasio, nit); ;
            List<DropDownInfoEntityString> lstDropDownInfoFinal = lstDropDownInfo.OrderBy(o => o.Description).ToList();
            return lstDropDownInfoFinal;
        }
        /// <summary>
        /// Consulta Principal Cobros adicionales
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> WM_ConsultaPrincipalCobrosAdicionales()
        {
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (UserSession == null)
            {
                // This method uses the message "SesionMuerta", not the "DeadSession" used by the
                // other methods.
                throw new Exception("SesionMuerta");
            }

            ClassificationCABll classification = new ClassificationCABll(UserSession.cdgimnasio);
            // Classifications are read for the session's gym code, so the client cannot ask for
            // another gym's classifications.
            List<ClassificationAditionalPayment> listclassification = classification.listclassifications(UserSession.cdgimnasio);
            List<DropDownInfoEntityString> lstDropDownInfo = new List<DropDownInfoEntityString>();
            foreach (var item in listclassification)
            {
                lstDropDownInfo.Add(new DropDownInfoEntityString
                {
                    Value = item.IdClassification.ToString(),
                    Description = item.NomClassification.ToString()
                });
            }
            return lstDropDownInfo;
        }

        /// <summary>
        /// Consulta Cobros adicionales
        /// </summary>
        /// <returns>Lista de cobros</returns>
        [WebMethod]
        public static List<eGetRptAditional> GetReport(GetReportOptions opts)
        {
            // The empty table only serves as an initial value. It is replaced by the first table
            // the BLL returns.
            DataTable dtpaymentsDiary = new DataTable();
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (UserSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<eGetRptAditional> lstPaymentsDiary = new List<eGetRptAditional>();

            InformeBll informe = new InformeBll();
            // Dates, company nit, branch, classification and seller come from the client's
            // options. Gym code and user identification always come from the session. Only the
            // first table of the returned DataSet is read.
            dtpaymentsDiary = informe.RptAditionalPaymentt(opts.initialDate, opts.finalDate, opts.nitempresa, UserSession.cdgimnasio, opts.intsucursal, opts.clasificacion,opts.ddlcomercialEmpleado, UserSession.IdentificacionUsuario).Tables[0];


            // A null or empty table gives an empty list, not null.
            if (dtpaymentsDiary != null)
            {
                if (dtpaymentsDiary.Rows.Count > 0)
                {

                   

                    // Each row becomes one eGetRptAditional. Columns are read by name, so a result
                    // set without one of these columns throws when that row is mapped.
                    foreach (DataRow drventasDiarias in dtpaymentsDiary.Rows)
                    {
                        eGetRptAditional g = new eGetRptAditional();
                        g.nomsucursal = drventasDiarias["SUCURSAL"].ToString();
                        g.idsucursal = drventasDiarias["IDSUCURSAL"].ToString();
                        g.factura = drventasDiarias["FACTURA"].ToString();
                        g.fecha = drventasDiarias["FECHA"].ToString();
                        g.id = drventasDiarias["IDENTIFICACION"].ToString();
                        g.cliente = drventasDiarias["CLIENTE"].ToString();
                        g.telefono = drventasDiarias["TELEFONO"].ToString();
                        g.celular = drventasDiarias["CELULAR"].ToString();
                        g.cobro = drventasDiarias["COBRO_ADICIONAL"].ToString();
                        g.valor = Convert.ToDouble(drventasDiarias["TOTAL_FACTURA"].ToString());
                        g.iva = Convert.ToDouble(drventasDiarias["IVA"].ToString());
                        g.idclasificacion = drventasDiarias["IDCLASIFICACION"].ToString();
                        g.nomclasificacion = drventasDiarias["CLASIFICACION"].ToString();
                        // TipoRegistro is copied as text and left for the client to interpret.
                        g.TipoRegistro = drventasDiarias["TipoRegistro"].ToString();
                        lstPaymentsDiary.Add(g);

                    }


                }

                 


            }
            return lstPaymentsDiary;
        }

        /// <summary>
        /// Takes the same filters as GetReport but calls RptAditionalPaymentinac. It maps only
        /// branch, charge, total, classification name and record type. The invoice, date, client,
        /// contact, IVA and classification-ID fields keep their default values.
        /// </summary>
        [WebMethod]
        public static List<eGetRptAditional> GetReportInac(GetReportOptions opts)
        {
            DataTable dtpaymentsDiary = new DataTable();
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (UserSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<eGetRptAditional> lstPaymentsDiary = new List<eGetRptAditional>();

            InformeBll informe = new InformeBll();
            dtpaymentsDiary = informe.RptAditionalPaymentinac(opts.initialDate, opts.finalDate, opts.nitempresa, UserSession.cdgimnasio, opts.intsucursal, opts.clasificacion, opts.ddlcomercialEmpleado, UserSession.IdentificacionUsuario).Tables[0];

            if (dtpaymentsDiary != null)
            {
                if (dtpaymentsDiary.Rows.Count > 0)
                {

                    foreach (DataRow drventasDiarias in dtpaymentsDiary.Rows)
                    {
                        eGetRptAditional g = new eGetRptAditional();
                        g.nomsucursal = drventasDiarias["SUCURSAL"].ToString();
                        g.idsucursal = drventasDiarias["IDSUCURSAL"].ToString();
                        g.cobro = drventasDiarias["COBRO_ADICIONAL"].ToString();
                        // Same string-based double parsing as GetReport, with the same culture and
                        // null behavior.
                        g.valor = Convert.ToDouble(drventasDiarias["TOTAL_FACTURA"].ToString());
                        g.nomclasificacion = drventasDiarias["CLASIFICACION"].ToString();
                        g.TipoRegistro = drventasDiarias["TipoRegistro"].ToString();
                        lstPaymentsDiary.Add(g);

                    }
                }




            }
            return lstPaymentsDiary;
        }

        [WebMethod]
        public static string SimboloMoneda()
        {
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // Returns the currency symbol kept in the session, so it matches the gym the user
            // signed in to.
            if (UserSession == null) { throw new Exception("DeadSession"); }
            return UserSession.strSimboloMoneda;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            global::NorriVo.Core.Session.ObjSession UserSession = new global::NorriVo.Core.Session.ObjSession();
            UserSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (UserSession == null)
                throw new Exception("DeadSession");
            // Only "Seller" is recognized. Any other name, including null, returns null rather
            // than an empty list.
            switch (ddlName)
            {

                case "Seller":
                    return GetlistSeller(UserSession.cdgimnasio);

                default:
                    return null;

            }



        }
        /// <summary>
        /// Public static but not a WebMethod, and it does no session check of its own. The gym code
        /// comes from the caller, here GetDropDownInformation. Sellers are returned sorted by
        /// Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones fn = new Funciones();

            List<DropDownInfoEntityString> lstDropDownInfo = new List<DropDownInfoEntityString>();
            EmpleadosBll productBo = new EmpleadosBll(cdgimnasio);
            lstDropDownInfo = productBo.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lstDropDownInfoFinal = lstDropDownInfo.OrderBy(o => o.Description).ToList();


            return lstDropDownInfoFinal;
        }

    }
    /// <summary>
    /// Carries the report filters that GetReport and GetReportInac receive as their opts argument.
    /// Its property names are the keys the client's request data uses.
    /// </summary>
    public class GetReportOptions
    {
        public string nitempresa { get; set; }
        /// <summary>
        /// Passed to the report query as an integer branch ID.
        /// </summary>
        public int intsucursal { get; set; }
        /// <summary>
        /// initialDate and finalDate are passed through to the BLL unchanged.
        /// </summary>
        public DateTime initialDate { get; set; }
        public DateTime finalDate { get; set; }
        /// <summary>
        /// Passed to the report query as the classification text. The separate integer
        /// idclasificacion is not read by either report method.
        /// </summary>
        public string clasificacion { get; set; }
        public int idclasificacion { get; set; }
        public string ddlcomercialEmpleado { get; set; }
    }
}
