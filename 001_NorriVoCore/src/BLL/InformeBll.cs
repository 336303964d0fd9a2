/*
 * Runs the gym reporting stored procedures and returns their rows as a DataTable, a DataSet or a
 * typed list of referral rows. The constructor's gym id chooses how instanciaOBJCn builds the
 * AbstractEntityDataContext that every method opens. Some methods take only that context's
 * connection string and call a procedure through plain ADO.NET (SqlCommand plus SqlDataAdapter).
 * The rest call a procedure method on the context and turn its result into a DataTable with
 * Tools.LINQToDataTable. The GetDatos methods log failures through c.dLogs and rethrow; the
 * Informe methods let exceptions pass up unlogged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using System.Linq;
using c = Errores;
using System.Collections;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public  partial class InformeBll
    {
        /// <summary>
        /// Gym id kept for the instance's lifetime; it only decides which context constructor
        /// instanciaOBJCn uses, never the values sent to the procedures.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Any nonzero id here makes every later context use the id-taking constructor; passing 0
        /// behaves the same as the parameterless constructor.
        /// </summary>
        public InformeBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves the id at 0, so instanciaOBJCn falls back to the parameterless context
        /// constructor.
        /// </summary>
        public InformeBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context on each call, and each caller disposes it with a using block. An id
        /// of 0 means the parameterless constructor; any other value is passed to the id-taking
        /// one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Runs sp_Informes for a report named in NombreInforme and returns its first result set as
        /// a table named "Resultado". The cdgimnasio argument is sent to the procedure as it stands
        /// and can differ from the instance's _cdgimnasio, which only picks the connection.
        /// </summary>
        public DataTable GetDatosInforme(string NombreInforme, int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta,string nit)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    // Only the connection string is taken from the context; the query runs on a
                    // separate SqlConnection that is disposed before the context.
                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        using (SqlCommand command = new SqlCommand("sp_Informes", connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 makes ADO.NET wait with no limit, so a long report is
                            // never cut off by the client.
                            command.CommandTimeout = 0;
                            command.Parameters.AddWithValue("@Informe", NombreInforme);
                            command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            command.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                            // The dates go as text with the time of day dropped, so the procedure
                            // always gets whole days no matter what time the callers' DateTime
                            // values carry.
                            command.Parameters.AddWithValue("@FechaDesdeGD", FechaDesde.ToString("yyyy/MM/dd"));
                            command.Parameters.AddWithValue("@FechaHastaGD", FechaHasta.ToString("yyyy/MM/dd"));
                            command.Parameters.AddWithValue("@nit",nit);

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {
                                 
                                DataTable dt = new DataTable();
                                // Fill opens the closed connection itself and closes it
                                // afterwards, which is why Open is never called.
                                da.Fill(dt);
                                // Callers can look the table up by this name; Fill alone would
                                // leave it unnamed.
                                dt.TableName = "Resultado";
                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is written to the log first, then a second line records the
                // arguments so the failing report can be rerun; nit is not in that line.
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                log.EscribirError("Parámetros enviados: " + NombreInforme + " " + cdgimnasio + " " + cdsucursal + " " + FechaDesde + " " + FechaHasta);
                throw ex;
            }
        }

        /// <summary>
        /// Runs sp_InformeReferidos and maps each row to an infReferido with text fields ready to
        /// display. It returns null when the procedure gives no rows; otherwise it keeps one entry
        /// per referido name. IdentificacionUsuario is not sent to the procedure.
        /// </summary>
        public List<Entidades.infReferido> GetDatosInformeReferidos(int cdgimnasio,bool conFecha, DateTime FechaDesde, DateTime FechaHasta,string ddlcomercialEmpleado,string IdentificacionUsuario)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {

                        
                        // The start is moved to midnight and the end to 23:59:59 of its day, so
                        // the whole end day counts: an end value of some day at 10:30 becomes that
                        // same day at 23:59:59.
                        TimeSpan ts = new TimeSpan(0, 0, 0);
                        TimeSpan ts1 = new TimeSpan(23, 59,59);
                        // These reassign the parameters themselves, so if the call fails later the
                        // catch logs the adjusted dates, not the ones passed in.
                        FechaDesde = FechaDesde.Date + ts;
                        FechaHasta = FechaHasta.Date + ts1;

                        using (SqlCommand command = new SqlCommand("sp_InformeReferidos", connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            command.Parameters.AddWithValue("@conFecha", conFecha);
                            command.Parameters.AddWithValue("@fechaDesde", FechaDesde);
                            command.Parameters.AddWithValue("@fechaHasta", FechaHasta);
                            command.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                            command.CommandTimeout = 0;

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {

                                DataTable dt = new DataTable();
                                da.Fill(dt);
                                dt.TableName = "Resultado";

                                List<Entidades.infReferido> lstinfReferido = new List<Entidades.infReferido>();

                                // An empty result gives null rather than an empty list, so callers
                                // must check for null before they enumerate.
                                if(dt != null && dt.Rows.Count >0)
                                {
                                    foreach(DataRow  dr in dt.Rows)
                                    {
                                        Entidades.infReferido infreferido = new Entidades.infReferido();
                                        infreferido.identificacion =  dr["cli_identifi"].ToString();
                                        infreferido.referente = dr["Nombre"].ToString();
                                        infreferido.referido = dr["ref_Nombre_Referido"].ToString();
                                        // ref_Estado is read as text and must be "True" or "False"
                                        // in any case. A DBNull gives an empty string, which
                                        // Convert.ToBoolean rejects with a FormatException; the
                                        // catch below logs it and rethrows.
                                        infreferido.referidoExitoso = Convert.ToBoolean(dr["ref_Estado"].ToString())==true?"Verdadero":"Falso";
                                        // The date is written in the current culture's short date
                                        // pattern, so the text changes with the server's culture.
                                        infreferido.fecha = Convert.ToDateTime(dr["ref_Fecha_Referido"].ToString()).ToShortDateString();
                                        infreferido.correoreferido = dr["ref_Correo_Referido"].ToString();
                                        infreferido.codigoreferido = dr["ref_Codigo_Referido"].ToString();
                                        // A DBNull join date turns into an empty string through
                                        // ToString, and that empty string is kept as it is instead
                                        // of being parsed.
                                        infreferido.afiliacionreferido = dr["cli_fecha_ingreso"].ToString()==""?"": Convert.ToDateTime(dr["cli_fecha_ingreso"].ToString()).ToShortDateString();
                                            lstinfReferido.Add(infreferido);
                                    }
                                }
                                else
                                {
                                    return null;
                                }

                                if (lstinfReferido != null && lstinfReferido.Count > 0)
                                {
                                    // GroupBy keeps groups in the order their names first appear,
                                    // and FirstOrDefault keeps the first row of each. Three rows
                                    // naming A, B, A become two entries, A from the first row and
                                    // then B.
                                    lstinfReferido = lstinfReferido.GroupBy(x => x.referido).Select(x => x.FirstOrDefault()).ToList();
                                    return lstinfReferido;
                                }
                                else
                                {
                                    return null;
                                }
                                        
                                
                                   
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                // Unlike the log in GetDatosInforme, this line has no space after "Referidos", and
                // neither the seller filter nor the user identification is recorded.
                log.EscribirError("Parámetros enviados: Referidos" + cdgimnasio + " " + conFecha.ToString() + " " + FechaDesde + " " + FechaHasta);
                throw ex;
            }
        }

        /// <summary>
        /// Runs sp_InformeVentasConsolidado with the date range widened to whole days and returns
        /// every result set the procedure produces. The filters (branch, payment form, plan, nit,
        /// whether renewed clients are included) go to the procedure as they stand.
        /// </summary>
        public DataSet GetDatosInformeVentasConsolidado(int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta, String accion, int formaPago, int planId,string nit, bool IncludeRenewedClients)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    // Same widening as in GetDatosInformeReferidos, done before the connection is
                    // built: start at 00:00:00 and end at 23:59:59 of the given days.
                    TimeSpan ts = new TimeSpan(0, 0, 0);
                    TimeSpan ts1 = new TimeSpan(23, 59, 59);
                    FechaDesde = FechaDesde.Date + ts;
                    FechaHasta = FechaHasta.Date + ts1;


                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        using (SqlCommand command = new SqlCommand("sp_InformeVentasConsolidado", connection))
                        {
                            command.CommandTimeout = 0;
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            command.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                            command.Parameters.AddWithValue("@FechaDesde", FechaDesde);
                            command.Parameters.AddWithValue("@FechaHasta", FechaHasta);
                            command.Parameters.AddWithValue("@Accion", accion);
                            command.Parameters.AddWithValue("@formaPago", formaPago);
                            command.Parameters.AddWithValue("@planId", planId);
                            command.Parameters.AddWithValue("@nit", nit);
                            command.Parameters.AddWithValue("@IncludeRenewedClients", IncludeRenewedClients);

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {

                                // Filling a DataSet keeps each result set as its own table, named
                                // "Table", "Table1" and so on in order; callers have to pick
                                // tables by those positions or names.
                                DataSet dt = new DataSet();
                                da.Fill(dt);

                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception is logged here, not the arguments, and it is then rethrown to
                // the caller.
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs sp_InformeDemograficoObjetivos and returns all its result sets. Unlike the sales
        /// and referral reports, the dates go through with their time of day left as given, so any
        /// trimming to whole days is up to the caller or the procedure.
        /// </summary>
        public DataSet GetDatosInformeDemografico(int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta, int parametro, string accion, int edadDesde, int edadHasta,bool incluirFactura, bool incluirCortesia)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        // inicio and final are only copies of the arguments; nothing changes them
                        // before they are sent.
                        DateTime inicio = FechaDesde;
                        DateTime final = FechaHasta;

                        using (SqlCommand command = new SqlCommand("sp_InformeDemograficoObjetivos", connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandTimeout = 0;
                            command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            command.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                            command.Parameters.AddWithValue("@FechaDesde", inicio);
                            command.Parameters.AddWithValue("@FechaHasta", final);
                            command.Parameters.AddWithValue("@IdParametro", parametro);
                            command.Parameters.AddWithValue("@Accion", accion);
                            command.Parameters.AddWithValue("@edadDesde", edadDesde);
                            command.Parameters.AddWithValue("@edadHasta", edadHasta);
                            command.Parameters.AddWithValue("@incluirFactura", incluirFactura);
                            command.Parameters.AddWithValue("@incluirCortesia", incluirCortesia);

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {

                                DataSet dt = new DataSet();
                                da.Fill(dt);

                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged without the arguments and then rethrown.
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                throw ex;
            }
        }

        public DataSet GetDatosInformeEntrenamientoPersonalizado(int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta, int parametro,string nitempresa)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        DateTime inicio = FechaDesde;
                        DateTime final = FechaHasta;

                        using (SqlCommand command = new SqlCommand("sp_InformeEntrenamientoPersonalizado", connection))
                        {
                            // No CommandTimeout is set here, so the ADO.NET default of 30 seconds
                            // applies, unlike the reports above that wait with no limit.
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            command.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                            command.Parameters.AddWithValue("@FechaDesde", inicio);
                            command.Parameters.AddWithValue("@FechaHasta", final);
                            command.Parameters.AddWithValue("@IdParametro", parametro);
                            command.Parameters.AddWithValue("@nit", nitempresa);

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {

                                DataSet dt = new DataSet();
                                da.Fill(dt);

                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged without the arguments and then rethrown.
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Runs sp_InformeProyeccionClientes over whole days, from the start day's midnight to
        /// 23:59:59 of the end day, filtered by action, branch and plan. It returns every result
        /// set with the default command timeout.
        /// </summary>
        public DataSet GetDatosInformeProyeccionClientes(int cdgimnasio, int cdsucursal, DateTime FechaDesde, DateTime FechaHasta, int cdplan,string accion)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    String connectionString = objCn.Connection.ConnectionString;

                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        // The widening happens inside the connection block, but before the command
                        // is built, so the adjusted values are what the procedure receives.
                        TimeSpan ts = new TimeSpan(0, 0, 0);
                        TimeSpan ts1 = new TimeSpan(23, 59, 59);
                        FechaDesde = FechaDesde.Date + ts;
                        FechaHasta = FechaHasta.Date + ts1;

                        using (SqlCommand command = new SqlCommand("sp_InformeProyeccionClientes", connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@accion", accion);
                            command.Parameters.AddWithValue("@fechaDesde", FechaDesde);
                            command.Parameters.AddWithValue("@fechaHasta", FechaHasta);
                            command.Parameters.AddWithValue("@cdSucursal", cdsucursal);
                            command.Parameters.AddWithValue("@idPlan", cdplan);
                            command.Parameters.AddWithValue("@cdGimnasio", cdgimnasio);

                            using (SqlDataAdapter da = new SqlDataAdapter(command))
                            {

                                DataSet dt = new DataSet();
                                da.Fill(dt);

                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged without the arguments and then rethrown.
                c.dLogs log = new c.dLogs();
                log.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Calls the context's spRptFacturasXFecha, converts the rows to a DataTable and returns
        /// them as the only table of a new DataSet. There is no try/catch, so failures reach the
        /// caller unlogged.
        /// </summary>
        public DataSet InformeFacturasPorFechas(DateTime fechaDesde, DateTime fechaHasta, int idSucursal, int idGimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // AsEnumerable does not run the query by itself; the rows are read when
                // LINQToDataTable walks them, while the context is still open.
                var informeFactXFecha = ctx.spRptFacturasXFecha(fechaDesde, fechaHasta, idSucursal, idGimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informeFactXFecha);
                // The procedure's name is used as the table name so report layouts can bind to it
                // by name.
                dt.TableName = "spRptFacturasXFecha";
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>
        /// Lists employees of the given gym whose emp_codigo_cargo equals 3, as anonymous objects
        /// with Nombre and ID. The list is returned as a plain IEnumerable, so callers get the
        /// properties only by reflection or data binding.
        /// </summary>
        public IEnumerable GetAllEmpleados(int cdGimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {
                // The query runs on the context, and ToList reads every match before the using
                // block disposes the context, so the returned list stays readable afterwards.
                var empleados = ctx.gim_empleados.Where(emp => emp.emp_codigo_cargo == 3 && emp.cdgimnasio == cdGimnasio).Select(emp => new
                {
                    Nombre = emp.emp_nombre + ' ' +  emp.emp_primer_apellido + ' ' + emp.emp_segundo_apellido ?? "",
                    ID = emp.emp_identifi
                }).ToList();

                return empleados;
            }
        }

        /// <summary>
        /// Calls spRptVentasTotalizadoMes on the context and returns its rows as one DataSet table
        /// named after the procedure. Errors are not caught here.
        /// </summary>
        public DataSet InformeVantasTotalizadoMes(DateTime fechaDesde, DateTime fechaHasta, int sucursal, int cdGimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                var informeVentasTotMen = ctx.spRptVentasTotalizadoMes(fechaDesde, fechaHasta, sucursal, cdGimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informeVentasTotMen);

                dt.TableName = "spRptVentasTotalizadoMes";
                ds.Tables.Add(dt);

                return ds;
            }
        }

        /// <summary>
        /// Calls spRptCortesiasXFecha with the date range, the plan range and the gym id, and
        /// returns one DataSet table named after the procedure. The sucursal argument is not among
        /// the values passed.
        /// </summary>
        public DataSet InformeCortesiasProFecha(DateTime fechaDesde, DateTime fechaHasta, int sucursal, int cdGimnasio,int planDesde,int planHasta)
        {
            using (var ctx = instanciaOBJCn())
            {

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                var informeCortXFecha = ctx.spRptCortesiasXFecha(fechaDesde, fechaHasta, planDesde, planHasta,0, cdGimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informeCortXFecha);

                dt.TableName = "spRptCortesiasXFecha";
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>
        /// Calls spRptClientes with the date range, the user range and the branch, and returns one
        /// DataSet table named after the procedure.
        /// </summary>
        public DataSet InformeClientesPorFecha(DateTime fechaDesde, DateTime fechaHasta, string usuarioInicial, string usuarioFinal, int idsucursal, int cdgimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                var informeInscritos = ctx.spRptClientes(fechaDesde, fechaHasta, usuarioInicial, usuarioFinal, idsucursal, cdgimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informeInscritos);

                dt.TableName = "spRptClientes";
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>
        /// Calls spRptClientesConPlan, whose two flags choose whether invoices and courtesies are
        /// included, and returns one DataSet table named after the procedure.
        /// </summary>
        public DataSet InformeClientesConPlanesVigentes(DateTime fechaInicial, DateTime fechaFinal, int idSucursal, bool incluirFacturas,bool icluirCortesias, int cdGimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {            

                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                var informePlanesVencidos = ctx.spRptClientesConPlan(fechaInicial, fechaFinal, idSucursal, incluirFacturas, icluirCortesias, cdGimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informePlanesVencidos);

                dt.TableName = "spRptClientesConPlan";
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>
        /// Calls spRptFacturasPorPlanPorGrupo and returns one DataSet table named after the
        /// procedure.
        /// </summary>
        public DataSet InformePorPlanPorGrupo(DateTime fechaDesde, DateTime fechaHasta, int idSucursal, int idGimnasio,bool solonuevo, bool renovados, int planInicial, int planFinal)
        {
            using (var ctx = instanciaOBJCn())
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                // The procedure method takes its arguments in a different order from this method's
                // parameters: plan range, then the new and renewed flags, then branch and gym. Any
                // edit to either list must keep this mapping.
                var informePorPlanPorGrupo = ctx.spRptFacturasPorPlanPorGrupo(fechaDesde, fechaHasta, planInicial, planFinal, solonuevo, renovados, idSucursal, idGimnasio).AsEnumerable();
                dt = NorriVo.Core.Helpers.Tools.LINQToDataTable(informePorPlanPorGrupo);
                dt.TableName = "spRptFacturasPorPlanPorGrupo";
                ds.Tables.Add(dt);
                return ds;
            }
        }

        /// <summary>
        /// Runs spRptClientesSinPlan for one branch and gym through plain ADO.NET with the default
        /// timeout, and wraps the single table in a new DataSet. There is no try/catch, so errors
        /// reach the caller unlogged.
        /// </summary>
        public DataSet InformeClientesSinPlanesVigentes(int idSucursal, int cdGimnasio)
        {
            using (var ctx = instanciaOBJCn())
            {
                String connectionString = ctx.Connection.ConnectionString;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spRptClientesSinPlan", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@intSucursal", idSucursal);
                        command.Parameters.AddWithValue("@cdgimnasio", cdGimnasio);

                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {

                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            // The table takes the procedure's name, matching the context-based
                            // methods, so consumers find every single-table report the same way.
                            dt.TableName = "spRptClientesSinPlan";

                            DataSet ds = new DataSet();
                            ds.Tables.Add(dt);

                            return ds;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs spRptNueRenCont over a plan range and returns its first result set as the only
        /// table of a new DataSet named after the procedure. Errors reach the caller unlogged.
        /// </summary>
        public DataSet InformeNuevosRenovadosContinuos(DateTime fechaDesde, DateTime fechaHasta, int planIncial, int planFinal,
                                                                        bool vigencia,bool fechaCompra,
                                                                        bool swMercadeo, int cdgimnasio, int idSuc)
        {
            using (var ctx = instanciaOBJCn())
            {
                String connectionString = ctx.Connection.ConnectionString;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spRptNueRenCont", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // The dates are sent with their time of day as given; no whole-day
                        // widening is applied here.
                        command.Parameters.AddWithValue("@dtmFechaInicial", fechaDesde);
                        command.Parameters.AddWithValue("@dtmFechaFinal", fechaHasta);
                        command.Parameters.AddWithValue("@intPlanInicial", planIncial);
                        command.Parameters.AddWithValue("@intPlanFinal", planFinal);
                        command.Parameters.AddWithValue("@bitEvalVigencia", vigencia);
                        command.Parameters.AddWithValue("@bitEvalFCompra", true);
                        command.Parameters.AddWithValue("@intSucursal", idSuc);
                        command.Parameters.AddWithValue("@swtelemercadeo", swMercadeo);
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);


                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {

                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "spRptNueRenCont";

                            DataSet ds = new DataSet();
                            ds.Tables.Add(dt);

                            return ds;
                        }
                    }
                }
            }
        }
    }
}
