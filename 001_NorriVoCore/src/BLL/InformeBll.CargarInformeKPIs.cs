/*
 * Runs KPI and report stored procedures against SQL Server and returns their results as DataSets,
 * DataTables or lists of eGeneralReports. Each database method reads a connection string from the
 * object given by instanciaOBJCn, creates its own SqlConnection, sets up a stored-procedure
 * command with named parameters and loads the rows through SqlDataAdapter or SqlDataReader. Each
 * "_Lupa" method takes a from/to month span, while its base counterpart takes a single month and
 * year, and each maps the span onto the parameter names its own procedure expects. The two list
 * builders call a query helper, turn each row into eGeneralReports with blank cells mapped to 0 or
 * empty text, and for plans add freeze and contract status per row through CongelacionesBLL and
 * ContratoBll. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        /// <summary>
        /// Loads the member age breakdown for one month. It sends the gym code, NIT, branch and the
        /// single mes/anio pair to spCargarInformeKPIs_AfiliadosEdades and returns every result set
        /// the procedure produces as tables of one DataSet.
        /// </summary>
        public DataSet cargarInformeKPIs_afiliadosEdades(string strNit, Int32 cdgimnasio, Int32 branchId, string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            // The object from instanciaOBJCn is used only for its connection string. The query
            // runs on a new SqlConnection, and this using block disposes the object when the
            // method returns.
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        // With CommandType.StoredProcedure, ADO.NET treats CommandText as a
                        // procedure name and binds the parameters added below to that procedure's
                        // arguments by name.
                        com.CommandText = "spCargarInformeKPIs_AfiliadosEdades";
                        // A timeout of 0 removes the time limit, so a slow report blocks the
                        // caller instead of failing with a timeout exception.
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                        // connection itself and closes it again when it finishes.
                        com.Connection = con;
                        // Names must match the procedure's arguments exactly. AddWithValue infers
                        // the SQL type from the .NET value, so mes and anio are sent as strings
                        // and the codes as integers.
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@strNit", strNit);
                        com.Parameters.AddWithValue("@mes", mes);
                        com.Parameters.AddWithValue("@anio", anio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        // Fill adds one DataTable per result set, named Table, Table1 and so on,
                        // in the order the procedure returns them.
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        public DataSet cargarInformeKPIs_AfiliadosEdades_Lupa(string strNit, Int32 cdgimnasio, Int32 branchId, string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_AfiliadosEdades_Lupa";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@strNit", strNit);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        // Range mode needs mesDesde, anioDesde, mesHasta and anioHasta all non-null
                        // and non-empty. Only then is the span sent as @mes/@anio (start)
                        // plus @mesHasta/@anioHasta (end). Otherwise only the single mes/anio pair
                        // is sent, and the procedure gets no @mesHasta/@anioHasta.
                        if (mesDesde!= null && mesDesde != "" && anioDesde != null && anioDesde != "" && mesHasta != null && mesHasta != "" && anioHasta != null && anioHasta != "")
                        {
                            com.Parameters.AddWithValue("@mes", mesDesde);
                            com.Parameters.AddWithValue("@anio", anioDesde);
                            com.Parameters.AddWithValue("@mesHasta", mesHasta);
                            com.Parameters.AddWithValue("@anioHasta", anioHasta);
                        }
                        else
                        { 
                            // Parameters are bound by name, so adding @anio before @mes here has
                            // no effect on how the procedure receives them.
                            com.Parameters.AddWithValue("@anio", anio);
                            com.Parameters.AddWithValue("@mes", mes); 
                        }
                        
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        /// <summary>
        /// Drill-down of members by plan. It calls spCargarInformeKPIs_AfiliadosPorplanes_Lupa with
        /// the same gym, NIT and branch values and the same span-or-single-month choice as the age
        /// drill-down.
        /// </summary>
        public DataSet cargarInformeKPIs_afiliadosPorPlanes_Lupa(string strNit, Int32 cdgimnasio, Int32 branchId, string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var CN = this.instanciaOBJCn())
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_AfiliadosPorplanes_Lupa";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@strNit", strNit);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        // Same rule as the age report: the span is used only when mesDesde,
                        // anioDesde, mesHasta and anioHasta are all non-null and non-empty. The
                        // start month goes in @mes/@anio, so those names carry the start of the
                        // range here and a single month otherwise.
                        if (mesDesde != null && mesDesde != "" && anioDesde != null && anioDesde != "" && mesHasta != null && mesHasta != "" && anioHasta != null && anioHasta != "")
                        {
                            com.Parameters.AddWithValue("@mes", mesDesde);
                            com.Parameters.AddWithValue("@anio", anioDesde);
                            com.Parameters.AddWithValue("@mesHasta", mesHasta);
                            com.Parameters.AddWithValue("@anioHasta", anioHasta);
                        }
                        else
                        {
                            // Single-month fallback, used when any of the four span values is null
                            // or empty.
                            com.Parameters.AddWithValue("@anio", anio);
                            com.Parameters.AddWithValue("@mes", mes);
                        }

                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }

        /// <summary>
        /// Visitor KPIs for one month and branch. The argument order here is (cdgimnasio, anio,
        /// mes, branchId): year comes before month, and branch comes last, unlike the access and
        /// at-risk methods.
        /// </summary>
        public DataSet cargarInformeKPIs_Visitantes(Int32 cdgimnasio, string anio, string mes, int branchId)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        // The procedure receives no NIT, only the gym code, branch and month.
                        com.CommandText = "spCargarInformeKPIs_Visitantes";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@anio", anio);
                        com.Parameters.AddWithValue("@mes", mes);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        public DataSet cargarInformeKPIs_AfiliadosVisitantes_Lupa(Int32 cdgimnasio, int branchId, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_Visitantes_Lupa";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);

                        // Hasta maps to Actual and Desde maps to Atras. A caller that swaps the
                        // two pairs sends the span to the procedure in reverse.
                        com.Parameters.AddWithValue("@anioActual", anioHasta);
                        com.Parameters.AddWithValue("@mesActual", mesHasta);
                        com.Parameters.AddWithValue("@anioAtras", anioDesde);
                        com.Parameters.AddWithValue("@mesAtras", mesDesde);

                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }

        /// <summary>
        /// Access KPIs for one month. The argument order is (cdgimnasio, branchId, anio, mes), with
        /// year before month.
        /// </summary>
        public DataSet cargarInformeKPIs_Accesos(Int32 cdgimnasio, int branchId, string anio, string mes)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_Accesos";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        com.Parameters.AddWithValue("@anio", anio);
                        com.Parameters.AddWithValue("@mes", mes);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        public DataSet cargarInformeKPIs_Accesos_Lupa(Int32 cdgimnasio, int branchId, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_Accesos_Lupa";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        com.Parameters.AddWithValue("@anioHasta", anioHasta);
                        com.Parameters.AddWithValue("@mesHasta", mesHasta);
                        com.Parameters.AddWithValue("@anioDesde", anioDesde);
                        com.Parameters.AddWithValue("@mesDesde", mesDesde);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        public DataSet cargarInformeKPIs_AfiliadosEnRiesgo(Int32 cdgimnasio, int branchId, string anio, string mes)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_AfiliadosEnRiesgo";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        com.Parameters.AddWithValue("@anio", anio);
                        com.Parameters.AddWithValue("@MesActual", mes);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }
        public DataSet cargarInformeKPIs_AfiliadosEnRiesgo_Lupa(Int32 cdgimnasio, int branchId, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                DataSet ds = new DataSet();
                String cn = CN.Connection.ConnectionString.ToString();

                using (SqlConnection con = new SqlConnection(cn))
                {
                    //Abrimos la conexión y ejecutamos el comando
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spCargarInformeKPIs_AfiliadosEnRiesgo_Lupa";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;                        
                        com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        com.Parameters.AddWithValue("@intsucursal", branchId);
                        // Here @anio carries the end year. In the age and plan drill-downs, @anio
                        // carries the start year instead.
                        com.Parameters.AddWithValue("@anio", anioHasta);
                        com.Parameters.AddWithValue("@MesActual", mesHasta);
                        com.Parameters.AddWithValue("@anioDesde", anioDesde);
                        com.Parameters.AddWithValue("@mesDesde", mesDesde);
                        SqlDataAdapter sda = new SqlDataAdapter(com);
                        sda.Fill(ds);
                        con.Close();
                        if (ds != null)
                        { return ds; }
                        else
                        { return null; }
                    }
                }
            }
        }


        /// <summary>
        /// Plan transfer report between two dates for a gym. Optional filters are sent as DBNull
        /// when they are left blank, and the procedure's result sets are returned in a DataSet.
        /// </summary>
        public DataSet RptTrasladoPlanes(DateTime dtmFechaInicial, DateTime dtmFechaFinal, int cdgimnasio, string idTraslado, string codFactura, int codSucursal, string codCompany)
        {
            using (var CN = this.instanciaOBJCn())
            {
                String cn = CN.Connection.ConnectionString;

                // The connection, command and adapter are created without using blocks and are
                // disposed one by one after Fill, in reverse order of creation.
                SqlConnection con = new SqlConnection(cn);
                //Abrimos la conexión y ejecutamos el comando
                SqlCommand com = new SqlCommand("spRptTrasladoPlanes", con);
                com.CommandType = CommandType.StoredProcedure;
                com.CommandTimeout = 0;

                // The two DateTime bounds are sent as given, with no time trimming, so any time
                // part reaches the procedure.
                com.Parameters.AddWithValue("@fechaDesde", dtmFechaInicial);
                com.Parameters.AddWithValue("@fechaHasta", dtmFechaFinal);
                com.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                // Blank means exactly "", a single space or null. A value of two spaces does not
                // match and is sent as text.
                if (idTraslado == "" || idTraslado == " " || idTraslado == null)
                {
                    com.Parameters.AddWithValue("@idTraslado", DBNull.Value);
                }
                else
                {
                    com.Parameters.AddWithValue("@idTraslado", idTraslado);
                }

                if (codFactura == "" || codFactura == " " || codFactura == null)
                {
                    com.Parameters.AddWithValue("@codFactura", DBNull.Value);
                }
                else
                {
                    com.Parameters.AddWithValue("@codFactura", codFactura);
                }

                // A branch code of 0 means no branch filter and is sent as DBNull. Any other
                // value, including a negative one, is sent as given.
                if (codSucursal == 0)
                {
                    com.Parameters.AddWithValue("@codSucursal", DBNull.Value);
                }
                else 
                { 
                    com.Parameters.AddWithValue("@codSucursal", codSucursal);
                }

                // For the company, "0" also counts as blank, so "0" sends DBNull just like an
                // empty value.
                if (codCompany == "" || codCompany == " " || codCompany == null || codCompany == "0")
                {
                    com.Parameters.AddWithValue("@codCompany", DBNull.Value);
                }
                else 
                { 
                    com.Parameters.AddWithValue("@codCompany", codCompany);
                }

                SqlDataAdapter da = new SqlDataAdapter(com);
                DataSet ds = new DataSet();
                da.Fill(ds);

                // Disposing the adapter and connection does not affect ds, because a DataSet keeps
                // its rows in memory after it is filled.
                da.Dispose();
                com.Dispose();
                con.Close();
                con.Dispose();

                return ds;
            }
        }

        /// <summary>
        /// Automatic debit report. It passes the gym, NIT, branch, client, creation and
        /// cancellation bounds, status and payment method to spRpInformeDeDebitosAutomaticos.
        /// Filling a DataTable rather than a DataSet loads only the first result set.
        /// </summary>
        public DataTable GetInformeDeDebitosAutomaticos(int cdgimnasio, string strNit, int branchId, string clientId, string fechaInicialDeCreacion, string fechaFinalDeCreacion, string fechaInicialDeCancelacion, string fechaFinalDeCancelacion,
            string ddlcomercialEmpleado, string IdentificacionUsuario, string Estado, string MedioDePago)
        {
            using (var CN = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                String cn = CN.Connection.ConnectionString.ToString();
                using (SqlConnection con = new SqlConnection(cn))
                {                    
                    using (SqlCommand com = new SqlCommand(cn))
                    {
                        com.CommandText = "spRpInformeDeDebitosAutomaticos";
                        com.CommandTimeout = 0;
                        com.CommandType = CommandType.StoredProcedure;
                        com.Connection = con;
                        com.Parameters.AddWithValue("@gymId", cdgimnasio);
                        com.Parameters.AddWithValue("@strNit", strNit);
                        com.Parameters.AddWithValue("@branchId", branchId);
                        com.Parameters.AddWithValue("@clientId", clientId);
                        // The date bounds arrive as strings and AddWithValue sends them as text,
                        // so any conversion to a date type happens inside the procedure.
                        com.Parameters.AddWithValue("@dfechaInicialDeCreacion", fechaInicialDeCreacion);
                        com.Parameters.AddWithValue("@dfechaFinalDeCreacion", fechaFinalDeCreacion);
                        com.Parameters.AddWithValue("@dfechaInicialDeCancelacion", fechaInicialDeCancelacion);
                        com.Parameters.AddWithValue("@dfechaFinalDeCancelacion", fechaFinalDeCancelacion);
                        com.Parameters.AddWithValue("@Estado", Estado);
                        com.Parameters.AddWithValue("@MedioDePago", MedioDePago);

                        // Returning inside the using blocks still disposes the adapter, the
                        // command, the connection and the CN object, in that order.
                        using (SqlDataAdapter sda = new SqlDataAdapter(com))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the validity-change report as a list by running GetVigencyChangesDataTable2 and
        /// mapping each row. It returns null rather than an empty list when the table has no rows,
        /// so callers must check for null.
        /// </summary>
        public List<eGeneralReports> GetVigencyChanges2(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<eGeneralReports> list = new List<eGeneralReports>();
            DataTable dt = new DataTable();
            dt = GetVigencyChangesDataTable2(gymId, branchId, employeeId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow i in dt.Rows)
                {
                    eGeneralReports result = new eGeneralReports();
                    result.documentType = i["Tipo"].ToString();
                    result.dateType = i["TipoFecha"].ToString();
                    // A blank invoice number becomes 0. A non-blank value must parse as an
                    // integer, or Convert throws and no list is returned.
                    result.invoiceId = i["cambio_numero_factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["cambio_numero_factura"].ToString());
                    // Blank dates become "". Any other value is converted to DateTime and
                    // formatted as yyyy/MM/dd. In a custom format, "/" is replaced by the current
                    // culture's date separator.
                    result.changeActualDate = i["cambio_fecha_actual"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["cambio_fecha_actual"]).ToString("yyyy/MM/dd");
                    result.changeDate = i["cambio_fecha_cambio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["cambio_fecha_cambio"]).ToString("yyyy/MM/dd");
                    result.changeLastDate = i["cambio_fecha_anterior"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["cambio_fecha_anterior"]).ToString("yyyy/MM/dd");
                    result.changeDescription = i["cambio_descripcion"].ToString();
                    result.employeeName = i["Empleado"].ToString();
                    result.employeeId = i["cambio_usuario"].ToString();
                    result.clientName = i["Cliente"].ToString();
                    // The branch id follows the same blank-to-0 rule as the invoice number.
                    result.branchId = i["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["suc_intpkIdentificacion"].ToString());
                    result.branchName = i["suc_strNombre"].ToString();
                    list.Add(result);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// Runs spRptVigencyChanges2 with explicitly typed parameters and loads its rows through a
        /// SqlDataReader into a DataTable.
        /// </summary>
        private DataTable GetVigencyChangesDataTable2(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var CN = this.instanciaOBJCn())            
            {
                String connectionString = CN.Connection.ConnectionString;
                string storedProcedure = "spRptVigencyChanges2";
                string iniUserId = string.Empty;
                string endUserId = string.Empty;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    // The connection is opened up front because SqlCommand.ExecuteReader, unlike
                    // SqlDataAdapter.Fill, requires an open connection.
                    conn.Open();
                    DataTable table = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString())) { branchId = 0; }
                    // An empty employeeId, or "0", sends the span from eleven zeros to eleven
                    // nines as the initial and final user. Any other id is sent as both ends, so
                    // the span is that single id.
                    if (string.IsNullOrEmpty(employeeId) || employeeId == "0") { iniUserId = "00000000000"; endUserId = "99999999999"; } else { iniUserId = employeeId; endUserId = employeeId; }

                    using (SqlCommand command = new SqlCommand(storedProcedure, conn))
                    {
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        // Both user bounds are VarChar(20), so a longer id is truncated to 20
                        // characters when sent.
                        command.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = iniUserId;
                        command.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = endUserId;
                        command.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        command.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        command.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;
                        
                        // DataTable.Load copies the rows of the reader's first result set into
                        // table before the method returns it.
                        SqlDataReader reader = command.ExecuteReader();
                        table.Load(reader);
                        conn.Dispose();
                        return table;
                    }
                }
            }
        }

        /// <summary>
        /// Lists plans in force with client, sale and usage data. It adds freeze and contract
        /// status to each row and then keeps only the rows that match the requested signature
        /// state. It returns null when the query yields no rows or when no row passes that filter.
        /// </summary>
        public List<eGeneralReports> GetClientsWithVigentPlan2(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeInvoices, bool includeCourtesy, string company, bool BitUnificarPlanesVigentesPorCliente, string ddlcomercialEmpleado, string IdentificacionUsuario, int tipoContrato, int estadoFirmaContrato)
        {
            List<eGeneralReports> list = new List<eGeneralReports>();
            DataTable dt = new DataTable();
            // tipoContrato and estadoFirmaContrato are not passed to the query. They are applied
            // row by row in the contract section below.
            dt = GetClientsWithVigentPlanDataTable2(gymId, branchId, epsId, startDate, endDate, includeInvoices, includeCourtesy, company, BitUnificarPlanesVigentesPorCliente, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow i in dt.Rows)
                {                    
                    eGeneralReports result = new eGeneralReports();
                    // Numeric cells follow one rule: a blank value becomes 0, and any other value
                    // is parsed with Convert, which throws on text that is not a number.
                    result.planId = i["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["plusu_codigo_plan"].ToString());                    
                    result.planName = i["pla_descripc"].ToString();                    
                    result.planType = i["pla_tipo"].ToString();                    
                    result.quantity = i["pla_cantidad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["pla_cantidad"].ToString());                    
                    result.quantityAvailableTickets = i["plusu_tiq_disponible"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["plusu_tiq_disponible"].ToString());                    
                    // usePercent and the monetary fields are parsed as double from the cell's text
                    // under the current culture.
                    result.usePercent = i["consumo"].ToString().Trim() == "" ? 0 : Convert.ToDouble(i["consumo"].ToString());                    
                    result.planValue = i["pla_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(i["pla_valor"].ToString());                    
                    result.documentType = i["Tipo"].ToString();                    
                    result.invoiceId = i["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["plusu_numero_fact"].ToString());                    
                    // The purchase, expiry, start and last-entry dates keep the time part, in the
                    // format yyyy/MM/dd HH:mm.
                    result.strInvoiceBuyDate = i["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["plusu_fecha_compra"]).ToString("yyyy/MM/dd HH:mm");                    
                    result.clientId = i["plusu_identifi_cliente"].ToString();                    
                    result.clientName = i["nombre"].ToString();                    
                    result.invoiceDiscount = i["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(i["plusu_descuento"].ToString());                    
                    result.phone = i["cli_telefono"].ToString();                    
                    result.cellPhone = i["cli_celular"].ToString();                    
                    result.invoiceIVAValue = i["plusu_valor_iva"].ToString().Trim() == "" ? 0 : Convert.ToDouble(i["plusu_valor_iva"].ToString());                    
                    result.invoiceValue = i["valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(i["valor"].ToString());                    
                    result.modePayment = i["plusu_forma_pago"].ToString();                    
                    result.strEndDate = i["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["plusu_fecha_vcto"]).ToString("yyyy/MM/dd HH:mm");                    
                    result.clientAge = i["Edad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["Edad"].ToString());                    
                    result.address = i["cli_direccio"].ToString();                    
                    result.strStartDate = i["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["plusu_fecha_inicio"]).ToString("yyyy/MM/dd HH:mm");                    
                    result.clientEmail = i["cli_mail"].ToString();                    
                    result.branchId = i["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(i["suc_intpkIdentificacion"].ToString());                    
                    result.branchName = i["suc_strNombre"].ToString();                    
                    result.authorization = i["plusu_strAutorizacion"].ToString();                    
                    result.epsName = i["eps_nombre"].ToString();                    
                    result.groupName = i["gim_descripcion_grupo"].ToString();                    
                    result.dateLastEntry = i["UltimoIngreso"].ToString().Trim() == "" ? "" : Convert.ToDateTime(i["UltimoIngreso"]).ToString("yyyy/MM/dd HH:mm");
                    
                    // A DBNull cell turns into "" through ToString, so a missing birth date takes
                    // the else branch and yields "".
                    if (i["cli_fecha_nacimien"].ToString() != "" && i["cli_fecha_nacimien"] != null)
                        result.fecha_nacimientoCliente = Convert.ToDateTime(i["cli_fecha_nacimien"]).ToString("yyyy/MM/dd HH:mm");
                    else
                        result.fecha_nacimientoCliente = "";

                    result.Dia = i["Dia"].ToString();
                    result.Mes = i["MES"].ToString();
                    // Dia and MES are joined with a '-' character. For example, Dia "5" and MES
                    // "3" give "5-3".
                    result.DiaMes = i["Dia"].ToString() + '-' + i["MES"].ToString();

                    // Builds the usage text from the parsed values. For example, 3 available
                    // tickets of a quantity of 10 at 30 percent gives "3 de 10 30%".
                    result.use = result.quantityAvailableTickets + " de " + result.quantity + " " + result.usePercent + "%";

                    string tipovalor = i["Tipo"].ToString();
                    // Blank day, invoice and branch codes are replaced by "0" so that
                    // Convert.ToInt32 in the freeze lookup receives a number.
                    string dia = i["plusu_fkdia_codigo"].ToString() == "" ? "0" : i["plusu_fkdia_codigo"].ToString();
                    string factura = i["plusu_numero_fact"].ToString() == "" ? "0" : i["plusu_numero_fact"].ToString();
                    string sucursal = i["plusu_sucursal"].ToString() == "" ? "0" : i["plusu_sucursal"].ToString();

                    // A new CongelacionesBLL is built for every row, scoped to gymId.
                    CongelacionesBLL E_GCongelaciones = new CongelacionesBLL(gymId);
                    // Rows of type "F" look up the freeze by invoice, day code, gym and branch.
                    // Every other type uses the special lookup by invoice and gym only.
                    if (tipovalor == "F")
                    {

                        gim_con_fac congelacion = new gim_con_fac();

                        // Any exception from the lookup or from the Convert calls inside it is
                        // caught, and the plan is treated as not frozen.
                        try
                        {
                            congelacion = E_GCongelaciones.GetCongelacionesEstadoSuc(Convert.ToInt32(factura), gymId, Convert.ToInt32(dia), Convert.ToInt32(sucursal));
                        }
                        catch
                        {
                            congelacion = null;
                        }

                        bool congelacionactiva = false;
                        if (congelacion != null)
                        {
                            // The end date is converted outside the try, so an end date that
                            // cannot be converted throws out of the method. A freeze that ends
                            // today counts as active, because the comparison uses dates only.
                            DateTime fechafin = Convert.ToDateTime(congelacion.fec_ter_con);
                            if (DateTime.Now.Date <= fechafin.Date)
                            {
                                congelacionactiva = true;
                            }
                        }

                        if (congelacionactiva == false)
                        {
                            result.plancongelado = "No";
                        }
                        else
                        {
                            result.plancongelado = "Si";
                        }

                    }
                    else
                    {
                        // Same freeze rule as above, applied to the special-invoice record type.
                        // An active freeze gives "Si" and anything else gives "No".
                        gim_con_fac_esp congelacion = new gim_con_fac_esp();


                        try
                        {
                            congelacion = E_GCongelaciones.GetCongelacionesEstadoEsp(Convert.ToInt32(factura), gymId);
                        }
                        catch
                        {
                            congelacion = null;
                        }

                        bool congelacionactiva = false;
                        if (congelacion != null)
                        {
                            DateTime fechafin = Convert.ToDateTime(congelacion.fec_ter_con);
                            if (DateTime.Now.Date <= fechafin.Date)
                            {
                                congelacionactiva = true;
                            }
                        }

                        if (congelacionactiva == false)
                        {
                            result.plancongelado = "No";
                        }
                        else
                        {
                            result.plancongelado = "Si";
                        }
                    }

                    #region Llamamos los valores de contrato
                    
                    // A new ContratoBll is created per row. Each row then starts from the gym's
                    // latest contract type description, which is null if there is none, with the
                    // status "No firmado".
                    ContratoBll TipoContratoBll = new ContratoBll();
                    gim_detalle_contrato UltimoContratoFirmado = new gim_detalle_contrato();

                    result.tipoContrato = TipoContratoBll.getUltimoTipoContrato(gymId)?.gim_descripcion;
                    result.estadoFirmaContrato = "No firmado";

                    // tipoContrato 0 means any type. The client's latest signed contract, if there
                    // is one, sets the type description and marks the row "Firmado".
                    if (tipoContrato == 0)
                    { 
                        //1. Si por parametros nos envian "Todos" en tipo de contrato
                        UltimoContratoFirmado = TipoContratoBll.UltimoContratoFirmadosPorCliente(gymId, i["plusu_identifi_cliente"].ToString());
                        if (UltimoContratoFirmado != null)
                        {
                            result.tipoContrato = TipoContratoBll.getTipoContratosCod(gymId, UltimoContratoFirmado.dtcont_FKcontrato).gim_descripcion;
                            result.estadoFirmaContrato = "Firmado";
                        }
                    }
                    else 
                    {
                        //1. Consultamos si existe el tipo de contrato que se selecciono por parametros
                        UltimoContratoFirmado = TipoContratoBll.ConsultaContratoCliente(gymId, i["plusu_identifi_cliente"].ToString(), tipoContrato);
                        if (UltimoContratoFirmado != null)
                        {
                            result.tipoContrato = TipoContratoBll.getTipoContratosCod(gymId, UltimoContratoFirmado.dtcont_FKcontrato).gim_descripcion;
                            result.estadoFirmaContrato = "Firmado";
                        }
                        else 
                        {//2. En caso de  que no encuentre contrato firmado se muestra el tipo de contrato seleccionado
                            // With no signed contract of the selected type, the row shows the
                            // selected type's description and the status "No firmado".
                            result.tipoContrato = TipoContratoBll.getTipoContratosCod(gymId, tipoContrato).gim_descripcion;
                            result.estadoFirmaContrato = "No firmado";
                        }
                    }

                    
                    // estadoFirmaContrato 0 keeps every row, 1 keeps only "Firmado" rows and 2
                    // keeps only "No firmado" rows. Any other value keeps no rows, so the method
                    // then returns null.
                    if (estadoFirmaContrato == 0 || (estadoFirmaContrato == 1 && result.estadoFirmaContrato == "Firmado") || (estadoFirmaContrato == 2 && result.estadoFirmaContrato == "No firmado"))
                    {                    
                        list.Add(result);                        
                    }                    
                    #endregion

                }

                // When the filter removed every row, the method returns null, the same as when the
                // query returned nothing.
                if (list.Count > 0 && list!=null)
                {
                    return list;
                }
                else { return null; }
                
            }
            // Reached when the query returned null or no rows.
            return null;
        }
    }
}
