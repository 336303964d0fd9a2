/*
 * Backs a KPI report page for members, companies and branches, with one setup pass and a set of
 * static web methods. On the first request, Page_Load reads the "Empleado" session object and
 * builds HTML option lists of companies and billing periods. The client then calls
 * CargarSucursales to get branches for a chosen company, and the Cargar* web methods to get report
 * sections. Each web method rebuilds its context from the same session object, checks branch
 * access through ValidarSucursalPermitida, and splits "month_year" period strings. It copies the
 * DataSet tables from InformeBll into the nested DTO classes, and only the properties it sets
 * carry data in the result.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes.InformesKPIs
{
    public partial class InformesKPIsModulo : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the company selector, built on the first request. It stays ""
        /// when there is no session. Otherwise it always starts with a value '0' option, labelled
        /// "Seleccione" for branch-restricted users and "Todas" for everyone else.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// HTML option markup for the billing period selector. Each option value has the form
        /// "MES_ANIO", which the web methods later split on '_'. It holds the single "No se
        /// encontraron registros" option when the period table is null or empty.
        /// </summary>
        public string ListPeriodoFact = "";
        /// <summary>
        /// Set to "SI" only when the session user is branch-restricted and has at least one entry
        /// in the user-branch list. In every other case it stays "".
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for reports, kept as text. It defaults to "31" and is replaced by the
        /// configured value whenever the configuration has one.
        /// </summary>
        public string diasReporte = "31";
        /// <summary>
        /// Branch id of the session user as text. It remains "0" when there is no session or on
        /// postbacks.
        /// </summary>
        public string idSucursalAct = "0";
        /// <summary>
        /// Company value taken from nitEmpresaSucursal in the session. It remains "0" when there is
        /// no session or on postbacks.
        /// </summary>
        public string idEmpresaAct = "0";
        /// <summary>
        /// Fills the public fields only on the first GET and only with a live session. Postbacks
        /// and requests without a session leave every field at its declared default.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Session
            ObjSession variablesGlobalSession = new ObjSession();
            // The session slot is cast directly. It yields null when the key is absent, and any
            // other stored type would throw InvalidCastException here, before the IsPostBack
            // check.
            variablesGlobalSession = (ObjSession)Session["Empleado"];
            #endregion
            if (!IsPostBack)
            {
                // Without a session nothing is loaded and no error is raised. The page then
                // renders with empty option lists and the default ids.
                if (variablesGlobalSession != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    int intSucursalPermitida = variablesGlobalSession.intSucursal_Permitida;
                    int cdgimnasio = variablesGlobalSession.cdgimnasio;
                    string idUsuario = variablesGlobalSession.IdentificacionUsuario;
                    // Becomes true only when both conditions below hold: a positive
                    // intSucursal_Permitida and a non-empty user-branch list.
                    bool configSucursal = false;
                    
                    idSucursalAct = variablesGlobalSession.IdSucursal.ToString();
                    idEmpresaAct = variablesGlobalSession.nitEmpresaSucursal.ToString();

                    tblConfiguracion dConfig = new tblConfiguracion();
                    ConfiguracionBll configBll = new ConfiguracionBll(cdgimnasio);
                    // Loads the configuration for the session's cdgimnasio, which is also passed
                    // to the constructor. A null result keeps diasReporte at "31".
                    dConfig = configBll.GetConfiguration(cdgimnasio);
                    if (dConfig != null) {
                        // The outer null check means the configured value is always the one used
                        // once it exists. For example, a configured limit of 60 makes diasReporte
                        // "60".
                        if (dConfig.intLimitNumberDaysReports != null)
                        {
                            diasReporte = dConfig.intLimitNumberDaysReports == null ? "31" : dConfig.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll SucursalesIngresoBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> sucursalesI = new List<User_Branches_Entry>();
                    // The per-user branch list is only queried when intSucursal_Permitida is
                    // positive. A zero or negative value treats the user as unrestricted without a
                    // lookup.
                    if (intSucursalPermitida > 0)
                    {
                        sucursalesI = SucursalesIngresoBll.List_User_Branches_Entry(cdgimnasio, idUsuario);
                        if (sucursalesI.Count > 0)
                        {
                            configSucursal = true;
                        }
                    }
                    if (configSucursal)
                    {
                        ConfiguradoSuc = "SI";
                        // For restricted users the company list comes from the user-branch table
                        // through the "EmpresaSucursal" mode. The empty filter and zero flags ask
                        // for all of that user's companies, and the rows must carry ID and
                        // DESCRIPCION columns.
                        dtSuc = SucursalesIngresoBll.TablaSucursalIngresoUsuario(cdgimnasio, idUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Restricted users get a neutral "Seleccione" placeholder with value 0.
                        // CargarSucursales treats value "0" as the all-branches case.
                        ListEmpresa = "<option value='0' selected='selected'>Seleccione</option>";
                        if (dtSuc != null)
                        {
                            if (dtSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSuc.Rows.Count; i++)
                                {
                                    string descripcion = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string valor = dtSuc.Rows[i]["ID"].ToString();
                                    // ID and DESCRIPCION are HTML-encoded before being
                                    // concatenated into the option markup. A description
                                    // containing '<' or a quote therefore cannot break the
                                    // attribute or element.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(valor) + "'>" + HttpUtility.HtmlEncode(descripcion) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll empresaBll = new EmpresasBll();
                        // Unrestricted users see every company of the gym. Each company's gim_nit
                        // becomes the option value that CargarSucursales and the report methods
                        // receive as nit or strNit.
                        List<gim_empresas> _empresas = empresaBll.ListsRazonSocialGym(variablesGlobalSession.cdgimnasio);
                        // ListEmpresa is still "" here, so appending yields exactly the "Todas"
                        // option with value 0 followed by the encoded companies.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var empresa in _empresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(empresa.gim_nit) + "'>" + HttpUtility.HtmlEncode(empresa.gim_razon_social) + "</option>";
                        }
                    }



                    PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
                    DataTable _dataTablePeriodoFacts = new DataTable("tblFactPeriodo");
                    // Period rows must provide MES, strMES and ANIO columns. The result replaces
                    // the empty table created on the line above.
                    _dataTablePeriodoFacts = planesUsuarioBll.getTablaPeriodoGymFacturas(cdgimnasio);
                    // The placeholder is only kept when no period rows come back. When rows exist
                    // it is cleared and replaced by one option per row.
                    ListPeriodoFact = "<option value='0' selected='selected'>No se encontraron registros</option>";


                    if (_dataTablePeriodoFacts != null)
                    {
                        if (_dataTablePeriodoFacts.Rows.Count > 0)
                        {
                            // Cleared so that the placeholder option does not precede real
                            // periods. Note that no period is marked as selected after this.
                            ListPeriodoFact = "";
                            for (int j = 0; j < _dataTablePeriodoFacts.Rows.Count; j++)
                            {
                                string descripcion = _dataTablePeriodoFacts.Rows[j]["strMES"].ToString() + " " + _dataTablePeriodoFacts.Rows[j]["ANIO"].ToString();
                                // The value joins month and year with '_'. For MES 3 it becomes
                                // "3_" followed by the year, and the web methods read index 0 as
                                // the month and index 1 as the year.
                                string valor = _dataTablePeriodoFacts.Rows[j]["MES"].ToString() + "_" + _dataTablePeriodoFacts.Rows[j]["ANIO"].ToString();
                                ListPeriodoFact = ListPeriodoFact + "<option value='" + valor + "'>" + descripcion + "</option>";
                            }
                        }
                    }



                }



            }
        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga las sucursales asociadas a la razon social
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            #region SessionSolnotra 
            ObjSession variablesGlobalSession = new ObjSession();
            // Web methods have no page instance, so the session is read from HttpContext.Current.
            // This requires the method to run with session state available.
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                // A missing session raises the literal "DeadSession" message to the caller instead
                // of returning an empty list. Every web method in the page follows this
                // convention.
                throw new Exception("DeadSession");
            }
            #endregion

            List<DropDownInfoEntityString> listDropDownInfoEntity = new List<DropDownInfoEntityString>();


            List<DropDownInfoEntityString> branchesOrdended = new List<DropDownInfoEntityString>();


            DataTable dtSuc = new DataTable("dtSuc");
            int intSucursalPermitida = variablesGlobalSession.intSucursal_Permitida;
            int cdgimnasio = variablesGlobalSession.cdgimnasio;
            string idUsuario = variablesGlobalSession.IdentificacionUsuario;
            bool configSucursal = false;
            SucursalesIngresoUsrBll SucursalesIngresoBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> sucursalesI = new List<User_Branches_Entry>();
            // The restriction check repeats Page_Load's logic, so the branch list and the company
            // list agree on who counts as restricted.
            if (intSucursalPermitida > 0)
            {
                sucursalesI = SucursalesIngresoBll.List_User_Branches_Entry(cdgimnasio, idUsuario);
                if (sucursalesI.Count > 0)
                {
                    configSucursal = true;
                }
            }




            // "0" is the value of the placeholder or "Todas" option, and it skips any per-company
            // filtering. The comparison is exact, so " 0" with a space would be treated as a real
            // company value.
            if (nit != "0")
            {


                // A restricted user choosing "0" still reaches the else branch below, which lists
                // all gym branches including inactives. The restriction is only applied when a
                // specific company is chosen.
                if (configSucursal)
                {
                    // The "SucursalesIngreso" mode with the trimmed nit limits rows to branches
                    // this user may enter for that company. ID and DESCRIPCION become the Value
                    // and Description of each item.
                    dtSuc = SucursalesIngresoBll.TablaSucursalIngresoUsuario(cdgimnasio, idUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                    if (dtSuc != null)
                    {
                        if (dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                DropDownInfoEntityString item = new DropDownInfoEntityString();
                                item.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                item.Value = dtSuc.Rows[i]["ID"].ToString();
                                listDropDownInfoEntity.Add(item);
                            }
                        }
                    }
                    // OrderBy is a stable sort using the default string comparer. Branches with
                    // equal descriptions keep the order in which the table returned them.
                    branchesOrdended = listDropDownInfoEntity.OrderBy(o => o.Description).ToList();
                }
                else
                {
                    SucursalesBll branchBll = new SucursalesBll(cdgimnasio);
                    // Non-restricted users get the branches for the given nit straight from
                    // SucursalesBll. The returned list is then sorted like the others.
                    listDropDownInfoEntity = branchBll.GetDropDownListInfoNit(variablesGlobalSession.cdgimnasio, nit);

                    branchesOrdended = listDropDownInfoEntity.OrderBy(o => o.Description).ToList();
                }


            }
            else
            {
                SucursalesBll branchBll = new SucursalesBll(cdgimnasio);
                // The all-companies case includes inactive branches, unlike the per-company lookup
                // above.
                listDropDownInfoEntity = branchBll.GetDropDownListInfoWithInactives(variablesGlobalSession.cdgimnasio);
                branchesOrdended = listDropDownInfoEntity.OrderBy(o => o.Description).ToList();

            }
            return branchesOrdended;

        }

        /// <summary>
        /// Single response type shared by every report web method. Each method fills only the
        /// properties for its own section, so the others serialize as null. Property names are the
        /// keys callers receive, so renaming one changes the response shape.
        /// </summary>
        public class DatosInformeKPIs
        {
            /// <summary>
            /// Summary counters for the selected period, taken from the four tables of the summary
            /// query.
            /// </summary>
            public ResumenAfiliados resumenAfiliados { get; set; }
            public List<AntiguedadAfiliadosContinuos> antiguedadAfiliadosContinuos { get; set; }
            public List<GenerosAfiliados> generosAfiliados { get; set; }
            public List<Afiliadosporplanes_general> afiliadosporplanes_general { get; set; }
            public List<Afiliadosporplanes_detallado> afiliadosporplanes_detallado { get; set; }
            public AfiliadosporEdad afiliadosporEdad { get; set; }
            public List<AfiliadosporEdadDetallado> afiliadosporEdadDetallado { get; set; }
            /// <summary>
            /// Not assigned by any method in this page, so it is always null in responses.
            /// </summary>
            public List<Afiliadosporplanes_detallado_Meses> afiliadosporplanes_detallado_Meses { get; set; }
            public List<Afiliadosporplanes_detallado_Contador> afiliadosporplanes_detallado_Contrador { get; set; }
            /// <summary>
            /// Per-month visitor counts, filled by CargarInformeKPIsCaptacionFidelizacion and
            /// CargarAfiliadosPorEdadVisitantes despite the "planes" in the name.
            /// </summary>
            public List<VisitantesDetallado> afiliadosporplanes_Visitantes_detallado { get; set; }
            public VisitantesGeneral visitantesGeneral { get; set; }

            /// <summary>
            /// Access-band counts per month, with one list mixing all bands. Each entry's Tipo
            /// tells them apart. This is filled by CargarInformeKPIs.
            /// </summary>
            public List<Accesos1_3> DatosAccesos { get; set; }
            public List<AccesosSinAccesos> DatosSinAccesos { get; set; }
            public AccesosCantidad AccesosGeneral { get; set; }
            public AccesosCantidadSinAccesos SinAccesosGeneral { get; set; }

            /// <summary>
            /// Filled only by CargarInformeKPIsCaptacionFidelizacion. The detailed at-risk method
            /// leaves it null.
            /// </summary>
            public CantidadDePersonasEnRiesgoEnGeneralE cantidadDePersonasEnRiesgoEnGeneral { get; set; }
            public List<AfiliadosEnRiesgoE> afiliadosEnRiesgo { get; set; }
            public List<Sumatoria_CantidadComprasConsecutivasE> sumatoria_CantidadComprasConsecutivasE { get; set; }
            public List<Contador_CantidadComprasConsecutivasE> contador_CantidadComprasConsecutivasE { get; set; }
            public List<PromedioE> promedioE { get; set; }
            /// <summary>
            /// Row-level at-risk members with contact and plan data, filled only by
            /// CargarAfiliadosEnRiesgo_Lupa.
            /// </summary>
            public List<AfiliadosEnRiesgoTablaModal> afiliadosEnRiesgoTablaModal { get; set; }


            /// <summary>
            /// Date-range variants of the access data, used only by CargarAfiliadosPorAccesos_Lupa.
            /// The main report's access fields stay separate.
            /// </summary>
            public List<Accesos1_3> Accesos_Lupa { get; set; }
            public AccesosCantidad DatosGeneralesAccesos_Lupa { get; set; }
        }


        /// <summary>
        /// Flat summary of active members, new members (Altas), drops (Bajas) and trends. It covers
        /// the current month, previous months and the same month one year earlier. All values are
        /// copied as text from the database, with no parsing.
        /// </summary>
        public class ResumenAfiliados
        {
            public string ClientesActivosMesActual { get; set; }
            public string ClientesActivosMespasado { get; set; }
            public string ClientesActivosMespasadoPasado { get; set; }
            public string ClientesActivosMesActualAnioAnt { get; set; }
            public string TendenciaMesActualAlta { get; set; }
            public string TendenciaMesPasadoAlta { get; set; }
            public string TendenciaMesActualBaja { get; set; }
            public string TendenciaMesPasadoBaja { get; set; }
            public string AltasActual { get; set; }
            public string AltasMesAnterior { get; set; }
            public string AltasMesAnteriorAnterior { get; set; }
            public string AltasMesActualAnioAnt { get; set; }
            public string BajasActual { get; set; }
            public string BajasMesPasado { get; set; }
            public string BajasMesPasadoPasado { get; set; }
            public string BajasMesActualAnioAnt { get; set; }
            /// <summary>
            /// The Fecha* fields come from the first summary table together with the
            /// ClientesActivos counts. Their format is whatever the query returns.
            /// </summary>
            public string FechaMesActual { get; set; }
            public string FechaMesPasado { get; set; }
            public string FechaAnioAnt { get; set; }
        }

        /// <summary>
        /// One row per month of member seniority bands, both the count per band and the SUM*
        /// running values. Property names start with '_' because the column names start with
        /// digits.
        /// </summary>
        public class AntiguedadAfiliadosContinuos
        {
            public string _0_3MESES { get; set; }
            public string _3_6MESES { get; set; }
            public string _6_12MESES { get; set; }
            public string _12_24MESES { get; set; }
            public string _Mas_24MESES { get; set; }
            public string ANIO { get; set; }
            public string MES { get; set; }
            public string SUM0_3MESES { get; set; }
            public string SUM3_6MESES { get; set; }
            public string SUM6_12MESES { get; set; }
            public string SUM12_24MESES { get; set; }
            public string SUMMas_24MESES { get; set; }
        }

        /// <summary>
        /// One row per sex and month. The four M/F fields are split from the pipe-separated
        /// Cantidadgenero column, or set to "0" on filler rows the web methods add.
        /// </summary>
        public class GenerosAfiliados
        {
            public string cantidad { get; set; }
            public string Sexo { get; set; }
            public string ANIO { get; set; }
            public string MES { get; set; }
            public string Cantidadgenero { get; set; }
            public string generoM { get; set; }
            public string cantidadTotalM { get; set; }
            public string generoF { get; set; }
            public string cantidadTotalF { get; set; }
        }

        /// <summary>
        /// Plan name with its overall member count.
        /// </summary>
        public class Afiliadosporplanes_general
        {
            public string Contador_General { get; set; }
            public string Descripcion_General { get; set; }
        }

        /// <summary>
        /// Plan counts per month, plus split helper columns passed through unchanged from the
        /// query.
        /// </summary>
        public class Afiliadosporplanes_detallado
        {
            public string Contador_Detallado { get; set; }
            public string Descripcion_Detallado { get; set; }
            public string Mes { get; set; }
            public string Anio { get; set; }
            public string MesAnio { get; set; }
            public string MESES_split { get; set; }
            public string Plan_split { get; set; }
        }

        public class Afiliadosporplanes_detallado_Meses
        {
            public string MesAnio { get; set; }
            public string Descripcion_Detallado { get; set; }
            public string Contador_Detallado { get; set; }
        }

        /// <summary>
        /// Count of entries per MesAnio.
        /// </summary>
        public class Afiliadosporplanes_detallado_Contador
        {
            public string ContMesAnio { get; set; }
            public string MesAnio { get; set; }
        }

        /// <summary>
        /// Member counts in four age bands. Each field holds the value from the last row of the
        /// general age table.
        /// </summary>
        public class AfiliadosporEdad
        {
            public string menores_18 { get; set; }
            public string entre_18_30 { get; set; }
            public string entre_31_60 { get; set; }
            public string mayores_60 { get; set; }
        }

        /// <summary>
        /// Counts of members by number of accesses in the period. CargarInformeKPIs fills only
        /// Acc_4_a_7 and Acc_mas_13, while CargarAfiliadosPorAccesos_Lupa fills all five.
        /// </summary>
        public class AccesosCantidad
        {
            public string Acc_0 { get; set; }
            public string Acc_1_a_3 { get; set; }
            public string Acc_4_a_7 { get; set; }
            public string Acc_8_a_12 { get; set; }
            public string Acc_mas_13 { get; set; }
        }

        /// <summary>
        /// Single total of members without accesses, taken from the last row of its table.
        /// </summary>
        public class AccesosCantidadSinAccesos
        {
            public string TotalSinAccesos { get; set; }
        }

        public class AccesosSinAccesos
        {
            public string CantidadSinAccesos { get; set; }
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string MesAnio { get; set; }
        }

        /// <summary>
        /// Generic per-month access entry reused for every access band. The Tipo column from the
        /// query tells which band a row belongs to.
        /// </summary>
        public class Accesos1_3
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Cantidad { get; set; }  
            public string MesAnio { get; set; }
            public string Tipo { get; set; }
        }        
                
        /// <summary>
        /// Same shape as Accesos1_3 without MesAnio and Tipo. The same applies to the two classes
        /// below.
        /// </summary>
        public class Accesos4_7
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Cantidad { get; set; }
        }

        public class Accesos8_12
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Cantidad { get; set; }
        }
        public class AccesosMas_13
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Cantidad { get; set; }
        }

        /// <summary>
        /// Total visitor count, from the CantidadGeneral_visitantes column.
        /// </summary>
        public class VisitantesGeneral
        {
            public string Cantidad { get; set; }
        }

        /// <summary>
        /// Visitors per month. MexTexto carries the MesesXanio column text.
        /// </summary>
        public class VisitantesDetallado
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string MexTexto { get; set; }
            public string Cantidad_visitantesPorMesAnio { get; set; }
        }
        
        /// <summary>
        /// Per-month age-band entry. Tipo and MESES_split are passed through as returned.
        /// </summary>
        public class AfiliadosporEdadDetallado
        {
            public string Cantidad { get; set; }
            public string Descripcion { get; set; }
            public string Mes { get; set; }
            public string Anio { get; set; }
            public string MesAnio { get; set; }
            public string Tipo { get; set; }
            public string MESES_split { get; set; }
        }
         
       
        /// <summary>
        /// The next three classes describe at-risk members and their consecutive-purchase totals
        /// and counts per month.
        /// </summary>
        public class AfiliadosEnRiesgoE
        {
            public string identificacion { get; set; }
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string MesAnio { get; set; }
            public string fechaVencimiento { get; set; }
            public string CantidadComprasConsecutivas { get; set; }
        }
        public class Sumatoria_CantidadComprasConsecutivasE
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Sumatoria_CantidadComprasConsecutivas { get; set; }
        }
        public class Contador_CantidadComprasConsecutivasE
        {
            public string Anio { get; set; }
            public string Mes { get; set; }
            public string Contador_CantidadComprasConsecutivas { get; set; }
        }

        /// <summary>
        /// Monthly average with the decimal separator normalised to '.'. MesAnio is the month
        /// label.
        /// </summary>
        public class PromedioE
        {
            public string Cantidad { get; set; }
            public string MesAnio { get; set; }
        }
        /// <summary>
        /// Wraps the overall count of members at risk.
        /// </summary>
        public class CantidadDePersonasEnRiesgoEnGeneralE
        {
            public string cantidadDePersonasEnRiesgoEnGeneral { get; set; }
        }

        /// <summary>
        /// One at-risk member with identification, contact data, plan and expiry date, all as text.
        /// </summary>
        public class AfiliadosEnRiesgoTablaModal
        {
            public string identificacion { get; set; }
            public string Nombre { get; set; }
            public string Celular { get; set; }
            public string Email { get; set; }
            public string TipoDePlan { get; set; }
            public string NumeroPlan { get; set; }
            public string NombrePlan { get; set; }
            public string FechaVencimiento { get; set; }
        }


        /// <summary>
        /// A user limited to some branches may only ask for one of the branches the page lists for them.
        /// </summary>
        private static void ValidarSucursalPermitida(ObjSession variablesGlobalSession, string strNit, int branchId)
        {
            // Only users with a positive intSucursal_Permitida are checked. Everyone else may
            // request any branchId without a lookup.
            if (variablesGlobalSession.intSucursal_Permitida > 0)
            {
                SucursalesIngresoUsrBll SucursalesIngresoBll = new SucursalesIngresoUsrBll(variablesGlobalSession.cdgimnasio);
                List<User_Branches_Entry> sucursalesI = SucursalesIngresoBll.List_User_Branches_Entry(variablesGlobalSession.cdgimnasio, variablesGlobalSession.IdentificacionUsuario);
                // A restricted user with no user-branch entries is also let through. This matches
                // Page_Load and CargarSucursales, where an empty list means the user is not
                // treated as restricted.
                if (sucursalesI != null && sucursalesI.Count > 0)
                {
                    bool sucursalPermitida = false;
                    // The permitted set is the same "SucursalesIngreso" list CargarSucursales
                    // shows for this company, so a branch is only accepted together with its
                    // company. A null strNit is turned into "" before trimming.
                    DataTable dtSuc = SucursalesIngresoBll.TablaSucursalIngresoUsuario(variablesGlobalSession.cdgimnasio, variablesGlobalSession.IdentificacionUsuario, "SucursalesIngreso", (strNit ?? "").Trim(), 0, false, 0, 0);
                    if (dtSuc != null)
                    {
                        foreach (DataRow rowSuc in dtSuc.Rows)
                        {
                            // Compares text forms. Branch 12 matches a row whose ID prints as
                            // "12", and a branchId of 0 passes only if such a row exists.
                            if (rowSuc["ID"].ToString() == branchId.ToString())
                            {
                                sucursalPermitida = true;
                            }
                        }
                    }
                    if (!sucursalPermitida)
                    {
                        // Raised before any report query runs, so a rejected request returns no
                        // data at all.
                        throw new Exception("Sucursal no permitida");
                    }
                }
            }
        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarInformeKPIs(string strNit, int branchId, string periodo, string categoriaInforme) {

            // Main report for one period. It loads the member summary, seniority bands, gender
            // split, age bands and access bands with separate queries, and bundles them in one
            // DatosInformeKPIs.
            DataSet dataGeneral = new DataSet();
            DataTable dtResumenAfiliados = new DataTable();
            DataTable dtResumenAfiliadosTendencia = new DataTable();
            DataTable dtResumenAfiliadosAltas = new DataTable();
            DataTable dtResumenAfiliadosBajas = new DataTable();
            ResumenAfiliados _objResumenAfiliados = new ResumenAfiliados();
            DataTable dtAntiguedadAfiliadosContinuos = new DataTable();
            List<AntiguedadAfiliadosContinuos> _objAntiguedadAfiliadosContinuos = new List<AntiguedadAfiliadosContinuos>();
            DataTable dtGeneroAfiliados = new DataTable();
            List<GenerosAfiliados> _objGenerosAfiliados = new List<GenerosAfiliados>();
            AfiliadosporEdad _objAfiliadosporEdad = new AfiliadosporEdad();
            DataSet dataGeneralEdades = new DataSet();
            DataTable dtAfiliadosporEdadGeneral = new DataTable();
            DataTable dtAfiliadosporEdadDetallado = new DataTable();
            AccesosCantidad _objAccesos = new AccesosCantidad();
            AccesosCantidadSinAccesos _objAccesosCantidadSinAccesos = new AccesosCantidadSinAccesos();
            List<Accesos1_3> _objAccesos1_3 = new List<Accesos1_3>();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion

            // The BLL is bound to the session's cdgimnasio. The gym is never taken from the
            // request.
            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;
            // Passed as the seventh argument to every query in this method and always "".
            string val3 = "";

            // periodo is "MES_ANIO", so val1 is the month and val2 the year. A value without '_'
            // throws IndexOutOfRangeException on campos[1], and a null periodo throws
            // NullReferenceException.
            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];

            // Runs after the period split, so a malformed period fails before the branch check.
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            // Expects at least four tables: totals, trend, new members and drops. Only the first
            // three are tested for rows before all four are read.
            dataGeneral = Informe_BLL.cargarInformeKPIs_ResumenAfiliados(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3);

            if (dataGeneral != null)
            {
                if (dataGeneral.Tables.Count > 0)
                {
                    // If any of the first three tables is empty, the whole summary is skipped and
                    // the summary object is returned with all fields null.
                    if (dataGeneral.Tables[0].Rows.Count > 0 && dataGeneral.Tables[1].Rows.Count > 0 && dataGeneral.Tables[2].Rows.Count > 0)
                    {

                        dtResumenAfiliados = dataGeneral.Tables[0];
                        dtResumenAfiliadosTendencia = dataGeneral.Tables[1];
                        dtResumenAfiliadosAltas = dataGeneral.Tables[2];
                        dtResumenAfiliadosBajas = dataGeneral.Tables[3];

                        if (dtResumenAfiliados != null)
                        {
                            if (dtResumenAfiliados.Rows.Count > 0)
                            {
                                // Each loop copies column text into the one shared summary object.
                                // With several rows, the last row's values win.
                                foreach (DataRow row in dtResumenAfiliados.Rows)
                                {
                                    _objResumenAfiliados.ClientesActivosMesActual = (row["ClientesActivosMesActual"].ToString());
                                    _objResumenAfiliados.ClientesActivosMespasado = (row["ClientesActivosMespasado"].ToString());
                                    _objResumenAfiliados.ClientesActivosMespasadoPasado = (row["ClientesActivosMespasadoPasado"].ToString());
                                    _objResumenAfiliados.ClientesActivosMesActualAnioAnt = (row["ClientesActivosMesActualAnioAnt"].ToString());
                                    _objResumenAfiliados.FechaMesActual = (row["FechaMesActual"].ToString());
                                    _objResumenAfiliados.FechaMesPasado = (row["FechaMesPasado"].ToString());
                                    _objResumenAfiliados.FechaAnioAnt = (row["FechaAnioAnt"].ToString());
                                }
                            }
                        }

                        if (dtResumenAfiliadosTendencia != null)
                        {
                            if (dtResumenAfiliadosTendencia.Rows.Count > 0)
                            {
                                foreach (DataRow row in dtResumenAfiliadosTendencia.Rows)
                                {
                                    _objResumenAfiliados.TendenciaMesActualAlta = (row["TendenciaMesActualAlta"].ToString());
                                    _objResumenAfiliados.TendenciaMesActualBaja = (row["TendenciaMesActualBaja"].ToString());
                                    _objResumenAfiliados.TendenciaMesPasadoAlta = (row["TendenciaMesPasadoAlta"].ToString());
                                    _objResumenAfiliados.TendenciaMesPasadoBaja = (row["TendenciaMesPasadoBaja"].ToString());
                                }
                            }
                        }



                        if (dtResumenAfiliadosAltas != null)
                        {
                            if (dtResumenAfiliadosAltas.Rows.Count > 0)
                            {
                                foreach (DataRow row in dtResumenAfiliadosAltas.Rows)
                                {
                                    _objResumenAfiliados.AltasActual = (row["AltasActual"].ToString());
                                    _objResumenAfiliados.AltasMesAnterior = (row["AltasMesAnterior"].ToString());
                                    _objResumenAfiliados.AltasMesAnteriorAnterior = (row["AltasMesAnteriorAnterior"].ToString());
                                    _objResumenAfiliados.AltasMesActualAnioAnt = (row["AltasMesActualAnioAnt"].ToString());
                                }
                            }
                        }

                        if (dtResumenAfiliadosBajas != null)
                        {
                            if (dtResumenAfiliadosBajas.Rows.Count > 0)
                            {
                                foreach (DataRow row in dtResumenAfiliadosBajas.Rows)
                                {
                                    _objResumenAfiliados.BajasActual = (row["BajasActual"].ToString());
                                    _objResumenAfiliados.BajasMesPasado = (row["BajasMesPasado"].ToString());
                                    _objResumenAfiliados.BajasMesPasadoPasado = (row["BajasMesPasadoPasado"].ToString());
                                    _objResumenAfiliados.BajasMesActualAnioAnt = (row["BajasMesActualAnioAnt"].ToString());
                                }
                            }
                        }


                    }
                }
            }

            //**************************************************************************//
            //******************* ANTIGUEDAD DE AFILIADOS CONTINUOS  *********************//
            //**************************************************************************//

            dtAntiguedadAfiliadosContinuos = Informe_BLL.cargarInformeKPIs_AntiguedadAfiliadosContinuos(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, "", "", "", "");

            // Seniority rows map one to one onto list entries. Each row must carry every band and
            // SUM column, or the indexer throws ArgumentException.
            if (dtAntiguedadAfiliadosContinuos != null)
            {
                if (dtAntiguedadAfiliadosContinuos.Rows.Count > 0)
                {
                    foreach (DataRow row in dtAntiguedadAfiliadosContinuos.Rows)
                    {
                        AntiguedadAfiliadosContinuos _objAntiguedadAfiliado = new AntiguedadAfiliadosContinuos();
                        _objAntiguedadAfiliado._0_3MESES = row["0_3MESES"].ToString();
                        _objAntiguedadAfiliado._3_6MESES = (row["3_6MESES"].ToString());
                        _objAntiguedadAfiliado._6_12MESES = (row["6_12MESES"].ToString());
                        _objAntiguedadAfiliado._12_24MESES = (row["12_24MESES"].ToString());
                        _objAntiguedadAfiliado._Mas_24MESES = (row["Mas_24MESES"].ToString());
                        _objAntiguedadAfiliado.ANIO = (row["ANIO"].ToString());
                        _objAntiguedadAfiliado.MES = (row["MES"].ToString());
                        _objAntiguedadAfiliado.SUM0_3MESES = (row["SUM0_3MESES"].ToString());
                        _objAntiguedadAfiliado.SUM3_6MESES = (row["SUM3_6MESES"].ToString());
                        _objAntiguedadAfiliado.SUM6_12MESES = (row["SUM6_12MESES"].ToString());
                        _objAntiguedadAfiliado.SUM12_24MESES = (row["SUM12_24MESES"].ToString());
                        _objAntiguedadAfiliado.SUMMas_24MESES = (row["SUMMas_24MESES"].ToString());

                        _objAntiguedadAfiliadosContinuos.Add(_objAntiguedadAfiliado);
                    }
                }
            }



            //**************************************************************************//
            //**************************** GENEROS DE AFILIADOS ************************//
            //**************************************************************************//

            dtGeneroAfiliados = Informe_BLL.cargarInformeKPIs_generosAfiliados(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, "", "", "", "");

            // The list declared earlier is replaced by a fresh one, so it always starts empty for
            // this section.
            _objGenerosAfiliados = new List<GenerosAfiliados>();

            if (dtGeneroAfiliados != null)
            {
                if (dtGeneroAfiliados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtGeneroAfiliados.Rows)
                    {
                        string generoM = "";
                        string cantidadTotalM = "";
                        string generoF = "";
                        string cantidadTotalF = "";
                        // Cantidadgenero holds four '|' separated parts read by position: [0]
                        // total F, [1] F, [2] total M, [3] M. For "a|b|c|d", cantidadTotalF="a"
                        // and generoM="d", and fewer than four parts throw
                        // IndexOutOfRangeException.
                        string[] cantidadgenero = row["Cantidadgenero"].ToString().Split(new char[] { '|' });
                        cantidadTotalF = cantidadgenero[0];
                        generoF = cantidadgenero[1];
                        cantidadTotalM= cantidadgenero[2];
                        generoM = cantidadgenero[3];
                         
                        GenerosAfiliados _objG = new GenerosAfiliados();
                        _objG.cantidad = (row["cantidad"].ToString());
                        _objG.Sexo = (row["Sexo"].ToString());
                        _objG.ANIO = (row["ANIO"].ToString());
                        _objG.MES = (row["MES"].ToString());
                        _objG.Cantidadgenero = (row["Cantidadgenero"].ToString());
                        _objG.generoM = generoM;
                        _objG.cantidadTotalM = cantidadTotalM;
                        _objG.generoF = generoF;
                        _objG.cantidadTotalF = cantidadTotalF;  
                        _objGenerosAfiliados.Add(_objG);


                    }
                    // Second pass so that every month appears with two sex rows. For each table
                    // row, the partner sex is looked for in the list, and a zero filler is added
                    // when it is missing.
                    for (int i = 0; i < dtGeneroAfiliados.Rows.Count; i++)
                    {
                        string sexo = dtGeneroAfiliados.Rows[i]["Sexo"].ToString();
                        string anio = dtGeneroAfiliados.Rows[i]["ANIO"].ToString();
                        string mes = dtGeneroAfiliados.Rows[i]["MES"].ToString();
                        bool existe = false;
                        // validar que ya existe
                        foreach (var item in _objGenerosAfiliados)
                        {
                            // existe becomes true when any list entry in the same ANIO and MES has
                            // a different Sexo. Filler rows added earlier in this loop count too,
                            // so two MASCULINO rows in one month add only one filler.
                            if (item.Sexo != sexo && item.ANIO == anio && item.MES == mes)
                            {
                                existe = true;
                            }
                        }
                        // Any Sexo other than "MASCULINO" (case-insensitive) maps to "MASCULINO",
                        // so the filler is always one of those two labels. Example: a month with
                        // only a MASCULINO row of 40 gains a FEMENINO row with cantidad "0".
                        if (sexo.ToUpper() == "MASCULINO")
                        {
                            sexo = "FEMENINO";
                        }
                        else
                        {
                            sexo = "MASCULINO";
                        }

                        if (!existe)
                        {
                            GenerosAfiliados agregar = new GenerosAfiliados();
                            agregar.cantidad = "0";
                            agregar.Sexo = sexo;
                            agregar.ANIO = anio;
                            agregar.MES = mes;
                            // The filler keeps this row's raw Cantidadgenero text, but its four
                            // split fields are set to "0" instead of being parsed.
                            agregar.Cantidadgenero = dtGeneroAfiliados.Rows[i]["Cantidadgenero"].ToString();
                            agregar.generoM = "0";
                            agregar.cantidadTotalM ="0";
                            agregar.generoF = "0";
                            agregar.cantidadTotalF = "0"; 
                            _objGenerosAfiliados.Add(agregar);
                        }
                                               
                        
                    }
                }
            }


            //**************************************************************************//
            //************************ Afiliados por Edad  *****************************//
            //**************************************************************************//

            dataGeneralEdades = Informe_BLL.cargarInformeKPIs_afiliadosEdades(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, "", "", "", "");

            // Fresh objects so the age section starts empty even if the query returns nothing.
            _objAfiliadosporEdad = new AfiliadosporEdad();
            List<AfiliadosporEdadDetallado> _objAfiliadosporEdadDetallado = new List<AfiliadosporEdadDetallado>();
            dtAfiliadosporEdadGeneral = new DataTable();
            dtAfiliadosporEdadDetallado = new DataTable();

            if (dataGeneralEdades != null)
            {
                if (dataGeneralEdades.Tables.Count > 0)
                {
                    // The age section is filled only when both the general and the detailed tables
                    // have rows. Otherwise afiliadosporEdad has null fields and the detail list is
                    // empty.
                    if (dataGeneralEdades.Tables[0].Rows.Count > 0 && dataGeneralEdades.Tables[1].Rows.Count > 0)
                    {
                        dtAfiliadosporEdadGeneral = dataGeneralEdades.Tables[0];
                        dtAfiliadosporEdadDetallado = dataGeneralEdades.Tables[1];

                        if (dtAfiliadosporEdadGeneral != null)
                        {
                            if (dtAfiliadosporEdadGeneral.Rows.Count > 0)
                            {
                                // Age bands are copied from the last row of the general table.
                                foreach (DataRow row in dtAfiliadosporEdadGeneral.Rows)
                                {
                                    _objAfiliadosporEdad.menores_18 = row["menores_18"].ToString();
                                    _objAfiliadosporEdad.entre_18_30 = row["entre_18_30"].ToString();
                                    _objAfiliadosporEdad.entre_31_60 = row["entre_31_60"].ToString();
                                    _objAfiliadosporEdad.mayores_60 = row["mayores_60"].ToString();
                                }
                            }
                        }

                        if (dtAfiliadosporEdadDetallado != null)
                        {
                            if (dtAfiliadosporEdadDetallado.Rows.Count > 0)
                            {
                                // One detail entry per row. The column names must match exactly,
                                // including MESES_split.
                                foreach (DataRow row in dtAfiliadosporEdadDetallado.Rows)
                                {
                                    AfiliadosporEdadDetallado _objAfiliadosporEdadDetalladoAgregar = new AfiliadosporEdadDetallado();

                                    _objAfiliadosporEdadDetalladoAgregar.Cantidad = row["Cantidad"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.Descripcion = row["Descripcion"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.Mes = row["Mes"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.Anio = row["Anio"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.MesAnio = row["MesAnio"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.Tipo = row["Tipo"].ToString();
                                    _objAfiliadosporEdadDetalladoAgregar.MESES_split = row["MESES_split"].ToString();
                                    _objAfiliadosporEdadDetallado.Add(_objAfiliadosporEdadDetalladoAgregar);
                                }
                            }
                        }


                    }
                }
            }

            //**************************************************************************//
            //************************ Afiliados Accesos  *****************************//
            //**************************************************************************//

            DataSet dataGeneral_Accesos = new DataSet();
            // Holds the five access tables of the period query in the order they are read below.
            DataTable dataGeneral_Accesos_Acc0 = new DataTable();
            DataTable dataGeneral_Accesos_Acc1_3 = new DataTable();
            DataTable dataGeneral_Accesos_Acc0_SinAccesos = new DataTable();
            DataTable dataGeneral_Accesos_Acc4_a_7 = new DataTable();
            DataTable dataGeneral_Accesos_Acc13 = new DataTable();
            String val1_Accesos = "";
            String val2_Accesos = "";

            String[] campos_Accesos;
            campos_Accesos = periodo.Split(new char[] { '_' });
            // Month and year are taken again from campos, so they are the same values as val1 and
            // val2.
            val1_Accesos = campos[0];
            val2_Accesos = campos[1];
            // Unlike the queries above, this call passes no company value and takes year before
            // month.
            dataGeneral_Accesos = Informe_BLL.cargarInformeKPIs_Accesos(variablesGlobalSession.cdgimnasio, branchId, val2_Accesos, val1_Accesos);

            _objAccesos = new AccesosCantidad();
            _objAccesosCantidadSinAccesos = new AccesosCantidadSinAccesos();
            _objAccesos1_3 = new List<Accesos1_3>();

            if (dataGeneral_Accesos != null)
            {
                if (dataGeneral_Accesos.Tables.Count > 0)
                {
                    // Reads tables 0 to 4 after checking only that one table exists. All five must
                    // be present or indexing throws.
                    dataGeneral_Accesos_Acc0 = dataGeneral_Accesos.Tables[0];
                    dataGeneral_Accesos_Acc1_3 = dataGeneral_Accesos.Tables[1];
                    dataGeneral_Accesos_Acc0_SinAccesos = dataGeneral_Accesos.Tables[2];
                    dataGeneral_Accesos_Acc4_a_7 = dataGeneral_Accesos.Tables[3];
                    dataGeneral_Accesos_Acc13 = dataGeneral_Accesos.Tables[4];
 

                    if (dataGeneral_Accesos_Acc0 != null)
                    {
                        if (dataGeneral_Accesos_Acc0.Rows.Count > 0)
                        {
                            foreach (DataRow row in dataGeneral_Accesos_Acc0.Rows)
                            {
                                // Only the 4 to 7 and 13-plus totals are taken from table 0, so
                                // Acc_0, Acc_1_a_3 and Acc_8_a_12 stay null in this response.
                                _objAccesos.Acc_4_a_7 = row["4_a_7_accesos"].ToString();
                                _objAccesos.Acc_mas_13 = row["+_13_accesos"].ToString();

                            }
                        }
                    }

                    if (dataGeneral_Accesos_Acc1_3 != null)
                    {
                        if (dataGeneral_Accesos_Acc1_3.Rows.Count > 0)
                        {
                            // Tables 1, 3 and 4 all feed the single DatosAccesos list, each
                            // keeping its own Tipo. Only the count column name differs per table.
                            foreach (DataRow row in dataGeneral_Accesos_Acc1_3.Rows)
                            {
                                Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                                _objeAcc1_3.Cantidad = row["Cantidad"].ToString();
                                _objeAcc1_3.Anio = row["Anio"].ToString();
                                _objeAcc1_3.Mes = row["Mes"].ToString();
                                _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                                _objeAcc1_3.Tipo = row["Tipo"].ToString();

                                _objAccesos1_3.Add(_objeAcc1_3);
                            }
                        }
                    }

                    if (dataGeneral_Accesos_Acc4_a_7 != null)
                    {
                        if (dataGeneral_Accesos_Acc4_a_7.Rows.Count > 0)
                        {
                            foreach (DataRow row in dataGeneral_Accesos_Acc4_a_7.Rows)
                            {
                                Accesos1_3 _objeAcc4_7 = new Accesos1_3();

                                // The 4 to 7 table uses upper-case ANIO and MES columns, unlike
                                // the 1 to 3 table.
                                _objeAcc4_7.Cantidad = (row["4_a_7_accesos_Barritas"].ToString());
                                _objeAcc4_7.Anio = (row["ANIO"].ToString());
                                _objeAcc4_7.Mes = (row["MES"].ToString());
                                _objeAcc4_7.MesAnio = (row["MesAnio"].ToString());
                                _objeAcc4_7.Tipo = row["Tipo"].ToString();


                                _objAccesos1_3.Add(_objeAcc4_7);
                            }
                        }
                    }
                    if (dataGeneral_Accesos_Acc13 != null)
                    {
                        if (dataGeneral_Accesos_Acc13.Rows.Count > 0)
                        {
                            foreach (DataRow row in dataGeneral_Accesos_Acc13.Rows)
                            {
                                Accesos1_3 _objeAcc13 = new Accesos1_3();

                                _objeAcc13.Cantidad = (row["+_13_accesos_Barritas"].ToString());
                                _objeAcc13.Anio = (row["ANIO"].ToString());
                                _objeAcc13.Mes = (row["MES"].ToString());
                                _objeAcc13.MesAnio = (row["MesAnio"].ToString());
                                _objeAcc13.Tipo = row["Tipo"].ToString();

                                _objAccesos1_3.Add(_objeAcc13);
                            }
                        }
                    }

                    if (dataGeneral_Accesos_Acc0_SinAccesos != null)
                    {
                        if (dataGeneral_Accesos_Acc0_SinAccesos.Rows.Count > 0)
                        {
                            foreach (DataRow row in dataGeneral_Accesos_Acc0_SinAccesos.Rows)
                            {
                                // Last row wins for the no-access total.
                                _objAccesosCantidadSinAccesos.TotalSinAccesos = row["TotalSinAccesos"].ToString();


                            }
                        }

                    }
                }
            }


            // Only the access, summary, seniority, gender and age properties are set. The other
            // DatosInformeKPIs properties serialize as null.
            _objDatosInformeKPIs.DatosAccesos = _objAccesos1_3;
            _objDatosInformeKPIs.AccesosGeneral = _objAccesos;
            _objDatosInformeKPIs.SinAccesosGeneral = _objAccesosCantidadSinAccesos;

            _objDatosInformeKPIs.resumenAfiliados = _objResumenAfiliados;
            _objDatosInformeKPIs.antiguedadAfiliadosContinuos = _objAntiguedadAfiliadosContinuos;
            _objDatosInformeKPIs.generosAfiliados = _objGenerosAfiliados;
            _objDatosInformeKPIs.afiliadosporEdad = _objAfiliadosporEdad;
            _objDatosInformeKPIs.afiliadosporEdadDetallado = _objAfiliadosporEdadDetallado;


            return _objDatosInformeKPIs;

        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarInformeKPIsCaptacionFidelizacion(string strNit, int branchId, string periodo)
        {

            // Acquisition and retention section for one period: totals and monthly visitors, plus
            // the at-risk count and monthly averages.
            ResumenAfiliados _objResumenAfiliados = new ResumenAfiliados();

            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            // Branch access is checked before the period is parsed here, the opposite order to
            // CargarInformeKPIs.
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;
            string val3 = "";

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];

            DataSet dataGeneral = new DataSet();
            // The visitor query takes gym, year, month and branch in that order. It receives no
            // company value.
            dataGeneral = Informe_BLL.cargarInformeKPIs_Visitantes(variablesGlobalSession.cdgimnasio, val2, val1, branchId);

            DataTable Visitantesgeneral = new DataTable();
            DataTable Visitantesdetallado = new DataTable();
            VisitantesGeneral _objVisitates_general = new VisitantesGeneral();
            List<VisitantesDetallado> _objVisitates_detallado = new List<VisitantesDetallado>();

            if (dataGeneral != null)
            {
                if (dataGeneral.Tables.Count > 0)
                {
                    // Visitors are filled only when both the total and the monthly tables have
                    // rows. Otherwise Cantidad stays null and the list empty.
                    if (dataGeneral.Tables[0].Rows.Count > 0 && dataGeneral.Tables[1].Rows.Count > 0)
                    {
                        Visitantesgeneral = dataGeneral.Tables[0];
                        Visitantesdetallado = dataGeneral.Tables[1];


                        if (Visitantesgeneral != null)
                        {
                            if (Visitantesgeneral.Rows.Count > 0)
                            {
                                foreach (DataRow row in Visitantesgeneral.Rows)
                                {
                                    // Last row wins for the visitor total.
                                    _objVisitates_general.Cantidad = row["CantidadGeneral_visitantes"].ToString();

                                }
                            }
                        }

                        if (Visitantesdetallado != null)
                        {
                            if (Visitantesdetallado.Rows.Count > 0)
                            {
                                
                                // One monthly entry per detail row. MesesXanio feeds MexTexto.
                                foreach (DataRow row in Visitantesdetallado.Rows)
                                {
                                    VisitantesDetallado _objeVisitDeta = new VisitantesDetallado();
                                    
                                    _objeVisitDeta.Anio = (row["ANIO"].ToString());
                                    _objeVisitDeta.Mes = (row["MES"].ToString());
                                    _objeVisitDeta.MexTexto = (row["MesesXanio"].ToString());
                                    _objeVisitDeta.Cantidad_visitantesPorMesAnio = (row["Cantidad_visitantesPorMesAnio"].ToString());
                                    

                                    _objVisitates_detallado.Add(_objeVisitDeta);

                                }
                            }
                        }


                    }
                }
            }


            //***************************************************************************//
            //************************ Afiliados En Riesgo  *****************************//
            //***************************************************************************//

            DataSet dataGeneral_AfiliadosEnRiesgo = new DataSet();

            // Starts as an empty wrapper, so the response carries an object with a null count when
            // the query has no rows.
            CantidadDePersonasEnRiesgoEnGeneralE _objeCantidadDePersonasEnRiesgoEnGeneralE_ = new CantidadDePersonasEnRiesgoEnGeneralE();
             
            List<AfiliadosEnRiesgoE> _objeAfiliadosEnRiesgoE = new List<AfiliadosEnRiesgoE>();
            List<Sumatoria_CantidadComprasConsecutivasE> _objSumatoria_CantidadComprasConsecutivas = new List<Sumatoria_CantidadComprasConsecutivasE>();
            List<Contador_CantidadComprasConsecutivasE> _objContador_CantidadComprasConsecutivas = new List<Contador_CantidadComprasConsecutivasE>();
            List<PromedioE> _objPromedio = new List<PromedioE>();

            // Returns at least two tables, read below as table 0 for monthly averages and table 1
            // for the overall at-risk count.
            dataGeneral_AfiliadosEnRiesgo = Informe_BLL.cargarInformeKPIs_AfiliadosEnRiesgo(variablesGlobalSession.cdgimnasio, branchId, val2, val1);


            

            if (dataGeneral_AfiliadosEnRiesgo != null)
            {
                if (dataGeneral_AfiliadosEnRiesgo.Tables.Count > 0)
                {
                    DataTable dtAfiliadosEnRiesgo_Promedio = dataGeneral_AfiliadosEnRiesgo.Tables[0]; // promedio
                    DataTable dtAfiliadosEnRiesgo_CantidadGeneral = dataGeneral_AfiliadosEnRiesgo.Tables[1]; // CantidadPersonasEnriesgoEnGeneral


                    if (dtAfiliadosEnRiesgo_CantidadGeneral != null)
                    {
                        if (dtAfiliadosEnRiesgo_CantidadGeneral.Rows.Count > 0)
                        {
                            // A new wrapper is created per row and the last one is kept, so only
                            // the final row's CantidadGeneral is returned.
                            foreach (DataRow row in dtAfiliadosEnRiesgo_CantidadGeneral.Rows)
                            {

                                CantidadDePersonasEnRiesgoEnGeneralE _objeCantidadDePersonasEnRiesgoEnGeneralE = new CantidadDePersonasEnRiesgoEnGeneralE();

                                _objeCantidadDePersonasEnRiesgoEnGeneralE.cantidadDePersonasEnRiesgoEnGeneral = (row["CantidadGeneral"].ToString());

                                _objeCantidadDePersonasEnRiesgoEnGeneralE_ = _objeCantidadDePersonasEnRiesgoEnGeneralE;
                            }
                        }
                    }

                    if (dtAfiliadosEnRiesgo_Promedio != null)
                    {
                        if (dtAfiliadosEnRiesgo_Promedio.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtAfiliadosEnRiesgo_Promedio.Rows)
                            {

                                PromedioE _objePromedioE = new PromedioE();

                                // Every ',' in the average text is replaced by '.'. A value
                                // rendered as "2,5" under a comma-decimal culture is returned as
                                // "2.5".
                                _objePromedioE.Cantidad = (row["Cantidad"].ToString()).Replace(',', '.');
                                _objePromedioE.MesAnio = (row["MesAnio"].ToString());
                                _objPromedio.Add(_objePromedioE);
                            }
                        }
                    }

                }

            }


            //***************************************************************************//
            //***************************************************************************//
            //***************************************************************************//



            _objDatosInformeKPIs.afiliadosporplanes_Visitantes_detallado = _objVisitates_detallado;
            // Visitor and at-risk results are the only sections set. The at-risk member lists
            // declared above are not part of the response.
            _objDatosInformeKPIs.visitantesGeneral = _objVisitates_general;
            _objDatosInformeKPIs.cantidadDePersonasEnRiesgoEnGeneral = _objeCantidadDePersonasEnRiesgoEnGeneralE_;
            _objDatosInformeKPIs.promedioE = _objPromedio;

            return _objDatosInformeKPIs;

        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosAntiguosContinuos(string strNit, int branchId, string periodo, string categoriaInforme, string periodoDesde, string periodoHasta)
        {

            // Seniority bands for a date range, reusing the main seniority query with the range
            // passed as four extra values.
            DataTable dtAntiguedadAfiliadosContinuos = new DataTable();
            List<AntiguedadAfiliadosContinuos> _objAntiguedadAfiliadosContinuos = new List<AntiguedadAfiliadosContinuos>();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;
            string val3 = "";

            // periodo is still required and split the same way, even though the range fields below
            // carry the dates.
            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];

            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;
            // periodoDesde and periodoHasta use the same "MES_ANIO" form. val_1 and val_3 are
            // months, val_2 and val_4 years.
            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;
            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            // Builds the first day of each month. Non-numeric parts throw FormatException, and a
            // month outside 1 to 12 throws ArgumentOutOfRangeException from DateTime.
            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            // Only the month and year are compared, since both dates are day 1. Equal months pass,
            // and a range from month 11 of one year to month 2 of the next passes because the year
            // is compared first.
            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }

            // Range values go in the order month-from, year-from, month-to, year-to. The main
            // report passes "" for all four.
            dtAntiguedadAfiliadosContinuos = Informe_BLL.cargarInformeKPIs_AntiguedadAfiliadosContinuos(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, val_1, val_2, val_3, val_4);
            if (dtAntiguedadAfiliadosContinuos != null)
            {
                if (dtAntiguedadAfiliadosContinuos.Rows.Count > 0)
                {
                    foreach (DataRow row in dtAntiguedadAfiliadosContinuos.Rows)
                    {
                        AntiguedadAfiliadosContinuos _objAntiguedadAfiliado = new AntiguedadAfiliadosContinuos();
                        _objAntiguedadAfiliado._0_3MESES = row["0_3MESES"].ToString();
                        _objAntiguedadAfiliado._3_6MESES = (row["3_6MESES"].ToString());
                        _objAntiguedadAfiliado._6_12MESES = (row["6_12MESES"].ToString());
                        _objAntiguedadAfiliado._12_24MESES = (row["12_24MESES"].ToString());
                        _objAntiguedadAfiliado._Mas_24MESES = (row["Mas_24MESES"].ToString());
                        _objAntiguedadAfiliado.ANIO = (row["ANIO"].ToString());
                        _objAntiguedadAfiliado.MES = (row["MES"].ToString());
                        _objAntiguedadAfiliado.SUM0_3MESES = (row["SUM0_3MESES"].ToString());
                        _objAntiguedadAfiliado.SUM3_6MESES = (row["SUM3_6MESES"].ToString());
                        _objAntiguedadAfiliado.SUM6_12MESES = (row["SUM6_12MESES"].ToString());
                        _objAntiguedadAfiliado.SUM12_24MESES = (row["SUM12_24MESES"].ToString());
                        _objAntiguedadAfiliado.SUMMas_24MESES = (row["SUMMas_24MESES"].ToString());


                        _objAntiguedadAfiliadosContinuos.Add(_objAntiguedadAfiliado);
                    }

                }
            }

            // The list is created at the top of the method, so this check passes and the object is
            // returned, with an empty list when the query yielded nothing.
            _objDatosInformeKPIs.antiguedadAfiliadosContinuos = _objAntiguedadAfiliadosContinuos;
            if (_objDatosInformeKPIs.antiguedadAfiliadosContinuos != null)
            {
                return _objDatosInformeKPIs;
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliados_GenerosLupa(string strNit, int branchId, string periodo, string categoriaInforme, string periodoDesde, string periodoHasta)
        {

            // Gender split for a date range. It uses the same parsing and zero-filling steps as
            // the gender section of CargarInformeKPIs.
            DataTable dtGeneroAfiliados = new DataTable();
            List<GenerosAfiliados> _objGenerosAfiliados = new List<GenerosAfiliados>();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;
            string val3 = "";

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];

            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;
            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;
            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }

            dtGeneroAfiliados = Informe_BLL.cargarInformeKPIs_generosAfiliados_Lupa(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, val_1, val_2, val_3, val_4);

            if (dtGeneroAfiliados != null)
            {
                if (dtGeneroAfiliados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtGeneroAfiliados.Rows)
                    {

                        string generoM = "";
                        string cantidadTotalM = "";
                        string generoF = "";
                        string cantidadTotalF = "";
                        // Same positional split as the main report: [0] total F, [1] F, [2] total
                        // M, [3] M. A value with fewer than four parts throws.
                        string[] cantidadgenero = row["Cantidadgenero"].ToString().Split(new char[] { '|' });
                        cantidadTotalF = cantidadgenero[0];
                        generoF = cantidadgenero[1];
                        cantidadTotalM = cantidadgenero[2];
                        generoM = cantidadgenero[3];
                         
                        GenerosAfiliados _objG = new GenerosAfiliados();
                        _objG.cantidad = (row["cantidad"].ToString());
                        _objG.Sexo = (row["Sexo"].ToString());
                        _objG.ANIO = (row["ANIO"].ToString());
                        _objG.MES = (row["MES"].ToString());
                        _objG.Cantidadgenero = (row["Cantidadgenero"].ToString());
                        _objG.generoM = generoM;
                        _objG.cantidadTotalM = cantidadTotalM;
                        _objG.generoF = generoF;
                        _objG.cantidadTotalF = cantidadTotalF;

                        
                        _objGenerosAfiliados.Add(_objG);
                    }
                    // Pairs each month's sex rows. When the other sex is missing for a year and
                    // month, a filler with cantidad "0" is appended.
                    for (int i = 0; i < dtGeneroAfiliados.Rows.Count; i++)
                    {
                        string sexo = dtGeneroAfiliados.Rows[i]["Sexo"].ToString();
                        string anio = dtGeneroAfiliados.Rows[i]["ANIO"].ToString();
                        string mes = dtGeneroAfiliados.Rows[i]["MES"].ToString();
                        bool existe = false;
                        // validar que ya existe
                        foreach (var item in _objGenerosAfiliados)
                        {
                            if (item.Sexo != sexo && item.ANIO == anio && item.MES == mes)
                            {
                                existe = true;
                            }
                        }
                        // The partner label flips MASCULINO to FEMENINO, and any other value to
                        // MASCULINO.
                        if (sexo.ToUpper() == "MASCULINO")
                        {
                            sexo = "FEMENINO";
                        }
                        else
                        {
                            sexo = "MASCULINO";
                        }

                        if (!existe)
                        {
                            GenerosAfiliados _objG = new GenerosAfiliados();
                            _objG.cantidad = "0";
                            _objG.Sexo = sexo;
                            _objG.ANIO = (anio);
                            _objG.MES = (mes);
                            // Here the filler copies Cantidadgenero from the first table row, not
                            // from the current row as the main report does. Every filler therefore
                            // carries the same raw text.
                            _objG.Cantidadgenero = (dtGeneroAfiliados.Rows[0]["Cantidadgenero"].ToString());
                            _objG.generoM ="0";
                            _objG.cantidadTotalM = "0";
                            _objG.generoF = "0";
                            _objG.cantidadTotalF = "0";
                            _objGenerosAfiliados.Add(_objG);
                        }

                    }
                }
            }

            // The list is never null at this point, so the object is always returned.
            _objDatosInformeKPIs.generosAfiliados = _objGenerosAfiliados;
            if (_objDatosInformeKPIs.generosAfiliados != null)
            {
                return _objDatosInformeKPIs;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosPorPlanes_Lupa(string strNit, int branchId, string periodo, string categoriaInforme, string periodoDesde, string periodoHasta) {

            // Plan membership for a date range. Only the per-month plan detail is placed in the
            // response.
            DataSet dataGeneral = new DataSet();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            // Branch access is checked before any period strings are parsed.
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);


            string val1 = "";
            string val2 = "";

            string[] campos;
            string val3 = "";

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;
            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;
            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            // Same month-start comparison as the other range methods. It rejects a Desde later
            // than Hasta before querying.
            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }


            List<Afiliadosporplanes_general> _objAfiliadosporplanes_general = new List<Afiliadosporplanes_general>();
            List<Afiliadosporplanes_detallado> _objAfiliadosporplanes_detallado = new List<Afiliadosporplanes_detallado>();

            DataTable dtAfiliadosporplanesgeneral = new DataTable();
            DataTable dtAfiliadosporplanesdetallado = new DataTable();

            // The result is expected to carry a general plan table at index 0 and a monthly detail
            // table at index 1.
            dataGeneral = Informe_BLL.cargarInformeKPIs_afiliadosPorPlanes_Lupa(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, val_1, val_2, val_3, val_4);

            List<Afiliadosporplanes_general> _objAfiliadosporplanes_general_ = new List<Afiliadosporplanes_general>();
            List<Afiliadosporplanes_detallado> _objAfiliadosporplanes_detallado_ = new List<Afiliadosporplanes_detallado>();

            if (dataGeneral != null)
            {
                // Indexes Tables[1] without checking the table count first. Both tables then need
                // rows for anything to be filled.
                if (dataGeneral.Tables[1].Rows.Count > 0)
                {
                    if (dataGeneral.Tables[0].Rows.Count > 0 && dataGeneral.Tables[1].Rows.Count > 0)
                    {
                        dtAfiliadosporplanesgeneral = dataGeneral.Tables[0];
                        dtAfiliadosporplanesdetallado = dataGeneral.Tables[1];

                        if (dtAfiliadosporplanesgeneral != null)
                        {
                            if (dtAfiliadosporplanesgeneral.Rows.Count > 0)
                            {
                                // The general plan rows are copied into a local list that does not
                                // reach the response.
                                foreach (DataRow row in dtAfiliadosporplanesgeneral.Rows)
                                {
                                    Afiliadosporplanes_general _objPlanes_general = new Afiliadosporplanes_general();
                                    _objPlanes_general.Contador_General = row["Contador_General"].ToString();
                                    _objPlanes_general.Descripcion_General = row["Descripcion_General"].ToString();
                                    _objAfiliadosporplanes_general.Add(_objPlanes_general);
                                }
                            }
                        }

                        if (dtAfiliadosporplanesdetallado != null)
                        {
                            if (dtAfiliadosporplanesdetallado.Rows.Count > 0)
                            {
                                // Each detail row maps one to one, including the MESES_split and
                                // Plan_split helper columns.
                                foreach (DataRow row in dtAfiliadosporplanesdetallado.Rows)
                                {
                                    Afiliadosporplanes_detallado _objPlanes_detallado = new Afiliadosporplanes_detallado();
                                    _objPlanes_detallado.Contador_Detallado = row["Contador_Detallado"].ToString();
                                    _objPlanes_detallado.Descripcion_Detallado = row["Descripcion_Detallado"].ToString();
                                    _objPlanes_detallado.Mes = row["Mes"].ToString();
                                    _objPlanes_detallado.Anio = row["Anio"].ToString();
                                    _objPlanes_detallado.MesAnio = row["MesAnio"].ToString();
                                    _objPlanes_detallado.MESES_split = row["MESES_split"].ToString();
                                    _objPlanes_detallado.Plan_split = row["Plan_split"].ToString();
                                    _objAfiliadosporplanes_detallado.Add(_objPlanes_detallado);
                                }
                            }
                        }
                    }
                }

            }

            // The detail list always exists here, so the populated object is returned.
            _objDatosInformeKPIs.afiliadosporplanes_detallado = _objAfiliadosporplanes_detallado;
            if (_objDatosInformeKPIs.afiliadosporplanes_detallado != null)
            {
                return _objDatosInformeKPIs;
            }
            else
            {
                return null;
            }

        }
        ///<summary>
        ///Modulo Informes KPI'S
        ///Método que carga la data principal del Informe
        ///</summary>
        ///<returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosPorEdadLupa(string strNit, int branchId, string periodo, string categoriaInforme, string periodoDesde, string periodoHasta)
        {

            // Age bands per month for a date range. Only the detailed table feeds the response.
            DataSet dataGeneral = new DataSet();
            DataTable dtAfiliadosporEdadDetallado = new DataTable();
            List<AfiliadosporEdadDetallado> _objAfiliadosporEdadDetallado = new List<AfiliadosporEdadDetallado>();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;
            string val3 = "";

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];


            //***************************************************
            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;
            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;
            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }


            // Uses the same argument order as the other range queries, with the period, category
            // and range values.
            dataGeneral = Informe_BLL.cargarInformeKPIs_AfiliadosEdades_Lupa(strNit, variablesGlobalSession.cdgimnasio, branchId, val1, val2, categoriaInforme, val3, val_1, val_2, val_3, val_4);

            List<AfiliadosporEdadDetallado> _objAfiliadosporEdadDetallado_ = new List<AfiliadosporEdadDetallado>();

            // Only the second table is read. The query must return at least two tables once any
            // are present.
            if (dataGeneral.Tables != null)
                if (dataGeneral.Tables.Count > 0)
                {
                    dtAfiliadosporEdadDetallado = dataGeneral.Tables[1];
                    if (dtAfiliadosporEdadDetallado.Rows.Count > 0 && dtAfiliadosporEdadDetallado.Rows != null)
                    {
                        foreach (DataRow row in dtAfiliadosporEdadDetallado.Rows)
                        {
                            AfiliadosporEdadDetallado _objAfiliadosporEdadDetalladoAgregar = new AfiliadosporEdadDetallado();

                            _objAfiliadosporEdadDetalladoAgregar.Cantidad = row["Cantidad"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.Descripcion = row["Descripcion"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.Mes = row["Mes"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.Anio = row["Anio"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.MesAnio = row["MesAnio"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.Tipo = row["Tipo"].ToString();
                            _objAfiliadosporEdadDetalladoAgregar.MESES_split = row["MESES_split"].ToString();
                            _objAfiliadosporEdadDetallado.Add(_objAfiliadosporEdadDetalladoAgregar);
                        }
                    }
                }

            // afiliadosporEdad stays null here. Only the detail list is returned for the range.
            _objDatosInformeKPIs.afiliadosporEdadDetallado = _objAfiliadosporEdadDetallado;


            return _objDatosInformeKPIs;

        }

        /// <summary>
        /// Modulo Informes KPI'S
        /// Método que carga la data principal del Informe
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosPorEdadVisitantes(string strNit, int branchId, string periodo, string periodoDesde, string periodoHasta)
        {

            // Visitors for a date range. Despite the name, no age data is returned, only the
            // visitor total and monthly counts.
            DataSet dataGeneral = new DataSet();
            DataTable dtVisitantesGeneral = new DataTable();
            DataTable dtVisitantesDetallado = new DataTable();
            List<VisitantesDetallado> _objVisitantesDetallado = new List<VisitantesDetallado>();
            List<AfiliadosporEdadDetallado> _objAfiliadosporEdadDetallado = new List<AfiliadosporEdadDetallado>();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];


            //***************************************************
            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;

            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;

            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }


            // Only gym, branch and the four range values are passed. periodo is parsed and checked
            // for format but does not reach the query.
            dataGeneral = Informe_BLL.cargarInformeKPIs_AfiliadosVisitantes_Lupa(variablesGlobalSession.cdgimnasio, branchId, val_1, val_2, val_3, val_4);

            List<AfiliadosporEdadDetallado> _objVisitantes_General_ = new List<AfiliadosporEdadDetallado>();
            VisitantesGeneral _objViistantesGeneral = new VisitantesGeneral();
            // When tables exist, both index 0 and index 1 are read, each filled independently if
            // it has rows.
            if (dataGeneral.Tables != null)
                if (dataGeneral.Tables.Count > 0)
                {
                    dtVisitantesGeneral = dataGeneral.Tables[0];
                    dtVisitantesDetallado = dataGeneral.Tables[1];
                    if (dtVisitantesGeneral.Rows.Count > 0 && dtVisitantesGeneral.Rows != null)
                    {
                        foreach (DataRow row in dtVisitantesGeneral.Rows)
                        {
                            // Last row wins for the visitor total.
                            _objViistantesGeneral.Cantidad = row["CantidadGeneral_visitantes"].ToString();
                        }
                    }



                    if (dtVisitantesDetallado.Rows.Count > 0 && dtVisitantesDetallado.Rows != null)
                    {
                        // One entry per month, mapped the same way as in
                        // CargarInformeKPIsCaptacionFidelizacion.
                        foreach (DataRow row in dtVisitantesDetallado.Rows)
                        {
                            VisitantesDetallado _objVisitantesDetallado_AG = new VisitantesDetallado();

                            _objVisitantesDetallado_AG.Anio = (row["ANIO"].ToString());
                            _objVisitantesDetallado_AG.Mes = (row["MES"].ToString());
                            _objVisitantesDetallado_AG.MexTexto = (row["MesesXanio"].ToString());
                            _objVisitantesDetallado_AG.Cantidad_visitantesPorMesAnio = (row["Cantidad_visitantesPorMesAnio"].ToString());
                            _objVisitantesDetallado.Add(_objVisitantesDetallado_AG);

                        }
                    }
                }

            // Reuses the visitor properties of the main acquisition section, so the same client
            // shape serves both.
            _objDatosInformeKPIs.afiliadosporplanes_Visitantes_detallado = _objVisitantesDetallado;
            _objDatosInformeKPIs.visitantesGeneral = _objViistantesGeneral;

            return _objDatosInformeKPIs;

        }


        ///<summary>
        ///Modulo Informes KPI'S
        ///Método que carga la data principal del Informe
        ///</summary>
        ///<returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosPorAccesos_Lupa(string strNit, int branchId, string periodo, string periodoDesde, string periodoHasta)
        {

            // Access bands for a date range. Six tables are expected: the totals, then zero, 1 to
            // 3, 4 to 7, 8 to 12 and 13-plus per month.
            DataSet dataGeneral = new DataSet();
            DataTable dataGeneral_Accesos_Acc0 = new DataTable();
            DataTable dataGeneral_Accesos_Acc0_SinAccesos = new DataTable();
            DataTable dataGeneral_Accesos_Acc1_3 = new DataTable();
            DataTable dataGeneral_Accesos_Acc4_a_7 = new DataTable();
            DataTable dataGeneral_Accesos_Acc8_a_12 = new DataTable();
            DataTable dataGeneral_Accesos_Acc13 = new DataTable();
            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();
            AccesosCantidad _objAccesos = new AccesosCantidad();
            List<Accesos1_3> _objAccesos1_3 = new List<Accesos1_3>();

            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];


            //***************************************************
            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;

            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;

            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }


            // Range-only query. Month and year come from periodoDesde and periodoHasta, with no
            // company value.
            dataGeneral = Informe_BLL.cargarInformeKPIs_Accesos_Lupa(variablesGlobalSession.cdgimnasio, branchId, val_1, val_2, val_3, val_4);

            List<AfiliadosporEdadDetallado> _objVisitates_General_ = new List<AfiliadosporEdadDetallado>();

            VisitantesGeneral _objViistantesGeneral = new VisitantesGeneral();
            if (dataGeneral.Tables != null)
                if (dataGeneral.Tables.Count > 0)
                {
                    // All six tables are indexed once any table exists, so a shorter result throws
                    // IndexOutOfRangeException.
                    dataGeneral_Accesos_Acc0 = dataGeneral.Tables[0];
                    dataGeneral_Accesos_Acc0_SinAccesos = dataGeneral.Tables[1];
                    dataGeneral_Accesos_Acc1_3 = dataGeneral.Tables[2];
                    dataGeneral_Accesos_Acc4_a_7 = dataGeneral.Tables[3];
                    dataGeneral_Accesos_Acc8_a_12 = dataGeneral.Tables[4];
                    dataGeneral_Accesos_Acc13 = dataGeneral.Tables[5];

                    if (dataGeneral_Accesos_Acc0.Rows.Count > 0 && dataGeneral_Accesos_Acc0.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc0.Rows)
                        {
                            // Unlike the main report, all five band totals are copied here. Last
                            // row wins.
                            _objAccesos.Acc_0 = row["0_accesos"].ToString();
                            _objAccesos.Acc_1_a_3 = row["1_a_3_accesos"].ToString();
                            _objAccesos.Acc_4_a_7 = row["4_a_7_accesos"].ToString();
                            _objAccesos.Acc_8_a_12 = row["8_a_12_accesos"].ToString();
                            _objAccesos.Acc_mas_13 = row["+_13_accesos"].ToString();

                        }
                    }

                    if (dataGeneral_Accesos_Acc0_SinAccesos.Rows.Count > 0 && dataGeneral_Accesos_Acc0_SinAccesos.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc0_SinAccesos.Rows)
                        {
                            Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                            // The zero-access table uses Cantidad_Cero_Accesos as its count
                            // column, and its rows go into the same list as the other bands.
                            _objeAcc1_3.Cantidad = row["Cantidad_Cero_Accesos"].ToString();
                            _objeAcc1_3.Anio = row["Anio"].ToString();
                            _objeAcc1_3.Mes = row["Mes"].ToString();
                            _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                            _objeAcc1_3.Tipo = row["Tipo"].ToString();
                            _objAccesos1_3.Add(_objeAcc1_3);
                        }
                    }

                    if (dataGeneral_Accesos_Acc1_3.Rows.Count > 0 && dataGeneral_Accesos_Acc1_3.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc1_3.Rows)
                        {
                            Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                            // Each band table has its own count column name, while Anio, Mes,
                            // MesAnio and Tipo are shared. Tipo is what separates bands in the
                            // combined list.
                            _objeAcc1_3.Cantidad = row["1_a_3_accesos_Barritas"].ToString();
                            _objeAcc1_3.Anio = row["Anio"].ToString();
                            _objeAcc1_3.Mes = row["Mes"].ToString();
                            _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                            _objeAcc1_3.Tipo = row["Tipo"].ToString();
                             

                            _objAccesos1_3.Add(_objeAcc1_3);
                        }
                    }

                    if (dataGeneral_Accesos_Acc4_a_7.Rows.Count > 0 && dataGeneral_Accesos_Acc4_a_7.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc4_a_7.Rows)
                        {
                            Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                            _objeAcc1_3.Cantidad = row["4_a_7_accesos_Barritas"].ToString();
                            _objeAcc1_3.Anio = row["Anio"].ToString();
                            _objeAcc1_3.Mes = row["Mes"].ToString();
                            _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                            _objeAcc1_3.Tipo = row["Tipo"].ToString();
                            _objAccesos1_3.Add(_objeAcc1_3);
                        }
                    }

                    if (dataGeneral_Accesos_Acc8_a_12.Rows.Count > 0 && dataGeneral_Accesos_Acc8_a_12.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc8_a_12.Rows)
                        {
                            Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                            _objeAcc1_3.Cantidad = row["8_a_12_accesos_Barritas"].ToString();
                            _objeAcc1_3.Anio = row["Anio"].ToString();
                            _objeAcc1_3.Mes = row["Mes"].ToString();
                            _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                            _objeAcc1_3.Tipo = row["Tipo"].ToString();
                            _objAccesos1_3.Add(_objeAcc1_3);
                        }
                    }

                    if (dataGeneral_Accesos_Acc13.Rows.Count > 0 && dataGeneral_Accesos_Acc13.Rows != null)
                    {
                        foreach (DataRow row in dataGeneral_Accesos_Acc13.Rows)
                        {
                            Accesos1_3 _objeAcc1_3 = new Accesos1_3();
                            _objeAcc1_3.Cantidad = row["+_13_accesos_Barritas"].ToString();
                            _objeAcc1_3.Anio = row["Anio"].ToString();
                            _objeAcc1_3.Mes = row["Mes"].ToString();
                            _objeAcc1_3.MesAnio = row["MesAnio"].ToString();
                            _objeAcc1_3.Tipo = row["Tipo"].ToString();
                            _objAccesos1_3.Add(_objeAcc1_3);
                        }
                    }
                }

            // Results go to the *_Lupa properties, leaving DatosAccesos and AccesosGeneral null.
            _objDatosInformeKPIs.Accesos_Lupa = _objAccesos1_3;
            _objDatosInformeKPIs.DatosGeneralesAccesos_Lupa = _objAccesos;

            return _objDatosInformeKPIs;

        }

        ///<summary>
        ///Modulo Informes KPI'S
        ///Método que carga la data principal del Informe
        ///</summary>
        ///<returns></returns>
        [WebMethod]
        public static DatosInformeKPIs CargarAfiliadosEnRiesgo_Lupa(string strNit, int branchId, string periodo, string periodoDesde, string periodoHasta) {

            // At-risk members for a date range. Three tables are read: monthly averages, the
            // overall count, and the member listing.
            DataSet dataGeneral = new DataSet();

            DataTable dtAfiliadosEnRiesgo_CantidadGeneral = new DataTable();
            DataTable dtAfiliadosEnRiesgo_Promedio = new DataTable();
            DataTable dtAfiliadosEnRiesgo_Listado = new DataTable();

            DatosInformeKPIs _objDatosInformeKPIs = new DatosInformeKPIs();
            CantidadDePersonasEnRiesgoEnGeneralE _objeCantidadDePersonasEnRiesgoEnGeneralE_ = new CantidadDePersonasEnRiesgoEnGeneralE();
            List<AfiliadosEnRiesgoE> _objeAfiliadosEnRiesgoE = new List<AfiliadosEnRiesgoE>();
            List<Sumatoria_CantidadComprasConsecutivasE> _objSumatoria_CantidadComprasConsecutivas = new List<Sumatoria_CantidadComprasConsecutivasE>();
            List<Contador_CantidadComprasConsecutivasE> _objContador_CantidadComprasConsecutivas = new List<Contador_CantidadComprasConsecutivasE>();
            List<PromedioE> _objPromedio = new List<PromedioE>();
            List<AfiliadosEnRiesgoTablaModal> _objAfiliadosEnRiesgoTablaModal = new List<AfiliadosEnRiesgoTablaModal>();
            
            #region SessionSolnotra
            ObjSession variablesGlobalSession = new ObjSession();
            variablesGlobalSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (variablesGlobalSession == null)
            {
                throw new Exception("DeadSession");
            }
            #endregion
            ValidarSucursalPermitida(variablesGlobalSession, strNit, branchId);

            InformeBll Informe_BLL = new InformeBll(variablesGlobalSession.cdgimnasio);

            string val1 = "";
            string val2 = "";

            string[] campos;

            campos = periodo.Split(new char[] { '_' });
            val1 = campos[0];
            val2 = campos[1];


            //***************************************************
            string val_1 = "";
            string val_2 = "";
            string val_3 = "";
            string val_4 = "";

            string[] campos_desde;

            campos_desde = periodoDesde.Split(new char[] { '_' });
            val_1 = campos_desde[0];
            val_2 = campos_desde[1];

            string[] campos_hasta;

            campos_hasta = periodoHasta.Split(new char[] { '_' });
            val_3 = campos_hasta[0];
            val_4 = campos_hasta[1];

            DateTime _dato_1 = new DateTime(Convert.ToInt32(val_2), Convert.ToInt32(val_1), 1);
            DateTime _dato_2 = new DateTime(Convert.ToInt32(val_4), Convert.ToInt32(val_3), 1);

            if (_dato_1.Date > _dato_2.Date)
            {
                throw new Exception("La fecha Desde no puede ser mayor a la Fecha Hasta");
            }


            // Range-only query, with the same argument pattern as the visitor and access range
            // methods.
            dataGeneral = Informe_BLL.cargarInformeKPIs_AfiliadosEnRiesgo_Lupa(variablesGlobalSession.cdgimnasio, branchId, val_1, val_2, val_3, val_4);

            
            if (dataGeneral.Tables != null)
            {
                if (dataGeneral.Tables.Count > 0)
                {
                    // Table order is fixed: 0 averages, 1 overall count, 2 listing. All three are
                    // indexed once any table exists.
                    dtAfiliadosEnRiesgo_Promedio = dataGeneral.Tables[0]; // promedio
                    dtAfiliadosEnRiesgo_CantidadGeneral = dataGeneral.Tables[1]; // CantidadPersonasEnriesgoEnGeneral
                    dtAfiliadosEnRiesgo_Listado = dataGeneral.Tables[2];


                    if (dtAfiliadosEnRiesgo_CantidadGeneral != null)
                    {
                        if (dtAfiliadosEnRiesgo_CantidadGeneral.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtAfiliadosEnRiesgo_CantidadGeneral.Rows)
                            {

                                CantidadDePersonasEnRiesgoEnGeneralE _objeCantidadDePersonasEnRiesgoEnGeneralE = new CantidadDePersonasEnRiesgoEnGeneralE();

                                _objeCantidadDePersonasEnRiesgoEnGeneralE.cantidadDePersonasEnRiesgoEnGeneral = (row["CantidadGeneral"].ToString());

                                // The overall count is taken from the last row, but only the
                                // averages and the listing are placed in the response below.
                                _objeCantidadDePersonasEnRiesgoEnGeneralE_ = _objeCantidadDePersonasEnRiesgoEnGeneralE;
                            }
                        }
                    }

                    if (dtAfiliadosEnRiesgo_Promedio != null)
                    {
                        if (dtAfiliadosEnRiesgo_Promedio.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtAfiliadosEnRiesgo_Promedio.Rows)
                            {

                                PromedioE _objePromedioE = new PromedioE();

                                // Commas become dots so the averages read as '.'-decimal text, as
                                // in the period version of this section.
                                _objePromedioE.Cantidad = (row["Cantidad"].ToString()).Replace(',', '.');
                                _objePromedioE.MesAnio = (row["MesAnio"].ToString());
                                _objPromedio.Add(_objePromedioE);
                            }
                        }
                    }


                    if (dtAfiliadosEnRiesgo_Listado != null)
                    {
                        if (dtAfiliadosEnRiesgo_Listado.Rows.Count > 0)
                        {
                            // One response row per at-risk member, with identification, name,
                            // phone, email, plan type, number, name and expiry copied as text.
                            foreach (DataRow row in dtAfiliadosEnRiesgo_Listado.Rows)
                            {

                                AfiliadosEnRiesgoTablaModal _objAfiliadosEnRiesgoTablaModalAgregar = new AfiliadosEnRiesgoTablaModal();

                                _objAfiliadosEnRiesgoTablaModalAgregar.identificacion = row["identificacion"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.Nombre = row["Nombre"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.Celular = row["Celular"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.Email = row["Email"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.TipoDePlan = row["TipoDePlan"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.NumeroPlan = row["NumeroPlan"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.NombrePlan = row["NombrePlan"].ToString();
                                _objAfiliadosEnRiesgoTablaModalAgregar.FechaVencimiento = row["FechaVencimiento"].ToString();

                                _objAfiliadosEnRiesgoTablaModal.Add(_objAfiliadosEnRiesgoTablaModalAgregar);
                            }
                        }
                    }

                }
            }




            // Only promedioE and afiliadosEnRiesgoTablaModal are set.
            // cantidadDePersonasEnRiesgoEnGeneral serializes as null for this range call.
            _objDatosInformeKPIs.promedioE = _objPromedio;
            _objDatosInformeKPIs.afiliadosEnRiesgoTablaModal = _objAfiliadosEnRiesgoTablaModal;

            
            //***************************************************************************//
            //***************************************************************************//
            //***************************************************************************//

            return _objDatosInformeKPIs;

        }

    }
}
