/*
 * Runs report stored procedures against the database whose connection string is read from the
 * context that instanciaOBJCn returns, and that context is disposed when each method finishes.
 * Each method opens its own SqlConnection with that string and binds its arguments as procedure
 * parameters. It then returns the rows either as a DataTable or as one string joined from the
 * first column. The methods share no fields, so they can be called in any order. A nested class
 * with string properties describes one notification row.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {

        /// <summary>
        /// Holds one notification row with every field typed as string, the send date and time
        /// included, so any formatting of those values has to happen before they are assigned.
        /// </summary>
        public class infNotificaciones
        {
            public String identificacion { get; set; }
            public String nombreCliente { get; set; }
            public String fechaEnvioNotificacion { get; set; }
            public String horaEnvioNotificacion { get; set; }
            public String tituloNotificacion { get; set; }
            public String mensajeNotificacion { get; set; }
            public String estadoNotificacion { get; set; }
        }

        /// <summary>
        /// Runs spRptClientsWithVigentPlan2 with the gym, branch, EPS, date range, invoice and
        /// courtesy flags, company, plan-unification flag and salesperson filter, and streams the
        /// result rows into a new DataTable through a data reader.
        /// </summary>
        private DataTable GetClientsWithVigentPlanDataTable2(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeInvoices, bool includeCourtesy, string company, bool BitUnificarPlanesVigentesPorCliente, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var context = instanciaOBJCn())
            {
                // Only the connection string is taken from the context; the query runs on a
                // separate SqlConnection built from it, not on the context's own connection.
                string strCadena = context.Connection.ConnectionString;
                string sqlCommand = "spRptClientsWithVigentPlan2";
                String filterDates2 = String.Empty;
                String filterSede2 = String.Empty;

                using (var sql = new SqlConnection(strCadena))
                {
                    sql.Open();
                    DataTable dtTable = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                        branchId = 0;
                    if (String.IsNullOrEmpty(epsId.ToString()))
                        epsId = 0;


                    using (var cmd = new SqlCommand(sqlCommand, sql))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero makes ADO.NET wait without limit for the procedure to
                        // finish, so a slow report blocks the caller instead of raising a timeout
                        // exception.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@intEPS", SqlDbType.Int).Value = epsId;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        cmd.Parameters.Add("@bitIncluirFacturas", SqlDbType.Bit).Value = includeInvoices;
                        cmd.Parameters.Add("@bitIncluircortesias", SqlDbType.Bit).Value = includeCourtesy;
                        // No size is given for these VarChar parameters, so ADO.NET infers the
                        // size from the assigned string's length.
                        cmd.Parameters.Add("@company", SqlDbType.VarChar).Value = company;
                        cmd.Parameters.Add("@BitUnificarPlanesVigentesPorCliente", SqlDbType.Bit).Value = BitUnificarPlanesVigentesPorCliente;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar).Value = ddlcomercialEmpleado;

                        SqlDataReader SQLReader = cmd.ExecuteReader();
                        // Load copies every row of the reader's result into the table, so the
                        // table keeps its data after the command and connection are released
                        // below.
                        dtTable.Load(SQLReader);

                        cmd.Dispose();
                        sql.Close();
                        sql.Dispose();

                        return dtTable;
                    }
                }

            }
        }

        /// <summary>
        /// Runs spCargarDatosMontosMetodosPago for a tax id, gym, branch and a month/year range
        /// given as strings, and returns the first column of the first result table as one
        /// concatenated string.
        /// </summary>
        public string cargarInformeKPIs_MontosMedioPago(string strNit, int cdgimnasio, int branchId, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var context = instanciaOBJCn())
            {
                DataSet dtSource = new DataSet();
                string strCadena = context.Connection.ConnectionString.ToString();

                using (var SqlConnection = new SqlConnection(strCadena))
                {
                    // The string passed to this constructor becomes the command text only until
                    // CommandText is set below, so only the procedure name is executed.
                    using (var SqlCommand = new SqlCommand(strCadena))
                    {

                        SqlCommand.CommandText = "spCargarDatosMontosMetodosPago";
                        SqlCommand.CommandTimeout = 0;
                        SqlCommand.CommandType = CommandType.StoredProcedure;

                        SqlCommand.Connection = SqlConnection;
                        SqlCommand.Parameters.AddWithValue("@strNit", strNit);
                        SqlCommand.Parameters.AddWithValue("@cdgimnasio",cdgimnasio);
                        SqlCommand.Parameters.AddWithValue("@intsucursal", branchId);
                        SqlCommand.Parameters.AddWithValue("@mesDesde", mesDesde);
                        SqlCommand.Parameters.AddWithValue("@anioDesde", anioDesde);
                        SqlCommand.Parameters.AddWithValue("@MesHasta", mesHasta);
                        SqlCommand.Parameters.AddWithValue("@anioHasta", anioHasta);


                        SqlDataAdapter da = new SqlDataAdapter(SqlCommand);
                        // Fill opens the still-closed connection on its own, reads every result
                        // set into the DataSet as separate tables, and closes the connection again
                        // afterwards.
                        da.Fill(dtSource);

                        SqlConnection.Close();

                        // Only the first result table is read; when the procedure returns no
                        // tables or an empty first table, the method returns an empty string
                        // rather than null.
                        if (dtSource != null && dtSource.Tables.Count > 0 && dtSource.Tables[0].Rows.Count > 0)
                        {
                            string jsonMontos = "";
                            foreach (DataRow dtrow in dtSource.Tables[0].Rows)
                            {
                                // Rows are appended in the order the procedure returns them with
                                // no separator. For example, first-column values "ab" and "cd"
                                // produce "abcd", and a database null contributes nothing, because
                                // DBNull converts to an empty string.
                                jsonMontos += dtrow[0].ToString();
                            }

                            return jsonMontos;
                        }

                        return "";
                    }
                }
            }
        }

      #region InformeNotasCredito
        /// <summary>
        /// Runs spRpInformeNotasCredito filtered by gym, tax id, branch, client, creation date
        /// range, plan and invoice number, and returns the first result set as a DataTable.
        /// </summary>
        public DataTable GetInformeDeNotasCredito(int cdgimnasio, string strNit, int branchId, string clientId, string fechaInicialDeCreacion, string fechaFinalDeCreacion, string ddlPlan, string txtNfactura, string IdentificacionUsuario)
        {
            using (var context = instanciaOBJCn())

            {
                DataTable dtSource = new DataTable();
                string strCadena = context.Connection.ConnectionString.ToString();

                using (var SqlConnection = new SqlConnection(strCadena))
                {
                    using (var SqlCommand = new SqlCommand(strCadena))
                    {

                        SqlCommand.CommandText = "spRpInformeNotasCredito";
                        SqlCommand.CommandTimeout = 0;
                        SqlCommand.CommandType = CommandType.StoredProcedure;

                        SqlCommand.Connection = SqlConnection;
                        SqlCommand.Parameters.AddWithValue("@gymId", cdgimnasio);
                        SqlCommand.Parameters.AddWithValue("@strNit", strNit);
                        SqlCommand.Parameters.AddWithValue("@branchId", branchId);
                        SqlCommand.Parameters.AddWithValue("@clientId", clientId);
                        // The dates travel as strings, so AddWithValue sends them as text and SQL
                        // Server performs the conversion to a date. A null string here counts as
                        // an omitted parameter, which makes the procedure use its default or fail
                        // if it has none.
                        SqlCommand.Parameters.AddWithValue("@dfechaInicialDeCreacion", fechaInicialDeCreacion);
                        SqlCommand.Parameters.AddWithValue("@dfechaFinalDeCreacion", fechaFinalDeCreacion);
                        SqlCommand.Parameters.AddWithValue("@Plan", ddlPlan);
                        SqlCommand.Parameters.AddWithValue("@txtNfactura", txtNfactura);

                        using (SqlDataAdapter da = new SqlDataAdapter(SqlCommand))
                        {
                            // Filling a DataTable directly keeps only the first result set, and
                            // the filled table stays valid after the adapter and connection are
                            // disposed on return.
                            da.Fill(dtSource);
                            return dtSource;
                        }
                    }
                }
            }
        }
        #endregion

        #region InformeDeCartera
        /// <summary>
        /// Runs spRpInformeDeCartera filtered by gym, tax id, branch, client, an age value and a
        /// plan, and returns the first result set as a DataTable.
        /// </summary>
        public DataTable GetInformeDeCartera(int cdgimnasio, string strNit, int branchId, string clientId, string ddlAntiguedad, string ddlPlan, string IdentificacionUsuario)
        {
            using (var context = instanciaOBJCn())

            {
                DataTable dtSource = new DataTable();
                string strCadena = context.Connection.ConnectionString.ToString();

                using (var SqlConnection = new SqlConnection(strCadena))
                {
                    using (var SqlCommand = new SqlCommand(strCadena))
                    {

                        SqlCommand.CommandText = "spRpInformeDeCartera";
                        SqlCommand.CommandTimeout = 0;
                        SqlCommand.CommandType = CommandType.StoredProcedure;

                        SqlCommand.Connection = SqlConnection;
                        SqlCommand.Parameters.AddWithValue("@gymId", cdgimnasio);
                        SqlCommand.Parameters.AddWithValue("@strNit", strNit);
                        SqlCommand.Parameters.AddWithValue("@branchId", branchId);
                        SqlCommand.Parameters.AddWithValue("@clientId", clientId);
                        // The age filter is passed as a string, so its meaning and accepted values
                        // depend on how spRpInformeDeCartera reads @ddlAntiguedad.
                        SqlCommand.Parameters.AddWithValue("@ddlAntiguedad", ddlAntiguedad);
                        SqlCommand.Parameters.AddWithValue("@Plan", ddlPlan);

                        using (SqlDataAdapter da = new SqlDataAdapter(SqlCommand))
                        {
                            da.Fill(dtSource);
                            return dtSource;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
