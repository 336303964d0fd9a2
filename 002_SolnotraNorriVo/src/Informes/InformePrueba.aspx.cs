/*
 * Serves a report page whose browser script calls static web methods. Page_Load fills option
 * markup for a company or branch selector and sets a report-day limit. The web methods return
 * branch lists, chart points, age-by-sex tables and detail rows read through InformeBll. Every web
 * method needs an ObjSession under Session["Empleado"], and each one that takes a branch first
 * checks it with validarSucursal, whose allowed set comes from CargarSucursales. GenerarConsultas
 * must run before informeAsync, because it stores the chart matrix in Session["matrizDataTable"]
 * and informeAsync only reads that entry back.
 */
namespace Solnotra.NorriVo.Informes
{
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Entidades;
    using global::NorriVo.Core.Helpers;
    using global::NorriVo.Core.Session;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Clase de prueba de informes con librerias JS
    /// </summary>
    public class Formularios_InformePrueba : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblMensaje;

        /// <summary>
        /// One detail row of a report, filled by listaInformeDetalle from result columns of the
        /// same names; every value is kept as text, including FECHA_I.
        /// </summary>
        public class Informe
        {
            public string Descripcion
            {
                get;
                set;
            }

            public string ID
            {
                get;
                set;
            }

            public string CLIENTE
            {
                get;
                set;
            }

            public string TELEFONO
            {
                get;
                set;
            }

            public string TELEFONO_E
            {
                get;
                set;
            }

            public string DIRECCION
            {
                get;
                set;
            }

            public string FECHA_I
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Option markup for the company or branch selector. It is built only in Page_Load, on a
        /// first, non-postback request that has a session; otherwise it stays empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch entries configured, and in that case
        /// ListEmpresa lists branches instead of companies.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text. It stays "31" unless the gym configuration has a value in
        /// intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        /// <summary>
        /// Matriz para envio de informacion
        /// </summary>
        public static string[,] matrizDataTable;

        /// <summary>
        /// Clase para manejo de los datos de las graficas
        /// </summary>
        [Serializable]
        public class infChartsJs
        {
            /// <summary>
            /// Id del elemento consultado
            /// </summary>
            public string id
            {
                get;
                set;
            }

            /// <summary>
            /// Label del elemento consultado
            /// </summary>
            public string label
            {
                get;
                set;
            }

            /// <summary>
            /// Cantidad del elemento consultado
            /// </summary>
            public string cantidad
            {
                get;
                set;
            }
        }

        /// <summary>
        /// ListaSexos groups the age buckets built by consultarDatosInformeSexos into one list per
        /// sex; that method always returns a single instance of it.
        /// </summary>
        [Serializable]
        public class ListaSexos
        {
            /// <summary>
            /// Holds the rows whose first column reads MASCULINO, in any letter case; every other
            /// row goes to femenino.
            /// </summary>
            public List<ListaEdades> masculino { get; set; }
            public List<ListaEdades> femenino { get; set; }
        }
        /// <summary>
        /// Clase para manejo de los rangos de edades
        /// </summary>
        [Serializable]
        public class ListaEdades
        {
            /// <summary>
            /// Edades de los diferentes rangos de informes
            /// </summary>
            public string e14
            {
                get;
                set;
            }

            /// <summary>
            /// Each age bucket holds the text of one result column: e14 comes from column 1, e15_20
            /// from column 2, and so on up to e70 from column 13.
            /// </summary>
            public string e15_20
            {
                get;
                set;
            }

            public string e21_25
            {
                get;
                set;
            }

            public string e26_30
            {
                get;
                set;
            }

            public string e31_35
            {
                get;
                set;
            }

            public string e36_40
            {
                get;
                set;
            }

            public string e41_45
            {
                get;
                set;
            }

            public string e46_50
            {
                get;
                set;
            }

            public string e51_55
            {
                get;
                set;
            }

            public string e56_60
            {
                get;
                set;
            }

            public string e61_65
            {
                get;
                set;
            }

            public string e66_70
            {
                get;
                set;
            }

            public string e70
            {
                get;
                set;
            }
        }

