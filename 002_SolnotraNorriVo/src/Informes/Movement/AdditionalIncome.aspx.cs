/*
 * Serves the additional income report page. On the first request it reads the report's day limit
 * and builds the company dropdown markup. After that, static page methods answer client calls for
 * branches, companies, report rows and export permissions. Every page method first reads the
 * ObjSession stored under "Empleado" and throws "DeadSession" when it is absent. Company and
 * branch lists follow one rule: a user with intSucursal_Permitida above zero and at least one
 * branch entry sees only their assigned companies and branches, and anyone else sees all of the
 * gym's.
 */
using NorriVo.Core.BLL;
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
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Movement
{
    using NorriVo = global::NorriVo;
    public partial class AdditionalIncome : System.Web.UI.Page
    {
        /// <summary>
        /// Option markup for the company dropdown. It is only filled on the first request with a
        /// session, so it stays empty on postbacks and when no session exists.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is restricted to assigned branches; otherwise it stays
        /// empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Maximum report range in days, as text. It keeps "31" unless the gym configuration holds
        /// a non-null intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession InfoUserSession = new ObjSession();
            // A null session skips all setup below, leaving the public fields at their initial
            // values.
            InfoUserSession = (ObjSession)Session["Empleado"];
            // All setup runs on the first request only, so postbacks render the fields with their
            // initializers.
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
                        // Example: a configured limit of 60 sets diasReporte to "60", while a
                        // missing configuration row or a null limit leaves "31".
                        if (Estado.intLimitNumberDaysReports != null) //Dias maximos del reporte si fueron configurados
                        {
                            diasReporte = (Estado.intLimitNumberDaysReports == null) ? "31" : Estado.intLimitNumberDaysReports.ToString();
                        }
                    }

                    NorriVo.Core.BLL.SucursalesIngresoUsrBll Suc_IngUsr = new NorriVo.Core.BLL.SucursalesIngresoUsrBll(IdGym);
                    System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry> ListSuc_IngUsr = new System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry>();

                    // Restriction needs both a positive intSucursal_Permitida and at least one
                    // branch entry. A value of 2 with no entries still falls through to the full
                    // company list, and a value of 0 skips the lookup entirely.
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
                        // Restricted users get only their own companies from the "EmpresaSucursal"
                        // query. The placeholder option has an empty value, so no real company
                        // starts selected.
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
                                    // ID and DESCRIPCION are HTML-encoded before being
                                    // concatenated into the attribute and text positions of each
                                    // option.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(IdEmpresa) + "'>" + HttpUtility.HtmlEncode(NombreEmpresa) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll Empresa_Controller = new EmpresasBll();
                        List<NorriVo.Core.DAL.gim_empresas> Empresas = Empresa_Controller.ListsRazonSocialGym(InfoUserSession.cdgimnasio);
                        // Unrestricted users start with "Todas" carrying value '0', followed by
                        // every company of the gym keyed by gim_nit.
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
        /// Returns the branches of one company for the branch dropdown, applying the same
        /// restriction rule as Page_Load.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }

            List<DropDownInfoEntityString> Suc_ = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> Suc_Download = new List<DropDownInfoEntityString>();

            System.Data.DataTable dtSuc = new System.Data.DataTable("dtSuc");
            int IntRestriccion = InfoUserSession.intSucursal_Permitida;
            int IdGym = InfoUserSession.cdgimnasio;
            string IdentUsr = InfoUserSession.IdentificacionUsuario;
            bool Configurado = false;
            SucursalesIngresoUsrBll Suc_IngUsr = new SucursalesIngresoUsrBll(IdGym);
            System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry> ListSuc_IngUsr = new System.Collections.Generic.List<NorriVo.Core.DAL.User_Branches_Entry>();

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
                // On the restricted path the nit is trimmed and passed to the "SucursalesIngreso"
                // query, so a null nit throws here. A null or empty table yields an empty list.
                dtSuc = Suc_IngUsr.TablaSucursalIngresoUsuario(IdGym, IdentUsr, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSuc != null)
                {
                    if (dtSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSuc.Rows.Count; i++)
                        {
                            DropDownInfoEntityString sucursal = new DropDownInfoEntityString();
                            sucursal.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                            sucursal.Value = dtSuc.Rows[i]["ID"].ToString();

                            Suc_.Add(sucursal);
                        }

                    }
                }

                // Both paths sort by Description with the default culture-sensitive string
                // comparison before returning.
                Suc_Download = Suc_.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sucursales = new SucursalesBll();
                // The unrestricted path passes the nit untrimmed to GetDropDownListInfoNit.
                Suc_ = sucursales.GetDropDownListInfoNit(InfoUserSession.cdgimnasio, nit);
                Suc_Download = Suc_.OrderBy(o => o.Description).ToList();
            }

            return Suc_Download;
        }

        /// <summary>
        /// Lists every company of the session's gym, with gim_nit as value and gim_razon_social as
        /// description. The order is the one the business layer returns, and the user's branch
        /// restriction is not consulted.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> getCompaniesServer()
        {

            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }

            List<DropDownInfoEntityString> comp = new List<DropDownInfoEntityString>();

            EmpresasBll empresas = new EmpresasBll();
            List<NorriVo.Core.DAL.gim_empresas> ListEmpresas = empresas.ListsRazonSocialGym(InfoUserSession.cdgimnasio);

            foreach (var empresa in ListEmpresas)
            {
                comp.Add(new DropDownInfoEntityString
                {
                    Value = empresa.gim_nit,
                    Description = empresa.gim_razon_social
                });
            }

            return comp;
        }

        /// <summary>
        /// Lists all branches of a company by nit, sorted by Description. It does not apply the
        /// branch restriction that CargarSucursales applies.
        /// </summary>
        [WebMethod]
        public static List<NorriVo.Core.Entidades.DropDownInfoEntityString> getBranchesServer(string nit)
        {

            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }

            List<DropDownInfoEntityString> Suc_ = new List<DropDownInfoEntityString>();
            SucursalesBll sucursales = new SucursalesBll();

            Suc_ = sucursales.GetDropDownListInfoNit(InfoUserSession.cdgimnasio, nit);
            List<NorriVo.Core.Entidades.DropDownInfoEntityString> Suc_Download = Suc_.OrderBy(o => o.Description).ToList();
            return Suc_Download;
        }

        [WebMethod]
        public static List<NorriVo.Core.Entidades.eRptAdditionalIncome> getReportAdditionalIncome(NorriVo.Core.Entidades.eAdditionalIcome JsonAdditional)
        {
            ObjSession InfoUserSession = new ObjSession();
            InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null)
            { throw new Exception("DeadSession"); }
            // The gym id is always overwritten from the session, so any cdgimnasio sent by the
            // client is ignored. A null argument throws at this assignment.
            JsonAdditional.cdgimnasio = InfoUserSession.cdgimnasio;
            AdditionalIncomeBLL AdditionalBLL = new AdditionalIncomeBLL();

            return AdditionalBLL.getReportAdditionalIncome(JsonAdditional);

        }

        /// <summary>
        /// Permission row returned to the client, with both flags carried as "SI" or "NO" strings
        /// rather than booleans.
        /// </summary>
        public class Formulario {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }

        }

        /// <summary>
        /// Fetches a role's form permissions through the SOAP client and returns them as Formulario
        /// rows. When the service returns no rows, it returns null rather than an empty list.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll) {
            ObjSession InfoUserSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (InfoUserSession == null) throw new Exception("DeadSession");

            List<Formulario> ListaFormulario = new List<Formulario>();
            System.Data.DataTable dtData = new System.Data.DataTable("tbl_Roles");

            wsMelleTiaSoapClient wsPaw = new wsMelleTiaSoapClient();

            // Convert.ToInt32 turns a null idRoll into 0 and throws FormatException on non-numeric
            // text.
            dtData = wsPaw.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dtData.Rows.Count > 0 && dtData != null) {
                foreach (DataRow row in dtData.Rows)
                {
                    Formulario objData = new Formulario();
                    // The row column intpkIdFormulario feeds the intfkIdFormulario property.
                    objData.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    objData.strDescripcion = row["strDescripcion"].ToString();
                    // Convert.ToBoolean on the text accepts "True" or "False" in any letter case;
                    // any other text throws FormatException and fails the whole call.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        objData.bitIngresar = "SI";
                    }
                    else {
                        objData.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        objData.bitExportar = "SI";
                    }
                    else
                    {
                        objData.bitExportar = "NO";
                    }
                    ListaFormulario.Add(objData);
                }

                return ListaFormulario;
            }
            else
            {
                return null;
            }
                
        }



    }
}
