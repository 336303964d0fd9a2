/*
 * Serves a usage-report page mostly through static page methods. On first load it builds HTML
 * option lists of companies and reads a report day limit; after that, client script calls web
 * methods to list branches, run reports and fetch detail rows. GenerarConsultas and the three
 * report WS methods take the employee from session, throw if it is missing, and check the branch
 * with validarSucursal before querying. A user counts as branch-restricted everywhere by the same
 * test: a positive intSucursal_Permitida plus at least one List_User_Branches_Entry row.
 * GenerarConsultas stores a chart matrix in session, which informeAsync later converts.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Services;


namespace Solnotra.NorriVo.Informes
{
    public partial class Formularios_Usos : System.Web.UI.Page
    {
        /// <summary>
        /// ListEmpresa accumulates raw option markup; ConfiguradoSuc becomes SI only for
        /// branch-restricted users and stays empty otherwise.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Default day limit, kept as text, and replaced when the gym configuration sets
        /// intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                // Without an employee in session nothing is built, and since a new page instance
                // serves each request, the three fields keep their initial values.
                if (ObjSession != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    var intSucursal_Permitida = ObjSession.intSucursal_Permitida;
                    var cdgimnasio = ObjSession.cdgimnasio;
                    var idUserClosure = ObjSession.IdentificacionUsuario;
                    var hasBranchesConfigured = false;

                    tblConfiguracion auxConfigDias = new tblConfiguracion();
                    ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
                    auxConfigDias = configBll.GetConfiguration(cdgimnasio);

                    if (auxConfigDias != null)
                    {
                        // Only a configured value replaces the default; for example, a limit of 15
                        // makes diasReporte "15".
                        if (auxConfigDias.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = (!auxConfigDias.intLimitNumberDaysReports.HasValue) ? "31" : auxConfigDias.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll objBlHad = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> listByUser = new List<User_Branches_Entry>();
                    // A positive intSucursal_Permitida with no branch-entry rows leaves
                    // hasBranchesConfigured false, so that user falls through to the unrestricted
                    // company list.
                    if (intSucursal_Permitida > 0)
                    {
                        listByUser = objBlHad.List_User_Branches_Entry(cdgimnasio, idUserClosure);
                        if (listByUser.Count > 0)
                        {
                            hasBranchesConfigured = true;
                        }
                    }

                    if (hasBranchesConfigured)
                    {
                        DataTable auxSuc = new DataTable();
                        ConfiguradoSuc = "SI";
                        auxSuc = objBlHad.TablaSucursalIngresoUsuario(cdgimnasio, idUserClosure, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Restricted users start with an empty-valued Seleccione option selected,
                        // so no company is preselected, unlike the Todas option with value 0 built
                        // for unrestricted users.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (auxSuc != null && auxSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < auxSuc.Rows.Count; i++)
                            {
                                string Descripcion = auxSuc.Rows[i]["DESCRIPCION"].ToString();
                                string ID = auxSuc.Rows[i]["ID"].ToString();
                                // Both value and text are HTML-encoded because they are
                                // concatenated straight into markup; a description containing a
                                // quote or angle bracket would otherwise break the option tag.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(ID) + "'>" + HttpUtility.HtmlEncode(Descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll objEmpresaBll = new EmpresasBll();
                        List<gim_empresas> list = objEmpresaBll.ListsRazonSocialGym(ObjSession.cdgimnasio);
                        // ListEmpresa is still empty at this point, so Todas becomes the first
                        // option; each company's option value is its gim_nit.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas item in list)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }                    
                }
            }
        }
        /// <summary>
        /// Maps each branch of the gym to an EKeyValue with the branch name as key and the branch
        /// code as value.
        /// </summary>
        private List<EKeyValue> cargarSucursales(int cdgimnasio)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)Session["Empleado"];
            SucursalesBll obj_Sucursales_Bll = new SucursalesBll();
            List<EKeyValue> lista = new List<EKeyValue>();
            List<gim_sucursales> listaSucursales = obj_Sucursales_Bll.listaSucursalesByGym(cdgimnasio);

            foreach (var item in listaSucursales)
            {
                lista.Add(new EKeyValue { key = item.suc_strNombre, value = item.suc_strCodigo });
            }
            return lista;
        }
        /// <summary>
        /// Reads the result table by position: column 0 supplies both id and label, columns 1 to 4
        /// supply the counts, and all values are kept as strings. The table needs at least five
        /// columns or the indexer throws. For example, a row ("A", 10, 6, 4, 1) becomes id and
        /// label "A", cantidad "10", hombres "6", mujeres "4" and empleados "1".
        /// </summary>
        private List<infChartsJs> consultarDatosInformesGenerico(int cdgimnasio, string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            InformeBll informeBll = new InformeBll();
            List<infChartsJs> lista = new List<infChartsJs>();
            DataTable dt = new DataTable();
            dt = informeBll.GetDatosInforme(informes, cdgimnasio, sucursal, fDesde, fHasta, "");
            foreach (System.Data.DataRow item in dt.Rows)
            {
                lista.Add(new infChartsJs
                {
                    id = item[0].ToString(),
                    label = item[0].ToString(),
                    cantidad = item[1].ToString(),
                    hombres = item[2].ToString(),
                    mujeres = item[3].ToString(),
                    empleados = item[4].ToString()
                });
            }
            return lista;
        }
        /// <summary>
        /// Shape of a detail row returned to client script; the property names match the column
        /// names that listaInformeDetalle reads.
        /// </summary>
        public class Informe
        {
            public string Descripcion { get; set; }
            public string ID { get; set; }
            public string CLIENTE { get; set; }
            public string TELEFONO { get; set; }
            public string TELEFONO_E { get; set; }
            public string DIRECCION { get; set; }
            public string FECHA_I { get; set; }
        }
        /// <summary>
        /// Serializable row returned as JSON by consultarDatosInformesGenericoWS.
        /// </summary>
        [Serializable]
        public class infChartsJs
        {
            public string id { get; set; }
            public string label { get; set; }
            public string cantidad { get; set; }
            public string hombres { get; set; }
            public string mujeres { get; set; }
            public string empleados { get; set; }
        }
        /// <summary>
        /// Reads columns by name, so the detail query must return all seven columns or the indexer
        /// throws ArgumentException; a DBNull cell becomes an empty string through ToString.
        /// </summary>
        private List<Informe> listaInformeDetalle(string informe, int cdgimnasio, int idSucursal, string idComando, DateTime fDesde, DateTime fHasta, string sexo)
        {
            List<Informe> lista = new List<Informe>();
            InformeBll informeBll = new InformeBll();
            DataTable dt = new DataTable();
            dt = informeBll.GetDatosInformeDetalle(informe, cdgimnasio, idSucursal, idComando, fDesde, fHasta, sexo);
            foreach (DataRow item in dt.Rows)
            {
                lista.Add(new Informe
                {
                    Descripcion = item["DESCRIPCION"] == null ? "" : item["DESCRIPCION"].ToString(),
                    ID = item["ID"] == null ? "" : item["ID"].ToString(),
                    CLIENTE = item["CLIENTE"] == null ? "" : item["CLIENTE"].ToString(),
                    TELEFONO = item["TELEFONO"] == null ? "" : item["TELEFONO"].ToString(),
                    TELEFONO_E = item["TELEFONO_E"] == null ? "" : item["TELEFONO_E"].ToString(),
                    DIRECCION = item["DIRECCION"] == null ? "" : item["DIRECCION"].ToString(),
                    FECHA_I = item["FECHA_I"] == null ? "" : item["FECHA_I"].ToString().ToString(),
                });
            }
            return lista;
        }
        /// <summary>
        /// Wrapper holding both gender lists; consultarDatosInformeSexos returns exactly one of
        /// these.
        /// </summary>
        [Serializable]
        public class ListaSexos
        {
            public List<ListaEdades> masculino { get; set; }
            public List<ListaEdades> femenino { get; set; }
        }

        /// <summary>
        /// One row of counts from columns 1 to 13 of the sexes report, kept as strings in column
        /// order.
        /// </summary>
        [Serializable]
        public class ListaEdades
        {
            public string e14 { get; set; }
            public string e15_20 { get; set; }
            public string e21_25 { get; set; }
            public string e26_30 { get; set; }
            public string e31_35 { get; set; }
            public string e36_40 { get; set; }
            public string e41_45 { get; set; }
            public string e46_50 { get; set; }
            public string e51_55 { get; set; }
            public string e56_60 { get; set; }
            public string e61_65 { get; set; }
            public string e66_70 { get; set; }
            public string e70 { get; set; }
        }
        /// <summary>
        /// Splits rows on the trimmed text of column 0: only an exact, case-sensitive MASCULINO
        /// goes to the male list, and any other value, including empty or lower-case text, goes to
        /// the female list. Columns 1 to 13 map in order to e14 through e70, so each row needs 14
        /// columns. For example, " MASCULINO " lands in masculino, while "Masculino" lands in
        /// femenino. An empty table still yields one wrapper holding two empty lists.
        /// </summary>
        private List<ListaSexos> consultarDatosInformeSexos(int cdgimnasio, string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            InformeBll informeBll = new InformeBll();
            List<ListaEdades> Masculino = new List<ListaEdades>();
            List<ListaEdades> Femenino = new List<ListaEdades>();
            List<ListaSexos> sexos = new List<ListaSexos>();
            DataTable dt = new DataTable();
            dt = informeBll.GetDatosInforme(informes, cdgimnasio, sucursal, fDesde, fHasta, "");
            foreach (System.Data.DataRow item in dt.Rows)
            {
                string sexo = item[0].ToString().Trim();
                if (sexo == "MASCULINO")
                {
                    Masculino.Add(new ListaEdades
                    {
                        e14 = item[1].ToString(),
                        e15_20 = item[2].ToString(),
                        e21_25 = item[3].ToString(),
                        e26_30 = item[4].ToString(),
                        e31_35 = item[5].ToString(),
                        e36_40 = item[6].ToString(),
                        e41_45 = item[7].ToString(),
                        e46_50 = item[8].ToString(),
                        e51_55 = item[9].ToString(),
                        e56_60 = item[10].ToString(),
                        e61_65 = item[11].ToString(),
                        e66_70 = item[12].ToString(),
                        e70 = item[13].ToString(),
                    });
                }
                else
                {
                    Femenino.Add(new ListaEdades
                    {
                        e14 = item[1].ToString(),
                        e15_20 = item[2].ToString(),
                        e21_25 = item[3].ToString(),
                        e26_30 = item[4].ToString(),
                        e31_35 = item[5].ToString(),
                        e36_40 = item[6].ToString(),
                        e41_45 = item[7].ToString(),
                        e46_50 = item[8].ToString(),
                        e51_55 = item[9].ToString(),
                        e56_60 = item[10].ToString(),
                        e61_65 = item[11].ToString(),
                        e66_70 = item[12].ToString(),
                        e70 = item[13].ToString(),
                    });
                }
            }

            sexos.Add(new ListaSexos
            {
                masculino = Masculino,
                femenino = Femenino
            });

            return sexos;
        }
        /// <summary>
        /// Session-backed under Usos.matrizDataTable; reads return null and writes are dropped when
        /// there is no HTTP context or session.
        /// </summary>
        public static string[,] matrizDataTable
        {
            get
            {
                HttpContext contexto = HttpContext.Current;
                return (contexto == null || contexto.Session == null) ? null : contexto.Session["Usos.matrizDataTable"] as string[,];
            }
            set
            {
                HttpContext contexto = HttpContext.Current;
                if (contexto != null && contexto.Session != null) contexto.Session["Usos.matrizDataTable"] = value;
            }
        }
        /// <summary>
        /// Users limited to some branches may only ask for one of the branches CargarSucursales lists for them; 0 (all) is none of them.
        /// </summary>
        private static void validarSucursal(ObjSession sessionObject, int sucursal)
        {
            // Short-circuits for unrestricted users, so CargarSucursales is called only for
            // restricted ones; it is passed an empty nit, and its Value strings are compared with
            // sucursal.ToString(). If the allowed values are "3" and "7", a request for branch 5
            // throws SucursalNoPermitida before any query runs.
            if (sessionObject.intSucursal_Permitida > 0 && new SucursalesIngresoUsrBll(sessionObject.cdgimnasio).List_User_Branches_Entry(sessionObject.cdgimnasio, sessionObject.IdentificacionUsuario).Count > 0
                && !CargarSucursales("").Any(s => s.Value == sucursal.ToString()))
                throw new Exception("SucursalNoPermitida");
        }
        /// <summary>
        /// Converts whatever GenerarConsultas last stored in this session; after a failed
        /// GenerarConsultas that value is null.
        /// </summary>
        [WebMethod]
        public static Object[] informeAsync()
        {
            GoogleChartsClass graficoHelper = new GoogleChartsClass();
            Object[] json = graficoHelper.devolverJsonAConvertir(matrizDataTable);
            return json;
        }
        [WebMethod]
        public static bool GenerarConsultas(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            bool generar = false;
            // Cleared first so that a failure below leaves no matrix from an earlier report for
            // informeAsync to return.
            matrizDataTable = null;
            ObjSession ObjSession = new ObjSession();
            GoogleChartsClass graficoHelper = new GoogleChartsClass();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing session or a disallowed branch reaches the client as an exception, while
            // any failure inside cargarDatos only turns into a false result.
            if (ObjSession == null) throw new Exception("SesionMuerta");
            validarSucursal(ObjSession, sucursal);

            try
            {
                matrizDataTable = graficoHelper.cargarDatos(informes, Convert.ToInt32(sucursal), ObjSession.cdgimnasio, fDesde, fHasta, "");
                generar = true;
            }
            catch
            {
                // The exception is discarded, so the caller learns only that generation failed,
                // not why.
                generar = false;
            }
            return generar;
        }
        [WebMethod]
        public static List<EKeyValue> cargarSucursalesWS()
        {
            ObjSession ObjSession = new ObjSession();
            // A plain page instance is created only to reach the private instance helpers; it
            // never goes through the page life cycle.
            Formularios_Usos usos = new Formularios_Usos();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("SesionMuerta");
            // Lists every branch that listaSucursalesByGym returns for the gym, without the
            // per-user filtering that CargarSucursales applies.
            return usos.cargarSucursales(ObjSession.cdgimnasio);
        }
        [WebMethod]
        public static List<infChartsJs> consultarDatosInformesGenericoWS(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            ObjSession ObjSession = new ObjSession();
            Formularios_Usos usos = new Formularios_Usos();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("SesionMuerta");
            validarSucursal(ObjSession, sucursal);
            // Runs after validarSucursal, so a restricted user reaches InformeBll only with an
            // allowed branch.
            return usos.consultarDatosInformesGenerico(ObjSession.cdgimnasio, informes, sucursal, fDesde, fHasta);
        }
        [WebMethod]
        public static List<Informe> cargarInformeDetalleWS(string informes, string idComando, int sucursal, DateTime fDesde, DateTime fHasta, string sexo)
        {
            ObjSession ObjSession = new ObjSession();
            Formularios_Usos usos = new Formularios_Usos();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("SesionMuerta");
            validarSucursal(ObjSession, sucursal);
            return usos.listaInformeDetalle(informes, ObjSession.cdgimnasio, sucursal, idComando, fDesde, fHasta, sexo);
        }
        [WebMethod]
        public static List<ListaSexos> consultarDatosInformeSexosWS(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            ObjSession ObjSession = new ObjSession();
            Formularios_Usos usos = new Formularios_Usos();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSession == null) throw new Exception("SesionMuerta");
            validarSucursal(ObjSession, sucursal);
            return usos.consultarDatosInformeSexos(ObjSession.cdgimnasio,informes, sucursal, fDesde, fHasta);
        }
        /// <summary>
        /// Returns the branches for a company nit, sorted by Description. This method throws
        /// DeadSession while the other methods throw SesionMuerta, so client code that matches on
        /// the message must handle both.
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

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> ListSelect = new List<DropDownInfoEntityString>();
            DataTable dtSucursales = new DataTable("dtSuc");
            var intSucursal_Permitida = ObjSession.intSucursal_Permitida;
            var cdgimnasio = ObjSession.cdgimnasio;
            var idUserClosure = ObjSession.IdentificacionUsuario;
            var hasBranchesConfigured = false;

            SucursalesIngresoUsrBll objBlHad = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listByUser = new List<User_Branches_Entry>();
            if (intSucursal_Permitida > 0)
            {
                listByUser = objBlHad.List_User_Branches_Entry(cdgimnasio, idUserClosure);
                if (listByUser.Count > 0)
                {
                    hasBranchesConfigured = true;
                }
            }

            if (hasBranchesConfigured)
            {
                // Restricted users get only their own branch-entry rows, filtered by the trimmed
                // nit; nit must not be null on this path because Trim is called on it.
                dtSucursales = objBlHad.TablaSucursalIngresoUsuario(cdgimnasio, idUserClosure, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSucursales != null && dtSucursales.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSucursales.Rows.Count; i++)
                    {
                        DropDownInfoEntityString objDrop = new DropDownInfoEntityString();
                        objDrop.Description = dtSucursales.Rows[i]["DESCRIPCION"].ToString();
                        objDrop.Value = dtSucursales.Rows[i]["ID"].ToString();

                        lista.Add(objDrop);
                    }
                }

                // Both paths sort by Description, so the client receives an alphabetical list
                // whatever order the source returns.
                ListSelect = lista.OrderBy(o => o.Description).ToList();
            }
            else
            {
                var unitSucursalBll = new SucursalesBll();
                // Unrestricted users get every branch that GetDropDownListInfoNit returns for the
                // gym and nit.
                lista = unitSucursalBll.GetDropDownListInfoNit(ObjSession.cdgimnasio, nit);
                ListSelect = lista.OrderBy(o => o.Description).ToList();
            }            
            return ListSelect;
        }
    }
}