        /// <summary>
        /// On the first load only, reads the employee session, takes the report day limit from the
        /// gym configuration, and builds ListEmpresa as either a branch list or a company list.
        /// Postbacks and requests without a session leave all three public strings at their
        /// defaults.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The new instance is replaced at once by the session value. When no employee is
            // stored the cast yields null, and all the work below is skipped.
            ObjSession sessionObject = new ObjSession();
            sessionObject = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (sessionObject != null)
                {
                    //Obtenemos las sucursales a mostrar en la pagina
                    DataTable dtSucursales = new DataTable("dtSuc");

                    var UserId = sessionObject.intSucursal_Permitida;
                    int gymId = sessionObject.cdgimnasio;
                    string Id_user = sessionObject.IdentificacionUsuario;
                    bool ConfiguradoSucursalesAccceso = false;
                    tblConfiguracion confg = new tblConfiguracion();

                    ConfiguracionBll confBll = new ConfiguracionBll(gymId);
                    confg = confBll.GetConfiguration(gymId);
                    // Without a configuration, or when its day limit is null, diasReporte keeps
                    // its default of "31".
                    if (confg != null)
                    {
                        if (confg.intLimitNumberDaysReports != null)
                        {
                            diasReporte = confg.intLimitNumberDaysReports == null ? "31" : confg.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll sucursalesIngresoUsr = new SucursalesIngresoUsrBll(gymId);
                    var l_BranchesEntry = new List<User_Branches_Entry>();
                    // Branch entries are looked up only when intSucursal_Permitida is positive.
                    // With zero or less, or with no entries, the user gets the company list.
                    if (UserId > 0)
                    {
                        l_BranchesEntry = sucursalesIngresoUsr.List_User_Branches_Entry(gymId, Id_user);
                        if (l_BranchesEntry.Count > 0)
                        {
                            ConfiguradoSucursalesAccceso = true;
                        }
                    }
                    if (ConfiguradoSucursalesAccceso)
                    {
                        ConfiguradoSuc = "SI";
                        dtSucursales = sucursalesIngresoUsr.TablaSucursalIngresoUsuario(gymId, Id_user, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Restricted users start with an empty-valued "Seleccione" option
                        // selected, so no branch is chosen by default.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSucursales != null && dtSucursales.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSucursales.Rows.Count; i++)
                            {
                                // Both the text and the value are HTML-encoded before being joined
                                // into the markup. For example, ID 7 with DESCRIPCION "Centro"
                                // gives <option value='7'>Centro</option>.
                                string tag = System.Web.HttpUtility.HtmlEncode(dtSucursales.Rows[i]["DESCRIPCION"].ToString());
                                string value = dtSucursales.Rows[i]["ID"].ToString();
                                ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(value) + "'>" + tag + "</option>";
                            }
                        }
                    }
                    else
                    {
                        //Se consulta la tabla de empresas
                        EmpresasBll EmpreBLL = new EmpresasBll();
                        List<gim_empresas> lstempresas = EmpreBLL.ListsRazonSocialGym(sessionObject.cdgimnasio);
                        // Unrestricted users first get a "Todas" option with value 0, selected by
                        // default, followed by one option per company keyed by its NIT.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas itemEmpre in lstempresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + System.Web.HttpUtility.HtmlEncode(itemEmpre.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(itemEmpre.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        #region Metodos privados

        /// <summary>
        /// Maps every branch of the gym to a key/value pair, with the branch name as key and the
        /// branch code as value. No per-user filtering is applied, and an empty branch list gives
        /// an empty result.
        /// </summary>
        private List<EKeyValue> cargarSucursales(int cdgimnasio)
        {
            ObjSession sessionObject = new ObjSession();
            sessionObject = (ObjSession)Session["Empleado"];
            SucursalesBll sucursalesBLL = new SucursalesBll();
            List<EKeyValue> tmp = new List<EKeyValue>();

            List<gim_sucursales> lstSucursales = sucursalesBLL.listaSucursalesByGym(cdgimnasio);
            foreach (gim_sucursales sucursal in lstSucursales)
            {
                tmp.Add(new EKeyValue()
                {
                    key = sucursal.suc_strNombre,
                    value = sucursal.suc_strCodigo
                });
            }


            return tmp;
        }

        /// <summary>
        /// Turns a two-column report result into chart points: column 0 becomes both id and label,
        /// and column 1 becomes the count, all as text. Rows keep the order in which the data layer
        /// returned them. A result with fewer than two columns makes the row indexer throw.
        /// </summary>
        private List<infChartsJs> consultarDatosInformesGenerico(int cdgimnasio, string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {


            InformeBll bllInformes = new InformeBll();
            List<infChartsJs> lst = new List<infChartsJs>();
            DataTable dt = new DataTable();

            dt = bllInformes.GetDatosInforme(informes, cdgimnasio, sucursal, fDesde, fHasta, "");

            foreach (DataRow row in dt.Rows)
            {
                lst.Add(new infChartsJs()
                {
                    id = row[0].ToString(),
                    label = row[0].ToString(),
                    cantidad = row[1].ToString()
                });
            }
            return lst;
        }

        /// <summary>
        /// Reads the detail rows for one report, one chart entry given by idComando, and the sex
        /// filter, then maps seven named columns into Informe. Each of those columns must exist in
        /// the result, or the DataRow indexer throws.
        /// </summary>
        private List<Informe> listaInformeDetalle(string informe, int cdgimnasio, int idSucursal, string idComando, DateTime fDesde, DateTime fHasta, string sexo)
        {
            List<Informe> listaResultados = new List<Informe>();
            InformeBll bllInformes = new InformeBll();
            DataTable dt = new DataTable();
            dt = bllInformes.GetDatosInformeDetalle(informe, cdgimnasio, idSucursal, idComando, fDesde, fHasta, sexo);

            foreach (DataRow row in dt.Rows)
            {
                listaResultados.Add(new Informe()
                {
                    Descripcion = row["DESCRIPCION"] == null ? "" : row["DESCRIPCION"].ToString(),
                    ID = row["ID"] == null ? "" : row["ID"].ToString(),
                    CLIENTE = row["CLIENTE"] == null ? "" : row["CLIENTE"].ToString(),
                    TELEFONO = row["TELEFONO"] == null ? "" : row["TELEFONO"].ToString(),
                    TELEFONO_E = row["TELEFONO_E"] == null ? "" : row["TELEFONO_E"].ToString(),
                    DIRECCION = row["DIRECCION"] == null ? "" : row["DIRECCION"].ToString(),
                    FECHA_I = row["FECHA_I"] == null ? "" : row["FECHA_I"].ToString().ToString(),
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Builds the age-by-sex table for one report. In each row, column 0 names the sex and
        /// columns 1 to 13 hold the thirteen age buckets, so the result needs at least fourteen
        /// columns.
        /// </summary>
        private List<ListaSexos> consultarDatosInformeSexos(int cdgimnasio, string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            InformeBll bllInformes = new InformeBll();
            List<ListaEdades> masculino = new List<ListaEdades>();
            List<ListaEdades> femenino = new List<ListaEdades>();
            List<ListaSexos> dataFinal = new List<ListaSexos>();
            DataTable dt = new DataTable();

            dt = bllInformes.GetDatosInforme(informes, cdgimnasio, sucursal, fDesde, fHasta, "");
            foreach (DataRow row in dt.Rows)
            {
                var sexo = row[0].ToString().Trim();
                // The value is trimmed and upper-cased before the comparison, so " masculino "
                // matches. Any other value, including an empty one, lands in femenino.
                if (sexo.ToUpper() == "MASCULINO")
                {
                    masculino.Add(new ListaEdades()
                    {
                        e14 = row[1].ToString(),
                        e15_20 = row[2].ToString(),
                        e21_25 = row[3].ToString(),
                        e26_30 = row[4].ToString(),
                        e31_35 = row[5].ToString(),
                        e36_40 = row[6].ToString(),
                        e41_45 = row[7].ToString(),
                        e46_50 = row[8].ToString(),
                        e51_55 = row[9].ToString(),
                        e56_60 = row[10].ToString(),
                        e61_65 = row[11].ToString(),
                        e66_70 = row[12].ToString(),
                        e70 = row[13].ToString()
                    });
                }
                else
                {
                    femenino.Add(new ListaEdades()
                    {
                        e14 = row[1].ToString(),
                        e15_20 = row[2].ToString(),
                        e21_25 = row[3].ToString(),
                        e26_30 = row[4].ToString(),
                        e31_35 = row[5].ToString(),
                        e36_40 = row[6].ToString(),
                        e41_45 = row[7].ToString(),
                        e46_50 = row[8].ToString(),
                        e51_55 = row[9].ToString(),
                        e56_60 = row[10].ToString(),
                        e61_65 = row[11].ToString(),
                        e66_70 = row[12].ToString(),
                        e70 = row[13].ToString()
                    });
                }

            }

            // Both lists go into one wrapper, so the result always has exactly one element, even
            // when the query returns no rows.
            dataFinal.Add(new ListaSexos
            {
                masculino = masculino,
                femenino = femenino

            });

            return dataFinal;
        }

        #endregion Metodos privados

        #region Llamados del Servidor

        /// <summary>
        /// Users limited to some branches may only ask for one of the branches CargarSucursales lists for them; 0 (all) is none of them.
        /// </summary>
        private static void validarSucursal(ObjSession sessionObject, int sucursal)
        {
            // The branch-entry lookup runs only for users with a positive intSucursal_Permitida.
            // When such a user also has entries, the requested number is compared as text with the
            // Value of each branch that CargarSucursales returns for an empty NIT; for example,
            // sucursal 12 must match a Value of "12". A miss throws SucursalNoPermitida, and the
            // web methods let it reach the caller.
            if (sessionObject.intSucursal_Permitida > 0 && new SucursalesIngresoUsrBll(sessionObject.cdgimnasio).List_User_Branches_Entry(sessionObject.cdgimnasio, sessionObject.IdentificacionUsuario).Count > 0
                && !CargarSucursales("").Any(s => s.Value == sucursal.ToString()))
                throw new Exception("SucursalNoPermitida");
        }

        /// <summary>
        /// Returns the chart data built from the matrix that GenerarConsultas left in the session.
        /// If there is no session, or no matrix was stored, or the last load failed, a null matrix
        /// is passed on to devolverJsonAConvertir.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static object[] informeAsync()
        {
            GoogleChartsClass clsGoogle = new GoogleChartsClass();
            System.Web.SessionState.HttpSessionState sesion = System.Web.HttpContext.Current.Session;
            string[,] matriz = sesion == null ? null : sesion["matrizDataTable"] as string[,];
            object[] datosRetorno = clsGoogle.devolverJsonAConvertir(matriz);

            return datosRetorno;
        }

        [System.Web.Services.WebMethod]
        public static bool GenerarConsultas(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            bool bResultado = false;
            // The previous matrix is cleared first, so a failed load leaves null behind instead of
            // the result of an earlier query.
            System.Web.HttpContext.Current.Session["matrizDataTable"] = null;

            ObjSession sessionObject = new ObjSession();
            GoogleChartsClass clsGoogle = new GoogleChartsClass();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sessionObject == null) throw new Exception("SesionMuerta");
            // Branch validation runs outside the try block. A disallowed branch therefore surfaces
            // as an exception, while any failure inside cargarDatos is only reported as a false
            // return value.
            validarSucursal(sessionObject, sucursal);

            try
            {
                System.Web.HttpContext.Current.Session["matrizDataTable"] = clsGoogle.cargarDatos(informes, Convert.ToInt32(sucursal), sessionObject.cdgimnasio, fDesde, fHasta,"");
                bResultado = true;
            }
            catch
            {
                bResultado = false;
            }

            return bResultado;
        }

        /// <summary>
        /// A page instance is created only to reach the private instance method. The result holds
        /// every branch of the session's gym, without the per-user filter that CargarSucursales
        /// applies.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> cargarSucursalesWS()
        {
            ObjSession sessionObject = new ObjSession();
            Formularios_InformePrueba objForm = new Formularios_InformePrueba();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sessionObject == null) throw new Exception("SesionMuerta");

            return objForm.cargarSucursales(sessionObject.cdgimnasio);
        }

        /// <summary>
        /// Checks the session and the requested branch, then returns chart points for the gym
        /// stored in the session; the caller never supplies the gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<infChartsJs> consultarDatosInformesGenericoWS(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            ObjSession sessionObject = new ObjSession();
            Formularios_InformePrueba objForm = new Formularios_InformePrueba();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sessionObject == null) throw new Exception("SesionMuerta");
            validarSucursal(sessionObject, sucursal);

            return objForm.consultarDatosInformesGenerico(sessionObject.cdgimnasio, informes, sucursal, fDesde, fHasta);
        }

        /// <summary>
        /// Applies the same session and branch checks as the other report methods. idComando and
        /// sexo are passed through unchanged to select the detail rows.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Informe> cargarInformeDetalleWS(string informes, string idComando, int sucursal, DateTime fDesde, DateTime fHasta, string sexo)
        {
            ObjSession sessionObject = new ObjSession();
            Formularios_InformePrueba objForm = new Formularios_InformePrueba();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sessionObject == null)
                throw new Exception("SesionMuerta");
            validarSucursal(sessionObject, sucursal);

            return objForm.listaInformeDetalle(informes, sessionObject.cdgimnasio, sucursal, idComando, fDesde, fHasta, sexo);
        }

        /// <summary>
        /// Applies the same checks, then returns the single-element age-by-sex wrapper built by
        /// consultarDatosInformeSexos.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ListaSexos> consultarDatosInformeSexosWS(string informes, int sucursal, DateTime fDesde, DateTime fHasta)
        {
            ObjSession sessionObject = new ObjSession();
            Formularios_InformePrueba objForm = new Formularios_InformePrueba();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sessionObject == null) throw new Exception("SesionMuerta");
            validarSucursal(sessionObject, sucursal);

            return objForm.consultarDatosInformeSexos(sessionObject.cdgimnasio, informes, sucursal, fDesde, fHasta);
        }

        /// <summary>
        /// Lists the branches for a company NIT, sorted by description. When no employee is in the
        /// session it throws DeadSession, unlike the SesionMuerta message used by the other
        /// methods. validarSucursal calls it with an empty NIT to get the allowed set.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession sessionObject = new ObjSession();
            sessionObject = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionObject == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> listDrwSucursales = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listDrwSucFind = new List<DropDownInfoEntityString>();

            DataTable dtSucursales = new DataTable("dtSuc");

            var UserId = sessionObject.intSucursal_Permitida;
            int gymId = sessionObject.cdgimnasio;
            string Id_user = sessionObject.IdentificacionUsuario;
            bool ConfiguradoSucursalesAccceso = false;

            SucursalesIngresoUsrBll sucursalesIngresoUsr = new SucursalesIngresoUsrBll(gymId);
            var l_BranchesEntry = new List<User_Branches_Entry>();
            // Uses the same restriction test as Page_Load: the presence of branch entries decides
            // whether the per-user table is used.
            if (UserId > 0)
            {
                l_BranchesEntry = sucursalesIngresoUsr.List_User_Branches_Entry(gymId, Id_user);
                if (l_BranchesEntry.Count > 0)
                {
                    ConfiguradoSucursalesAccceso = true;
                }
            }
            if (ConfiguradoSucursalesAccceso)
            {
                // The NIT is trimmed on this path, so nit must not be null here. The unrestricted
                // path passes it to GetDropDownListInfoNit untrimmed.
                dtSucursales = sucursalesIngresoUsr.TablaSucursalIngresoUsuario(gymId, Id_user, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSucursales != null && dtSucursales.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSucursales.Rows.Count; i++)
                    {
                        DropDownInfoEntityString item = new DropDownInfoEntityString();
                        item.Description = dtSucursales.Rows[i]["DESCRIPCION"].ToString();
                        item.Value = dtSucursales.Rows[i]["ID"].ToString();
                        listDrwSucursales.Add(item);
                    }
                }
                // Both paths sort by Description in ascending order before returning, and an empty
                // table yields an empty list.
                listDrwSucFind = (from o in listDrwSucursales
                                  orderby o.Description
                                  select o).ToList();
            }
            else
            {
                SucursalesBll Sucbll = new SucursalesBll();
                listDrwSucursales = Sucbll.GetDropDownListInfoNit(sessionObject.cdgimnasio, nit);
                listDrwSucFind = (from o in listDrwSucursales
                                  orderby o.Description
                                  select o).ToList();
            }

            return listDrwSucFind;
        }

        #endregion Llamados del Servidor
    }
}
