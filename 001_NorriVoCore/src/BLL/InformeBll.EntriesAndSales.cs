/*
 * Builds the rows for several gym reports by running SQL Server stored procedures and turning
 * their result sets into report objects or returning them as raw tables. Each list-returning
 * public method calls a private DataTable helper. The helper takes the connection string from the
 * data context returned by instanciaOBJCn, opens its own SqlConnection, adds the filter
 * parameters, runs the procedure with no command timeout and loads the reader into a DataTable.
 * The public method then copies each DataRow into an eGeneralReports, turning blank cells into 0
 * or "" and formatting dates as yyyy/MM/dd and times as HH:mm. Callers get null instead of an
 * empty list when there are no rows. InfUtilidades and RptClienteConplanVigenteMWeb fill a DataSet
 * or DataTable directly through a SqlDataAdapter.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        /// <summary>
        ///     Gets the entries by date.
        /// </summary>
        /// <returns>System.List&lt;NorriVo.Core.Entidades.eGeneralReports&gt;.</returns>
        public List<eGeneralReports> GetEntriesByDate(int gymId, int branchId,
            int epsId, DateTime startDate, DateTime endDate, string clientId, string plan, DateTime initialHour,
            DateTime finalHour, bool filterByPlan, bool groupByClient, bool includeEmployee,
            bool onlyAgreement, bool includeOnlyEmployee, int groupId, bool groupEntriesByClient, bool groupByWeek, string ddlcomercialEmpleado,string IdentificacionUsuario)
        {
            // Collects one eGeneralReports per row of the entries result set, in the order the
            // stored procedure returned them.
            List<eGeneralReports> d = new List<eGeneralReports>();

            DataTable dt = new DataTable();
            // Every filter is passed through unchanged, so the grouping flags used below to pick
            // the column layout are the same ones sent to the procedure.
            dt = GetEntriesByDateDataTable(gymId, branchId, epsId, startDate, endDate, clientId, plan, initialHour, finalHour, filterByPlan, groupByClient, includeEmployee, onlyAgreement, includeOnlyEmployee, groupId, groupEntriesByClient, groupByWeek, ddlcomercialEmpleado, IdentificacionUsuario);
            // A null or empty table skips the loop and the method returns null, so callers must
            // check for null rather than for an empty list.
            if (dt != null && dt.Rows.Count > 0)
            {
                eGeneralReports Info;
                foreach (DataRow dr in dt.Rows)
                {
                    Info = new eGeneralReports();
                    // Every column read in this loop must exist in the result set, because the
                    // DataRow indexer throws for an unknown column name.
                    Info.clientId = dr["enusu_identifi"].ToString();
                    // When any of the three grouping flags is set, the entry and exit code and
                    // temperature columns are not read at all. The grouped result sets therefore
                    // do not need to contain them, and those four fields are set to "".
                    if (groupByClient || groupEntriesByClient || groupByWeek)
                    {
                        // In grouped mode the entry and exit date cells are copied as raw text
                        // without parsing. Their format depends on how the procedure returns them,
                        // unlike the yyyy/MM/dd used in the ungrouped branch.
                        Info.dateEntry = dr["enusu_fecha_entrada"].ToString().Trim() == "" ? "" : dr["enusu_fecha_entrada"].ToString();
                        Info.outDate = dr["enusu_fecha_salida"].ToString().Trim() == "" ? "" : dr["enusu_fecha_salida"].ToString();
                        Info.entryCode = "";
                        Info.entryTemperature = "";
                        Info.exitCode = "";
                        Info.exitTemperature = "";
                    }
                    else
                    {
                        // Non-blank date cells must be convertible by Convert.ToDateTime,
                        // otherwise a FormatException stops the whole report. Only the date part
                        // is kept, formatted as yyyy/MM/dd.
                        Info.dateEntry = dr["enusu_fecha_entrada"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["enusu_fecha_entrada"]).ToString("yyyy/MM/dd");
                        Info.outDate = dr["enusu_fecha_salida"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["enusu_fecha_salida"]).ToString("yyyy/MM/dd");
                        Info.entryCode = dr["entryCode"].ToString();
                        // An entry temperature of exactly "0" is shown as empty, the same as a
                        // blank cell.
                        if (dr["entryTemperature"].ToString() == "0")
						{
							 Info.entryTemperature = "";
						}
						else
						{
							// Any other value is read as at least three digits, and a comma is put
							// between the first two and the third. For example "365" becomes
							// "36,5°". Characters after the third are dropped, and a non-blank
							// value shorter than three characters makes Substring throw.
							Info.entryTemperature = dr["entryTemperature"].ToString() == "" ? "" : dr["entryTemperature"].ToString().Substring(0, 2) + "," + dr["entryTemperature"].ToString().Substring(2, 1) + "°"; 
						}
						
                       
                        // The exit code is copied as text, with no blank-to-empty handling beyond
                        // what ToString gives for DBNull.
                        Info.exitCode = dr["exitCode"].ToString();
                        // The exit temperature follows the same rule as the entry temperature, but
                        // both the blank and the "0" checks sit in one condition. For example
                        // "372" becomes "37,2°".
                        Info.exitTemperature = dr["exitTemperature"].ToString() == "" || dr["exitTemperature"].ToString() == "0" ? "" : dr["exitTemperature"].ToString().Substring(0, 2) + "," + dr["exitTemperature"].ToString().Substring(2, 1) + "°";
                    }
                    // Entry and exit times are shown only as hours and minutes, so any seconds in
                    // the stored value are dropped.
                    Info.entryHour = dr["enusu_hora_entrada"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["enusu_hora_entrada"]).ToString("HH:mm");
                    Info.outHour = dr["enusu_hora_salida"].ToString().Trim() == "" ? "" :  Convert.ToDateTime(dr["enusu_hora_salida"]).ToString("HH:mm");
                    Info.clientName = dr["Nombre"].ToString();
                    Info.documentType = dr["Tipo"].ToString();
                    // Numeric cells that are blank, including DBNull whose ToString is "", map to
                    // 0. Any other text must parse as an Int32, or Convert throws.
                    Info.planId = dr["pla_codigo"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["pla_codigo"].ToString());
                    Info.planName = dr["pla_descripc"].ToString();
                    Info.groupId = dr["cli_codigo_grupo"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["cli_codigo_grupo"].ToString());
                    Info.groupName = dr["gim_descripcion_grupo"].ToString();
                    Info.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    Info.branchName = dr["suc_strNombre"].ToString();
                    Info.epsName = dr["eps_nombre"].ToString();
                    Info.referenceId = dr["enusu_referenciacodigo"].ToString();
                    Info.authorization = dr["plusu_strAutorizacion"].ToString();
                    Info.quantity = dr["pla_cantidad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["pla_cantidad"].ToString());
                    Info.quantityAvailableTickets = dr["plusu_tiq_disponible"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_tiq_disponible"].ToString());
                    Info.sessionValue = dr["valorsesion"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["valorsesion"].ToString());
                    Info.numberSession = dr["nrosesion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["nrosesion"].ToString());
                    Info.sessionBalance = dr["saldosesiones"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["saldosesiones"].ToString());
                    Info.clientAge = dr["Edad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Edad"].ToString());
                    Info.clientGenre = dr["sex_nombre"].ToString();
                    Info.entriesQuantity = dr["Entradas"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Entradas"].ToString());
                    // A blank stay time defaults to the literal "00:00" rather than an empty
                    // string.
                    Info.permanency = dr["Permanencia"].ToString().Trim() == "" ? "00:00" : dr["Permanencia"].ToString();
                    d.Add(Info);
                }
                // At this point the table had at least one row and every row was added, so a
                // non-empty list is what callers normally receive.
                if (d.Count > 0)
                {
                    return d;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        ///     Gets the entries by date data table.
        /// </summary>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable GetEntriesByDateDataTable(int gymId, int branchId,
            int epsId, DateTime startDate, DateTime endDate, string clientId, string plan, DateTime initialHour,
            DateTime finalHour, bool filterByPlan, bool groupByClient, bool includeEmployee, bool onlyAgreement,
            bool includeOnlyEmployee, int groupId, bool groupEntriesByClient, bool groupByWeek, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // The data context is opened only to read its connection string. The query itself runs
            // on a separate SqlConnection that the inner using block owns.
            using (AbstractEntityDataContext DB = instanciaOBJCn())
            {
                string strCon = DB.Connection.ConnectionString;
                string sSP = "spRptEntriesByDate";
                string clientIdAux = string.Empty;
                string clientIdAux2 = string.Empty;
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    // The connection is opened explicitly because ExecuteReader, unlike a data
                    // adapter's Fill, requires an open connection.
                    conn.Open();
                    DataTable dt = new DataTable();

                    //Filtros
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    if (string.IsNullOrEmpty(epsId.ToString()))
                    {
                        epsId = 0;
                    }

                    if (string.IsNullOrEmpty(groupId.ToString()))
                    {
                        groupId = 0;
                    }

                    // An empty client id or "0" means all clients, so the procedure gets the
                    // widest bounds, "000000000000" to "999999999999". Any other id is sent as
                    // both bounds. For example, clientId "123" gives "123" to "123", which selects
                    // that one client.
                    if (string.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        clientIdAux = "000000000000";
                        clientIdAux2 = "999999999999";
                    }
                    else
                    {
                        clientIdAux = clientId;
                        clientIdAux2 = clientId;
                    }


                    // The command runs the stored procedure named in sSP on the connection opened
                    // above. Parameters are added by name, so their order does not matter to SQL
                    // Server.
                    using (SqlCommand oCmd = new SqlCommand(sSP, conn))
                    {
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        oCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        oCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        oCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // The client bounds are declared as VarChar(20), which fits the
                        // 12-character defaults and any id up to 20 characters.
                        oCmd.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = clientIdAux;
                        oCmd.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = clientIdAux2;
                        // Start and end times are sent as SmallDateTime, which SQL Server stores
                        // to the minute, so seconds in initialHour and finalHour are rounded.
                        oCmd.Parameters.Add("@dtmHoraInicial", SqlDbType.SmallDateTime).Value = initialHour;
                        oCmd.Parameters.Add("@dtmHoraFinal", SqlDbType.SmallDateTime).Value = finalHour;
                        oCmd.Parameters.Add("@bitCodPlan", SqlDbType.Bit).Value = filterByPlan;
                        oCmd.Parameters.Add("@bitAgrupar", SqlDbType.Bit).Value = groupByClient;
                        oCmd.Parameters.Add("@bitInclEmp", SqlDbType.Bit).Value = includeEmployee;
                        oCmd.Parameters.Add("@bitSoloConv", SqlDbType.Bit).Value = onlyAgreement;
                        oCmd.Parameters.Add("@blnbitSoloEmp", SqlDbType.Bit).Value = includeOnlyEmployee;
                        oCmd.Parameters.Add("@intCodGrupo", SqlDbType.Int).Value = groupId;
                        oCmd.Parameters.Add("@bitAgruparTotal", SqlDbType.Bit).Value = groupEntriesByClient;
                        oCmd.Parameters.Add("@intEPS", SqlDbType.Int).Value = epsId;
                        oCmd.Parameters.Add("@bitxsemana", SqlDbType.Bit).Value = groupByWeek;
                        // The value is passed as given. If it is null, the parameter value is null
                        // rather than DBNull.Value.
                        oCmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;
						
						
                        // With no plan filter, an empty @plan is sent together with a plan code
                        // range of 0 to 99999999. When a plan is given, only @plan is sent and the
                        // two range parameters are not added at all.
                        if (string.IsNullOrEmpty(plan))
                        {
                            oCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value ="";
							oCmd.Parameters.Add("@intPlanInicial", SqlDbType.Int).Value = 0;
                            oCmd.Parameters.Add("@intPlanFinal", SqlDbType.Int).Value = 99999999;
                        }
                        else
                        {
                            oCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value = plan;
                        }

                        // A CommandTimeout of 0 lets ADO.NET wait with no limit, so a long report
                        // query is never cancelled by the client.
                        oCmd.CommandTimeout = 0;

                        SqlDataReader rdr = oCmd.ExecuteReader();
                        // DataTable.Load reads the whole reader into the table and builds its
                        // columns from the result set schema.
                        dt.Load(rdr);
                        conn.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the sales totalized by month.
        /// </summary>
        /// <returns>System.List&lt;NorriVo.Core.Entidades.eGeneralReports&gt;.</returns>
        public List<eGeneralReports> GetSalesTotalizedByMonth(int gymId, int branchId, DateTime startDate, DateTime endDate, string nit)
        {
            // Same mapping pattern as GetEntriesByDate, applied to the monthly sales result set.
            List<eGeneralReports> d = new List<eGeneralReports>();

            DataTable dt = new DataTable();
            dt = GetSalesTotalizedByMonthDataTable(gymId, branchId, startDate, endDate, nit);
            if (dt != null && dt.Rows.Count > 0)
            {
                eGeneralReports Info;
                foreach (DataRow dr in dt.Rows)
                {
                    Info = new eGeneralReports();
                    // Blank invoice numbers become 0. Non-blank ones must fit in an Int32.
                    Info.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    // The purchase date keeps only the date part, formatted as yyyy/MM/dd.
                    Info.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    Info.clientId = dr["Identifi"].ToString();
                    Info.clientName = dr["Nombre"].ToString();
                    Info.planName = dr["pla_descripc"].ToString();
                    // Subtotal, discount, tax and total are each parsed separately as double, and
                    // no sum is computed here. The figures are exactly what the procedure
                    // returned.
                    Info.grossValue = dr["Sbtotal"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["Sbtotal"].ToString());
                    Info.invoiceDiscount = dr["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_descuento"].ToString());
                    Info.invoiceIVAValue = dr["plusu_valor_iva"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_valor_iva"].ToString());
                    Info.invoiceValue = dr["plusu_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_valor"].ToString());
                    // The cancelled column is copied as text, without converting it to a boolean.
                    Info.state = dr["Anulada"].ToString();
                    Info.employeeName = dr["Empleado"].ToString();
                    // Year and month come back as numbers. A blank month becomes 0, which
                    // GetMonthName turns into an empty name.
                    Info.year = dr["Ano"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Ano"].ToString());
                    Info.month = dr["Mes"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Mes"].ToString());
                    // The Spanish month name is derived from the already parsed month number. For
                    // example 3 gives "Marzo".
                    Info.monthName = GetMonthName(Info.month);
                    Info.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    Info.branchName = dr["suc_strNombre"].ToString();
                    Info.modePayment = dr["FormaPago"].ToString();
                    // A non-blank receipt value loses its first two characters. For example
                    // "AB1234" becomes "1234". A one-character value would make Substring throw.
                    Info.ProofPayment = dr["ComprobantePago"].ToString().Trim() == "" ? "" : dr["ComprobantePago"].ToString().Substring(2);
                    d.Add(Info);
                }
                // Reached only when the table had rows, and each row was added, so a non-empty
                // list is the usual outcome.
                if (d.Count > 0)
                {
                    return d;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the name of the month.
        /// </summary>
        /// <param name="month">The month.</param>
        /// <returns>System.String.</returns>
        private string GetMonthName(int month)
        {
            // Months outside 1 to 12, such as the 0 produced for a blank month cell, fall through
            // the switch and return "".
            string monthName = "";
            switch (month)
            {
                case 1: monthName = "Enero"; break;
                case 2: monthName = "Febrero"; break;
                case 3: monthName = "Marzo"; break;
                case 4: monthName = "Abril"; break;
                case 5: monthName = "Mayo"; break;
                case 6: monthName = "Junio"; break;
                case 7: monthName = "Julio"; break;
                case 8: monthName = "Agosto"; break;
                case 9: monthName = "Septiembre"; break;
                case 10: monthName = "Octubre"; break;
                case 11: monthName = "Noviembre"; break;
                case 12: monthName = "Diciembre"; break;
            }
            return monthName;
        }

        /// <summary>
        /// Gets the sales totalized by month data table.
        /// </summary>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable GetSalesTotalizedByMonthDataTable(int gymId, int branchId,
            DateTime startDate, DateTime endDate, string nit)
        {
            // Same connection handling as GetEntriesByDateDataTable: the context supplies only the
            // connection string, and a new SqlConnection runs the procedure.
            using (AbstractEntityDataContext DB = instanciaOBJCn())
            {
                string strCon = DB.Connection.ConnectionString;
                string sSP = "spRptSalesTotalizedByMonth";
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    conn.Open();
                    DataTable dt = new DataTable();

                    //Filtros
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    using (SqlCommand oCmd = new SqlCommand(sSP, conn))
                    {
                        // No timeout limit, as in the other report queries.
                        oCmd.CommandTimeout = 0;
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        oCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        oCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        oCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // The nit filter is passed as given, with no empty or null substitution.
                        oCmd.Parameters.Add("@nit", SqlDbType.VarChar).Value = nit;

                        // The reader is loaded fully into the table before it is returned, so the
                        // caller never holds an open reader.
                        SqlDataReader rdr = oCmd.ExecuteReader();
                        dt.Load(rdr);
                        conn.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the vigency changes.
        /// </summary>
        /// <returns>System.List&lt;NorriVo.Core.Entidades.eGeneralReports&gt;.</returns>
        public List<eGeneralReports> GetVigencyChanges(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Maps the vigency change rows. Unlike the other list methods, it returns the list
            // right after the loop, with no extra count check.
            List<eGeneralReports> d = new List<eGeneralReports>();

            DataTable dt = new DataTable();
            dt = GetVigencyChangesDataTable(gymId, branchId, employeeId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                eGeneralReports Info;
                foreach (DataRow dr in dt.Rows)
                {
                    Info = new eGeneralReports();
                    // Document type and date type are copied as text exactly as the procedure
                    // returns them.
                    Info.documentType = dr["Tipo"].ToString();
                    Info.dateType = dr["TipoFecha"].ToString();
                    Info.invoiceId = dr["cambio_numero_factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["cambio_numero_factura"].ToString());
                    // The current, new and previous dates of each change are each formatted as
                    // yyyy/MM/dd, and blank cells become "".
                    Info.changeActualDate = dr["cambio_fecha_actual"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cambio_fecha_actual"]).ToString("yyyy/MM/dd");
                    Info.changeDate = dr["cambio_fecha_cambio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cambio_fecha_cambio"]).ToString("yyyy/MM/dd");
                    Info.changeLastDate = dr["cambio_fecha_anterior"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cambio_fecha_anterior"]).ToString("yyyy/MM/dd");
                    Info.changeDescription = dr["cambio_descripcion"].ToString();
                    Info.employeeName = dr["Empleado"].ToString();
                    // The employee id comes from the cambio_usuario column, so it identifies the
                    // user recorded on the change.
                    Info.employeeId = dr["cambio_usuario"].ToString();
                    Info.clientName = dr["Cliente"].ToString();
                    Info.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    Info.branchName = dr["suc_strNombre"].ToString();
                    d.Add(Info);
                }
                return d;
            }
            // Null here means the table was null or had no rows.
            return null;
        }

        /// <summary>
        ///     Gets the vigency changes data table.
        /// </summary>
        /// <returns>System.Data.DataTable.</returns>
        private DataTable GetVigencyChangesDataTable(int gymId, int branchId, string employeeId,
            DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // The data context is opened only to read the connection string. The command runs on
            // its own connection, opened below.
            using (AbstractEntityDataContext DB = instanciaOBJCn())
            {
                string strCon = DB.Connection.ConnectionString;
                string sSP = "spRptVigencyChanges";
                string employeeIdAux = string.Empty;
                string employeeIdAux2 = string.Empty;
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    conn.Open();
                    DataTable dt = new DataTable();

                    //Filtros
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    // An empty employee id or "0" selects every employee, using 11-character
                    // bounds "00000000000" to "99999999999". These are one character shorter than
                    // the client bounds in the entries report. Any other id is sent as both
                    // bounds, so only that employee's changes match.
                    if (string.IsNullOrEmpty(employeeId) || employeeId == "0")
                    {
                        employeeIdAux = "00000000000";
                        employeeIdAux2 = "99999999999";
                    }
                    else
                    {
                        employeeIdAux = employeeId;
                        employeeIdAux2 = employeeId;
                    }


                    using (SqlCommand oCmd = new SqlCommand(sSP, conn))
                    {
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        oCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        // The bounds use the same VarChar(20) width as the client bounds in the
                        // entries report.
                        oCmd.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = employeeIdAux;
                        oCmd.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = employeeIdAux2;
                        oCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        oCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // The last filter is sent as VarChar(100), the same width used by the
                        // entries report.
                        oCmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rdr = oCmd.ExecuteReader();
                        dt.Load(rdr);
                        conn.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the renewed continuous new plans.
        /// </summary>
        /// <param name="gymId">The gym id.</param>
        /// <param name="branchId">The branch id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="plan">The plan.</param>
        /// <param name="comercial">The comercial.</param>
        /// <param name="nit">The nit.</param>
        /// <returns>List&lt;eGeneralReports&gt;.</returns>
        public List<eGeneralReports> GetRenewedContinuousNewPlans(int gymId, int branchId, DateTime startDate, DateTime endDate, string plan, string comercial, string nit, bool VentasAllSedes, bool NuevosClientesCortesiaPrimerPlan, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Maps the renewed, continuous and new plan rows, keeping the Orden column so callers
            // can sort or group the output.
            List<eGeneralReports> d = new List<eGeneralReports>();

            DataTable dt = new DataTable();
            dt = GetRenewedContinuousNewPlansDataTable(gymId, branchId, startDate, endDate, plan, comercial, nit, VentasAllSedes, NuevosClientesCortesiaPrimerPlan, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                eGeneralReports Info;
                foreach (DataRow dr in dt.Rows)
                {
                    Info = new eGeneralReports();
                    // Orden and Grupo come from the procedure and are copied without any change,
                    // so the classification of each row is decided by the procedure, not here.
                    Info.order = dr["Orden"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Orden"].ToString());
                    Info.groupName = dr["Grupo"].ToString();
                    Info.documentType = dr["Tipo"].ToString();
                    Info.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    Info.clientId = dr["plusu_identifi_cliente"].ToString();
                    Info.clientName = dr["Nombre"].ToString();
                    Info.clientAge = dr["Edad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Edad"].ToString());
                    Info.clientEmail = dr["cli_mail"].ToString();
                    Info.phone = dr["cli_telefono"].ToString();
                    Info.cellPhone = dr["cli_celular"].ToString();
                    Info.planName = dr["pla_descripc"].ToString();
                    // Plan start, plan end and client registration dates are each formatted as
                    // yyyy/MM/dd, and blank cells become "".
                    Info.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd");
                    Info.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                    Info.dateEntry = dr["cli_fecha_ingreso"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cli_fecha_ingreso"]).ToString("yyyy/MM/dd");
                    // The previous invoice number and the day count default to 0 when blank.
                    Info.penultimateInvoice = dr["PenultimaFact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["PenultimaFact"].ToString());
                    Info.days = dr["Dias"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Dias"].ToString());
                    // The int30, int90, int180 and int180m columns are kept as strings with no
                    // parsing, so any content, including blanks, passes through unchanged.
                    Info.int30 = dr["int30"].ToString();
                    Info.int90 = dr["int90"].ToString();
                    Info.int180 = dr["int180"].ToString();
                    Info.int180m = dr["int180m"].ToString();
                    Info.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    Info.branchName = dr["suc_strNombre"].ToString();
                    // Two different people are recorded per row: the Usuario column goes to
                    // employeeName and the Comercial column goes to commercialAdviser.
                    Info.employeeName = dr["Usuario"].ToString();
                    Info.commercialAdviser = dr["Comercial"].ToString();
                    d.Add(Info);
                }
                if (d.Count > 0)
                {
                    return d;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the renewed continuous new plans data table.
        /// </summary>
        /// <param name="gymId">The gym id.</param>
        /// <param name="branchId">The branch id.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="plan">The plan.</param>
        /// <param name="comercials">The comercials.</param>
        /// <param name="nit">The nit.</param>
        /// <returns>DataTable.</returns>
        private DataTable GetRenewedContinuousNewPlansDataTable(int gymId, int branchId,
            DateTime startDate, DateTime endDate, string plan, string comercials, string nit, bool VentasAllSedes, bool NuevosClientesCortesiaPrimerPlan, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // The same connection-string-only use of the data context as the other helpers.
            using (AbstractEntityDataContext DB = instanciaOBJCn())
            {
                string strCon = DB.Connection.ConnectionString;
                string sSP = "spRptRenewedContinuousNewPlans";
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    conn.Open();
                    DataTable dt = new DataTable();

                    //Filtros
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    using (SqlCommand oCmd = new SqlCommand(sSP, conn))
                    {
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        oCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        oCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        oCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // The nit value is sent as VarChar(500) exactly as given.
                        oCmd.Parameters.Add("@nit", SqlDbType.VarChar, 500).Value = nit;
                        // AddWithValue infers the SQL type from the .NET bool, so these two flags
                        // are sent as bit.
                        oCmd.Parameters.AddWithValue("@VentasAllSedes", VentasAllSedes);
                        oCmd.Parameters.AddWithValue("@NuevosClientesCortesiaPrimerPlan", NuevosClientesCortesiaPrimerPlan);
                        oCmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 500).Value = ddlcomercialEmpleado;
                        // With no plan filter, an empty @plan and a code range of 0 to 99999999
                        // are sent. With a plan, only @plan is added.
                        if (string.IsNullOrEmpty(plan))
                        {
                            oCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value = "";
                            oCmd.Parameters.Add("@planInicial", SqlDbType.Int).Value = 0;
                            oCmd.Parameters.Add("@planFinal", SqlDbType.Int).Value = 99999999;
                        }
                        else
                        {
                            oCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value = plan;
                        }

                        // An empty or null list of commercial advisers is sent as DBNull.Value.
                        // Otherwise the string is sent as VarChar without an explicit size.
                        if (string.IsNullOrEmpty(comercials))
                        {
                            oCmd.Parameters.Add("@comercial", SqlDbType.VarChar, 500).Value = DBNull.Value;
                        }
                        else
                        {
                            oCmd.Parameters.Add("@comercial", SqlDbType.VarChar).Value = comercials;


                        }
                        // No command timeout, matching the other report queries.
                        oCmd.CommandTimeout = 0;
                        SqlDataReader rdr = oCmd.ExecuteReader();
                        dt.Load(rdr);
                        // The connection is closed when the using blocks end after the return,
                        // once the reader has been loaded into the table.
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Infs the utilidades.
        /// </summary>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <param name="FechaDesde">The fecha desde.</param>
        /// <param name="FechaHasta">The fecha hasta.</param>
        /// <param name="idSucursal">The identifier sucursal.</param>
        /// <returns>DataSet.</returns>
        public DataSet InfUtilidades(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, int idSucursal)
        {
            // Any exception from building, running or filling the command is caught below, written
            // to the error log and then thrown again to the caller.
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    // The date range is widened to whole days: the start time is set to 00:00:00
                    // and the end time to 23:59:59. For example, inputs at 14:30 on any two days
                    // cover from midnight of the first day to the last second of the second day.
                    TimeSpan tsMinimo = new TimeSpan(0, 0, 0);
                    TimeSpan tsMaximo = new TimeSpan(23, 59, 59);
                    FechaDesde = FechaDesde.Date + tsMinimo;
                    FechaHasta = FechaHasta.Date + tsMaximo;
                    string sConn = db.Connection.ConnectionString;

                    using (SqlConnection conn = new SqlConnection(sConn))
                    {
                        // The stored procedure is called on a connection that is never opened
                        // here. SqlDataAdapter.Fill opens a closed connection itself and closes it
                        // again after filling.
                        using (SqlCommand cmd = new SqlCommand("sp_InformeUtilidades", conn))
                        {
                            cmd.CommandTimeout = 0;
                            cmd.CommandType = CommandType.StoredProcedure;
                            // All four parameters use AddWithValue, so their SQL types are
                            // inferred from int and DateTime.
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@FechaDesde", FechaDesde);
                            cmd.Parameters.AddWithValue("@FechaHasta", FechaHasta);
                            cmd.Parameters.AddWithValue("@idSucursal", idSucursal);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataSet ds = new DataSet();
                                // Fill adds one DataTable to the DataSet for each result set the
                                // procedure returns, which is why this method returns a DataSet.
                                da.Fill(ds);
                                da.Dispose();
                                cmd.Dispose();
                                conn.Close();
                                conn.Dispose();
                                return ds;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged before it is thrown again, so every failure in this report
                // leaves a log entry.
                Errores.dLogs oELog = new Errores.dLogs();
                oELog.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Rpts the cliente conplan vigente m web.
        /// </summary>
        /// <param name="dtmFechaInicial">The DTM fecha inicial.</param>
        /// <param name="dtmFechaFinal">The DTM fecha final.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <param name="nitempresa">The nitempresa.</param>
        /// <param name="bitIncluirFacturas">if set to <c>true</c> [bit incluir facturas].</param>
        /// <param name="bitIncluircortesias">if set to <c>true</c> [bit incluircortesias].</param>
        /// <param name="intEPS">The int eps.</param>
        /// <param name="intsucursal">The intsucursal.</param>
        /// <returns>DataTable.</returns>
        public DataTable RptClienteConplanVigenteMWeb(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, string nitempresa, bool bitIncluirFacturas, bool bitIncluircortesias, int intEPS, int intsucursal)
        {
            // Unlike InfUtilidades, this method has no try/catch, so any SQL error reaches the
            // caller without being logged.
            using (AbstractEntityDataContext DB = instanciaOBJCn())
            {
                string strCon = DB.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(strCon))
                {
                    // The connection is left closed here as well, and the adapter opens and closes
                    // it during Fill.
                    using (SqlCommand oCmd = new SqlCommand("spRptClientesConPlanMWeb", conn))
                    {
                        oCmd.CommandType = CommandType.StoredProcedure;
                        oCmd.CommandTimeout = 0;
                        // The start and end dates arrive as strings and AddWithValue sends them as
                        // string parameters. Any conversion to a date happens on the server, so
                        // their format must be one the procedure can read.
                        oCmd.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                        oCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        oCmd.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                        oCmd.Parameters.AddWithValue("@nitempresa", nitempresa);
                        // The two include flags are inferred as bit from the .NET bool values.
                        oCmd.Parameters.AddWithValue("@bitIncluirFacturas", bitIncluirFacturas);
                        oCmd.Parameters.AddWithValue("@bitIncluircortesias", bitIncluircortesias);
                        oCmd.Parameters.AddWithValue("@intEPS", intEPS);
                        oCmd.Parameters.AddWithValue("@intsucursal", intsucursal);

                        using (SqlDataAdapter oDA = new SqlDataAdapter(oCmd))
                        {
                            DataTable oDT = new DataTable();
                            // Only the first result set of the procedure is loaded into this
                            // single DataTable.
                            oDA.Fill(oDT);
                            // The table is named "Resultado" after filling, so callers can find it
                            // by that name.
                            oDT.TableName = "Resultado";
                            return oDT;
                        }
                    }
                }
            }
        }
    }


}
