/*
 * Builds report data by running stored procedures and returning their rows as a DataSet, a
 * DataTable or a list of eGeneralReports objects. Each method gets a data context from
 * instanciaOBJCn and disposes it before returning. Some methods call the context's typed procedure
 * methods and turn the result into one DataTable named after the procedure. Others take only the
 * context's connection string and run the procedure through their own SqlCommand and
 * SqlDataAdapter or SqlDataReader. Several methods write failures to Errores.dLogs and rethrow
 * them, and the commercial section maps invoice rows into entity objects.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Suprema;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;



namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        /// <summary>
        /// Informe: visitantes por fecha en el apartado de informes.
        /// </summary>
        /// <param name="fechaInicial">datetime fecha inicial para filtrar.</param>
        /// <param name="fechaFinal">datetime fecha final para filtrar.</param>
        /// <param name="idSucursal">int id de la sucursal.</param>
        /// <param name="incluirClientes">bit incluir los clientes en el reporte.</param>
        /// <returns>DataSet que retorna la consulta del reporte.</returns>
        public DataSet InformeVisitantesPorFecha(DateTime fechaInicial, DateTime fechaFinal, int idSucursal, bool incluirClientes, int cdGimnasio)
        {
            // The context lives only for this call, and the DataTable is built inside the using
            // block while the context is still open.
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                // Calls the context's typed wrapper for spRptVisitantesXFecha with the filters in
                // the wrapper's parameter order. AsEnumerable keeps the result as a sequence for
                // the conversion helper on the next line.
                var informe = objCn.spRptVisitantesXFecha(fechaInicial, fechaFinal, idSucursal, incluirClientes, cdGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();      
                // The table name matches the procedure name, and code that reads this DataSet by
                // table name depends on this exact string.
                dtbResultado.TableName = "spRptVisitantesXFecha";
                apoDs.Tables.Add(dtbResultado);

                // The returned DataSet holds exactly one table, the one added above.
                return apoDs;
            }
        }

        /// <summary>
        /// Follows the same single-table pattern as the visitors report. The date range and the
        /// hour range are sent as four separate values, so any mixing of dates and hours happens in
        /// the procedure, not here.
        /// </summary>
        public DataSet InformeIngresosAdicionales(DateTime fechaDesde, DateTime fechaHasta, DateTime HoraDesde, DateTime horaHasta, int idSucursal, int idGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                var informe = objCn.spRptIngresosAdicionales(fechaDesde, fechaHasta, HoraDesde,horaHasta, idSucursal,idGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "spRptIngresosAdicionales";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }
         
        public DataSet InformeCambioFechaVencimiento(DateTime fechaDesde, DateTime fechaHasta,  int idSucursal, int idGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                // Returns the procedure's rows for the date range, branch and gym as the only
                // table of the DataSet.
                var informe = objCn.spRptCambioFechaVcto(fechaDesde, fechaHasta, idSucursal, idGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "spRptCambioFechaVcto";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }

         /// <summary>
         /// Runs spRptFacturasPorTurnos through plain ADO.NET so the adapter keeps every result set
         /// the procedure returns. The DataSet comes back with five renamed tables.
         /// </summary>
         public DataSet InformeFacturasPorTurnos(DateTime fechaDesde, DateTime fechaHasta,int cdgimnasio,int idSuc)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Only the connection string is taken from the context, and the SqlConnection
                // below is a separate object. It is never opened explicitly, because
                // SqlDataAdapter.Fill opens a closed connection and closes it again when it
                // finishes.
                string connectionString = objCn.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spRptFacturasPorTurnos", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // AddWithValue infers each SQL type from the .NET value, so DateTime
                        // values go as datetime and int values as int.
                        cmd.Parameters.AddWithValue("@dtmFechaInicial", fechaDesde);
                        cmd.Parameters.AddWithValue("@dtmFechaFinal", fechaHasta);
                        cmd.Parameters.AddWithValue("@intSucursal", idSuc);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            // Fill adds one DataTable per result set, in the order the procedure
                            // returns them, with the default names Table, Table1, Table2 and so
                            // on.
                            sda.Fill(ds);
                            // Renaming by index needs at least five result sets. If the procedure
                            // returns fewer, the indexer throws IndexOutOfRangeException and
                            // nothing is returned. Consumers look these names up exactly as
                            // written, including spRptFacturasPorTurno3 and CuadreCajaFPagoXFact.
                            ds.Tables[0].TableName= "spRptFacturasPorTurnos";
                            ds.Tables[1].TableName = "spRptFacturasPorTurnos1";
                            ds.Tables[2].TableName = "spRptFacturasPorTurnos2";
                            ds.Tables[3].TableName = "spRptFacturasPorTurno3";
                            ds.Tables[4].TableName = "CuadreCajaFPagoXFact";
                            
                            return ds;

                        }
                    }
                }
            }
        }

         /// <summary>
         /// Runs spRptVencimientos with the date range, plan range, branch, gym and three switches.
         /// </summary>
         public DataSet InformeVencimientos(DateTime fechaDesde, DateTime fechaHasta, int planIncial, int planFinal, int idSucursal, bool incluirCortesias, bool soloVencidos, bool vencidosPorCliente, int cdgimnasio,int eps)
         {
             using (AbstractEntityDataContext objCn = instanciaOBJCn())
             {
                 string connectionString = objCn.Connection.ConnectionString;
                 using (SqlConnection con = new SqlConnection(connectionString))
                 {
                     using (SqlCommand cmd = new SqlCommand("spRptVencimientos", con))
                     {
                         cmd.CommandType = CommandType.StoredProcedure;
                         cmd.Parameters.AddWithValue("@dtmFechaInicial", fechaDesde);
                         cmd.Parameters.AddWithValue("@dtmFechaFinal", fechaHasta);
                         cmd.Parameters.AddWithValue("@intPlanInicial", planIncial);
                         cmd.Parameters.AddWithValue("@intPlanFinal", planFinal);
                         cmd.Parameters.AddWithValue("@intSucursal", idSucursal);
                         cmd.Parameters.AddWithValue("@bitIncluircortesias", incluirCortesias);
                         cmd.Parameters.AddWithValue("@bitSolovencidos", soloVencidos);
                         cmd.Parameters.AddWithValue("@VencidosPorCliente", vencidosPorCliente);
                         cmd.Parameters.AddWithValue("@intEPS", 0);
                         cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                         
                         using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                         {
                             DataSet ds = new DataSet();
                             sda.Fill(ds);
                             // Only the first result set is renamed. Any further result sets stay
                             // in the DataSet under the adapter's default names.
                             ds.Tables[0].TableName = "spRptVencimientos";

                             return ds;

                         }
                     }
                 }
             } 
         }


         /// <summary>
         /// Builds the income-by-date report from spRptIngresosXFecha, passing every filter and
         /// grouping switch straight through as procedure parameters.
         /// </summary>
         public DataSet InformeIngresosPorFechas(DateTime fechaDesde, DateTime fechaHasta, string usuarioInicial, string usuariofinal, int planIncial, int planFinal, DateTime horaInicial, DateTime horaFinal, bool CodPlan, bool agrupar, bool incluirEmpleados, bool soloconvenios, bool soloEmpleados, int codigoGrupo, int idSucursal, bool agruparTotal, int eps, bool semana, int cdgimnasio)
         {
             using (AbstractEntityDataContext objCn = instanciaOBJCn())
             {
                 string connectionString = objCn.Connection.ConnectionString;
                 using (SqlConnection con = new SqlConnection(connectionString))
                 {
                     using (SqlCommand cmd = new SqlCommand("spRptIngresosXFecha", con))
                     {
                         cmd.CommandType = CommandType.StoredProcedure;
                         cmd.Parameters.AddWithValue("@dtmFechaInicial", fechaDesde);
                         cmd.Parameters.AddWithValue("@dtmFechaFinal", fechaHasta);
                         // Both user bounds arrive as strings and are converted to numbers before
                         // sending. A null string becomes 0, while an empty or non-numeric string
                         // throws FormatException. The initial bound must fit in Int32, so
                         // 99999999999 throws OverflowException here, whereas the final bound is
                         // converted to Int64 and accepts that value.
                         cmd.Parameters.AddWithValue("@strUsuarioInicial", Convert.ToInt32(usuarioInicial));
                         cmd.Parameters.AddWithValue("@strUsuarioFinal", Convert.ToInt64(usuariofinal));
                         cmd.Parameters.AddWithValue("@intPlanInicial", planIncial);
                         cmd.Parameters.AddWithValue("@intPlanFinal", planFinal);
                         cmd.Parameters.AddWithValue("@dtmHoraInicial", horaInicial);
                         cmd.Parameters.AddWithValue("@dtmHoraFinal", horaFinal);
                         cmd.Parameters.AddWithValue("@bitCodPlan", CodPlan);
                         cmd.Parameters.AddWithValue("@bitAgrupar", agrupar);
                         cmd.Parameters.AddWithValue("@bitInclEmp", incluirEmpleados);
                         cmd.Parameters.AddWithValue("@bitSoloConv", soloconvenios);
                         cmd.Parameters.AddWithValue("@blnbitSoloEmp", soloEmpleados);
                         cmd.Parameters.AddWithValue("@intCodGrupo", codigoGrupo);
                         cmd.Parameters.AddWithValue("@intSucursal", idSucursal);
                         cmd.Parameters.AddWithValue("@bitAgruparTotal", agruparTotal);
                         cmd.Parameters.AddWithValue("@intEPS", 0);
                         cmd.Parameters.AddWithValue("@bitxsemana", semana);
                         cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                         
                         using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                         {
                             DataSet ds = new DataSet();
                             sda.Fill(ds);
                             // Only the first result set is renamed, and that is the name callers
                             // use to read the report.
                             ds.Tables[0].TableName = "spRptIngresosXFecha";

                             return ds;

                         }
                     }
                 }
             } 
         }

        /// <summary>
        /// Calls the typed wrapper for unmet commitments and converts its rows into a single
        /// DataTable named after the procedure.
        /// </summary>
        public DataSet InformeModComRptCompromIncumplidos(DateTime fechaInicial, DateTime fechaFinal, int cdGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                var informe = objCn.sp_ModComRptCompromIncumplidos(fechaInicial, fechaFinal, cdGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "sp_ModComRptCompromIncumplidos";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }

        /// <summary>
        /// Uses the same single-table pattern for sp_ModComRptClientesRetirados, filtered by date
        /// range and gym.
        /// </summary>
        public DataSet InformeModComRptClientesRetirados(DateTime fechaInicial, DateTime fechaFinal, int cdGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                var informe = objCn.sp_ModComRptClientesRetirados(fechaInicial, fechaFinal, cdGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "sp_ModComRptClientesRetirados";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }

        /// <summary>
        /// Uses the same single-table pattern for sp_ModComRptPresupuestoVentas, filtered by date
        /// range and gym.
        /// </summary>
        public DataSet InformeModComRptPresupuestoVentas(DateTime fechaInicial, DateTime fechaFinal, int cdGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                var informe = objCn.sp_ModComRptPresupuestoVentas(fechaInicial, fechaFinal, cdGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "sp_ModComRptPresupuestoVentas";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }

        /// <summary>
        /// The typed wrapper gets the employee identification as given, and its fourth argument is
        /// always the literal 0 for every caller.
        /// </summary>
        public DataSet InformPorPlanPorEmpleado(DateTime fechaDesde, DateTime fechaHasta, string empIdentificacion, int cdGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataSet apoDs = new DataSet();
                DataTable dtbResultado = new DataTable();
                var informe = objCn.spRptFacturasXPlanXEmpleado(fechaDesde, fechaHasta, empIdentificacion, 0, cdGimnasio).AsEnumerable();
                dtbResultado = informe.LINQToDataTable();
                dtbResultado.TableName = "spRptFacturasXPlanXEmpleado";
                apoDs.Tables.Add(dtbResultado);

                return apoDs;
            }
        }

        public DataSet InfAdministrativos(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, string accion, int idsucursal, string company)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    // The range is widened to whole days. The start time is reset to 00:00:00 and
                    // the end is set to 23:59:59 of its own day. For example, a start at 14:30 and
                    // an end at 09:15 cover from midnight of the first day to the last second of
                    // the last day.
                    TimeSpan horaDesde = new TimeSpan(0, 0, 0);
                    TimeSpan horaHasta = new TimeSpan(23, 59, 59);
                    FechaDesde = FechaDesde.Date + horaDesde;
                    FechaHasta = FechaHasta.Date + horaHasta;
                    string connectionString = objCn.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("sp_InformesAdministrativos", con))
                        {
                            // A timeout of 0 lets the command run with no time limit instead of
                            // the 30-second default, so a long report is not cut off.
                            cmd.CommandTimeout = 0;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@FechaDesde", FechaDesde);
                            cmd.Parameters.AddWithValue("@FechaHasta", FechaHasta);
                            cmd.Parameters.AddWithValue("@Accion", accion);
                            cmd.Parameters.AddWithValue("@idsucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@company", company);
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataSet ds = new DataSet();
                                sda.Fill(ds);
                                // Returning inside the nested using blocks still disposes the
                                // adapter, command, connection and context, in reverse order.
                                return ds;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, is written to the error log and then
                // rethrown, so the caller still receives the exception.
                Errores.dLogs objLOG = new Errores.dLogs();
                objLOG.EscribirError(ex);
                throw ex;
            }
        }

        public DataSet InfAdministrativosOcupacion(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, string horaDesde, string horaHasta, string accion, int idsucursal, string company)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    TimeSpan horaDesdeAux = new TimeSpan(0, 0, 0);
                    TimeSpan horaHastaAux = new TimeSpan(23, 59, 59);
                    FechaDesde = FechaDesde.Date + horaDesdeAux;
                    FechaHasta = FechaHasta.Date + horaHastaAux;
                    // The hour window defaults to the full day. The supplied hours replace the
                    // defaults only when both are non-blank after trimming, and they are then sent
                    // untrimmed. For example, ("06:00", " ") still sends 00:00:00 to 23:59:59. A
                    // null hour makes Trim throw, and the catch block below handles it.
                    string horaAltaDesde = "00:00:00";
                    string horaAltaHasta = "23:59:59";
                    if (horaDesde.Trim() != string.Empty && horaHasta.Trim() != string.Empty)
                    {
                        horaAltaDesde = horaDesde;
                        horaAltaHasta = horaHasta;
                    }
                    
                    string connectionString = objCn.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("sp_InformesAdministrativos", con))
                        {
                            cmd.CommandTimeout = 0;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@FechaDesde", FechaDesde);
                            cmd.Parameters.AddWithValue("@FechaHasta", FechaHasta);
                            cmd.Parameters.AddWithValue("@HoraDesde", horaAltaDesde);
                            cmd.Parameters.AddWithValue("@HoraHasta", horaAltaHasta);
                            cmd.Parameters.AddWithValue("@Accion", accion);
                            cmd.Parameters.AddWithValue("@idsucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@company", company);
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataSet ds = new DataSet();
                                sda.Fill(ds);
                                return ds;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, the same way as in InfAdministrativos.
                Errores.dLogs objLOG = new Errores.dLogs();
                objLOG.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs sp_Resumen_Con and returns its result as a DataTable named Resultado. Filling a
        /// DataTable instead of a DataSet keeps only the first result set.
        /// </summary>
        public DataTable GetDatosResumenint(string informe, int cdgimnasio, int idSucursal, string idconsulta, int tipo)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    string connectionString = objCn.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {

                        using (SqlCommand cmd = new SqlCommand("sp_Resumen_Con", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Informe", informe);
                            cmd.Parameters.AddWithValue("@idconsulta", idconsulta);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@tipo", tipo);
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataTable dt = new DataTable();
                                sda.Fill(dt);
                                dt.TableName = "Resultado";
                                return dt;

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, followed by a fixed text entry, and then rethrown to
                // the caller.
                Errores.dLogs objLOG = new Errores.dLogs();
                objLOG.EscribirError(ex);
                objLOG.EscribirError("Error en la conexion o consulta");
                throw ex;
            }

        }

        /// <summary>
        /// Runs the visitors procedure directly with SqlCommand and no time limit, returning the
        /// first result set as a DataTable named Resultado.
        /// </summary>
        public DataTable GetDatosInformeVisitas(int cdgimnasio, DateTime fechaDesde, DateTime fechaHasta, int idSucursal, bool incluirCliente,string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    string connectionString = objCn.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        // Dates are sent as compact digit strings. Formatting with yyyy/MM/dd and
                        // removing the slashes gives the yyyyMMdd shape, and the time of day is
                        // dropped. In a custom format, / stands for the current culture's date
                        // separator, so the digits run together only when that separator is a
                        // slash.
                        string ddesde = fechaDesde.Date.ToString("yyyy/MM/dd");
                        string dhasta = fechaHasta.Date.ToString("yyyy/MM/dd");
                        using (SqlCommand cmd = new SqlCommand("spRptVisitantesXFecha", con))
                        {


                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@dtmFechaInicial", ddesde.Replace("/", ""));
                            cmd.Parameters.AddWithValue("@dtmFechaFinal", dhasta.Replace("/", ""));
                            cmd.Parameters.AddWithValue("@intSucursal", idSucursal);
                            cmd.Parameters.AddWithValue("@bitIncluirclientes", incluirCliente);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataTable dt = new DataTable();
                                sda.Fill(dt);
                                dt.TableName = "Resultado";
                                return dt;

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errores.dLogs objLOG = new Errores.dLogs();
                objLOG.EscribirError(ex);
                objLOG.EscribirError("Error en la conexion o consulta");
                throw ex;
            }

        }

        /// <summary>
        /// Runs sp_Informes_Det, selected by report name and command identifier. Unlike the
        /// administrative reports, the dates are sent exactly as given, times included, so the
        /// caller sets the range bounds.
        /// </summary>
        public DataTable GetDatosInformeDetalle(string NombreInforme, int cdgimnasio, int idSucursal, string idComando, DateTime FechaDesde, DateTime FechaHasta, string sexo)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    string connectionString = objCn.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {

                        using (SqlCommand cmd = new SqlCommand("sp_Informes_Det", con))
                        {

                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@Informe", NombreInforme);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@cdsucursal", idSucursal);
                            cmd.Parameters.AddWithValue("@idComando", idComando);
                            cmd.Parameters.AddWithValue("@FechaDesde", FechaDesde);
                            cmd.Parameters.AddWithValue("@FechaHasta", FechaHasta);
                            cmd.Parameters.AddWithValue("@Sexo", sexo);
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataTable dt = new DataTable();
                                sda.Fill(dt);
                                dt.TableName = "Resultado";
                                return dt;

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with a fixed text entry and then rethrown, the same way
                // as in the other DataTable queries.
                Errores.dLogs objLOG = new Errores.dLogs();
                objLOG.EscribirError(ex);
                objLOG.EscribirError("Error en la conexion o consulta");
                throw ex;
            }

        }

        #region MODULO COMERCIAL
        /// <summary>
        /// Fetches the rows through GetInvoicesByPlanByEmployeeDataTable and maps each one to an
        /// eGeneralReports object. When the table is null or has no rows, it returns null rather
        /// than an empty list, so callers must check for null.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetInvoicesByPlanByEmployee(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string companynit, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> list = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable invoiceDataTable = new DataTable();
            invoiceDataTable = GetInvoicesByPlanByEmployeeDataTable(gymId, branchId, employeeId, startDate, endDate, companynit, ddlcomercialEmpleado, IdentificacionUsuario);

            if (invoiceDataTable != null && invoiceDataTable.Rows.Count > 0)
            {
                foreach (DataRow invoiceDataRow in invoiceDataTable.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports invoice = new NorriVo.Core.Entidades.eGeneralReports();
                    // Each numeric column is read as trimmed text: an empty value gives 0,
                    // otherwise the text is converted. A database null reads as an empty string
                    // through ToString, so a null suc_intpkIdentificacion gives branchId 0.
                    // Non-numeric text throws FormatException, and a column missing from the
                    // result throws ArgumentException.
                    invoice.branchId = invoiceDataRow["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(invoiceDataRow["suc_intpkIdentificacion"].ToString());
                    invoice.branchName = invoiceDataRow["suc_strNombre"].ToString();
                    invoice.clientId = invoiceDataRow["plusu_identifi_cliente"].ToString();
                    invoice.clientName = invoiceDataRow["Nombre"].ToString();
                    invoice.employeeId = invoiceDataRow["emp_identifi"].ToString();
                    invoice.employeeName = invoiceDataRow["Empleado"].ToString();
                    // An empty purchase date becomes today's date in invoiceBuyDate but an empty
                    // string in strInvoiceBuyDate. Only the text field therefore shows whether a
                    // date was present. A present date is parsed with the current culture and
                    // written back as yyyy/MM/dd.
                    invoice.invoiceBuyDate = invoiceDataRow["plusu_fecha_compra"].ToString().Trim() == "" ? DateTime.Today : Convert.ToDateTime(invoiceDataRow["plusu_fecha_compra"].ToString());
                    invoice.strInvoiceBuyDate = invoiceDataRow["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(invoiceDataRow["plusu_fecha_compra"].ToString()).ToString("yyyy/MM/dd");
                    invoice.invoiceDiscount = invoiceDataRow["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(invoiceDataRow["plusu_descuento"].ToString());
                    invoice.invoiceId = invoiceDataRow["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(invoiceDataRow["plusu_numero_fact"].ToString());
                    invoice.invoiceIVAValue = invoiceDataRow["plusu_valor_iva"].ToString().Trim() == "" ? 0 : Convert.ToDouble(invoiceDataRow["plusu_valor_iva"].ToString());
                    invoice.invoiceValue = invoiceDataRow["Valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(invoiceDataRow["Valor"].ToString());
                    invoice.planClassification = invoiceDataRow["strClasificacionPlan"].ToString();
                    invoice.planId = invoiceDataRow["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(invoiceDataRow["plusu_codigo_plan"].ToString());
                    invoice.planName = invoiceDataRow["pla_descripc"].ToString();
                    invoice.planValue = invoiceDataRow["pla_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(invoiceDataRow["pla_valor"].ToString());
                    list.Add(invoice);
                }
                // The list keeps the row order of the result set.
                return list;
            }

            return null;
        }

        /// <summary>
        /// Runs spRptInvoicesXPlanXEmployee with explicitly typed parameters and loads a data
        /// reader into a DataTable. The connection is opened by hand because ExecuteReader needs an
        /// open connection, unlike the adapter Fill used elsewhere.
        /// </summary>
        private DataTable GetInvoicesByPlanByEmployeeDataTable(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string companynit, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                string connectionString = objCn.Connection.ConnectionString;
                string sql = "spRptInvoicesXPlanXEmployee";

                string usuarioini = string.Empty;
                string usuariofin = string.Empty;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    DataTable invoiceDT = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // An empty employee id or "0" selects the full range, from the
                    // eleven-character 00000000000 to 99999999999. Any other id is sent as both
                    // bounds, so the range narrows to that single id.
                    if (string.IsNullOrEmpty(employeeId) || employeeId == "0")
                    {
                        usuarioini = "00000000000";
                        usuariofin = "99999999999";
                    }
                    else
                    {
                        usuarioini = employeeId;
                        usuariofin = employeeId;
                    }

                        using (SqlCommand command = new SqlCommand(sql, connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                            command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                            // The bounds are declared as VarChar(20), so a value longer than 20
                            // characters is cut to the parameter size when sent.
                            command.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = usuarioini;
                            command.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = usuariofin;
                            command.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                            command.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                            command.Parameters.Add("@nit", SqlDbType.VarChar).Value = companynit;
                            // The employee filter is declared as VarChar(100), with the same
                            // truncation of longer values that applies to the user bounds.
                            command.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                            // Load reads the first result set into invoiceDT and builds the
                            // columns from the reader's schema, so the table is complete before
                            // the connection is released.
                            SqlDataReader reader = command.ExecuteReader();
                            invoiceDT.Load(reader);

                            connection.Dispose();

                            return invoiceDT;
                        }
                }
            }
        }

        #endregion
    }
}
