/*
 * Reads and writes gym entry records (gim_entradas_usuarios) through a LINQ to SQL data context,
 * and turns them into lists, DataTables and per-hour or per-week summaries. Each database call
 * opens a fresh context through instanciaOBJCn, which uses the gym code given to the constructor,
 * and reads its results before that context is disposed. The history queries feed the weekly
 * calculators: calculaMinutosSemana and calculaDiasSemana both call
 * GetHistorialIngresosYSalidasTiempo and then filter its rows in memory. Saving goes either
 * through mGuardarIngresos, which updates matching rows and bulk-inserts the rest, or through
 * insertarEntrada, which numbers a single entry with getIdConsecutivo before inserting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.CONSTANTES;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class EntradasUsuarioBll
    {
        /// <summary>
        /// Gym code chosen at construction; 0 means no code was given, and instanciaOBJCn then uses
        /// the context's parameterless constructor instead.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public EntradasUsuarioBll(int cdgimnasio) {
            _cdgimnasio = cdgimnasio;
        }

        public EntradasUsuarioBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context on every call; callers wrap it in using, so any query built on it
        /// must be enumerated before their using block ends.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn() {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Lista todos los ingresos asociados a un gimnasio.
        /// </summary>
        /// <param name="cdgimnasio">codigo gimnasio al cual pertenecen los ingresos</param>
        /// <returns>IEnumerable con el listado de ingresos</returns>
        public IQueryable GetIngresosByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open, so the returned
                // IQueryable does not depend on the disposed context; because it is in memory, any
                // Where or OrderBy a caller adds runs in memory, not in SQL.
                return db.gim_entradas_usuarios.Where(ingresos => ingresos.cdgimnasio == cdgimnasio).ToList().AsQueryable();
            }
        }

        /// <summary>
        /// Metodo el cual consulta el ultimo ingreso del usuario y retorna el id de la entrada y la sucursal.
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<string> GetUltimoIngresoCliente(string Identificacion, int cdgimnasio) {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The two from clauses act as a join: an entry is kept only when its
                // enusu_sucursal matches a branch of the same gym, so entries whose branch is
                // absent from gim_sucursales can never be the last one. Both identifiers are
                // trimmed, so padding in the stored or given value does not block a match.
                var lastEntry = (from entrada in db.gim_entradas_usuarios
                                 from sucursal in db.gim_sucursales
                                 where
                                 entrada.enusu_identifi.Trim() == Identificacion.Trim() &&
                                 entrada.cdgimnasio == cdgimnasio &&
                                 entrada.enusu_sucursal == sucursal.suc_intpkIdentificacion &&
                                 sucursal.cdgimnasio == cdgimnasio
                                 orderby entrada.enusu_fecha_entrada descending
                                 select new
                                 {
                                     sucursal.suc_strNombre,
                                     entrada.enusu_fecha_entrada
                                 }
                  ).FirstOrDefault();

                // On a match the list holds two strings: index 0 is the entry date in the default
                // DateTime text of the current culture, index 1 the branch name. No match gives
                // null rather than an empty list, so callers must check for null.
                if (lastEntry != null)
                {
                    List<string> lastEntryVal = new List<string>();
                    lastEntryVal.Add(lastEntry.enusu_fecha_entrada.ToString());
                    lastEntryVal.Add(lastEntry.suc_strNombre.ToString());
                    return lastEntryVal;
                }
                return null;
            }
        }

        /// <summary>
        /// Metodo el cual consulta el ultimo ingreso del usuario y retorna la fecha/hora de ingreso y la fecha/hora de salida.
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<string> GetUltimoIngresoSalidaCliente(string Identificacion, int cdgimnasio) {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The latest entry, open or closed: an open visit gives an empty exit at index 1.
                var lastEntryOut = (from entrada in db.gim_entradas_usuarios
                                    where
                                    entrada.enusu_identifi.Trim() == Identificacion.Trim() &&
                                    entrada.cdgimnasio == cdgimnasio
                                    orderby entrada.enusu_fecha_entrada descending
                                    select new
                                    {
                                        entrada.enusu_fecha_entrada,
                                        entrada.enusu_fecha_salida
                                    }
                              ).FirstOrDefault();
                if (lastEntryOut != null)
                {
                    List<string> lastEntryVal = new List<string>();
                    // The "/" in a custom format is replaced by the current culture's date
                    // separator, so the text is not fixed to slashes; if the entry date is null,
                    // Convert.ToDateTime yields DateTime.MinValue.
                    lastEntryVal.Add(Convert.ToDateTime(lastEntryOut.enusu_fecha_entrada).ToString("yyyy/MM/dd HH:mm"));
                    lastEntryVal.Add(lastEntryOut.enusu_fecha_salida.ToString());
                    return lastEntryVal;
                }
                return null;
            }
        }

        /// <summary>
        /// Metodo que consulta los datos del ultimo ingreso de un usuario.
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public gim_entradas_usuarios GetUltimoIngresoSalidaIdCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Only the argument is trimmed here, unlike the two methods above, so a stored
                // identifier with padding does not match. The entity is returned after its context
                // is disposed; null when the user has no entry.
                gim_entradas_usuarios lastEntry = db.gim_entradas_usuarios.OrderByDescending(e => e.enusu_fecha_entrada).Where(p => p.enusu_identifi == Identificacion.Trim() &&
                    p.cdgimnasio == cdgimnasio).FirstOrDefault();

                return lastEntry;
            }
        }

        /// <summary>
        /// Returns the identifiers whose entry count in the gym between fechaInicial and
        /// fechaFinal, both inclusive, meets numeroEntradas under operacion: "0" means at most, "1"
        /// exactly, any other value at least. With numeroEntradas 3, a user with 2 entries is
        /// returned for "0" only, one with 3 for every operacion, and one with 5 only for values
        /// other than "0" and "1".
        /// </summary>
        public List<string> filtroEntradasUsuarios(int cdgimnasio, DateTime fechaInicial, DateTime fechaFinal, int numeroEntradas, string operacion){
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<string> entradasxusuario = new List<string>();

                // Groups are formed only from entries inside the range, so users with no entries
                // there never appear, even for "0". The bounds are compared against the full
                // stored value, so if entry dates carry a time, a fechaFinal at midnight leaves
                // out later entries of that day.
                var entradas = db.gim_entradas_usuarios.Where(entrada => entrada.cdgimnasio == cdgimnasio
                    && (entrada.enusu_fecha_entrada >= fechaInicial && entrada.enusu_fecha_entrada <= fechaFinal))
                    .GroupBy(entrada => entrada.enusu_identifi).Where(entradaAux =>
                    operacion == "0" ? entradaAux.Count() <= numeroEntradas :
                    operacion == "1" ? entradaAux.Count() == numeroEntradas :
                    entradaAux.Count() >= numeroEntradas).AsEnumerable();

                // Enumerating here runs the SQL while the context is open; each group adds its key
                // once, so the identifiers are unique.
                foreach (var grupos in entradas)
                {
                    entradasxusuario.Add(grupos.Key);
                }
                return entradasxusuario;
            }
        }

        /// <summary>
        /// Recupera las entradas de usuario para un grupo de identificadores determinados
        /// </summary>
        /// <param name="gymId">Gimnasion Id</param>
        /// <param name="branchId">Sucursal Id</param>
        /// <param name="clientId">Id del cliente</param>
        /// <param name="dateEntry">Fecha de entrada</param>
        /// <param name="invoiceId">Id de la factura</param>
        /// <returns>Lista de </returns>
        public List<eGeneralReports> GetEntriesByClient(int gymId, int branchId, string clientId, string dateEntry, int invoiceId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<eGeneralReports> entries = new List<eGeneralReports>();
                // The context serves only to supply the connection string; the stored procedure
                // runs on its own SqlConnection.
                var connectionString = db.Connection.ConnectionString;
                var storedProcedureName = "spGetEntriesByClient";
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    DataTable dataTables = new DataTable();
                    using (var command = new SqlCommand(storedProcedureName, connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.Add("@gymId", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@branchId", SqlDbType.Int).Value = branchId;
                        command.Parameters.Add("@clientId", SqlDbType.VarChar, 100).Value = clientId;
                        // dateEntry is parsed with the current culture; text it cannot parse
                        // throws FormatException before the procedure runs.
                        command.Parameters.Add("@dateEntry", SqlDbType.DateTime).Value = Convert.ToDateTime(dateEntry);
                        command.Parameters.Add("@invoiceId", SqlDbType.Int).Value = invoiceId;
                        // Zero removes the command time limit, so a slow procedure blocks the
                        // caller until it finishes.
                        command.CommandTimeout = 0;

                        SqlDataReader reader = command.ExecuteReader();

                        // Load copies every row into memory, which is why the connection can be
                        // disposed on the next line while the rows are still processed.
                        dataTables.Load(reader);
                        connection.Dispose();
                        // No rows returns null, not an empty list.
                        if (dataTables != null && dataTables.Rows.Count > 0)
                        {
                            TimeSpan totalHours = new TimeSpan(0,0,0);
                            foreach (DataRow row in dataTables.Rows){
                                eGeneralReports entrance = new eGeneralReports();
                                // Blank hours, including database nulls whose text is empty,
                                // become "" instead of reaching Convert.ToDateTime; other values
                                // use the same culture-dependent format as
                                // GetUltimoIngresoSalidaCliente.
                                entrance.entryHour = row["enusu_hora_entrada"].ToString().Trim() == "" ? "" : Convert.ToDateTime(row["enusu_hora_entrada"]).ToString("yyyy/MM/dd HH:mm");
                                entrance.outHour = row["enusu_hora_salida"].ToString().Trim() == ""? "" : Convert.ToDateTime(row["enusu_hora_salida"]).ToString("yyyy/MM/dd HH:mm");
                                // An empty reference code becomes "0".
                                entrance.referenceId = row["enusu_referenciacodigo"].ToString() == null ? "0" : row["enusu_referenciacodigo"].ToString() == "" ? "0" : row["enusu_referenciacodigo"].ToString();
                                // Permanencia text must parse as a TimeSpan, such as "01:30";
                                // blanks count as zero. Rows of "01:30" and "00:45" bring the
                                // running total to 02:15:00.
                                TimeSpan horasPerm = TimeSpan.Parse(row["Permanencia"].ToString().Trim() == "" ? "00:00" : row["Permanencia"].ToString());
                                totalHours = totalHours.Add(horasPerm);
                                entrance.permanency = row["Permanencia"].ToString().Trim() == "" ? "00:00" : row["Permanencia"].ToString();
                                entries.Add(entrance);
                            }
                            // The total goes only on the first element, as TimeSpan text such as
                            // "02:15:00", or "1.02:00:00" once it passes a day; the other entries
                            // are not assigned a total.
                            entries[0].totalHours = totalHours.ToString();
                            if (entries.Count > 0)
                            {
                                return entries;
                            } else {
                                return null;
                            }
                        } else { return null; }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only closed visits, with all four date and hour fields set and the entry date on
        /// or after fecha, newest first; Tiempo is exit hour minus entry hour, computed in the
        /// query. calculaMinutosSemana and calculaDiasSemana read enusu_hora_entrada and Tiempo
        /// from the returned table by those names, so renaming the projected properties affects
        /// them.
        /// </summary>
        public DataTable GetHistorialIngresosYSalidasTiempo(int cdgimnasio, String identificacion, DateTime fecha)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                var entradas = db.gim_entradas_usuarios.Where(E => E.cdgimnasio == cdgimnasio && E.enusu_identifi == identificacion 
                    && E.enusu_fecha_salida != null && E.enusu_hora_salida != null && E.enusu_fecha_entrada!=null && E.enusu_hora_entrada!=null
                    && E.enusu_fecha_entrada>=fecha).OrderByDescending(E => E.enusu_fecha_entrada).Select(E => new 
                    {
                    enusu_hora_salida = E.enusu_hora_salida,
                    enusu_hora_entrada = E.enusu_hora_entrada,
                    Tiempo = E.enusu_hora_salida - E.enusu_hora_entrada
                    }).AsEnumerable();

                DataTable dataTable = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                // AsEnumerable does not run the query; it runs when LINQToDataTable enumerates it,
                // which has to happen inside the using block.
                dataTable = obj.LINQToDataTable(entradas);
                dataTable.TableName = "EntradasGimnasio";
                return dataTable;
            }
        }

        /// <summary>
        /// Metodo que consulta las entradas a gimnasio de un usuarios y las convierte en un datatable.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="identificacion"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public DataTable GetHistorialIngresosYSalidasTiempo2(int cdgimnasio, String identificacion, DateTime fecha)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Unlike the method above, open visits are included and only the entry hour is
                // projected.
                var entradas = db.gim_entradas_usuarios.Where(E => E.cdgimnasio == cdgimnasio && E.enusu_identifi == identificacion 
                    && E.enusu_fecha_entrada != null && E.enusu_hora_entrada != null && E.enusu_fecha_entrada >= fecha).OrderByDescending(E => E.enusu_fecha_entrada).Select(E => new
                    {
                        enusu_hora_entrada = E.enusu_hora_entrada
                    }).AsEnumerable();

                DataTable dataTable = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                dataTable = obj.LINQToDataTable(entradas);
                dataTable.TableName = "EntradasGimnasio";
                return dataTable;
            }
        }

        public DataTable GetHistorialIngresosYSalidasDias(int cdgimnasio, String identificacion)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Every column of every entry of the user in the gym, with no date limit, newest
                // first.
                var entradas = db.gim_entradas_usuarios.Where(E => E.cdgimnasio == cdgimnasio && E.enusu_identifi == identificacion).OrderByDescending(E => E.enusu_fecha_entrada).AsEnumerable();

                DataTable dataTable = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                dataTable = obj.LINQToDataTable(entradas);
                dataTable.TableName = "EntradasGimnasio";
                return dataTable;
            }
        }
        
        /// <summary>
        /// Este método consulta las entradas de un usuario y retorna una tabla con las entradas separadas por mes.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="identificacion"></param>
        /// <returns></returns>
        public DataTable promedioIngresos(int cdgimnasio, String identificacion)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The group key is the year text followed by the month number without padding, so
                // month 3 of year Y gives Y then "3" and month 11 gives Y then "11"; with
                // four-digit years the keys stay distinct. Each output row stands for one month,
                // holding an entry date from that month's group and the key.
                var entradas = db.gim_entradas_usuarios.OrderByDescending(E => E.enusu_fecha_entrada)
                    .Where(E => E.cdgimnasio == cdgimnasio && E.enusu_identifi == identificacion && E.enusu_fecha_entrada != null)
                    .GroupBy(E => Convert.ToDateTime(E.enusu_fecha_entrada).Year + "" + Convert.ToDateTime(E.enusu_fecha_entrada).Month)
                    .Select(E => new
                    {
                        enusu_fecha_entrada = E.FirstOrDefault().enusu_fecha_entrada,
                        anoMes = Convert.ToDateTime(E.FirstOrDefault().enusu_fecha_entrada).Year + "" + Convert.ToDateTime(E.FirstOrDefault().enusu_fecha_entrada).Month
                    }).AsEnumerable();

                DataTable dataTable = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                dataTable = obj.LINQToDataTable(entradas);
                dataTable.TableName = "EntradasGimnasio";
                return dataTable;
            }
        }

        public List<eCantidadEntradas> GetEntradasConsolidadas(int cdGym, int cdSuc)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<eEntradasUsuario> entradas = new List<eEntradasUsuario>();
                List<eCantidadEntradas> EntradasUsuario = new List<eCantidadEntradas>();
                string fechaEntrada, fechaHoy;
                string eHora = ":00:00";
                string eMinuto = ":59:00";
                string eCompleteHour, horaInicial, horaFinal;
                int cantidad = 0;
                DateTime Today = DateTime.Today;
                Today = Today.AddDays(-5);
                fechaHoy = Today.ToString("yyyy/MM/dd");
                fechaEntrada = " 00:00:00";
                // The range starts at midnight five days before today; fechaFinal is today at
                // midnight, so if entry dates carry a time, entries made later today are left out.
                DateTime fechaInicial = Convert.ToDateTime(fechaHoy + fechaEntrada);
                DateTime fechaFinal = DateTime.Today;

                entradas = (from EU in db.gim_entradas_usuarios
                            where EU.cdgimnasio == cdGym && EU.enusu_sucursal == cdSuc && EU.enusu_fecha_entrada != null && EU.enusu_hora_entrada != null
                            && (EU.enusu_fecha_entrada >= fechaInicial && EU.enusu_fecha_entrada <= fechaFinal)
                            select new eEntradasUsuario()
                            {
                                // The per-hour counting below looks only at the time of day of
                                // dtmFechaEntrada.
                                intId = EU.enusu_numero,
                                dtmFechaEntrada = Convert.ToDateTime(EU.enusu_fecha_entrada),
                                dtmHoraEntrada = Convert.ToDateTime(EU.enusu_hora_entrada)
                            }).ToList();

                // One bucket per hour from 5 through 22, so the result has 18 items, and entries
                // before 05:00 or from 23:00 on are not counted. For i = 7 the window is 07:00:00
                // to 07:59:00 inclusive, and matching entries from all loaded days add up
                // together; an entry with seconds past :59:00 falls in no window.
                for (int i = 5; i < 23; i++)
                {
                    eCantidadEntradas temp = new eCantidadEntradas();
                    // Pads single-digit hours, so 7 becomes "07" and the text parses as a time.
                    if (!(i.ToString().Length > 1))
                        eCompleteHour = "0" + i;
                    else
                        eCompleteHour = i.ToString();
                    horaInicial = " " + eCompleteHour + eHora;
                    horaFinal = " " + eCompleteHour + eMinuto;

                    Today = DateTime.Today;
                    // Only TimeOfDay of these values is compared, so today's date here only makes
                    // the strings parseable.
                    fechaInicial = Convert.ToDateTime(Today.ToString("yyyy/MM/dd") + horaInicial);
                    Today = DateTime.Today;
                    fechaFinal = Convert.ToDateTime(Today.ToString("yyyy/MM/dd") + horaFinal);

                    foreach (eEntradasUsuario Entrada in entradas)
                    {
                        if (Entrada.dtmFechaEntrada.TimeOfDay >= fechaInicial.TimeOfDay
                            && Entrada.dtmFechaEntrada.TimeOfDay <= fechaFinal.TimeOfDay)
                        {
                            cantidad++;
                        }
                    }

                    temp.intHora = i;
                    temp.intCantEntradas = cantidad;
                    // Reset so each hour's bucket counts from zero.
                    cantidad = 0;
                    EntradasUsuario.Add(temp);
                }

                return EntradasUsuario;
            }
        }

        /// <summary>
        /// Metodo que consulta las ultimas entradas de un usuario en un rango de fecha determinado.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="identificacion"></param>
        /// <param name="desde"></param>
        /// <param name="hasta"></param>
        /// <param name="cantidad"></param>
        /// <returns></returns>
        public List<gim_entradas_usuarios> EntradasUsuarioFecha(int cdgimnasio, String identificacion, DateTime desde, DateTime hasta, int cantidad)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<gim_entradas_usuarios> entrada = new List<gim_entradas_usuarios>();

                // A null entry date is treated as today, so such rows pass whenever today lies
                // between desde and hasta. Only date parts are compared, both bounds inclusive;
                // the newest cantidad rows are returned, and cantidad 0 gives an empty list.
                entrada = (from ent in db.gim_entradas_usuarios
                           where ent.cdgimnasio == cdgimnasio && ent.enusu_identifi == identificacion.Trim() &&
                           Convert.ToDateTime(ent.enusu_fecha_entrada == null ? DateTime.Now.Date : ent.enusu_fecha_entrada).Date >= desde.Date &&
                           Convert.ToDateTime(ent.enusu_fecha_entrada == null ? DateTime.Now.Date : ent.enusu_fecha_entrada).Date <= hasta.Date
                           orderby
                           ent.enusu_fecha_entrada descending
                           select ent).Take(cantidad).ToList();

                return entrada;
            }
        }

        public String calculaMinutosSemana(int cdgimnasio, String clientID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                DateTime fecha = DateTime.Today;

                // DayOfWeek counts Sunday as 0, so subtracting it lands on the latest Sunday; on a
                // Wednesday (3) it goes back three days. The query then starts 14 days before that
                // Sunday, but only rows whose entry hour is on or after the Sunday are summed.
                int dayOfTheWeek = Convert.ToInt32(fecha.DayOfWeek);
                fecha = fecha.AddDays(-dayOfTheWeek);
                DateTime dayOfBeginningWeek = fecha;
                fecha = fecha.AddDays(-7);
                fecha = fecha.AddDays(-7);

                DataTable listaEntradas = GetHistorialIngresosYSalidasTiempo(cdgimnasio, clientID, fecha);

                String totalHora = "";
                TimeSpan tsumaDeTiempos = new TimeSpan(0, 0, 0);

                if (listaEntradas.Rows.Count > 0)
                {
                    for (int i = 0; i < listaEntradas.Rows.Count; i++)
                    {
                        // Aqui se valida mas en la fecha para mostrar los tures de toda la semana
                        if (Convert.ToDateTime(listaEntradas.Rows[i]["enusu_hora_entrada"].ToString()) >= dayOfBeginningWeek)
                        {
                            // Tiempo text must parse as a TimeSpan; visits of 01:30 and 00:45 give
                            // "135". TotalMinutes is a double, so leftover seconds yield a
                            // fraction written in current-culture text. With no rows the result is
                            // "0".
                            tsumaDeTiempos = tsumaDeTiempos.Add(TimeSpan.Parse(listaEntradas.Rows[i]["Tiempo"].ToString()));
                        }
                    }

                    totalHora = tsumaDeTiempos.TotalMinutes.ToString();
                }
                else
                {
                    totalHora = "0";
                }
                return totalHora;
            }
        }

        /// <summary>
        /// Counts how many distinct days since this week's Sunday have at least one closed visit,
        /// using the same window that starts 14 days earlier as calculaMinutosSemana.
        /// </summary>
        public String calculaDiasSemana(int cdgimnasio, String clientID)
        {
            DateTime fecha = DateTime.Today;
            int dayOfTheWeek = Convert.ToInt32(fecha.DayOfWeek);
            fecha = fecha.AddDays(-dayOfTheWeek);
            DateTime dayOfBeginningWeek = fecha;
            fecha = fecha.AddDays(-7);
            fecha = fecha.AddDays(-7);

            DataTable listaEntradas = GetHistorialIngresosYSalidasTiempo(cdgimnasio, clientID, fecha);

            int cantidadDias = 0;

            if (listaEntradas.Rows.Count > 0)
            {
                var MY_DATETIME = Convert.ToDateTime(listaEntradas.Rows[0]["enusu_hora_entrada"].ToString());
                int cu = MY_DATETIME.DayOfYear;
                int bu = MY_DATETIME.DayOfYear;

                cu = bu;

                // Rows come newest first and cu holds the day of year of the current run; the
                // inner loop skips rows of that day, i-- steps back to the run's last row, and
                // that row is counted if it falls in the week. With days 10, 10, 9 the first pass
                // stops at i=2, steps back to i=1 and counts day 10; the second runs past the end,
                // steps back to i=2 and counts day 9, giving 2.
                for (int i = 0; i < listaEntradas.Rows.Count; i++)
                {
                    bu = Convert.ToDateTime(listaEntradas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    while (cu == bu)
                    {
                        i++;
                        // Breaking at the end leaves i equal to the row count; i-- turns it into
                        // the last row, and the for increment then ends the loop.
                        if (i == listaEntradas.Rows.Count)
                        {
                            break;
                        }
                        bu = Convert.ToDateTime(listaEntradas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    }
                    cu = bu;
                    i--;
                    if (i < listaEntradas.Rows.Count)
                    {
                        //Aqui se valida ma en la fecha para mostrar los tures de toda la semana
                        if (Convert.ToDateTime(listaEntradas.Rows[i]["enusu_hora_entrada"].ToString()) >= dayOfBeginningWeek)
                        {
                            cantidadDias++;
                        }
                    }
                }
            }

            return cantidadDias.ToString();
        }

        //Guarda los ingresos
        public bool mGuardarIngresos(List<gim_entradas_usuarios> listaIngresos)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Items with no stored match are gathered here and inserted together in one final
                // SubmitChanges, keeping the enusu_numero they arrive with.
                List<gim_entradas_usuarios> ingresosNuevos = new List<gim_entradas_usuarios>();

                foreach (gim_entradas_usuarios item in listaIngresos)
                {
                    gim_entradas_usuarios ingreso = new gim_entradas_usuarios();
                    // A record that already exists, matched by number and gym, takes the item's exit
                    // date and hour and is marked as replicated, with both modified flags cleared; its
                    // other fields are not updated. Each match is submitted immediately.
                    ingreso = (from p in db.gim_entradas_usuarios
                               where p.enusu_numero == item.enusu_numero && p.cdgimnasio == item.cdgimnasio
                               select p).FirstOrDefault();

                    if (ingreso != null)
                    {
                        ingreso.enusu_fecha_salida = item.enusu_fecha_salida;
                        ingreso.enusu_hora_salida = item.enusu_hora_salida;
                        ingreso.enusu_modificado = 0;
                        ingreso.bool_modificado_replica = false;
                        db.SubmitChanges();
                    }
                    else
                    {
                        ingresosNuevos.Add(item);
                    }
                }

                if (ingresosNuevos.Count > 0)
                {
                    db.gim_entradas_usuarios.InsertAllOnSubmit(ingresosNuevos);
                    db.SubmitChanges();
                }

                // The method has no path that returns false; any exception from SubmitChanges
                // propagates to the caller.
                return true;
            }
        }

        //Guarda el ingreso
        public bool insertarEntrada(gim_entradas_usuarios entradasEmpleado, int cdGimnasio, int sucursal)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The number is computed in the same context just before the insert; the caller's
                // entity is modified, so it holds the new enusu_numero afterwards.
                entradasEmpleado.enusu_numero = getIdConsecutivo(cdGimnasio, sucursal, db);
                
                db.gim_entradas_usuarios.InsertOnSubmit(entradasEmpleado);
                db.SubmitChanges();
                return true;
            }
        }

        private Int32 getIdConsecutivo(Int32 cdgimnasio, Int32 sucursal, AbstractEntityDataContext db){
            // Numbers run per gym and branch. Max over int? gives null when the branch has no
            // rows, which fails the > 0 test, and the Max query runs a second time when it passes.
            // With a max of 41, id becomes 41 and then 42; with no rows or a max of 0 or below, id
            // is 1 and then 2.
            Int32 id = db.gim_entradas_usuarios.Where(c => c.cdgimnasio == cdgimnasio && c.enusu_sucursal == sucursal).Max(c => (int?)c.enusu_numero) > 0 ?
                    Int32.Parse(db.gim_entradas_usuarios.Where(c => c.cdgimnasio == cdgimnasio && c.enusu_sucursal == sucursal).Max(c => (int?)c.enusu_numero).ToString()) : 1;
            id++;
            return id;
        }
    }
}
