/*
 * Reads and writes a client's training records for a gym, using LINQ to SQL queries and stored
 * procedure calls against the same database. The methods here that open the database each build a
 * fresh data context through instanciaOBJCn. That context uses the gym code given to the
 * constructor, or the default context when the code is 0. ListaRegistroByGym returns the client's
 * records as a DataTable and works out two numbers for each row: a routine week from GetWeekNumber
 * and a day within the week from GetDayOfWeek, which counts earlier records through a stored
 * procedure. Other methods sum distance per muscle group, insert a record, and read back an Id
 * from a stored procedure, for one record or for a list.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The only state is the gym code, so each call opens and disposes its own connections and
    /// nothing is shared between calls.
    /// </summary>
    public class RegistroEntrenamientoBll
    {
        /// <summary>
        /// Gym code handed to the data context. 0 is the value that makes instanciaOBJCn use the
        /// parameterless context.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Leaves the gym code at 0, so queries go through the default data context.
        /// </summary>
        public RegistroEntrenamientoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// A non-zero code makes every data context this instance opens gym-specific. Passing 0
        /// behaves like the parameterless constructor.
        /// </summary>
        public RegistroEntrenamientoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns the client's records joined to their exercises, both filtered to the same gym,
        /// as a table named RegEje. strPlan and ejercicios must parse as integers, and 0 means no
        /// filter: strPlan "0" with ejercicios "12" gives every routine but only exercise 12. An
        /// empty fechaDesde drops the date filter, and fechaHasta is then ignored.
        /// </summary>
        public DataTable ListaRegistroByGym(int cdgimnasio, string cedula, string strPlan, string fechaDesde, string fechaHasta, string ejercicios)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                DataTable dtbl = new DataTable();
                FuncionesGenerales f = new FuncionesGenerales();
                // Both branches build the same projection and ordering. They differ only in the
                // date range condition.
                if (fechaDesde == "")
                {
                    // Rows are ordered by date and then by the stored week number, while the week
                    // column in the output is recomputed below.
                    var query = from regEntr in cn.tblRegistroEntrenamiento
                                join Ejerc in cn.tblEjercicios on regEntr.intFKEjercicio equals Ejerc.intPkEjercicio
                                where
                                    (regEntr.cdGimnasio == cdgimnasio)
                                    && Ejerc.intEmpresa == cdgimnasio
                                    && regEntr.strIdentificacionClienteReg == cedula
                                    && (int.Parse(strPlan) == 0 || regEntr.intfkRutina == int.Parse(strPlan))
                                    && (int.Parse(ejercicios) == 0 || Ejerc.intPkEjercicio == int.Parse(ejercicios))
                                orderby regEntr.dtmFecha, regEntr.intNumeroSemana
                                select new
                                {
                                    // The week and day columns are not the stored values. As the
                                    // final projection, this select runs GetWeekNumber and
                                    // GetDayOfWeek in memory for every row, so each row adds a
                                    // routine lookup and, for the day, a stored procedure call.
                                    intpkIdRegistroEnt = regEntr.intpkIdRegistroEnt,
                                    strIdentificacionClienteReg = regEntr.strIdentificacionClienteReg,
                                    cdGimnasio = regEntr.cdGimnasio,
                                    intfkRutina = regEntr.intfkRutina,
                                    intFKEjercicio = regEntr.intFKEjercicio,
                                    intNumeroSemana = GetWeekNumber(cdgimnasio, regEntr.intfkRutina, regEntr.dtmFecha),
                                    intDia = GetDayOfWeek(cdgimnasio, regEntr.intfkRutina, regEntr.dtmFecha, regEntr.strIdentificacionClienteReg),
                                    dtmFecha = regEntr.dtmFecha,
                                    intTiempo = regEntr.intTiempo,
                                    intPeso = regEntr.intPeso,
                                    intDistancia = regEntr.intDistancia,
                                    intRepeticiones = regEntr.intRepeticiones,
                                    strDescripcionEjercicio = Ejerc.strDescripcion
                                };
                    // The query runs when LINQToDataTable reads it, so this has to happen before
                    // the using block disposes the context.
                    dtbl = f.LINQToDataTable(query);
                    dtbl.TableName = "RegEje";
                    return dtbl;
                }
                else
                {
                    // The range covers fechaDesde from 00:00 to fechaHasta at 23:59.
                    // DateTime.Parse reads the text with the current culture, so both strings must
                    // be dates in that format.
                    var query = from regEntr in cn.tblRegistroEntrenamiento
                                join Ejerc in cn.tblEjercicios on regEntr.intFKEjercicio equals Ejerc.intPkEjercicio
                                where
                                    (regEntr.cdGimnasio == cdgimnasio)
                                    && Ejerc.intEmpresa == cdgimnasio
                                    && regEntr.strIdentificacionClienteReg == cedula
                                    && (int.Parse(strPlan) == 0 || regEntr.intfkRutina == int.Parse(strPlan)) &&
                                    (regEntr.dtmFecha >= DateTime.Parse(fechaDesde + " 00:00")
                                        && regEntr.dtmFecha <= DateTime.Parse(fechaHasta + " 23:59")) &&
                                     (int.Parse(ejercicios) == 0 || Ejerc.intPkEjercicio == int.Parse(ejercicios))

                                orderby regEntr.dtmFecha, regEntr.intNumeroSemana
                                select new
                                {
                                    intpkIdRegistroEnt = regEntr.intpkIdRegistroEnt,
                                    strIdentificacionClienteReg = regEntr.strIdentificacionClienteReg,
                                    cdGimnasio = regEntr.cdGimnasio,
                                    intfkRutina = regEntr.intfkRutina,
                                    intFKEjercicio = regEntr.intFKEjercicio,
                                    intNumeroSemana = GetWeekNumber(cdgimnasio, regEntr.intfkRutina, regEntr.dtmFecha),
                                    intDia = GetDayOfWeek(cdgimnasio, regEntr.intfkRutina, regEntr.dtmFecha, regEntr.strIdentificacionClienteReg),
                                    dtmFecha = regEntr.dtmFecha,
                                    intTiempo = regEntr.intTiempo,
                                    intPeso = regEntr.intPeso,
                                    intDistancia = regEntr.intDistancia,
                                    intRepeticiones = regEntr.intRepeticiones,
                                    strDescripcionEjercicio = Ejerc.strDescripcion
                                };
                    dtbl = f.LINQToDataTable(query);
                    dtbl.TableName = "RegEje";
                    return dtbl;
                }
            }
        }

        /// <summary>
        /// Gives a record's day within its Monday-to-Sunday week as one more than the client's
        /// records earlier in that week. For example, a record with two earlier records that week
        /// is day 3. Returns 0 when the routine is not found or clientId is empty, and 1 when
        /// nothing earlier is returned.
        /// </summary>
        private object GetDayOfWeek(int gymId, int routineId, DateTime date, string clientId)
        {
            object dayOfWeek = null;
            int sumDays = 0;
            DateTime? firstDayWeek = DateTime.MinValue;
            DateTime? lastDayWeek = DateTime.MaxValue;
            RutinasClientesBll oRutinasClientesBLL = new RutinasClientesBll();
            tblRutinasClientes oRutineToGet = new tblRutinasClientes();
            // This is a fresh instance built with the parameterless constructor, so the record
            // lookup goes through the default data context rather than this instance's gym code.
            RegistroEntrenamientoBll oRegistroEntrenamientoBLL = new RegistroEntrenamientoBll();
            List<tblRegistroEntrenamiento> lstTrainingRecord = new List<tblRegistroEntrenamiento>();
            oRutineToGet = oRutinasClientesBLL.ConsultarRutina(routineId);
            if (oRutineToGet != null && !string.IsNullOrEmpty(clientId))
            {
                // Finds the Monday of the date's week. (DayOfWeek + 6) % 7 counts days since
                // Monday, so Wednesday (3) steps back 2 days and Sunday (0) steps back 6.
                firstDayWeek = date.Date.AddDays(-((Convert.ToDouble(date.Date.DayOfWeek) + 6) % 7));
                lastDayWeek = date.Date.AddDays(7 - Convert.ToDouble(date.Date.DayOfWeek));
                // The range ends one day before the record's own timestamp. On a Monday that end
                // lies before the start of the week.
                lstTrainingRecord = oRegistroEntrenamientoBLL.GetTrainingRecordList(gymId, clientId, routineId, firstDayWeek, date.AddDays(-1));
                if (lstTrainingRecord != null && lstTrainingRecord.Count > 0)
                {
                    foreach (var item in lstTrainingRecord)
                    {
                        // Counts returned rows dated before the record, not distinct days, so two
                        // records on one earlier day count as two.
                        if (item.dtmFecha < date)
                        {
                            sumDays++;
                        }
                    }
                    // Both branches give the count plus one, since the else branch only runs when
                    // the count is 0.
                    if (sumDays > 0)
                    {
                        dayOfWeek = sumDays + 1;
                    }
                    else
                        dayOfWeek = 1;
                }
                else
                    dayOfWeek = 1;
            }
            else
                dayOfWeek = 0;
            return dayOfWeek;
        }
        /// <summary>
        /// Runs sp_TrainingRecord and maps each row to an entity that carries only cdGimnasio and
        /// dtmFecha; every other field keeps its default. Returns an empty list when the procedure
        /// yields no rows.
        /// </summary>
        private List<tblRegistroEntrenamiento> GetTrainingRecordList(int gymId, string clientId, int routineId, DateTime? firstDayWeek, DateTime? dateTraining)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                List<tblRegistroEntrenamiento> lstTrainingRecord = new List<tblRegistroEntrenamiento>();
                // The LINQ to SQL context is used only for its connection string. The command runs
                // on a separate SqlConnection, which SqlDataAdapter.Fill opens and closes itself.
                string connectionString = context.Connection.ConnectionString;

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("sp_TrainingRecord", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command wait without limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@clientId", clientId);
                        cmd.Parameters.AddWithValue("@routineId", routineId);
                        cmd.Parameters.AddWithValue("@firstDayWeek", firstDayWeek);
                        cmd.Parameters.AddWithValue("@dateTraining", dateTraining);
                        using (SqlDataAdapter data = new SqlDataAdapter(cmd))
                        {
                            DataTable dtbl = new DataTable();
                            data.Fill(dtbl);
                            dtbl.TableName = "TrainingRecords";
                            if (dtbl != null && dtbl.Rows.Count > 0)
                            {
                                foreach (DataRow dtblRow in dtbl.Rows)
                                {
                                    tblRegistroEntrenamiento objRegistroEntrenamientoCore = new tblRegistroEntrenamiento();
                                    // Both columns must be present and non-null in every row,
                                    // because the values go through ToString before Convert parses
                                    // them back.
                                    objRegistroEntrenamientoCore.cdGimnasio = Convert.ToInt32(dtblRow["cdGimnasio"].ToString());
                                    objRegistroEntrenamientoCore.dtmFecha = Convert.ToDateTime(dtblRow["dtmFecha"].ToString());
                                    lstTrainingRecord.Add(objRegistroEntrenamientoCore);
                                }
                            }
                            return lstTrainingRecord;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Numbers the week of a date, counting from 1 at the Monday of the week the routine was
        /// created. Returns 0 when the routine is not found, and null when it lacks a creation date
        /// or a validity date. The validity date is only checked for a value and takes no part in
        /// the count.
        /// </summary>
        private object GetWeekNumber(int gymId, int routineId, DateTime date)
        {
            object numberWeek = null;
            int sumDays = 0;
            int sumWeek = 7;
            DateTime? firstDayRoutine = DateTime.MinValue;
            DateTime? dateStartRoutine;
            DateTime? dateEndRoutine;
            TimeSpan? restDays;
            RutinasClientesBll oRutinasClientesBLL = new RutinasClientesBll();
            tblRutinasClientes oRutineToGet = new tblRutinasClientes();

            oRutineToGet = oRutinasClientesBLL.ConsultarRutina(routineId);
            if (oRutineToGet != null)
            {
                dateStartRoutine = oRutineToGet.datFechaCreacion;
                dateEndRoutine = oRutineToGet.datVigencia;
                if (dateStartRoutine.HasValue && dateEndRoutine.HasValue)
                {
                    // Steps the creation date back to its Monday with the same (DayOfWeek + 6) % 7
                    // rule that GetDayOfWeek uses.
                    firstDayRoutine = oRutineToGet.datFechaCreacion.Value.AddDays(-((Convert.ToDouble(oRutineToGet.datFechaCreacion.Value.DayOfWeek) + 6) % 7));
                    restDays = date.Date - firstDayRoutine.Value.Date;
                    sumDays = restDays.Value.Days;
                    // Uses integer division, so days 0 to 6 are week 1, and 10 days after that
                    // Monday gives 10 / 7 = 1, which is week 2. A date before that Monday gives a
                    // negative count that truncates toward zero: -3 days still gives week 1, and
                    // -10 gives week 0.
                    numberWeek = Convert.ToInt32((sumDays / sumWeek) + 1);
                }
            }
            else
                numberWeek = 0;
            return numberWeek;
        }

        /// <summary>
        /// Training the client logged between the two dates (text dates, from inclusive, to
        /// exclusive), summed per muscle group of the exercises: intPkGrupoMuscular,
        /// strDescripcion and intDistancia (the summed distance).
        /// </summary>
        public DataTable ListarEjercicioGrupoMuscular(int cdgimnasio, string identificacion, string fechaDesde, string fechaHasta)
        {
            // Convert.ToDateTime parses with the current culture and throws on text it cannot
            // read. A date without a time means midnight, so records on the fechaHasta day itself
            // fall outside the range.
            DateTime desde = Convert.ToDateTime(fechaDesde);
            DateTime hasta = Convert.ToDateTime(fechaHasta);
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Trimming both sides lets the identification match stored values that carry
                // padding spaces. Grouping uses id and description together, so one muscle group
                // gives one output row.
                var query = (from r in cn.tblRegistroEntrenamiento
                             join e in cn.tblEjercicios on r.intFKEjercicio equals e.intPkEjercicio
                             join g in cn.tblGruposMusculares on e.intFkGrupoMuscular equals g.intPkGrupoMuscular
                             where r.cdGimnasio == cdgimnasio && r.strIdentificacionClienteReg.Trim() == identificacion.Trim()
                             && r.dtmFecha >= desde && r.dtmFecha < hasta
                             select new { g.intPkGrupoMuscular, g.strDescripcion, r.intDistancia }).ToList()
                             // Summed here: the data host answers a SUM of an int column as a bigint, which LINQ to SQL cannot read as int.
                             .GroupBy(x => new { x.intPkGrupoMuscular, x.strDescripcion })
                             .OrderBy(grp => grp.Key.strDescripcion)
                             .Select(grp => new
                             {
                                 intPkGrupoMuscular = grp.Key.intPkGrupoMuscular,
                                 strDescripcion = grp.Key.strDescripcion,
                                 intDistancia = grp.Sum(x => x.intDistancia)
                             }).ToList();
                // The list is already in memory and sorted by muscle group description, so the
                // table keeps that order.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query);
                dt.TableName = "EjercicioGrupoMuscular";
                return dt;
            }
        }

        /// <summary>
        /// Queues the entity and writes it with SubmitChanges in a single context. Returns true on
        /// success; a database failure surfaces as an exception rather than as false.
        /// </summary>
        public bool Insert(tblRegistroEntrenamiento registroEntranimento)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                cn.tblRegistroEntrenamiento.InsertOnSubmit(registroEntranimento);
                cn.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Each data method calls this once inside a using block, so every call gets its own
        /// context and disposes it.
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
        /// Runs spLastRegistryTraining with the gym, client, routine, exercise, day, time and date,
        /// and returns the Id column of the first result row. The procedure must return at least
        /// one row, or Rows[0] throws.
        /// </summary>
        public int LastRegistryTraining(int gymId, string clientId, int routineId, int exersiceId, int intDia, int tiempo, DateTime? dateTraining)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                int reuslt = -1;
                List<tblRegistroEntrenamiento> lstTrainingRecord = new List<tblRegistroEntrenamiento>();
                // The LINQ to SQL context only supplies the connection string; the procedure runs
                // on its own SqlConnection.
                string connectionString = context.Connection.ConnectionString;

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spLastRegistryTraining", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@clientId", clientId);
                        cmd.Parameters.AddWithValue("@routineId", routineId);
                        cmd.Parameters.AddWithValue("@exersiceId", exersiceId);
                        cmd.Parameters.AddWithValue("@intDia", intDia);
                        cmd.Parameters.AddWithValue("@tiempo", tiempo);
                        cmd.Parameters.AddWithValue("@dateTraining", dateTraining);
                        DataTable dtable = new DataTable();
                        using (SqlDataAdapter data = new SqlDataAdapter(cmd))
                        {
                            data.Fill(dtable);
                            reuslt = Convert.ToInt32(dtable.Rows[0]["Id"]);
                        }
                    }
                }
                return reuslt;
            }
        }

        public int LastRegistryTrainingApi(int gymId, string clientId, int routineId, int exersiceId, int intDia, int tiempo, DateTime? dateTraining, bool isSum)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                int reuslt = -1;
                List<tblRegistroEntrenamiento> lstTrainingRecord = new List<tblRegistroEntrenamiento>();
                string connectionString = context.Connection.ConnectionString;

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spLastRegistryTraining", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@clientId", clientId);
                        cmd.Parameters.AddWithValue("@routineId", routineId);
                        cmd.Parameters.AddWithValue("@exersiceId", exersiceId);
                        cmd.Parameters.AddWithValue("@intDia", intDia);
                        cmd.Parameters.AddWithValue("@tiempo", tiempo);
                        cmd.Parameters.AddWithValue("@dateTraining", dateTraining);
                        cmd.Parameters.AddWithValue("@isSum", isSum);
                        DataTable dtable = new DataTable();
                        using (SqlDataAdapter data = new SqlDataAdapter(cmd))
                        {
                            data.Fill(dtable);
                            reuslt = Convert.ToInt32(dtable.Rows[0]["Id"]);
                        }
                    }
                }
                return reuslt;
            }
        }

        /// <summary>
        /// Calls LastRegistryTraining for each item in list order and discards the returned ids.
        /// Each call opens its own connection with no shared transaction, so an exception stops the
        /// loop after the earlier items were already sent. Returns true whenever the loop
        /// completes; a null list throws.
        /// </summary>
        public bool registryHistoryTraining(List<NorriVo.Core.Entidades.eHistoryTraining> lstHistoryTraining)
        {
            foreach (var item in lstHistoryTraining)
            {
                // dateToday goes through Convert.ToDateTime, so it must hold something convertible
                // to a date. The result is passed on as the nullable training date.
                LastRegistryTraining(item.gymId,item.identification, item.rutineId,item.excerciseId,item.trainingDay,item.timeToSave,Convert.ToDateTime(item.dateToday));
            }
            return true;
        }
    }
}
