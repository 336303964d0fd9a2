/*
 * Reads, filters and expands a gym's agendas into bookable time slots, and inserts and deletes
 * agendas. The agenda queries join each active agenda with its professional, speciality and branch
 * into a DataTable. The filter methods narrow that table by branch, by professional or speciality,
 * and to agendas still valid today. crearEvents and crearEventsNewApi then walk each row day by
 * day and emit one event per free slot, skipping slots whose start matches an appointment of the
 * same professional. The API variants choose the agenda set from the gym's high-risk configuration
 * and drop slots that start too soon. insertarAgenda must run before insertarAgendaProfesional,
 * whose failure path deletes the agenda its link points to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NorriVo.Core.Helpers;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;
using System.Data.Linq.SqlClient;

namespace NorriVo.Core.BLL
{
    public partial class AgendaBll
    {
        /// <summary>
        /// Gym code that decides which data-context constructor instanciaOBJCn calls: 0 selects the
        /// parameterless one and any other value is passed on. It is set only by the constructors
        /// and never changes afterwards.
        /// </summary>
        private int _cdgimnasio = 0;
        /// <summary>
        /// With this constructor the gym stays 0, so every context is built with the parameterless
        /// constructor.
        /// </summary>
        public AgendaBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// The code given here only picks the context constructor. The query methods still filter
        /// by the cdgimnasio argument they receive, which may differ from this value.
        /// </summary>
        public AgendaBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a new context on every call, and each caller owns it and disposes it in a using
        /// block. ConsultarCitasParaEliminar is the one method that instead receives its caller's
        /// context.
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

        //Consulta las agendas por clave primaria
        public tblAgenda consultarAgenda(int cdgimnasio, int idAgenda)
        {
            // Returns null when no agenda has both this key and this gym.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.tblAgenda.FirstOrDefault(p => p.intPkAgenda == idAgenda &&
                                                        p.intEmpresa == cdgimnasio);
            }
        }
        /// <summary>
        /// Looks up the professional link of an agenda rather than the agenda itself. If an agenda
        /// has several links, FirstOrDefault returns one of them with no ordering applied, and null
        /// when there is none.
        /// </summary>
        public tblAgendaProfesional consultarAgendaProfesional(int cdgimnasio, int idAgenda)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.tblAgendaProfesional.FirstOrDefault(p => p.intFkAgenda == idAgenda &&
                                                        p.intEmpresa == cdgimnasio);
            }
        }

        /// <summary>
        /// The gym's active professional agendas, one row per agenda of a professional and
        /// speciality: the agenda's hours, days and validity, the branch, the professional's name,
        /// the speciality and whether the professional attends high-risk patients. These are the
        /// columns filtrarAgenda, filtrarAgendaAPI and crearEvents read, and the agenda's state, creation and
        /// branch name that the agenda page lists. With altoRiesgo given, only
        /// professionals who do (true) or do not (false) attend high risk come back.
        /// </summary>
        private DataTable consultarAgendas(int cdgimnasio, bool? altoRiesgo)
        {
            // The query is materialised with ToList inside the using block, before the context is
            // disposed.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The agenda, employee and speciality joins are inner joins, so a link without a
                // matching employee or speciality row in this gym drops out. An employee with
                // several speciality rows yields one row per speciality. The branch is a left join
                // that also matches on the gym, so a row with no branch keeps its place with an
                // empty branch name. Rows come out grouped by employee, and in each group by
                // validity start.
                var query = from ap in db.tblAgendaProfesional
                            join a in db.tblAgenda on ap.intFkAgenda equals a.intPkAgenda
                            join emp in db.gim_empleados on ap.strIdentificacionEmpleado equals emp.emp_identifi
                            join esp in db.tblEspecialidadEmpleado on ap.strIdentificacionEmpleado equals esp.strIdentificacionEmpleado
                            join suc in db.gim_sucursales on new { id = ap.intIdSucursal, gym = cdgimnasio } equals new { id = suc.suc_intpkIdentificacion, gym = suc.cdgimnasio } into sucursales
                            from suc in sucursales.DefaultIfEmpty()
                            where ap.intEmpresa == cdgimnasio && a.intEmpresa == cdgimnasio &&
                                  emp.cdgimnasio == cdgimnasio && esp.intEmpresa == cdgimnasio &&
                                  ap.bitActivo && a.bitActivo &&
                                  (altoRiesgo == null || esp.bitAtenderAltoRiesgo == altoRiesgo)
                            orderby ap.strIdentificacionEmpleado, a.datFechaInicialVigencia
                            select new
                            {
                                // filtrarAgenda, filtrarAgendaAPI,
                                // consultarAgendaProfesionalFiltros and crearEvents read the
                                // resulting rows by these member names, so renaming a member here
                                // must be matched in those methods.
                                a.intPkAgenda,
                                ap.intPkAgendaProfesional,
                                ap.strIdentificacionEmpleado,
                                ap.intIdSucursal,
                                a.timHoraInicial,
                                a.timHoraFinal,
                                a.datFechaInicialVigencia,
                                a.datFechaFinalVigencia,
                                a.intIntervalo,
                                a.bitLunes,
                                a.bitMartes,
                                a.bitMiercoles,
                                a.bitJueves,
                                a.bitViernes,
                                a.bitSabado,
                                a.bitDomingo,
                                emp.emp_nombre,
                                emp.emp_primer_apellido,
                                emp.emp_segundo_apellido,
                                esp.bitAtenderAltoRiesgo,
                                esp.intFkEspecialidad,
                                a.intEmpresa,
                                bitActivoAgenda = a.bitActivo,
                                a.strUsuarioCreacion,
                                a.datFechaCreacion,
                                ap.strUsuarioModificacion,
                                suc_strNombre = suc == null ? "" : suc.suc_strNombre,
                                bitActivoAgendaProfesional = ap.bitActivo
                            };
                // The list is fully read from the database at this point, inside the using block.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AgendaProfesional";
                return dt;
            }
        }

        /// <summary>
        /// The gym's professional agendas (see consultarAgendas).
        /// </summary>
        public DataTable consultarAgendaProfesional(int cdgimnasio)
        {
            return consultarAgendas(cdgimnasio, null);
        }

        /// <summary>
        /// The gym's professional agendas for a client of the given risk (see consultarAgendas):
        /// a high-risk client (true) gets the agendas of professionals who attend high risk, any
        /// other (false) those of professionals who do not.
        /// </summary>
        public DataTable consultarAgendaProfesional(int cdgimnasio, bool altoRiesgo)
        {
            return consultarAgendas(cdgimnasio, altoRiesgo);
        }

        /// <summary>
        /// The gym's professional agendas (see consultarAgendas) narrowed by the medical agenda's
        /// filters: branch, professional and speciality, each given as text, where "0" (the
        /// "all" item of the lists) or an empty value leaves that filter out.
        /// </summary>
        public DataTable consultarAgendaProfesionalFiltros(int cdgimnasio, string sucursal, string idEmpleado, string especialidad)
        {
            // Loads every active agenda of the gym, then filters in memory.
            DataTable agendas = consultarAgendas(cdgimnasio, null);
            // Clone copies only the columns, so the rows taken by ImportRow below fit the same
            // schema.
            DataTable filtrado = agendas.Clone();
            foreach (DataRow dr in agendas.Rows)
            {
                // Each filter compares text. Branch 3 is stored as 3, and ToString gives "3", so
                // it matches sucursal "3" but not "03" or " 3". Speciality works the same way, and
                // the employee identification must match exactly.
                if ((string.IsNullOrEmpty(sucursal) || sucursal == "0" || dr["intIdSucursal"].ToString() == sucursal) &&
                    (string.IsNullOrEmpty(idEmpleado) || idEmpleado == "0" || dr["strIdentificacionEmpleado"].ToString() == idEmpleado) &&
                    (string.IsNullOrEmpty(especialidad) || especialidad == "0" || dr["intFkEspecialidad"].ToString() == especialidad))
                {
                    filtrado.ImportRow(dr);
                }
            }
            return filtrado;
        }

        /// <summary>
        /// Every agenda of one professional in the gym, active or not (intPkAgenda with the
        /// professional link, branch, hours and validity); the rows removed when the
        /// professional's configuration is deleted.
        /// </summary>
        public DataTable consultarAgendaDelProfesional(int cdgimnasio, string idEmpleado)
        {
            // Unlike consultarAgendas, this skips the active flags and the employee, speciality
            // and branch joins, so it returns one row per professional link, whatever its state.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Both tables are filtered by gym, so a link whose agenda belongs to another gym
                // is not returned.
                var query = from ap in db.tblAgendaProfesional
                            join a in db.tblAgenda on ap.intFkAgenda equals a.intPkAgenda
                            where ap.intEmpresa == cdgimnasio && a.intEmpresa == cdgimnasio &&
                                  ap.strIdentificacionEmpleado == idEmpleado
                            orderby a.datFechaInicialVigencia
                            select new
                            {
                                a.intPkAgenda,
                                ap.intPkAgendaProfesional,
                                ap.strIdentificacionEmpleado,
                                ap.intIdSucursal,
                                a.timHoraInicial,
                                a.timHoraFinal,
                                a.datFechaInicialVigencia,
                                a.datFechaFinalVigencia,
                                a.intIntervalo,
                                a.bitActivo
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AgendaDelProfesional";
                return dt;
            }
        }

        /// <summary>
        /// The agendas of every professional of every speciality (see consultarAgendas).
        /// </summary>
        public DataTable consultarAgendaProfesiones(int cdgimnasio)
        {
            return consultarAgendas(cdgimnasio, null);
        }

        /// <summary>
        /// All agendas, for gyms that do not restrict the agenda of high-risk patients.
        /// </summary>
        public DataTable consultarAgendaProfesionesSinConfiguraciondeAltoRiesgo(int cdgimnasio)
        {
            return consultarAgendas(cdgimnasio, null);
        }

        /// <summary>
        /// The agendas of every professional, those who attend high-risk patients among them (the
        /// callers give them to a client who may see the high-risk agenda; each row carries
        /// bitAtenderAltoRiesgo, which the events mark).
        /// </summary>
        public DataTable consultarAgendaProfesionesAltoRiesgoAPI(int cdgimnasio)
        {
            // Passes null, so the set is the same as consultarAgendaProfesiones: high-risk and
            // other professionals together.
            return consultarAgendas(cdgimnasio, null);
        }

        /// <summary>
        /// Only the agendas of professionals who do not attend high-risk patients.
        /// </summary>
        public DataTable consultarAgendaProfesionesSinAltoRiesgo(int cdgimnasio)
        {
            // false keeps only speciality rows whose bitAtenderAltoRiesgo equals false.
            return consultarAgendas(cdgimnasio, false);
        }

        /// <summary>
        /// The still valid agendas of one professional in one branch, filtered as filtrarAgenda
        /// does; an empty table (never null) when there are none.
        /// </summary>
        public DataTable getAgendByProfessional(int cdgimnasio, string profesional, int sucursal)
        {
            // Loads every active agenda of the gym, whatever the risk flag.
            DataTable agendas = consultarAgendaProfesional(cdgimnasio);
            // filtrarAgenda returns null only for an empty input table, and the coalesce turns
            // that case into an empty table with the same columns.
            return filtrarAgenda(agendas, sucursal, profesional) ?? agendas.Clone();
        }

        //Filtrar la agenda para obtener los horarios disponibles
        public List<eCalendarEvents> consultaragenda(string cdgimnasio, int sucursal, string profesional, string fechainicio, string fechafinal)
        {
            DateTime inicio;
            DateTime fin;
            DataTable dtagendas = new DataTable();
            // A second instance bound to the parsed gym code. Its queries therefore use a context
            // for that gym, whatever this instance was built with.
            AgendaBll agendaBll = new AgendaBll(Convert.ToInt32(cdgimnasio));
            DataTable dt = new DataTable();
            List<eCalendarEvents> Events = new List<eCalendarEvents>();
            
            // Splits on '-' and rolls a month part above 12 into January of the next year: Y-13-D
            // becomes (Y+1)-01-D. If there are fewer than two parts, or the parts are not numbers,
            // the call throws before the date checks below.
            string[] mes = fechafinal.Split('-');
            if (Convert.ToInt32(mes[1]) > 12)
            {
                fechafinal = (Convert.ToInt32(mes[0]) + 1) + "-01-" + mes[2];
            }

            try
            {
                // DateTime.Parse follows the current culture. A failure is returned as a one-item
                // list carrying the error text rather than thrown.
                inicio = DateTime.Parse(fechainicio);
            }
            catch (Exception)
            {
                Events.Add(new eCalendarEvents { error = "El formato fecha inicio no es el correcto" });
                return Events;
            }
            try
            {
                // The window ends one month after inicio, with the same time of day. AddMonths
                // throws only when the result would pass the largest date DateTime can hold.
                fin = inicio.AddMonths(1);
            }
            catch (Exception)
            {
                Events.Add(new eCalendarEvents { error = "El formato fecha final no es el correcto" });
                return Events;
            }
            dtagendas = agendaBll.consultarAgendaProfesional(Convert.ToInt32(cdgimnasio));
            // Keeps the rows for this branch and this professional whose validity has not ended
            // before today.
            dt = filtrarAgenda(dtagendas, Convert.ToInt32(sucursal), profesional);

            // Both an empty agenda table, for which filtrarAgenda returns null, and a filter that
            // matches nothing end in the "062" exception.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable dtagenda = new DataTable();
                dtagenda = dt;
                if (dtagenda.Rows.Count == 0)
                    return null;

                // crearEvents produces slots from today through each agenda's last valid day, and
                // the loop below trims them to the window.
                Events = crearEvents(dtagenda, Convert.ToInt32(cdgimnasio));

                List<eCalendarEvents> ListEvents = new List<eCalendarEvents>();
                foreach (eCalendarEvents a in Events)
                {
                    eCalendarEvents ListEventsObj = new eCalendarEvents();
                    ListEventsObj.start = a.start.ToString();
                    ListEventsObj.end = a.end.ToString();
                    // A slot is kept when its start date is on or after inicio's date and its end
                    // date is not after fin. Starts look like "yyyy-MM-ddThh:mm:ss", which
                    // Convert.ToDateTime reads. Say inicio is midnight on day D: a slot on D plus
                    // one month still passes, because its end date equals fin. Only start and end
                    // are copied, so the professional and risk fields are left unset.
                    if (Convert.ToDateTime(a.start).Date >= inicio.Date && Convert.ToDateTime(a.end).Date <= fin)
                        ListEvents.Add(ListEventsObj);
                }
                return ListEvents;
            }
            else
            {
                throw new Exception("062");
            }
        }
        //Filtra la tabla por sucursal, profesional y vigencia
        public static DataTable filtrarAgenda(DataTable dtAgenda, int idSucursal, string idProfesional)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;

            DataTable filtrado = new DataTable();
            filtrado = dtAgenda.Clone();
            foreach (DataRow dr in dtAgenda.Rows)
            {
                // Branch is compared as a number and the employee as exact text. An agenda whose
                // final validity date is today is kept, and one that ended yesterday is not.
                if (Convert.ToInt32(dr["intIdSucursal"].ToString()) == idSucursal &&
                    dr["strIdentificacionEmpleado"].ToString() == idProfesional &&
                   Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                {
                    filtrado.ImportRow(dr);
                }
            }
            return filtrado;
        }
        // Crear los events para responder a la aplicacion
        public static List<eCalendarEvents> crearEvents(DataTable dtAgenda, int cdgimnasio)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;


            CitasBll citasBll = new CitasBll(cdgimnasio);
            DataTable dtCitas = new DataTable();
            // All of the gym's appointments are loaded once here and then scanned for every slot.
            // The cost therefore grows with rows × days × slots × appointments.
            dtCitas = citasBll.consultarCitas(cdgimnasio);
            List<eCalendarEvents> Events = new List<eCalendarEvents>();
            // Spanish day names are needed to match the switch cases below, accents included
            // ("miércoles", "sábado"). A name that matches no case leaves the day unselected.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("es-ES");

            //Variables
            TimeSpan horainicio;
            TimeSpan horafinal;
            TimeSpan inicio;
            TimeSpan fin;
            DateTime fechaIngreso;
            DateTime fechaEgreso;
            DateTime fechaActual = DateTime.Now;

            int intervalo = 0;
            int cantidadDias = 0;
            int cantidadCitas = 0;
            string dia = string.Empty;
            bool flagDiaSelect = false;
            bool findCita = false;

            string strIdentificacionEmpleado = string.Empty;
            string strNombreEmpleado = string.Empty;
            bool bitAtenderAltoRiesgo = false;
            int speciality = 0;

            foreach (DataRow dr in dtAgenda.Rows)
            {
                
                horainicio = TimeSpan.Parse(dr["timHoraInicial"].ToString());
                horafinal = TimeSpan.Parse(dr["timHoraFinal"].ToString());
                fechaIngreso = Convert.ToDateTime(dr["datFechaInicialVigencia"].ToString());
                fechaEgreso = Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString());
                intervalo = Convert.ToInt32(dr["intIntervalo"].ToString());
                // Counts the days inclusively. Validity from day D to D gives 1, and D to D+6
                // gives 7.
                cantidadDias = (fechaEgreso.Date - fechaIngreso.Date).Days + 1;
                // Whole slots that fit in the daily span; integer division drops the remainder.
                // 08:00–12:00 at 30 minutes gives 240/30 = 8 slots. At 45 minutes it gives 5, the
                // last ending at 11:45. An interval of 0 throws DivideByZeroException, and an end
                // before the start gives a negative count, so no slot is made.
                cantidadCitas = Convert.ToInt32((horafinal - horainicio).TotalMinutes) / intervalo;
                strIdentificacionEmpleado = dr["strIdentificacionEmpleado"].ToString();
                // DBNull name parts become empty strings, which leaves extra spaces in the joined
                // name.
                strNombreEmpleado = dr["emp_nombre"].ToString() + " " + dr["emp_primer_apellido"].ToString() + " " + dr["emp_segundo_apellido"].ToString();
                // A DataRow indexer returns DBNull, never null, so these checks compare against
                // DBNull.Value and a DBNull value falls back to the default.
                bitAtenderAltoRiesgo = dr["bitAtenderAltoRiesgo"] != DBNull.Value ? Convert.ToBoolean(dr["bitAtenderAltoRiesgo"].ToString()) : false;
                speciality = dr["intFkEspecialidad"] != DBNull.Value ? Convert.ToInt32(dr["intFkEspecialidad"]) : 0;

                
                for (int j = 0; j < cantidadDias; j++)
                {
                    flagDiaSelect = false;
                    dia = ci.DateTimeFormat.GetDayName(fechaIngreso.AddDays(j).DayOfWeek).ToLower().ToString();
                    // Days already past are skipped, but the loop still starts from the agenda's
                    // first valid day.
                    if (fechaIngreso.AddDays(j).Date < fechaActual.Date)
                        continue;
                    switch (dia)
                    {
                        case "lunes":
                            if (Convert.ToBoolean(dr["bitLunes"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "martes":
                            if (Convert.ToBoolean(dr["bitMartes"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "miércoles":
                            if (Convert.ToBoolean(dr["bitMiercoles"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "jueves":
                            if (Convert.ToBoolean(dr["bitJueves"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "viernes":
                            if (Convert.ToBoolean(dr["bitViernes"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "sábado":
                            if (Convert.ToBoolean(dr["bitSabado"].ToString()))
                                flagDiaSelect = true;
                            break;
                        case "domingo":
                            if (Convert.ToBoolean(dr["bitDomingo"].ToString()))
                                flagDiaSelect = true;
                            break;
                    }
                    if (flagDiaSelect)
                    {
                        // Every selected day restarts at the agenda's opening hour, with the first
                        // slot one interval long.
                        inicio = horainicio;
                        fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                        for (int i = 0; i < cantidadCitas; i++)
                        {
                            findCita = false;
                            if (dtCitas.Rows.Count > 0)
                            {
                                // Any row that consultarCitas returns counts. This loop reads only
                                // the employee, the date and the start time, and no state column.
                                foreach (DataRow row in dtCitas.Rows)
                                {
                                    if (row["strIdentificacionEmpleado"].ToString() != dr["strIdentificacionEmpleado"].ToString())
                                        continue;
                                    // A slot is booked only when an appointment of the same
                                    // professional on the same date starts at exactly the slot's
                                    // start. An appointment starting at 08:10 does not block the
                                    // 08:00 slot.
                                    if (Convert.ToDateTime(row["datFechaCita"].ToString()).Date == fechaIngreso.AddDays(j).Date &&
                                        TimeSpan.Parse(row["timHoraInicialCita"].ToString()) == inicio)
                                    {
                                        findCita = true;
                                        break;
                                    }
                                }
                            }

                            if (findCita)
                            {
                                // A booked slot moves the window on by one interval without
                                // emitting an event.
                                inicio = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                            }
                            else
                            {
                                eCalendarEvents ev = new eCalendarEvents();
                                // A TimeSpan prints as hh:mm:ss, so the value reads like
                                // "yyyy-MM-ddT08:30:00".
                                ev.start = fechaIngreso.AddDays(j).ToString("yyyy-MM-dd") + "T" + inicio;
                                ev.end = fechaIngreso.AddDays(j).ToString("yyyy-MM-dd") + "T" + fin;
                                // The window moves before the past-time check, so from here on
                                // inicio holds this slot's end.
                                inicio = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                ev.strProfessionalID = strIdentificacionEmpleado;
                                ev.strProfessionalName = strNombreEmpleado;
                                ev.bitHighRisk = bitAtenderAltoRiesgo;
                                ev.speciality = speciality;
                                // On today's date a slot is dropped only when its end is at or
                                // before the current time. At 10:10, 09:30–10:00 is dropped, while
                                // 10:00–10:30 is still in progress and is emitted.
                                if (inicio <= fechaActual.TimeOfDay && fechaIngreso.AddDays(j).Date == fechaActual.Date)
                                    continue;
                                else
                                {
                                    Events.Add(ev);
                                }
                            }
                        }
                    }
                }
            }
            return Events;
        }

        /// <summary>
        /// Builds the same slots as crearEvents, but only for days from the later of fechainicio
        /// and today through the date of fechafinal, both inclusive. Returns null for an empty
        /// table.
        /// </summary>
        public static List<eCalendarEvents> crearEventsNewApi(DataTable dtAgenda, int cdgimnasio, DateTime fechainicio, DateTime fechafinal)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;


            // As in crearEvents, the gym's appointments are loaded once and scanned for every
            // slot.
            CitasBll citasBll = new CitasBll(cdgimnasio);
            DataTable dtCitas = new DataTable();
            dtCitas = citasBll.consultarCitas(cdgimnasio);
            List<eCalendarEvents> Events = new List<eCalendarEvents>();
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("es-ES");

            //Variables
            TimeSpan horainicio;
            TimeSpan horafinal;
            TimeSpan inicio;
            TimeSpan fin;
            DateTime fechaIngreso;
            DateTime fechaEgreso;
            DateTime fechaActual = DateTime.Now;

            int intervalo = 0;
            int cantidadDias = 0;
            int cantidadCitas = 0;
            string dia = string.Empty;
            bool flagDiaSelect = false;
            bool findCita = false;

            string strIdentificacionEmpleado = string.Empty;
            string strNombreEmpleado = string.Empty;
            bool bitAtenderAltoRiesgo = false;
            int speciality = 0;

            foreach (DataRow dr in dtAgenda.Rows)
            {

                horainicio = TimeSpan.Parse(dr["timHoraInicial"].ToString());
                horafinal = TimeSpan.Parse(dr["timHoraFinal"].ToString());
                fechaIngreso = Convert.ToDateTime(dr["datFechaInicialVigencia"].ToString());
                fechaEgreso = Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString());
                intervalo = Convert.ToInt32(dr["intIntervalo"].ToString());
                cantidadDias = (fechaEgreso.Date - fechaIngreso.Date).Days + 1;
                cantidadCitas = Convert.ToInt32((horafinal - horainicio).TotalMinutes) / intervalo;
                strIdentificacionEmpleado = dr["strIdentificacionEmpleado"].ToString();
                strNombreEmpleado = dr["emp_nombre"].ToString() + " " + dr["emp_primer_apellido"].ToString() + " " + dr["emp_segundo_apellido"].ToString();
                bitAtenderAltoRiesgo = dr["bitAtenderAltoRiesgo"] != DBNull.Value ? Convert.ToBoolean(dr["bitAtenderAltoRiesgo"].ToString()) : false;
                speciality = dr["intFkEspecialidad"] != DBNull.Value ? Convert.ToInt32(dr["intFkEspecialidad"]) : 0;


                for (int j = 0; j < cantidadDias; j++)
                {
                    // The calendar day this iteration stands for; the window test below compares
                    // it by date only.
                    DateTime fechaMapeo = fechaIngreso.AddDays(j).Date;

                    // Moves a start before today up to today and drops its time of day. After the
                    // first pass the value is already settled, so repeating it changes nothing. A
                    // start of yesterday becomes today's date at midnight.
                    fechainicio = fechainicio.Date < fechaActual.Date ? fechaActual.Date : fechainicio.Date;
                    // Days outside the window are skipped before the weekday flags are read.
                    // fechafinal is compared by date, so its whole day is included.
                    if (fechaMapeo.Date >= fechainicio &&  fechaMapeo.Date <= fechafinal.Date)
                    {
                        flagDiaSelect = false;
                        dia = ci.DateTimeFormat.GetDayName(fechaIngreso.AddDays(j).DayOfWeek).ToLower().ToString();
                        switch (dia)
                        {
                            case "lunes":
                                if (Convert.ToBoolean(dr["bitLunes"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "martes":
                                if (Convert.ToBoolean(dr["bitMartes"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "miércoles":
                                if (Convert.ToBoolean(dr["bitMiercoles"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "jueves":
                                if (Convert.ToBoolean(dr["bitJueves"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "viernes":
                                if (Convert.ToBoolean(dr["bitViernes"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "sábado":
                                if (Convert.ToBoolean(dr["bitSabado"].ToString()))
                                    flagDiaSelect = true;
                                break;
                            case "domingo":
                                if (Convert.ToBoolean(dr["bitDomingo"].ToString()))
                                    flagDiaSelect = true;
                                break;
                        }
                        if (flagDiaSelect)
                        {
                            inicio = horainicio;
                            fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                            for (int i = 0; i < cantidadCitas; i++)
                            {
                                findCita = false;
                                if (dtCitas.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dtCitas.Rows)
                                    {
                                        if (row["strIdentificacionEmpleado"].ToString() != dr["strIdentificacionEmpleado"].ToString())
                                            continue;
                                        // The same exact-start rule as crearEvents: only an
                                        // appointment starting at this slot's start blocks it.
                                        if (Convert.ToDateTime(row["datFechaCita"].ToString()).Date == fechaIngreso.AddDays(j).Date &&
                                            TimeSpan.Parse(row["timHoraInicialCita"].ToString()) == inicio)
                                        {
                                            findCita = true;
                                            break;
                                        }
                                    }
                                }

                                if (findCita)
                                {
                                    inicio = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                    fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                }
                                else
                                {
                                    eCalendarEvents ev = new eCalendarEvents();
                                    ev.start = fechaIngreso.AddDays(j).ToString("yyyy-MM-dd") + "T" + inicio;
                                    ev.end = fechaIngreso.AddDays(j).ToString("yyyy-MM-dd") + "T" + fin;
                                    // As in crearEvents, the window moves before the check below,
                                    // so today's slots are dropped only once their end has passed.
                                    inicio = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                    fin = inicio.Add(TimeSpan.FromMinutes(intervalo));
                                    ev.strProfessionalID = strIdentificacionEmpleado;
                                    ev.strProfessionalName = strNombreEmpleado;
                                    ev.bitHighRisk = bitAtenderAltoRiesgo;
                                    ev.speciality = speciality;
                                    if (inicio <= fechaActual.TimeOfDay && fechaIngreso.AddDays(j).Date == fechaActual.Date)
                                        continue;
                                    else
                                    {
                                        Events.Add(ev);
                                    }
                                }
                            }
                        }
                    }

                    
                }
            }
            return Events;
        }

        /// <summary>
        /// Like consultaragenda, but the agenda set depends on the gym's high-risk setting and the
        /// client's flag, the second filter is a speciality, and slots closer than the configured
        /// lead time are removed. Unlike consultaragenda, the agenda queries run through this
        /// instance's own context.
        /// </summary>
        public List<eCalendarEvents> consultaragendaAPI(string cdgimnasio, int sucursal, string profesional, string fechainicio, string fechafinal, string identificacion)
        {
            DateTime inicio;
            DateTime fin;
            DataTable dtagendas = new DataTable();
            DataTable dt = new DataTable();
            List<eCalendarEvents> Events = new List<eCalendarEvents>();

            string[] mes = fechafinal.Split('-');
            // The same month roll-over as consultaragenda.
            if (Convert.ToInt32(mes[1]) > 12)
            {
                fechafinal = (Convert.ToInt32(mes[0]) + 1) + "-01-" + mes[2];
            }

            try
            {
                // A parse failure comes back as a one-item list carrying the error, not as an
                // exception.
                inicio = DateTime.Parse(fechainicio);
            }
            catch (Exception)
            {
                Events.Add(new eCalendarEvents { error = "El formato fecha inicio no es el correcto" });
                return Events;
            }
            try
            {
                // The slot window is the month that starts at inicio.
                fin = inicio.AddMonths(1);
            }
            catch (Exception)
            {
                Events.Add(new eCalendarEvents { error = "El formato fecha final no es el correcto" });
                return Events;
            }
            tblConfiguracion configuracion = new tblConfiguracion();
            ConfiguracionBll configuracionBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            // The code handles a null configuration: the restriction is then off and the lead time
            // is 0.
            configuracion = configuracionBll.GetConfiguration(Convert.ToInt32(cdgimnasio));

            bool bitRestrictHighRiskRestrictHighRisk = false;

            if (configuracion != null)
            {
                if (configuracion.bitRestrictHighRiskAgenda)
                {
                    bitRestrictHighRiskRestrictHighRisk = true;
                }
            }

            bool highRiskClient = false;
            gim_clientes client = new gim_clientes();
           // The flag set above already accounts for a missing configuration.
           if (bitRestrictHighRiskRestrictHighRisk) // verificar si esta el parametro de configuración en true para restriccion de clientes de alto riesgo
            {
                ClientesBll clientesBll = new ClientesBll(Convert.ToInt32(cdgimnasio));
                // Runs only when the restriction is on. A client who is not found, or whose flag
                // is false or null, is not high-risk.
                client = clientesBll.GetClienteByIdentificacionYGym(identificacion, Convert.ToInt32(cdgimnasio));
                if (client != null)
                {
                    if (client.cli_altoRiesgo == true) //Verificar si el cliente tiene restriccion de alto riesgo
                    {
                        highRiskClient = true;
                    }
                }
            }

            // Restricted and high-risk: all agendas. Restricted and not high-risk: only
            // professionals who do not attend high risk. Unrestricted: all agendas.
            if (bitRestrictHighRiskRestrictHighRisk)
            {
                if (highRiskClient)
                {
                    dtagendas = consultarAgendaProfesionesAltoRiesgoAPI(Convert.ToInt32(cdgimnasio));
                }
                else
                {
                    dtagendas = consultarAgendaProfesionesSinAltoRiesgo(Convert.ToInt32(cdgimnasio));
                }
            }
            else
            {
                dtagendas = consultarAgendaProfesiones(Convert.ToInt32(cdgimnasio));

            }

            // The profesional argument is compared with the speciality column, so this keeps every
            // professional of that speciality in the branch.
            dt = filtrarAgendaAPI(dtagendas, Convert.ToInt32(sucursal), profesional);

            // The lead time in minutes that a slot must keep ahead of now.
            int limitAssignTime = configuracion != null ? Convert.ToInt32(configuracion.LimitAssingTime) : 0;

            // As in consultaragenda, no agendas at all and no matching agendas both end in the
            // "062" exception.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable dtagenda = new DataTable();
                dtagenda = dt;
                if (dtagenda.Rows.Count == 0)
                    return null;

                // Days before today are left out inside crearEventsNewApi even when inicio is
                // earlier.
                Events = crearEventsNewApi(dtagenda, Convert.ToInt32(cdgimnasio), inicio, fin);

                List<eCalendarEvents> ListEvents = new List<eCalendarEvents>();
                foreach (eCalendarEvents a in Events)
                {
                    eCalendarEvents ListEventsObj = new eCalendarEvents();
                    ListEventsObj.start = a.start.ToString();
                    ListEventsObj.end = a.end.ToString();
                    ListEventsObj.strProfessionalID = a.strProfessionalID;
                    ListEventsObj.strProfessionalName = a.strProfessionalName;
                    ListEventsObj.bitHighRisk = a.bitHighRisk;
                    ListEventsObj.speciality = a.speciality;
                    ListEventsObj.limitAssingTime = limitAssignTime;

                    DateTime dateEvent;
                    // With a 120-minute limit at 10:00, a slot at 11:30 gives 09:30, which is
                    // before now, so it is dropped. A slot at 12:00 gives 10:00 and is kept. A
                    // zero or negative limit compares the start itself, which also removes slots
                    // that have already begun.
                    if (limitAssignTime > 0)
                        dateEvent = Convert.ToDateTime(a.start.ToString()).AddMinutes(limitAssignTime * -1);
                    else
                        dateEvent = Convert.ToDateTime(a.start.ToString());

                    if (dateEvent >= DateTime.Now)
                        ListEvents.Add(ListEventsObj);
                }
                return ListEvents;
            }
            else
            {
                throw new Exception("062");
            }
        }

        /// <summary>
        /// Returns false only when the gym restricts the high-risk agenda and the client is missing
        /// or not high-risk. In every other case it returns true. The client is looked up with
        /// GetClienteByIdentificacion, not with the by-gym lookup the API methods use.
        /// </summary>
        public static bool showHighRiskAgenda(int cdgimnasio, string idClient)
        {
            tblConfiguracion configuracion = new tblConfiguracion();
            ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
            configuracion = configuracionBll.GetConfiguration(cdgimnasio);

            gim_clientes client = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll(cdgimnasio);
            client = clientesBll.GetClienteByIdentificacion(idClient, cdgimnasio);

            // A missing configuration counts as the restriction being off.
            if (configuracion != null && configuracion.bitRestrictHighRiskAgenda)
            {
                // A client whose high-risk flag is null is treated as not high-risk. A client that
                // is not found is treated the same way.
                if (client == null || !client.cli_altoRiesgo.GetValueOrDefault())
                    return false;
                else
                    return true;
            }

            // Without the restriction, every client may see the high-risk agenda.
            return true;

        }

        
        /// <summary>
        /// The same as filtrarAgenda, except that the text is compared with intFkEspecialidad
        /// rather than the employee. "7" keeps the rows of speciality 7 in that branch that are
        /// still valid today. Returns null for an empty input table.
        /// </summary>
        public static DataTable filtrarAgendaAPI(DataTable dtAgenda, int idSucursal, string idProfesional)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;

            DataTable filtrado = new DataTable();
            filtrado = dtAgenda.Clone();
            foreach (DataRow dr in dtAgenda.Rows)
            {
                if (Convert.ToInt32(dr["intIdSucursal"].ToString()) == idSucursal &&
                    dr["intFkEspecialidad"].ToString() == idProfesional && 
                   Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                {
                    filtrado.ImportRow(dr);
                }
            }
            return filtrado;
        }
        //Filtrar la agenda para obtener los horarios disponibles
        public List<eCalendarEvents> consultaragendaAPI2(int cdgimnasio, int sucursal, string profesional, DateTime fechainicio, DateTime fechafinal, string identificacion)
        {
            DataTable dtagendas = new DataTable();
            DataTable dt = new DataTable();
            List<eCalendarEvents> eventosAPI = new List<eCalendarEvents>();

          
            tblConfiguracion configuracion = new tblConfiguracion();
            ConfiguracionBll configuracionBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            configuracion = configuracionBll.GetConfiguration(Convert.ToInt32(cdgimnasio));

            bool bitRestrictHighRiskRestrictHighRisk = false;

            if (configuracion != null)
            {
                if (configuracion.bitRestrictHighRiskAgenda)
                {
                    bitRestrictHighRiskRestrictHighRisk = true;
                }
            }

            bool highRiskClient = false;
            gim_clientes client = new gim_clientes();
            // As in consultaragendaAPI, the flag set above already accounts for a missing
            // configuration.
            if (bitRestrictHighRiskRestrictHighRisk) // verificar si esta el parametro de configuración en true para restriccion de clientes de alto riesgo
            {
                ClientesBll clientesBll = new ClientesBll(Convert.ToInt32(cdgimnasio));
                client = clientesBll.GetClienteByIdentificacionYGym(identificacion, Convert.ToInt32(cdgimnasio));

                if (client != null)
                {
                    if (client.cli_altoRiesgo == true) //Verificar si el cliente tiene restriccion de alto riesgo
                    {
                        highRiskClient = true;
                    }
                }
            }

            if (bitRestrictHighRiskRestrictHighRisk)
            {
                if (highRiskClient)
                {
                    dtagendas = consultarAgendaProfesionesAltoRiesgoAPI(Convert.ToInt32(cdgimnasio));
                }
                else
                {
                    dtagendas = consultarAgendaProfesionesSinAltoRiesgo(Convert.ToInt32(cdgimnasio));
                }
            }
            else
            {
                dtagendas = consultarAgendaProfesiones(Convert.ToInt32(cdgimnasio));

            }

            // Keeps the branch's agendas of the speciality passed as profesional.
            dt = filtrarAgendaAPI(dtagendas, Convert.ToInt32(sucursal), profesional);

            // The code handles a null configuration here as a lead time of 0.
            int limitAssignTime = configuracion != null ? Convert.ToInt32(configuracion.LimitAssingTime) : 0;

            if (dt != null && dt.Rows.Count > 0)
            {
                DataTable dtagenda = new DataTable();
                dtagenda = dt;
                if (dtagenda.Rows.Count == 0)
                    return null;

                eventosAPI = crearEventsNewApi(dtagenda, Convert.ToInt32(cdgimnasio), fechainicio, fechafinal);

                List<eCalendarEvents> listEventosAPI = new List<eCalendarEvents>();
                foreach (eCalendarEvents e in eventosAPI)
                {
                    eCalendarEvents ListEventosObj = new eCalendarEvents();
                    ListEventosObj.start = e.start.ToString();
                    ListEventosObj.end = e.end.ToString();
                    ListEventosObj.strProfessionalID = e.strProfessionalID;
                    ListEventosObj.strProfessionalName = e.strProfessionalName;
                    ListEventosObj.bitHighRisk = e.bitHighRisk;
                    ListEventosObj.speciality = e.speciality;
                    ListEventosObj.limitAssingTime = limitAssignTime;

                    DateTime dateEvent;
                    // Keeps only slots whose start, less the lead time, is now or later, the same
                    // rule as in consultaragendaAPI.
                    if (limitAssignTime > 0)
                        dateEvent = Convert.ToDateTime(e.start.ToString()).AddMinutes(limitAssignTime * -1);
                    else
                        dateEvent = Convert.ToDateTime(e.start.ToString());

                    if (dateEvent >= DateTime.Now)
                        listEventosAPI.Add(ListEventosObj);
                }
                return listEventosAPI;
            }
            else
            {
                throw new Exception("062");
            }
        }

        //Inserción de la agenda
        public int insertarAgenda(tblAgenda agenda)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.tblAgenda.InsertOnSubmit(agenda);
                db.SubmitChanges();

                // INSERCIÓN EN LA TABLA DE MOVIMIENTOS
                MovementsBll movementsBll = new MovementsBll(agenda.intEmpresa);
                ConvertEntityToJSON<tblAgenda> jsonConverter = new ConvertEntityToJSON<tblAgenda>();
                string lastEntityJSON = string.Empty;
                string newEntityJSON = jsonConverter.GetJSONFromEntity(agenda);
                movementsBll.InsertMovement("tblAgenda", "Agenda", "I", agenda.intEmpresa, lastEntityJSON, newEntityJSON);
                // FIN INSERCIÓN EN LA TABLA DE MOVIMIENTOS

                return agenda.intPkAgenda;
            }
        }
        //Inserción de la agenda profesional
        public bool insertarAgendaProfesional(tblAgendaProfesional agendaProfesional)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                try
                {
                    db.tblAgendaProfesional.InsertOnSubmit(agendaProfesional);
                    db.SubmitChanges();

                    // INSERCIÓN EN LA TABLA DE MOVIMIENTOS
                    SaveMovement(agendaProfesional);
                    // FIN INSERCIÓN EN LA TABLA DE MOVIMIENTOS

                    return true;
                }
                catch (Exception e)
                {
                    // The pending or inserted professional row and the agenda are removed through
                    // this context. A cleanup failure does not replace the original error.
                    try
                    {
                        // Detaches the link from this context, whether it is still pending or was
                        // already written.
                        db.tblAgendaProfesional.DeleteOnSubmit(agendaProfesional);
                        // The agenda is found by the link's foreign key and gym, and is deleted
                        // only if it exists.
                        tblAgenda agenda = db.tblAgenda.FirstOrDefault(p => p.intPkAgenda == agendaProfesional.intFkAgenda &&
                                                                            p.intEmpresa == agendaProfesional.intEmpresa);
                        if (agenda != null)
                            db.tblAgenda.DeleteOnSubmit(agenda);
                        db.SubmitChanges();
                    }
                    catch (Exception)
                    {
                    }
                    // Rethrows the original exception with its stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Logs the insert of an agenda-to-professional link. Only the fields copied into this
        /// plain entity reach the JSON, and the previous JSON is empty, as for any insert.
        /// </summary>
        private void SaveMovement(tblAgendaProfesional agendaProfesional)
        {
            etblAgendaProfesional entityAgendaProfesional = new etblAgendaProfesional
            {
                bitActivo = agendaProfesional.bitActivo,
                datFechaCreacion = agendaProfesional.datFechaCreacion,
                datFechaModificacion = agendaProfesional.datFechaModificacion,
                intEmpresa = agendaProfesional.intEmpresa,
                intFkAgenda = agendaProfesional.intFkAgenda,
                intIdSucursal = agendaProfesional.intIdSucursal,
                intPkAgendaProfesional = agendaProfesional.intPkAgendaProfesional,
                strIdentificacionEmpleado = agendaProfesional.strIdentificacionEmpleado,
                strUsuarioCreacion = agendaProfesional.strUsuarioCreacion,
                strUsuarioModificacion = agendaProfesional.strUsuarioModificacion
            };
            MovementsBll movementsBll = new MovementsBll(agendaProfesional.intEmpresa);
            ConvertEntityToJSON<etblAgendaProfesional> jsonConverter = new ConvertEntityToJSON<etblAgendaProfesional>();
            string lastEntityJSON = string.Empty;
            string newEntityJSON = jsonConverter.GetJSONFromEntity(entityAgendaProfesional);
            movementsBll.InsertMovement("tblAgendaProfesional", "Agenda del profesional", "I", agendaProfesional.intEmpresa, lastEntityJSON, newEntityJSON);
        }

        //Eliminacion de agenda
        public bool ElimnarAgenda(int cdgimnasio, int idAgenda)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.tblAgenda.DeleteOnSubmit(db.tblAgenda.FirstOrDefault(p => p.intPkAgenda == idAgenda &&
                                                        p.intEmpresa == cdgimnasio));           
                db.tblAgendaProfesional.DeleteOnSubmit(db.tblAgendaProfesional.FirstOrDefault(p => p.intFkAgenda == idAgenda &&
                                                                                        p.intEmpresa == cdgimnasio));
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Returns false and deletes nothing while the agenda has pending appointments.
        /// ConsultarCitasParaEliminar throws when the agenda has no link, so the delete runs only
        /// for an agenda with a link and no pending appointments.
        /// </summary>
        public bool ElimnarAgendaConValidacion(int cdgimnasio, int idAgenda)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                CitasBll citasBll = new CitasBll(cdgimnasio);
                // Passes this context, so the check and the delete use the same connection.
                if (ConsultarCitasParaEliminar(cdgimnasio,idAgenda,db) > 0)
                {
                    return false;
                }
                else
                {
                    db.tblAgenda.DeleteOnSubmit(db.tblAgenda.FirstOrDefault(p => p.intPkAgenda == idAgenda &&
                                                       p.intEmpresa == cdgimnasio));
                    db.tblAgendaProfesional.DeleteOnSubmit(db.tblAgendaProfesional.FirstOrDefault(p => p.intFkAgenda == idAgenda &&
                                                                                            p.intEmpresa == cdgimnasio));
                    db.SubmitChanges();
                    return true;
                }
            }
        }
        /// <summary>
        /// Counts the gym's pending appointments that fall inside an agenda: the same professional,
        /// dated from now, within the validity dates, and wholly within the daily hours. Throws
        /// when the agenda has no professional link.
        /// </summary>
        public int ConsultarCitasParaEliminar(int cdgimnasio, int intAgenda, AbstractEntityDataContext db)
        {
            
            // The agenda lookup does not filter by gym. If the agenda has several links, only the
            // first row returned is used.
            var queryAgenda = from Agenda in db.tblAgenda
                              join AgeP in db.tblAgendaProfesional on Agenda.intPkAgenda equals AgeP.intFkAgenda
                              where Agenda.intPkAgenda == intAgenda
                              select new {
                                  AgeP.strIdentificacionEmpleado,
                                  Agenda.datFechaInicialVigencia,
                                  Agenda.datFechaFinalVigencia,
                                  Agenda.timHoraInicial,
                                  Agenda.timHoraFinal
                              };

            if (queryAgenda.ToList().Count() > 0)
            {
                // Each queryAgenda.ToList() runs the agenda query again, and the first row's
                // values go into the appointment query. A null cancelled or attended flag counts
                // as pending. The date is compared with the current date and time, not with
                // today's date. Appointments marked "Bloqueado" are not counted.
                var queryCitas = from cita in db.tblCitas
                                 where cita.intEmpresa == cdgimnasio
                                 && cita.bitCancelada != true 
                                 && cita.bitAtendida != true 
                                 && cita.strIdentificacionEmpleado == queryAgenda.ToList()[0].strIdentificacionEmpleado
                                 && cita.datFechaCita >= DateTime.Now
                                 && (cita.datFechaCita >= queryAgenda.ToList()[0].datFechaInicialVigencia && 
                                    cita.datFechaCita <= queryAgenda.ToList()[0].datFechaFinalVigencia)
                                 && (cita.timHoraInicialCita >= queryAgenda.ToList()[0].timHoraInicial && 
                                    cita.timHoraFinalCita <= queryAgenda.ToList()[0].timHoraFinal)
                                    && cita.strEstado != "Bloqueado"
                                 select cita;

                // The matching appointments are fetched and counted in memory.
                List<tblCitas> citas = queryCitas.AsEnumerable().ToList();
                return citas.Count();
            }
            else
            {
                throw new Exception("No existe el plan");
            }
        }

        /// <summary>
        /// Returns true when any anamnesis of the gym has a description containing the text,
        /// ignoring case, so it tests containment, not equality. "dolor" matches "Dolor de
        /// espalda". An empty text matches every row, and a null text throws at ToLower.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<tblAnamnesis> anamnesisList = (from anamnesis in db.tblAnamnesis
                                                    where anamnesis.intEmpresa == cdgimnasio
                                                    && anamnesis.strDescripcion.ToLower().Contains(descripcion.ToLower())
                                                    select anamnesis).ToList();
                // No match means the description is not yet registered in this gym.
                if (anamnesisList.Count() == 0)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
