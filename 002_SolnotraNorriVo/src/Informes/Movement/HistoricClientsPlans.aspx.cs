/*
 * Serves a report of clients' historic plans. On first load it reads the signed-in employee from
 * the session and takes the report day limit from the gym configuration. It then builds HTML
 * option markup for a company list. Later requests go to static web methods that search clients,
 * return report rows and list a role's form permissions. Every method reads the same Empleado
 * session object, stops when it is missing, and scopes its queries with that object's cdgimnasio.
 * The company list takes one of two shapes, depending on whether the user has branch-entry
 * records.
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
using System.Web.UI;

namespace Solnotra.NorriVo.Informes.Movement
{
    public partial class HistoricClientsPlans : Page
    {
        /// <summary>
        /// Returns early when RegistrarSesion.ValidarSiHaySesion reports no session, so none of the
        /// public fields are filled and they keep their declared defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Validar si hay una Session Activa
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession miObjSession = new ObjSession();
            // The session object is stored under the key Empleado. A missing entry casts to null,
            // and the check below then leaves the page with default fields instead of throwing.
            miObjSession = (ObjSession)Session["Empleado"];

            // The fields are only assigned on the first request. On a postback nothing here sets
            // them, so they keep their initializers.
            if (!IsPostBack)
            {
                if (miObjSession != null)
                {

                    DataTable dtSuc = new DataTable("dtSuc");
                    int cdgSuc = miObjSession.intSucursal_Permitida;
                    int cdgimnasio = miObjSession.cdgimnasio;
                    string nIdentificacion = miObjSession.IdentificacionUsuario;
                    bool configurado = false;

                    tblConfiguracion miConfig = new tblConfiguracion();
                    ConfiguracionBll miConfigBLL = new ConfiguracionBll(cdgimnasio);
                    miConfig = miConfigBLL.GetConfiguration(cdgimnasio);

                    // diasReporte stays "31" when there is no configuration row or its limit is
                    // null. A limit of 60 gives "60".
                    if (miConfig != null)
                    {
                        if (miConfig.intLimitNumberDaysReports != null)
                            diasReporte = miConfig.intLimitNumberDaysReports == null ? "31" : miConfig.intLimitNumberDaysReports.ToString();
                    }

                    SucursalesIngresoUsrBll miSucursalIUBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstSucIngreso = new List<User_Branches_Entry>();

                    // The user counts as configured only when intSucursal_Permitida is above zero
                    // and at least one branch-entry record exists for that user in this gym. With
                    // 0 the records are never queried.
                    if (cdgSuc > 0)
                    {
                        lstSucIngreso = miSucursalIUBll.List_User_Branches_Entry(cdgimnasio, nIdentificacion);

                        if (lstSucIngreso.Count > 0)
                        {
                            configurado = true;
                        }
                    }

                    if (configurado)
                    {
                        //La sucursal esta configurada para empresas, miramos que empresas tiene el usuario
                        //despues miramos que sucursales aparecen por cada empresa.
                        ConfiguradoSuc = "SI";

                        // In EmpresaSucursal mode each row's ID and DESCRIPCION become the option
                        // value and text. The list opens with an empty-valued Seleccione option,
                        // so no company is chosen until the user picks one.
                        dtSuc = miSucursalIUBll.TablaSucursalIngresoUsuario(cdgimnasio, nIdentificacion, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";

                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            // nit y empresa                            
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string NamesCompany = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string clp_intPK = dtSuc.Rows[i]["ID"].ToString();
                                // Both values are HTML-encoded before concatenation, so quotes or
                                // angle brackets in a company name stay text inside the attribute
                                // and the option body.
                                ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(clp_intPK) + "'>" + System.Web.HttpUtility.HtmlEncode(NamesCompany) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        //Quiere decir que no hay configurado nada, por consiguiente, muestro la data como sin restricción
                        EmpresasBll miEmpresaBLL = new EmpresasBll();
                        // Users without configuration get every company of the gym, after a
                        // preselected Todas option with value 0. These options are keyed by
                        // gim_nit rather than by the ID column used in the other path.
                        List<gim_empresas> miEmpresas = miEmpresaBLL.ListsRazonSocialGym(miObjSession.cdgimnasio);
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";

                        foreach (var references in miEmpresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(references.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(references.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rows from InformeBll.GetHistoricClientsByPlan for the session's gym, branch
        /// and client. It takes no date range.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGeneralReports> LoadDataReport(int branchId, string clientId)
        {
            ObjSession miObjSession = new ObjSession();
            InformeBll miInforme = new InformeBll();
            var lista = new List<eGeneralReports>();

            // Web methods are static, so the session is read through HttpContext.Current. With no
            // Empleado entry the call throws instead of querying.
            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            //2. LLamar el método del Bll            
            lista = miInforme.GetHistoricClientsByPlan(miObjSession.cdgimnasio, branchId, clientId);

            return lista;
        }

        [System.Web.Services.WebMethod]
        public static List<eCliente> GetClients(string entry)
        {
            ObjSession miObjSession = new ObjSession();
            List<eCliente> lstClientsEnt = new List<eCliente>();
            ClientesBll clientesBLL = new ClientesBll();

            miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (miObjSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            // A null-free but empty or whitespace-only entry lists the gym's clients through
            // getClientsByGymByState. Any other entry is passed untrimmed to
            // GetClientsByGymWithFilter.
            if (string.IsNullOrEmpty(entry.Trim()))
            {
                lstClientsEnt = clientesBLL.getClientsByGymByState(miObjSession.cdgimnasio);
            }
            else
            {
                lstClientsEnt = clientesBLL.GetClientsByGymWithFilter(miObjSession.cdgimnasio, entry);
            }

            // An empty result comes back as null rather than an empty list, so callers have to
            // handle null.
            if (lstClientsEnt.Count > 0)
            {
                return lstClientsEnt;
            }
            else
                return null;
        }

        [System.Web.Services.WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession miObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (miObjSession == null) throw new Exception("DeadSession");
            List<Formulario> lista = new List<Formulario>();

            DataTable datos = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient service = new wsMelleTiaSoapClient();

            // idRoll goes through Convert.ToInt32, so non-numeric text throws a FormatException.
            // The service is asked for the ListarFormularioPermiso listing of that role.
            datos = service.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (datos.Rows.Count > 0 && datos != null)
            {
                foreach (DataRow row in datos.Rows)
                {
                    Formulario objFormul = new Formulario();

                    // The form id comes from the intpkIdFormulario column and is stored in
                    // intfkIdFormulario.
                    objFormul.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    objFormul.strDescripcion = row["strDescripcion"].ToString();

                    // The flag is parsed from its string form, so True or False text becomes SI or
                    // NO. Any other text throws a FormatException.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                        objFormul.bitIngresar = "SI";
                    else
                        objFormul.bitIngresar = "NO";

                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                        objFormul.bitExportar = "SI";
                    else
                        objFormul.bitExportar = "NO";

                    lista.Add(objFormul);
                }

                return lista;
            }
            else
            {
                // A result with no rows returns null, not an empty list.
                return null;
            }
        }

        /// <summary>
        /// Company option markup built in Page_Load. It starts empty and stays empty on postbacks
        /// or without a session.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text. It defaults to "31" unless the gym configuration sets one.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// Flattened permission row returned by consultarPermisosExportar. Both flags are carried
        /// as the strings SI or NO rather than as booleans.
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
