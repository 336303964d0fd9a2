/*
 * Backs a report page whose data comes from BioQuestionsBLL.GetReportByFilters. On the first
 * request, Page_Load reads the employee from the "Empleado" session key and sets the report day
 * limit from configuration. It also builds HTML option markup of companies, taken either from the
 * user's own branch entries or from every company of the cdgimnasio. Static page methods then look
 * up persons by identification, list the branches of a chosen company nit and fetch report rows
 * for a date-time range. Each page method throws "DeadSession" when the session entry is missing.
 * CargarSucursales repeats the branch-permission test from Page_Load, so the branch list comes
 * from the same source as the company list.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Informes
{
    public class EncuestaBioseguridad : Page
    {
        /// <summary>
        /// Raw option markup written into the page; it stays empty on postbacks and when there is
        /// no session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch entries of their own; otherwise it stays an
        /// empty string.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit kept as text; "31" stays unless the configuration holds a value, e.g. a
        /// configured 15 becomes "15".
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// All work happens only on the first non-postback request with a live session; otherwise
        /// the public fields keep their defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession ObjSession = new ObjSession();
            // The new instance is replaced at once; the cast yields null when the session has no
            // "Empleado" entry, and the check below covers that case.
            ObjSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (ObjSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int Sucursal_Permitida = ObjSession.intSucursal_Permitida;
                    int cdgimnasio = ObjSession.cdgimnasio;
                    string Usuario = ObjSession.IdentificacionUsuario;

                    //BRANCHES PERMITTED BY CONFIGURATION
                    bool Branches_Permitted_Configured = false;

                    // NUMBER OF DAYS LIMIT IN REPORTS
                    var tblConfiguracion = new tblConfiguracion();
                    var confBll = new ConfiguracionBll(cdgimnasio);
                    // A null configuration leaves diasReporte at "31".
                    tblConfiguracion = confBll.GetConfiguration(cdgimnasio);
                    if (tblConfiguracion != null)
                    {
                        if (tblConfiguracion.intLimitNumberDaysReports != null)
                            diasReporte = tblConfiguracion.intLimitNumberDaysReports == null ? "31" : tblConfiguracion.intLimitNumberDaysReports.ToString();
                    }

                    //PERMITIR SUCURSALES CONFIGUACIÓN
                    SucursalesIngresoUsrBll BrnchsAllwBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstBranchesConf = new List<User_Branches_Entry>();
                    // Branch entries are looked up only when intSucursal_Permitida is positive;
                    // zero or less goes straight to the full company list.
                    if (Sucursal_Permitida > 0)
                    {
                        //VALIDA SI EL USUARIO INGRESO SUCURSALES QUE PUEDE VER
                        lstBranchesConf = BrnchsAllwBll.List_User_Branches_Entry(cdgimnasio, Usuario);
                        // An empty entry list counts as unrestricted, so the user falls through to
                        // every company.
                        if (lstBranchesConf.Count > 0)
                        {
                            Branches_Permitted_Configured = true;
                        }
                    }

                    if (Branches_Permitted_Configured)
                    {
                        ConfiguradoSuc = "SI";
                        //LLENA EMPRESAS - SUCURSALES
                        dtSuc = BrnchsAllwBll.TablaSucursalIngresoUsuario(cdgimnasio, Usuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The restricted case opens with an empty-value "Seleccione" placeholder,
                        // so the user must pick a company; the unrestricted case instead
                        // preselects "Todas".
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null)
                        {
                            if (dtSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSuc.Rows.Count; i++)
                                {
                                    string Dato = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string Valor = dtSuc.Rows[i]["ID"].ToString();
                                    // Both value and text are HTML-encoded, so quotes or angle
                                    // brackets in a name cannot break the option tag.
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(Valor) + "'>" + HttpUtility.HtmlEncode(Dato) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll oEmpresasBll = new EmpresasBll();
                        List<gim_empresas> listEmpresa = oEmpresasBll.ListsRazonSocialGym(ObjSession.cdgimnasio);
                        // Value 0 with the label "Todas" is the preselected choice when the user
                        // is not limited to configured branches.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        foreach (gim_empresas ob in listEmpresa)
                        {
                            // Each option value is the company nit, the same key that
                            // CargarSucursales takes to filter branches.
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(ob.gim_nit) + "'>" + HttpUtility.HtmlEncode(ob.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        #region METODOS DE CARGA DE DATOS INICIALES DE UNICONTROL

        /// <summary>
        /// Page method for the person lookup; it needs a live session and only passes the session's
        /// cdgimnasio and the typed text to listaPersonas.
        /// </summary>
        [WebMethod]
        public static List<infMarcacionesDenegadas.Personas> cargarPersonas(string cc)
        {
            ObjSession ObjSession = new ObjSession();

            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            return listaPersonas(ObjSession.cdgimnasio, cc);
        }
        /// <summary>
        /// The text is trimmed before the query, so a null cc throws at Trim. Each row is copied
        /// into a Personas with its tipo, identifi and nombre columns.
        /// </summary>
        private static List<infMarcacionesDenegadas.Personas> listaPersonas(int cdgimnasio, string cc)
        {
            List<infMarcacionesDenegadas.Personas> listaPersona = new List<infMarcacionesDenegadas.Personas>();
            ClientesBll cls = new ClientesBll(cdgimnasio);
            DataTable dtable = new DataTable("XD");
            dtable = cls.ConsultarPersonas(cc.Trim(), cdgimnasio);

            // No match returns null rather than an empty list, so the client receives null instead
            // of [].
            if (dtable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dtable.Rows)
                {
                    infMarcacionesDenegadas.Personas personas = new infMarcacionesDenegadas.Personas();
                    {
                        personas.tipo = row["tipo"].ToString();
                        personas.identifi = row["identifi"].ToString();
                        personas.nombre = row["nombre"].ToString();
                    }
                    listaPersona.Add(personas);
                }

                return listaPersona;
            }
        }

        /// <summary>
        /// Branch list for a company nit. With configured branch entries it reads the
        /// "SucursalesIngreso" table for the trimmed nit; otherwise it asks SucursalesBll with the
        /// nit as given. Both paths sort by Description.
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

            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();
            DataTable dtSuc = new DataTable("dtSuc");

            int Sucursal_Permitida = ObjSession.intSucursal_Permitida;
            int cdgimnasio = ObjSession.cdgimnasio;
            string Usuario = ObjSession.IdentificacionUsuario;

            //BRANCHES PERMITTED BY CONFIGURATION
            bool Branches_Permitted_Configured = false;

            //PERMITIR SUCURSALES CONFIGURACIÓN
            SucursalesIngresoUsrBll BrnchsAllwBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> lstBranchesConf = new List<User_Branches_Entry>();
            // Same permission test as Page_Load: it needs a positive intSucursal_Permitida and at
            // least one entry for this user.
            if (Sucursal_Permitida > 0)
            {
                //VALIDA SI EL USUARIO INGRESO SUCURSALES QUE PUEDE VER
                lstBranchesConf = BrnchsAllwBll.List_User_Branches_Entry(cdgimnasio, Usuario);
                if (lstBranchesConf.Count > 0)
                {
                    Branches_Permitted_Configured = true;
                }
            }

            if (Branches_Permitted_Configured)
            {
                //LLENA SUCURSALES
                dtSuc = BrnchsAllwBll.TablaSucursalIngresoUsuario(cdgimnasio, Usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                // A null or empty table leaves lst empty, so the method returns an empty list,
                // never null.
                if (dtSuc != null)
                {
                    if (dtSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSuc.Rows.Count; i++)
                        {
                            DropDownInfoEntityString ob = new DropDownInfoEntityString();
                            ob.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                            ob.Value = dtSuc.Rows[i]["ID"].ToString();
                            lst.Add(ob);
                        }
                    }
                }
                lstSucursales = lst.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll ocls = new SucursalesBll();
                lst = ocls.GetDropDownListInfoNit(ObjSession.cdgimnasio, nit);
                lstSucursales = lst.OrderBy(o => o.Description).ToList();
            }

            return lstSucursales;
        }
        #endregion

        /// <summary>
        /// Joins each date and time string with a space and parses them with Convert.ToDateTime
        /// under the current culture. Malformed text throws FormatException, and that happens
        /// before the session check. The cdgimnasio sent to the report query comes from the
        /// session, not from the caller.
        /// </summary>
        [WebMethod]
        public static List<eBiosecurityReport.Report> ConsultarReporte(string startDate, string startTime, string endDate, string endTime, string identifi)
        {
            BioQuestionsBLL Bll = new BioQuestionsBLL();

            DateTime StartDate = Convert.ToDateTime(startDate + " " + startTime);
            DateTime EndDate = Convert.ToDateTime(endDate + " " + endTime);

            ObjSession objsession = validarSession();

            List<eBiosecurityReport.Report> lstRpt = Bll.GetReportByFilters(StartDate, EndDate, identifi, objsession.cdgimnasio);
            return lstRpt;
        }
        
        /// <summary>
        /// Shared session guard: it returns the employee object or throws "DeadSession", so callers
        /// can read cdgimnasio directly.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");
            return ObjSession;
        }
    }
}
