/*
 * Runs SQL Server stored procedures for reports and returns their rows as DataTable or DataSet
 * objects. Each method reads the connection string from the context that instanciaOBJCn returns,
 * opens its own SqlConnection, builds a stored-procedure command with no timeout, maps its
 * arguments onto named parameters and fills the result through a SqlDataAdapter. No method keeps
 * state between calls. Sentinel filters such as "0", 0 or empty are sent as they are, turned into
 * SQL NULL, or left out, and the KPI methods choose between a single-month and a month-range
 * parameter set. listaNotificaciones checks the date order, then GetDatosInformeNotificaciones
 * widens the dates to whole days and logs any failure before rethrowing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {


        /// <summary>
        /// Summarises plans for a date window and a range of plan codes. Both date bounds travel as
        /// strings exactly as the caller formats them, and intPlanInicial and intPlanFinal go to
        /// the procedure as a pair. Because Fill targets a single DataTable, only the first result
        /// set comes back.
        /// </summary>
        public DataTable RptResumenPlanesMWeb(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, string nitempresa, bool bitIncluirUsuarios, int intPlanInicial, int intPlanFinal,
      
            int intsucursal)
        {
            // Only the connection string of this context is used. The context itself is disposed
            // when the block ends, including when the method returns from inside the inner using
            // blocks.
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                using (var oConnection = new SqlConnection(connectionString))
                {
                    using (var miCommand = new SqlCommand("spRptResumenPlanesMWeb", oConnection))
                    {
                        miCommand.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 means ADO.NET waits with no limit, so a long
                        // report holds the calling thread until the server answers or the
                        // connection fails.
                        miCommand.CommandTimeout = 0;
                        // AddWithValue infers the SQL type from the .NET value, so these string
                        // dates go to the server as nvarchar text in whatever format the caller
                        // passed.
                        miCommand.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                        miCommand.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                        miCommand.Parameters.AddWithValue("@intPlanInicial", intPlanInicial);
                        miCommand.Parameters.AddWithValue("@intPlanFinal", intPlanFinal);
                        miCommand.Parameters.AddWithValue("@nitempresa", nitempresa);
                        // The bool is sent as a bit parameter: 1 for true and 0 for false.
                        miCommand.Parameters.AddWithValue("@bitIncluirUsuarios", bitIncluirUsuarios);
                        miCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        miCommand.Parameters.AddWithValue("@intsucursal", intsucursal);

                        using (SqlDataAdapter da = new SqlDataAdapter(miCommand))
                        {
                            DataTable dt = new DataTable();
                            // Fill opens the closed connection itself, reads the first result set
                            // into dt and closes the connection again before returning.
                            da.Fill(dt);
                            // The name is set after Fill. Among the DataTable methods here, only
                            // this one, RptDescuentosMWeb and RptProjectionAutomaticDebits name
                            // their table; the rest leave the name empty.
                            dt.TableName = "Resultado";
                            return dt;
                        }

                    }

                }
            }
        }


        /// <summary>
        /// Follows the plan-summary pattern without the plan range or the user flag. Five filters
        /// go straight to spRptDescuentosMWeb, and the first result set comes back in a table named
        /// Resultado.
        /// </summary>
        public DataTable RptDescuentosMWeb(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, string nitempresa, int intsucursal)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                using (var oConnection = new SqlConnection(connectionString))
                {
                    using (var miCommand = new SqlCommand("spRptDescuentosMWeb", oConnection))
                    {
                        miCommand.CommandType = CommandType.StoredProcedure;
                        miCommand.CommandTimeout = 0;
                        miCommand.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                        miCommand.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                        miCommand.Parameters.AddWithValue("@nitempresa", nitempresa);
                        miCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        miCommand.Parameters.AddWithValue("@intsucursal", intsucursal);
                        using (SqlDataAdapter da = new SqlDataAdapter(miCommand))

                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable, so every result set the cash procedure
        /// produces is kept.
        /// </summary>
        public DataSet RptRptcuadrecajaMWeb(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, string nitempresa, int intsucursal, string empleado)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                using (var oConnection = new SqlConnection(connectionString))
                {
                    using (var miCommand = new SqlCommand("spRptRptcuadrecaja", oConnection))
                    {
                        miCommand.CommandType = CommandType.StoredProcedure;
                        miCommand.CommandTimeout = 0;
                        miCommand.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                        miCommand.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                        // The parameter names here differ from the sibling methods. The company
                        // value is sent as @nit rather than @nitempresa, the branch as
                        // @intSucursal, and the employee string as @strUsuarioFinal.
                        miCommand.Parameters.AddWithValue("@nit", nitempresa);
                        miCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        miCommand.Parameters.AddWithValue("@intSucursal", intsucursal);
                        miCommand.Parameters.AddWithValue("@strUsuarioFinal", empleado);
                        using (SqlDataAdapter da = new SqlDataAdapter(miCommand))
                        {
                            // Fill(DataSet) adds one DataTable per result set, named Table,
                            // Table1, Table2 and so on, in the order the procedure returns them.
                            DataSet dt = new DataSet();
                            da.Fill(dt);
                            return dt;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Calls spRptCobrosAdicionalesMWeb with string dates. RptAditionalPayment calls the same
        /// procedure with DateTime dates, so the two differ in how the date bounds are typed when
        /// sent.
        /// </summary>
        public DataSet RptCobrosAdicionalesMWeb(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, string nitempresa, int intsucursal)
        {

            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                using (var oConnection = new SqlConnection(connectionString))
                {
                    using (var miCommand = new SqlCommand("spRptCobrosAdicionalesMWeb", oConnection))
                    {
                        miCommand.CommandType = CommandType.StoredProcedure;
                        miCommand.CommandTimeout = 0;
                        miCommand.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                        miCommand.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                        miCommand.Parameters.AddWithValue("@nitempresa", nitempresa);
                        miCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        miCommand.Parameters.AddWithValue("@intSucursal", intsucursal);
                        using (SqlDataAdapter da = new SqlDataAdapter(miCommand))
                        {
                            DataSet dt = new DataSet();
                            da.Fill(dt);
                            return dt;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Gets app entry rows for a gym, company, branch and client over a DateTime window. The
        /// dates are sent as typed datetime values rather than text.
        /// </summary>
        public DataTable GetAppEntries(int cdgimnasio, string strNit, int branchId, string clientId, DateTime initialDate, DateTime finalDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        // This assignment replaces the text given to the constructor, and the
                        // connection is attached a few lines below. The command is complete only
                        // after CommandText, CommandTimeout, CommandType and Connection are all
                        // set.
                        cmd.CommandText = "spRptAppEntries";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        // The gym code goes under @gymId rather than the @cdgimnasio used by other
                        // reports here. Parameter names must follow each procedure, not the C#
                        // argument names.
                        cmd.Parameters.AddWithValue("@gymId", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        cmd.Parameters.AddWithValue("@branchId", branchId);
                        cmd.Parameters.AddWithValue("@clientId", clientId);
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@finalDate", finalDate);
                        cmd.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Lists points-program rows. branchId arrives as a string and is converted to an int
        /// before it is sent.
        /// </summary>
        public DataTable GetProgramaPuntos(int cdgimnasio, string branchId, DateTime initialDate, DateTime finalDate, string AcumulaPor, string ProgramaPuntos, string estado)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spRptProgramaPuntos";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@gymId", cdgimnasio);
                        // Convert.ToInt32 turns "12" into 12 and null into 0. It throws
                        // FormatException for text such as "" or "abc", before any query runs.
                        cmd.Parameters.AddWithValue("@branchId", Convert.ToInt32(branchId));
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@finalDate", finalDate);
                        cmd.Parameters.AddWithValue("@AcumulaPor", AcumulaPor);
                        cmd.Parameters.AddWithValue("@ProgPuntos", ProgramaPuntos);
                        cmd.Parameters.AddWithValue("@Estado", estado);
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Projects automatic debits for a gym and a branch. The dates travel as strings and
        /// Consolidated as a bit flag.
        /// </summary>
        public DataTable RptProjectionAutomaticDebits(string dtmFechaInicial, string dtmFechaFinal, int cdgimnasio, int intsucursal, bool Consolidated)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                using (var oConnection = new SqlConnection(connectionString))
                {
                    using (var miCommand = new SqlCommand("spRptProjectionAutomaticDebits", oConnection))
                    {
                        miCommand.CommandType = CommandType.StoredProcedure;
                        miCommand.CommandTimeout = 0;
                        // This procedure uses English parameter names, so each argument is paired
                        // by hand with a differently named parameter: cdgimnasio with @GymID,
                        // intsucursal with @BranchID, and the two date strings with @Datefrom and
                        // @DateTo.
                        miCommand.Parameters.AddWithValue("@GymID", cdgimnasio);
                        miCommand.Parameters.AddWithValue("@BranchID", intsucursal);
                        miCommand.Parameters.AddWithValue("@Datefrom", dtmFechaInicial);
                        miCommand.Parameters.AddWithValue("@DateTo", dtmFechaFinal);
                        // Consolidated is sent as a bit. What it changes in the output is decided
                        // inside the procedure.
                        miCommand.Parameters.AddWithValue("@Consolidated", Consolidated);
                        using (SqlDataAdapter da = new SqlDataAdapter(miCommand))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Queries the same procedure as RptCobrosAdicionalesMWeb, but AddWithValue sends these
        /// DateTime bounds as datetime values instead of text.
        /// </summary>
        public DataSet RptAditionalPayment(DateTime dtmFechaInicial, DateTime dtmFechaFinal, int cdgimnasio, string nitempresa, int intsucursal)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                SqlConnection oConnection = new SqlConnection(connectionString);
                SqlCommand miCommand = new SqlCommand("spRptCobrosAdicionalesMWeb", oConnection);
                miCommand.CommandType = CommandType.StoredProcedure;
                miCommand.CommandTimeout = 0;
                miCommand.Parameters.AddWithValue("@dtmFechaInicial", dtmFechaInicial);
                miCommand.Parameters.AddWithValue("@dtmFechaFinal", dtmFechaFinal);
                miCommand.Parameters.AddWithValue("@nitempresa", nitempresa);
                miCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                miCommand.Parameters.AddWithValue("@intSucursal", intsucursal);
                SqlDataAdapter da = new SqlDataAdapter(miCommand);
                DataSet dt = new DataSet();
                da.Fill(dt);

                // Here the adapter, the command and the connection are released by explicit calls
                // once Fill has returned, in place of using blocks.
                da.Dispose();
                miCommand.Dispose();
                oConnection.Close();
                oConnection.Dispose();
                return dt;
            }
        }  

        /// <summary>
        /// Reports additional charges by classification. Unlike RptAditionalPayment, it takes the
        /// company before the gym code and turns "0" or 0 filters into SQL NULL.
        /// </summary>
        public DataSet RptAditionalPaymentt(DateTime dtmFechaInicial, DateTime dtmFechaFinal, string nitempresa, int cdgimnasio, int intsucursal, string clasificacion, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {

          using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                var oConnection = new SqlConnection(connectionString);
                var miCommand = new SqlCommand("spRptCobrosAdicionales_clasificacion", oConnection);
                miCommand.CommandType = CommandType.StoredProcedure;
                miCommand.CommandTimeout = 0;
                miCommand.Parameters.AddWithValue("@DATEINI", dtmFechaInicial);
                miCommand.Parameters.AddWithValue("@DATEFIN", dtmFechaFinal);
                miCommand.Parameters.AddWithValue("@CDGIMNASIO", cdgimnasio);
                miCommand.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                // Branch 0 means no branch filter and is sent as DBNull.Value, an explicit SQL
                // NULL. For example, intsucursal 0 gives @CDSUCURSAL NULL, while 7 gives
                // @CDSUCURSAL 7.
                if (intsucursal == 0)
                {
                    miCommand.Parameters.AddWithValue("@CDSUCURSAL", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@CDSUCURSAL", intsucursal); }
                // The company filter uses the string "0" as its sentinel. Any other value,
                // including an empty string, is sent as it is.
                if (nitempresa == "0")
                {
                    miCommand.Parameters.AddWithValue("@COMPANY", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@COMPANY", nitempresa); }
                // The classification follows the same rule: "0" becomes NULL and any other value
                // passes through unchanged.
                if (clasificacion == "0")
                {
                    miCommand.Parameters.AddWithValue("@CLASIFICACION", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@CLASIFICACION", clasificacion); }
                var da = new SqlDataAdapter(miCommand);
                var dt = new DataSet();
                da.Fill(dt);
                // Fill leaves the connection closed, as it found it. Close therefore has nothing
                // open to end, and Dispose releases the object.
                da.Dispose();
                miCommand.Dispose();
                oConnection.Close();
                oConnection.Dispose();
                return dt;
            }
        }
       

        /// <summary>
        /// Handles parameters exactly as RptAditionalPaymentt does, including the rules that turn
        /// "0" and 0 into NULL, but the rows come from spRptCobrosAdicionales_Inactivo.
        /// </summary>
        public DataSet RptAditionalPaymentinac(DateTime dtmFechaInicial, DateTime dtmFechaFinal, string nitempresa, int cdgimnasio, int intsucursal, string clasificacion, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {

         using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                var connectionString = Cn.Connection.ConnectionString;
                var oConnection = new SqlConnection(connectionString);
                    var miCommand = new SqlCommand("spRptCobrosAdicionales_Inactivo", oConnection);
                miCommand.CommandType = CommandType.StoredProcedure;
                miCommand.CommandTimeout = 0;
                miCommand.Parameters.AddWithValue("@DATEINI", dtmFechaInicial);
                miCommand.Parameters.AddWithValue("@DATEFIN", dtmFechaFinal);
                miCommand.Parameters.AddWithValue("@CDGIMNASIO", cdgimnasio);
                miCommand.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                if (intsucursal == 0)
                {
                    miCommand.Parameters.AddWithValue("@CDSUCURSAL", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@CDSUCURSAL", intsucursal); }
                if (nitempresa == "0")
                {
                    miCommand.Parameters.AddWithValue("@COMPANY", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@COMPANY", nitempresa); }
                if (clasificacion == "0")
                {
                    miCommand.Parameters.AddWithValue("@CLASIFICACION", DBNull.Value);
                }
                else
                { miCommand.Parameters.AddWithValue("@CLASIFICACION", clasificacion); }
                var da = new SqlDataAdapter(miCommand);
                var dt = new DataSet();
                da.Fill(dt);
                da.Dispose();
                miCommand.Dispose();
                oConnection.Close();
                oConnection.Dispose();
                return dt;
            }
        }



        #region Reservas

        /// <summary>
        /// Reads bookings. A filter that holds its sentinel is left out of the command entirely,
        /// unlike the NULL mapping used by the additional-charge reports.
        /// </summary>
        public DataTable GetinfReservas(int cdgimnasio, string strNit, int branchId, string clientId,
            DateTime initialDate, DateTime finalDate, string initialHour, string finalHour, int GClass,
            string coach, string state)
        {

         using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();

                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {


                        cmd.CommandText = "spRptReservas";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@gymId", cdgimnasio);
                        // An omitted parameter takes whatever default the procedure declares, and
                        // SQL Server raises an error when a parameter with no default is not
                        // supplied. For example, strNit "0" and branchId 0 send neither @strNit
                        // nor @branchId, while strNit "900" is sent.
                        if (strNit != "0")
                        {
                            cmd.Parameters.AddWithValue("@strNit", strNit);
                        }
                        if (branchId != 0)
                        {
                            cmd.Parameters.AddWithValue("@branchId", branchId);
                        }
                        // The client sentinel is the empty string rather than "0", so a clientId
                        // of "0" is sent as a real filter value.
                        if (clientId != "")
                        {
                            cmd.Parameters.AddWithValue("@clientId", clientId);
                        }
                        if (GClass != 0)
                        {
                            cmd.Parameters.AddWithValue("@GClass", GClass);
                        }
                        if (coach != "0")
                        {
                            cmd.Parameters.AddWithValue("@coach", coach);
                        }
                        // Dates, hours and state are always sent. The hours are strings passed
                        // exactly as the caller typed them.
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@finalDate", finalDate);
                        cmd.Parameters.AddWithValue("@initialHour", initialHour);
                        cmd.Parameters.AddWithValue("@finalHour", finalHour);
                        cmd.Parameters.AddWithValue("@state", state);
                        using (SqlDataAdapter data = new SqlDataAdapter(cmd))
                        {
                            data.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }
        #endregion


        #region Informe Aliados por calificación
        /// <summary>
        /// Builds the allies-by-rating report. The filter object supplies the type, the client and
        /// the date range, the gym code comes separately, and the DataSet keeps every result set
        /// returned.
        /// </summary>
        public DataSet GetInformeAliadosCalificacion(eAliadosInformeCalificacion.Filters filters, int cdgimnasio)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataSet dt = new DataSet();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spRptAliadosCalificacion";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@gymId", cdgimnasio);
                        // Each Filters field is sent with the type it has on the object, since
                        // AddWithValue infers the SQL type from the value.
                        cmd.Parameters.AddWithValue("@type", filters.tipo);
                        cmd.Parameters.AddWithValue("@clientId", filters.idCliente);
                        cmd.Parameters.AddWithValue("@initialDate", filters.fechaInicio);
                        cmd.Parameters.AddWithValue("@finalDate", filters.fechaFin);
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Entry point for the notification report. Validation runs first, and only when it passes
        /// does the query run, with the identification forwarded as the client filter.
        /// </summary>
        public DataTable listaNotificaciones(int cdgimnasio, DateTime Fechadesde, DateTime Fechahasta, string identificacion)
        {
            DataTable dt = new DataTable();

            // ValidateDataToReport signals bad input by throwing, so reversed dates reach the
            // caller as an exception rather than as an empty table.
            if (ValidateDataToReport(cdgimnasio, Fechadesde, Fechahasta))
            {
                dt = GetDatosInformeNotificaciones(cdgimnasio, Fechadesde, Fechahasta, identificacion);
            }
            return dt;
        }

        /// <summary>
        /// The order test compares full DateTime values, times included. A start of 15:00 and an
        /// end of 08:00 on the same day throws, even though GetDatosInformeNotificaciones would
        /// widen both to that whole day; equal values pass.
        /// </summary>
        private bool ValidateDataToReport(int gymId, DateTime desde, DateTime hasta)
        {
            if (string.IsNullOrEmpty(gymId.ToString()))
                throw new Exception("Debe iniciar sesión.");
            if (string.IsNullOrEmpty(desde.ToString()) || string.IsNullOrEmpty(hasta.ToString()))
                throw new Exception("Recuerda seleccionar la fecha inicial envío y la fecha final envío.");
            if (desde > hasta)
                throw new Exception("La fecha de inicial debe ser menor o igual que la fecha final.");

            return true;
        }

        /// <summary>
        /// Runs sp_InformeNotificaciones for whole days between the two dates. Any exception is
        /// logged together with the parameters and then rethrown.
        /// </summary>
        public DataTable GetDatosInformeNotificaciones(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, string clientId)
        {

            try
            {
                using (AbstractEntityDataContext Cn = instanciaOBJCn())
                {
                    string connectionString = Cn.Connection.ConnectionString;
                    using (var con = new SqlConnection(connectionString))
                    {

                        TimeSpan minimoForhoras = new TimeSpan(0, 0, 0);
                        TimeSpan maximoForhoras = new TimeSpan(23, 59, 59);
                        // .Date drops the time before the bounds are added. A start at 14:30
                        // becomes 00:00:00 of that day and an end at 09:00 becomes 23:59:59 of its
                        // day, so both end days count in full.
                        FechaDesde = FechaDesde.Date + minimoForhoras;
                        FechaHasta = FechaHasta.Date + maximoForhoras;

                        using (var cmd = new SqlCommand("sp_InformeNotificaciones", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@fechaDesde", FechaDesde);
                            cmd.Parameters.AddWithValue("@fechaHasta", FechaHasta);
                            cmd.Parameters.AddWithValue("@clientId", clientId);
                            cmd.CommandTimeout = 0;

                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataTable dt = new DataTable();
                                sda.Fill(dt);
                                return dt;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log records the exception first, then a line with the gym code and the date
                // bounds; clientId is not included. If the failure came after the widening, the
                // logged dates are the widened values.
                var dl = new Errores.dLogs();
                dl.EscribirError(ex);
                dl.EscribirError("Parámetros enviados: Notificaciones" + cdgimnasio + " " + FechaDesde + " " + FechaHasta);
                // Rethrowing after logging keeps the failure visible to listaNotificaciones and
                // its callers.
                throw ex;
            }
        }


        public DataTable cargaInformePasivos(int cdgimnasio,
                                                string strNit, int branchId,
                                                string clientId, DateTime initialDate, DateTime finalDate, string cmbFiltroPlan, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spRptInformePasivos";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        cmd.Parameters.AddWithValue("@sucursal", branchId);
                        cmd.Parameters.AddWithValue("@Identificacion", clientId);
                        cmd.Parameters.AddWithValue("@dtmFechaInicial", initialDate);
                        cmd.Parameters.AddWithValue("@dtmFechaFinal", finalDate);
                        cmd.Parameters.AddWithValue("@CodigoPlan", cmbFiltroPlan);
                        cmd.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                        using (SqlDataAdapter data = new SqlDataAdapter(cmd))
                        {
                            data.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }

        #region Informes KPI

        /// <summary>
        /// Member-summary KPI for one month and year. mes and anio are strings sent as they are,
        /// and every result set is kept in the DataSet.
        /// </summary>
        public DataSet cargarInformeKPIs_ResumenAfiliados(string strNit, int cdgimnasio, int branchId, 
            string mes, string anio, string categoriaInforme, string Diasparadardebajacliente)
        {

          using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataSet dt = new DataSet();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spCargarInformeKPIs_ResumenDeAfiliados";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        // The branch goes to @intsucursal here, while GetinfReservas uses
                        // @branchId, so names follow each procedure.
                        cmd.Parameters.AddWithValue("@intsucursal", branchId);
                        cmd.Parameters.AddWithValue("@anio", anio);
                        cmd.Parameters.AddWithValue("@mes", mes);
                        // The adapter is created without a using block. Fill still opens and
                        // closes the connection by itself.
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(dt);

                        // Fill has already left the connection closed, so this Close does not
                        // change its state, and the using block disposes the connection after the
                        // return.
                        con.Close();

                        if (dt != null)
                        {
                            return dt;
                        }

                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Member-continuity KPI covering either one month (mes, anio) or a range from (mesDesde,
        /// anioDesde) to (mesHasta, anioHasta); the test below decides which.
        /// </summary>
        public DataTable cargarInformeKPIs_AntiguedadAfiliadosContinuos(string strNit, int cdgimnasio, int branchId, 
            string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {

          using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spCargarInformeKPIs_AntiguedadAfiliadosContinuos";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        // The test checks mesDesde, anioDesde, mesHasta and anioHasta for both
                        // null and empty. Changing it changes which calls get the range form.
                        if (mesDesde != null && mesDesde != "" && anioDesde != null && anioDesde != "" && mesHasta != null && mesHasta != "" && anioHasta != null && anioHasta != "")
                        {
                            // In the range form, the start month and year reuse the @mes and @anio
                            // names, and @mesHasta and @anioHasta are added. For example, mesDesde
                            // "1" and mesHasta "6" with both years set send four parameters; if
                            // anioHasta is "", the call falls back to mes and anio.
                            cmd.Parameters.AddWithValue("@mes", mesDesde);
                            cmd.Parameters.AddWithValue("@anio", anioDesde);
                            cmd.Parameters.AddWithValue("@mesHasta", mesHasta);
                            cmd.Parameters.AddWithValue("@anioHasta", anioHasta);
                        }
                        else
                        {
                            // In the single-month form, @mesHasta and @anioHasta are not added, so
                            // only the two month and year parameters go with the gym and company.
                            cmd.Parameters.AddWithValue("@anio", anio);
                            cmd.Parameters.AddWithValue("@mes", mes);
                        }
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(dt);

                        con.Close();

                        if (dt != null)
                        {
                            return dt;
                        }

                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Gender KPI for one month. Gym, company, mes, anio and branch go to
        /// spCargarInformeKPIs_GenerosAfiliados, and the first result set is returned.
        /// </summary>
        public DataTable cargarInformeKPIs_generosAfiliados(string strNit, int cdgimnasio, int branchId, 
            string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {

           using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spCargarInformeKPIs_GenerosAfiliados";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        // Unlike the continuity and Lupa reports, this method always sends the
                        // single-month pair.
                        cmd.Parameters.AddWithValue("@mes", mes);
                        cmd.Parameters.AddWithValue("@anio", anio);
                        cmd.Parameters.AddWithValue("@intsucursal", branchId);
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(dt);

                        con.Close();

                        if (dt != null)
                        {
                            return dt;
                        }

                        return null;
                    }
                }
            }
        }
    

/// <summary>
/// Detail view of the gender KPI. It takes the same arguments as cargarInformeKPIs_generosAfiliados
/// but calls spCargarInformeKPIs_AfiliadosGeneros_Lupa and supports the month range.
/// </summary>
public DataTable cargarInformeKPIs_generosAfiliados_Lupa(string strNit, int cdgimnasio, int branchId, string mes, string anio, string categoriaInforme, string Diasparadardebajacliente, string mesDesde, string anioDesde, string mesHasta, string anioHasta)
        {

          using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                var connectionString = Cn.Connection.ConnectionString.ToString();
                using (var con = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand(connectionString))
                    {
                        cmd.CommandText = "spCargarInformeKPIs_AfiliadosGeneros_Lupa";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = con;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strNit", strNit);
                        cmd.Parameters.AddWithValue("@intsucursal", branchId);
                        // This uses the same null and empty test as the continuity report,
                        // so the two choose between range and single month identically.
                        if (mesDesde != null && mesDesde != "" && anioDesde != null && anioDesde != "" && mesHasta != null && mesHasta != "" && anioHasta != null && anioHasta != "")
                        {
                            // As in the continuity report, the range start is sent under @mes and
                            // @anio. For example, mesDesde "3" and mesHasta "5" with both years
                            // set send all four, while a null mesHasta falls back to mes and anio.
                            cmd.Parameters.AddWithValue("@mes", mesDesde);
                            cmd.Parameters.AddWithValue("@anio", anioDesde);
                            cmd.Parameters.AddWithValue("@mesHasta", mesHasta);
                            cmd.Parameters.AddWithValue("@anioHasta", anioHasta);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@anio", anio);
                            cmd.Parameters.AddWithValue("@mes", mes);
                        }
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(dt);

                        con.Close();

                        if (dt != null)
                        {
                            return dt;
                        }

                        return null;
                    }
                }
            }
        }
        #endregion
    }
}
