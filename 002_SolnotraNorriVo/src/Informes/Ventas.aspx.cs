/*
 * Serves a sales report page: on first load it builds the HTML option list of companies the
 * signed-in employee may pick, and it exposes static web methods that return company lists, branch
 * lists and report rows for the browser to chart. Every web method reads the employee from the
 * "Empleado" session entry and throws when it is missing. Branch access is checked by rebuilding
 * the allowed branch list through CargarSucursales before any report query runs. Report rows come
 * from the stored procedures sp_Informes and sp_InformeVentas and are flattened into infChartsJs
 * label/quantity pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System.Web.UI.WebControls;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using static System.Web.HttpContext;

namespace Solnotra.NorriVo.Informes
{
    /// <summary>
    /// ASP.NET creates a new instance per request, so the public string fields below only hold
    /// built values during the first, non-postback request.
    /// </summary>
    public class Ventas : System.Web.UI.Page
    {
        /// <summary>
        /// Holds raw option markup; every value and text placed in it is HTML-encoded before
        /// concatenation.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the employee is restricted and has at least one branch entry;
        /// otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Defaults to 31 and is replaced only when the configuration has a day limit, e.g. a
        /// stored limit of 90 makes this "90".
        /// </summary>
        public string diasReporte = "31";

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds ListEmpresa and diasReporte once per first load; with no employee in session it
        /// leaves every field at its initial value.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)Session["Empleado"];
            // Postbacks skip all of this work, so the fields are not rebuilt for them.
            if (!IsPostBack)
            {       

                if (sesion != null)
                {
                    DataTable postalCarrier = new DataTable("dtSuc");
                    int intSucursal_Permitida = sesion.intSucursal_Permitida;   //0 todas, 1: Solo una, 2: Algunas
                    int dbo = sesion.cdgimnasio;
                    string strIdentificacionUsuario = sesion.IdentificacionUsuario;
                    bool esVendedor = false;

                    // A null configuration leaves diasReporte at "31".
                    tblConfiguracion c = new tblConfiguracion();
                    ConfiguracionBll blnC = new ConfiguracionBll(dbo);
                    c = blnC.GetConfiguration(dbo);
                    if (c != null)
                    {
                        if (c.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = (!c.intLimitNumberDaysReports.HasValue) ? "31" : c.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll SIUser = new SucursalesIngresoUsrBll(dbo);
                    List<User_Branches_Entry> validaSIeUser = new List<User_Branches_Entry>();
                    // Branch entries are looked up only for restricted employees (1 or 2); an
                    // employee with restriction 0, or a restricted one with no entries, falls
                    // through to the full company list.
                    if (intSucursal_Permitida > 0)
                    {
                        validaSIeUser = SIUser.List_User_Branches_Entry(dbo, strIdentificacionUsuario);
                        if (validaSIeUser.Count > 0)
                        {
                            esVendedor = true;
                        }
                    }
                    
                    

                    if (esVendedor)
                    {
                        ConfiguradoSuc = "SI";
                        // Asks for the "EmpresaSucursal" table, whose DESCRIPCION and ID columns
                        // become option text and value.
                        postalCarrier = SIUser.TablaSucursalIngresoUsuario(dbo, strIdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The placeholder has an empty value, so a restricted employee must choose
                        // a company, unlike the "Todas" option below.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (postalCarrier != null && postalCarrier.Rows.Count > 0)
                        {
                            for (int x = 0; x < postalCarrier.Rows.Count; x++)
                            {
                                string strDescripcion = postalCarrier.Rows[x]["DESCRIPCION"].ToString();
                                string strValor = postalCarrier.Rows[x]["ID"].ToString();
                                ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlAttributeEncode(strValor) + "'>" + System.Web.HttpUtility.HtmlEncode(strDescripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        var BllEmpresa = new EmpresasBll();
                        List<gim_empresas> empresas = BllEmpresa.ListsRazonSocialGym(sesion.cdgimnasio);
                        // Value 0 stands for all companies; the remaining options use the company
                        // NIT as their value.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        foreach (gim_empresas empresa in empresas)
                        {
                            ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlAttributeEncode(empresa.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(empresa.gim_razon_social) + "</option>";
                        }
                    }
                }
                    
            }
        }

        #region Métodos Locales
        /// <summary>
        /// Runs sp_Informes with the report name, gym, branch, date range and NIT and returns every
        /// row in a table named "Resultado".
        /// </summary>
        public DataTable GetDatosInforme(string NombreInforme, int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta, string nit)
        {
            DataTable datos = new DataTable();

            AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio);

                string Server = ctx.Connection.ConnectionString;

                // SqlDataAdapter.Fill opens the closed connection itself and closes it again, so
                // no explicit Open is needed.
                SqlConnection myConnection = new SqlConnection(Server);
                SqlCommand cmd = new SqlCommand("sp_Informes", myConnection);
                cmd.CommandType = CommandType.StoredProcedure;    //Especificamos que es un procedimiento almacenado
                // A timeout of 0 lets the procedure run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@Informe", NombreInforme); //Pasamos los datos del procedimiento almacenado, tiene que ir igual como esta en la BD
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                // Only the calendar day is sent, as an eight-digit year-month-day string, so any
                // time part of FechaDesde and FechaHasta is dropped.
                cmd.Parameters.AddWithValue("@FechaDesdeGD", FechaDesde.ToString("yyyyMMdd"));
                cmd.Parameters.AddWithValue("@FechaHastaGD", FechaHasta.ToString("yyyyMMdd"));
                cmd.Parameters.AddWithValue("@nit", nit);


                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                DataTable dtusrs = new DataTable();
                adp.Fill(dtusrs);
                dtusrs.TableName = "Resultado";
                adp.Dispose();
                cmd.Dispose();
                myConnection.Close();
                myConnection.Dispose();

                datos = dtusrs;

            return datos;
        }

        /// <summary>
        /// Runs sp_InformeVentas with an action name instead of a report name and returns the rows
        /// in a table named "Results".
        /// </summary>
        public DataTable getData(int cdgimnasio, string action, int branch, DateTime dateFrom, DateTime dateTo, string nit)
        {
            DataTable datos = new DataTable();
            AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio);

            string Server = ctx.Connection.ConnectionString;

                SqlConnection myConnection = new SqlConnection(Server);
                SqlCommand cmd = new SqlCommand("sp_InformeVentas", myConnection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@accion", action); //Pasamos los datos del procedimiento almacenado, tiene que ir igual como esta en la BD
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@cdsucursal", branch);
                // Unlike GetDatosInforme, the full timestamp down to seconds is passed, so the
                // time of day affects the range.
                cmd.Parameters.AddWithValue("@fechaDesde", dateFrom.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@fechaHasta", dateTo.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@nit", nit);


                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                DataTable dtusrs = new DataTable();
                adp.Fill(dtusrs);
                dtusrs.TableName = "Results";
                adp.Dispose();
                cmd.Dispose();
                myConnection.Close();
                myConnection.Dispose();
                datos = dtusrs;

            return datos;
        }



        #region --> INFORMES
        /// <summary>
        /// Turns each sp_Informes row into a chart point by position: column 0 is the id, column 1
        /// the label and column 2 the quantity; the result needs at least three columns.
        /// </summary>
        private List<infChartsJs> consultarDatosInformesGenerico(int cdgimnasio, string informes, int sucursal, bool bitFecha, DateTime fDesde, DateTime fHasta, string nit)
        {
            InformeBll InfBLL = new InformeBll(cdgimnasio);
            List<infChartsJs> preindexlist = new List<infChartsJs>();

            DataTable dt = new DataTable();
            dt = GetDatosInforme(informes, cdgimnasio, sucursal, fDesde, fHasta, nit);

            foreach (DataRow dr in dt.Rows)
            {
                var operation1 = new infChartsJs {
                    id = dr[0].ToString(),
                    label = dr[1].ToString(),
                    cantidad = dr[2].ToString()

                };

                preindexlist.Add(operation1);

                

            }
            return preindexlist;
        }
        /// <summary>
        /// Fetches detail rows through InformeBll and copies the named columns into Informe
        /// objects; every listed column must exist in the result or the indexer throws.
        /// </summary>
        private List<Informe> listaInformeDetalle(string informe, int cdgimnasio, int idSucursal, string idComando, DateTime fDesde, DateTime fHasta, string sexo)
        {
            List<Informe> preindexlist = new List<Informe>();
            InformeBll InfBLL = new InformeBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = InfBLL.GetDatosInformeDetalle(informe, cdgimnasio, idSucursal, idComando, fDesde, fHasta, sexo);

            foreach (DataRow dr in dt.Rows)
            {
     
                var operation1 = new Informe
                {
                    Descripcion = (dr["DESCRIPCION"] == null) ? "" : dr["DESCRIPCION"].ToString(),
                    ID = (dr["ID"] == null) ? "" : dr["ID"].ToString(),
                    CLIENTE = (dr["CLIENTE"] == null) ? "" : dr["CLIENTE"].ToString(),
                    TELEFONO = (dr["TELEFONO"] == null) ? "" : dr["TELEFONO"].ToString(),
                    TELEFONO_E = (dr["TELEFONO_E"] == null) ? "" : dr["TELEFONO_E"].ToString(),
                    DIRECCION = (dr["DIRECCION"] == null) ? "" : dr["DIRECCION"].ToString(),
                    FECHA_I = (dr["FECHA_I"] == null) ? "" : dr["FECHA_I"].ToString().ToString()

                };

                preindexlist.Add(operation1);
            }
            return preindexlist;
        }

        /// <summary>
        /// Runs the sales procedure and maps each row by position, column 0 to label and column 1
        /// to quantity.
        /// </summary>
        private List<infChartsJs> selectDataReport(int cdgimnasio, string action, int branch, bool boolDate, DateTime? datefrom, DateTime? dateTo, string nit)
        {
            InformeBll InfBLL = new InformeBll(cdgimnasio);
            List<infChartsJs> preindexlist = new List<infChartsJs>();

            // When no date filter is requested both bounds are replaced with a fixed early start
            // and the current time; when boolDate is true both dates must have values, otherwise
            // .Value throws.
            if (!boolDate)
            {
                datefrom = Convert.ToDateTime("1990-01-01");
                dateTo = DateTime.Now;
            }

            DataTable dt = new DataTable();
            dt = getData(cdgimnasio, action, branch, datefrom.Value, dateTo.Value, nit);

            foreach (DataRow dr in dt.Rows)
            {
                var operation1 = new infChartsJs
                {
                    label = dr[0].ToString(),
                    cantidad = dr[1].ToString()
                };

                preindexlist.Add(operation1);
            }
            return preindexlist;
        }
        #endregion

        #endregion

        #region --> Métodos WebServices

        /// <summary>
        /// Returns the companies of the session's gym; the client receives the "DeadSession" error
        /// when the session has expired.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_empresas> cargarEmpresas()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)Current.Session["Empleado"];

            if (sesion == null) throw new Exception("DeadSession");
            var BllEmpresa = new EmpresasBll(sesion.cdgimnasio);
            List<gim_empresas> rlempresas = new List<gim_empresas>();
            rlempresas = BllEmpresa.ListsRazonSocialGym(sesion.cdgimnasio);
            gim_empresas todoEmpresa = new gim_empresas();
            return rlempresas;
        }

        /// <summary>
        /// Validates session and branch access before running the generic report, so a caller
        /// cannot query a branch outside the employee's list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<infChartsJs> consultarDatosInformesGenericoWS(string informes, int sucursal, bool bitFecha, DateTime fDesde, DateTime fHasta, string nit)
        {
            ObjSession sesion = new ObjSession();
            // A bare page instance is created only to reach the private instance method; that
            // method uses no request state.
            Ventas obj = new Ventas();

            sesion = (ObjSession)Current.Session["Empleado"];

            if (sesion == null) throw new Exception("SesionMuerta");
            if (!sucursalPermitida(sesion, sucursal, nit)) throw new Exception("SucursalNoPermitida");
            return obj.consultarDatosInformesGenerico(sesion.cdgimnasio, informes, sucursal, bitFecha, fDesde, fHasta, nit);
        }

        /// <summary>
        /// Allows the branch when the employee is unrestricted or the branch is 0; otherwise it
        /// must appear in the branch list for the NIT, e.g. branch 5 becomes "5" and matches an
        /// entry whose trimmed Value is "5".
        /// </summary>
        private static bool sucursalPermitida(ObjSession sesion, int sucursal, string nit)
        {
            if (sesion.intSucursal_Permitida == 0 || sucursal == 0) return true;
            string valor = sucursal.ToString();
            // This calls the web method CargarSucursales directly, so a missing session here
            // surfaces as "DeadSession" rather than "SesionMuerta".
            return CargarSucursales(nit).Any(s => s.Value != null && s.Value.Trim() == valor);
        }

        /// <summary>
        /// Chart point returned to the browser; all values are strings, and id is left null by
        /// selectDataReport.
        /// </summary>
        [Serializable]
        public class infChartsJs
        {
            public string id { get; set; }
            public string label { get; set; }
            public string cantidad { get; set; }
        }

        /// <summary>
        /// Same session and branch checks as consultarDatosInformesGenericoWS, then runs the sales
        /// procedure with the given action.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<infChartsJs> selectDataReportServer(string action, int branch, bool boolDate, DateTime? dateFrom, DateTime? dateTo, string nit)
        {
            ObjSession sesion = new ObjSession();
            Ventas obj = new Ventas();

            sesion = (ObjSession)Current.Session["Empleado"];

            if (sesion == null) throw new Exception("SesionMuerta");
            if (!sucursalPermitida(sesion, branch, nit)) throw new Exception("SucursalNoPermitida");
            return obj.selectDataReport(sesion.cdgimnasio, action, branch, boolDate, dateFrom, dateTo, nit);
        }



        #region --> informes detalle

        /// <summary>
        /// One detail row; every property is a string copied from the matching upper-case column of
        /// the detail result.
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
        #endregion

        #region -- drop sucursales
        /// <summary>
        /// Builds the branch dropdown for one company NIT, using the same restricted-employee test
        /// as Page_Load, and returns it sorted by description.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)Current.Session["Empleado"];

            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> ListDrop = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> preindexlist = new List<DropDownInfoEntityString>();

            DataTable postalCarrier = new DataTable("dtSuc");
            int intSucursal_Permitida = sesion.intSucursal_Permitida;   //0 todas, 1: Solo una, 2: Algunas
            int dbo = sesion.cdgimnasio;
            string strIdentificacionUsuario = sesion.IdentificacionUsuario;
            bool esVendedor = false;

            SucursalesIngresoUsrBll SIUser = new SucursalesIngresoUsrBll(dbo);
            List<User_Branches_Entry> validaSIeUser = new List<User_Branches_Entry>();
            // Only restricted employees with at least one branch entry get the per-user list;
            // everyone else gets every branch registered under the NIT.
            if (intSucursal_Permitida > 0)
            {
                validaSIeUser = SIUser.List_User_Branches_Entry(dbo, strIdentificacionUsuario);
                if (validaSIeUser.Count > 0)
                {
                    esVendedor = true;
                }
            }

            if (esVendedor)
            {
                // Requests the "SucursalesIngreso" table filtered by the trimmed NIT, so nit must
                // not be null on this path.
                postalCarrier = SIUser.TablaSucursalIngresoUsuario(dbo, strIdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (postalCarrier != null && postalCarrier.Rows.Count > 0)
                {
                    for (int x = 0; x < postalCarrier.Rows.Count; x++)
                    {
                        DropDownInfoEntityString indexData = new DropDownInfoEntityString();
                        indexData.Description = postalCarrier.Rows[x]["DESCRIPCION"].ToString();
                        indexData.Value = postalCarrier.Rows[x]["ID"].ToString();
                        ListDrop.Add(indexData);
                    }
                }

                // Sorting by description keeps the dropdown order stable no matter what order the
                // rows come back in; an empty table yields an empty list.
                preindexlist = ListDrop.OrderBy(o => o.Description).ToList();
            }
            else
            {
                var BllSucursal = new SucursalesBll();
                // The unrestricted list comes from SucursalesBll for the gym and NIT and is sorted
                // the same way as the restricted list.
                ListDrop = BllSucursal.GetDropDownListInfoNit(sesion.cdgimnasio, nit);
                preindexlist = ListDrop.OrderBy(o => o.Description).ToList();
            }
            
            return preindexlist;
        }
        #endregion

        #endregion
    }
}
