/*
 * Expands each active weekly class schedule of a gym into dated sessions and returns them as
 * ClassShedule items with free places, booking limits and display fields.
 * GetCalendarAllClassApibyclass does this for one class on one date. The public calendar methods
 * all pass their filters and a date window to GetClassSessionsApi. Both paths join classes with
 * their schedules and walk the days, keeping those whose Spanish weekday name matches the
 * schedule's dia. For each session they ask ReservasBll for its booking count, and they leave out
 * sessions with no free places. Failures are logged through Errores.dLogs and rethrown.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Suprema;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Returns the sessions of class cdclase that fall on the calendar day of fechaclass,
        /// ordered by start, latest first. It scans every day of each matching active schedule's
        /// own start–end range and keeps only the day equal to fechaclass.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassApibyclass(int cdgimnasio, int cdclase, int idprofesional, bool fechaActual, int sucursal, int? plan, DateTime fechaclass)
        {
            try
            {

                // The data context is disposed when the using block ends, so the deferred query
                // must be fully enumerated inside it; the foreach below does that.
                using (var RepositorioHorariosclase = instanciaOBJCn())
                {
                    // One ReservasBll is created per call and reused for the booking count of
                    // every session built below.
                    ReservasBll ConsultaDisponibilidad = new ReservasBll(cdgimnasio);

                    var query = RepositorioHorariosclase.gim_clases
                            .Join(RepositorioHorariosclase.gim_horarios_clase,
                            CL => CL.cdclase,
                            HC => HC.cdclase,
                            (CL, HC) => new
                            {
                                CL,
                                HC
                            })
                            .Where(h => h.CL.cdgimnasio == cdgimnasio && h.HC.estado.ToLower() == "activo" && h.CL.estado == 1 && h.HC.cdclase == cdclase)
                            .OrderByDescending(h => h.HC.fecha_inicio)
                            .Select(h => new
                            {
                                cdgimnasio = h.HC.cdgimnasio,
                                cdhorario_clase = h.HC.cdhorario_clase,
                                cdclase = h.HC.cdclase,
                                hora_inicio = h.HC.hora.TimeOfDay,
                                hora_fin = h.HC.hora_fin.TimeOfDay,
                                dia = h.HC.dia,
                                fechaInicio = Convert.ToDateTime(h.HC.fecha_inicio),
                                fechaFin = Convert.ToDateTime(h.HC.fecha_fin),
                                estado_HoraClase = h.HC.estado,
                                idProfesor = Convert.ToInt32(h.HC.profesor),
                                nombre_clase = h.CL.nombre,
                                min_puntos = h.CL.min_puntos,
                                intensidad_alta = h.CL.intensidad_alta,
                                intensidad_media = h.CL.intensidad_media,
                                intensidad_baja = h.CL.intensidad_baja,
                                porcentaje_cancelacion = h.CL.porcentaje_cancelacion,
                                cupo = Convert.ToInt32(h.CL.cupo_maximo),
                                tiempo_maximo_reserva = h.CL.tiempo_maximo_reserva,
                                horas_anticipa_reserva = h.CL.horas_anticipa_reserva,
                                estado_clase = h.CL.estado,
                                tipo_clase = h.CL.tipo_clase,
                                num_FilasPosiciones = h.CL.num_FilasPosiciones,
                                num_ColumnasPosiciones = h.CL.num_ColumnasPosiciones,
                                requierePosicion = h.CL.requierePosicion,
                                url_imagen = h.CL.url_imagen,
                            }).AsEnumerable();
                 
                    if (query != null)
                    {
                        // Spanish culture so GetDayName returns names like "lunes" or "miércoles",
                        // which must match the dia column apart from letter case, accents
                        // included.
                        CultureInfo ci = new CultureInfo("es-ES");
                        var lstclasses = new List<ClassShedule>();
                        foreach (var values in query)
                        {
                            // The loop runs from fechaInicio up to and including fechaFin, so
                            // a session falling on the end date itself is listed; equal
                            // dates give a single day.
                            int countDias = (values.fechaFin - values.fechaInicio).Days;

                            for (int i = 0; i <= countDias; i++)
                            {
                                bool validarDia = true;
                                // Day i of the schedule's range; with countDias 6 this covers
                                // seven consecutive dates, fechaInicio through fechaInicio + 6.
                                DateTime fechaDia = values.fechaInicio.AddDays(i);
                                string DiaSemana = ci.DateTimeFormat.GetDayName(fechaDia.DayOfWeek);

                                if (DiaSemana.ToLower() == values.dia.ToLower())
                                {

                                    // Compares only the date part of both values, each formatted
                                    // with the same current culture, so the time of day in
                                    // fechaclass does not matter.
                                    if (fechaDia.ToShortDateString() == fechaclass.ToShortDateString())
                                    {
                                        validarDia = true;
                                    }
                                    else
                                    {
                                        validarDia = false;
                                    }


                                    if (validarDia)
                                    {
                                        var reservasCount = 0;
                                        // The count is keyed by class and start moment, not by
                                        // schedule id. The moment comes from parsing a
                                        // "yyyy-MM-ddT hh:mm:ss" style string built from the day
                                        // and the start time.
                                        reservasCount = ConsultaDisponibilidad.reservasDeClase(cdgimnasio, values.cdclase, Convert.ToDateTime(fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_inicio));
                                        ClassShedule classShedule = new ClassShedule();

                                        // Free places: with cupo_maximo 20 and 5 bookings this is
                                        // 15. It can drop to 0 or below when bookings reach
                                        // capacity.
                                        classShedule.cupo = values.cupo - reservasCount;
                                        classShedule.ClassId = values.cdclase;
                                        classShedule.SheduleId = values.cdhorario_clase;
                                        classShedule.ClassName = values.nombre_clase;

                                        // StartDate and EndDate are strings: the date, "T", then
                                        // the TimeSpan text such as "07:30:00". Their fixed width
                                        // makes string order match time order in the final sort.
                                        classShedule.StartDate = fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_inicio;
                                        classShedule.EndDate = fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_fin;
                                        classShedule.locations = (values.requierePosicion == true ? "SI" : "NO");
                                        // Subtracts horas_anticipa_reserva as minutes. A start of
                                        // 18:00 with a value of 120 gives 16:00 the same day,
                                        // written in the current culture's date format.
                                        classShedule.LimitDateMinReserve = Convert.ToDateTime(classShedule.StartDate).AddMinutes(-Convert.ToInt32(values.horas_anticipa_reserva)).ToString();
                                        // The latest booking limit is the session start itself,
                                        // kept in the same string form as StartDate.
                                        classShedule.LimitDateMaxReserve = classShedule.StartDate;
                                        // Cancellation limit: the start minus
                                        // tiempo_maximo_reserva minutes, so a value of 30 on an
                                        // 18:00 session gives 17:30.
                                        classShedule.LimitDateCancel = Convert.ToDateTime(classShedule.StartDate).AddMinutes(-Convert.ToInt32(values.tiempo_maximo_reserva)).ToString();
                                        // Capicity is the full capacity, while cupo holds what is
                                        // left after bookings.
                                        classShedule.Capicity = values.cupo;
                                        // The image URL is the "path" app setting followed by the
                                        // class image, or a default image path when url_imagen is
                                        // null.
                                        classShedule.ImageUrl = System.Configuration.ConfigurationManager.AppSettings["path"].ToString() + (values.url_imagen != null ? values.url_imagen : "/images/Clases/defecto.jpg");
                                        // A tipo_clase of 1 is shown as semi personalizada; every
                                        // other value is shown as Grupal.
                                        classShedule.TypeClass = (values.tipo_clase.ToString() == "1" ? "Semi personalizada" : "Grupal");
                                        // Row and column counts of the position grid, sent as
                                        // strings.
                                        classShedule.row = values.num_FilasPosiciones.ToString();
                                        classShedule.coll = values.num_ColumnasPosiciones.ToString();

                                        // Only sessions with at least one free place are returned;
                                        // full or overbooked sessions are dropped.
                                        if(classShedule.cupo > 0)
                                        lstclasses.Add(classShedule);
                                    }

                                }
                            }
                        }
                        // Descending string order on StartDate, so the latest session comes first.
                        return lstclasses.OrderByDescending(x => x.StartDate).ToList();
                    }
                }

            }
            catch (Exception e)
            {
                // The exception is written to the error log before being rethrown to the caller.
                Errores.dLogs x = new Errores.dLogs();
                x.EscribirError(e);
                throw e;
            }

            return null;
        }
            /// <summary>
        /// Sessions of the classes that plan allows at the branch, from now until one month ahead.
        /// cdclase and idprofesional narrow the list when they are not 0; fechaActual true leaves
        /// out sessions that already started.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassApi(int cdgimnasio, int cdclase, int idprofesional, bool fechaActual, int sucursal, int? plan)
        {
            // The window runs from today through the same day next month, and both ends are
            // included by the loop in GetClassSessionsApi.
            return GetClassSessionsApi(cdgimnasio, cdclase, idprofesional, fechaActual, sucursal, true, plan, DateTime.Today, DateTime.Today.AddMonths(1));
        }

        /// <summary>
        /// As GetCalendarAllClassApi, for the sessions between dateStart and dateEnd (both days
        /// included).
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassApiBetweenDates(int cdgimnasio, int cdclase, int idprofesional, bool fechaActual, int sucursal, int? plan, DateTime dateStart, DateTime dateEnd)
        {
            return GetClassSessionsApi(cdgimnasio, cdclase, idprofesional, fechaActual, sucursal, true, plan, dateStart, dateEnd);
        }

        /// <summary>
        /// As GetCalendarAllClassApiBetweenDates, filtered on class idClase and instructor
        /// idProfesional (each only when not 0).
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassApiBetweenDates2(int cdgimnasio, int idClase, int idProfesional, bool fechaActual, int sucursal, int? plan, DateTime dateStart, DateTime dateEnd)
        {
            return GetClassSessionsApi(cdgimnasio, idClase, idProfesional, fechaActual, sucursal, true, plan, dateStart, dateEnd);
        }

        /// <summary>
        /// Sessions at the branch between dateStart and dateEnd for staff: every active class, with
        /// no plan restriction; past sessions are kept.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassEmployeeApi(int cdgimnasio, int cdclase, int idprofesional, int sucursal, DateTime dateStart, DateTime dateEnd)
        {
            // Passes fechaActual false and filtrarPlan false, so sessions that already started are
            // kept and no plan list is loaded.
            return GetClassSessionsApi(cdgimnasio, cdclase, idprofesional, false, sucursal, false, null, dateStart, dateEnd);
        }

        /// <summary>
        /// Builds the sessions of the active schedules of active classes in the gym whose weekday
        /// (Spanish name in dia) falls between desde and hasta and inside the schedule's own date
        /// range. sucursal (the schedule's sede), cdclase and idprofesional filter when not 0;
        /// with filtrarPlan only classes linked to plan in gim_planes_clase are listed (none when
        /// plan is null). Free places are capacity minus bookings; full sessions are left out, as
        /// in GetCalendarAllClassApibyclass. Ordered by start.
        /// </summary>
        private List<ClassShedule> GetClassSessionsApi(int cdgimnasio, int cdclase, int idprofesional, bool fechaActual, int sucursal, bool filtrarPlan, int? plan, DateTime desde, DateTime hasta)
        {
            try
            {
                using (var RepositorioHorariosclase = instanciaOBJCn())
                {
                    ReservasBll ConsultaDisponibilidad = new ReservasBll(cdgimnasio);

                    // Stays empty when filtrarPlan is false; the in-memory filter at the end of
                    // the query then ignores it.
                    List<int> clasesPlan = new List<int>();
                    if (filtrarPlan)
                    {
                        clasesPlan = RepositorioHorariosclase.gim_planes_clase
                            .Where(pc => pc.cdgimnasio == cdgimnasio && pc.cdplan == plan)
                            .Select(pc => pc.cdclase).ToList();
                    }

                    // The gym, state, class and sede conditions run in SQL, and a 0 for cdclase or
                    // sucursal removes that condition. The plan and instructor checks after
                    // AsEnumerable run in memory. Instructors match when the profesor column text
                    // equals idprofesional as a string, so 7 matches "7".
                    var query = RepositorioHorariosclase.gim_clases
                            .Join(RepositorioHorariosclase.gim_horarios_clase,
                            CL => CL.cdclase,
                            HC => HC.cdclase,
                            (CL, HC) => new
                            {
                                CL,
                                HC
                            })
                            .Where(h => h.CL.cdgimnasio == cdgimnasio && h.HC.cdgimnasio == cdgimnasio && h.HC.estado.ToLower() == "activo" && h.CL.estado == 1
                                && (cdclase == 0 || h.HC.cdclase == cdclase)
                                && (sucursal == 0 || h.HC.sede == sucursal))
                            .Select(h => new
                            {
                                cdhorario_clase = h.HC.cdhorario_clase,
                                cdclase = h.HC.cdclase,
                                hora_inicio = h.HC.hora.TimeOfDay,
                                hora_fin = h.HC.hora_fin.TimeOfDay,
                                dia = h.HC.dia,
                                fechaInicio = h.HC.fecha_inicio,
                                fechaFin = h.HC.fecha_fin,
                                profesor = h.HC.profesor,
                                nombre_clase = h.CL.nombre,
                                cupo = Convert.ToInt32(h.CL.cupo_maximo),
                                tiempo_maximo_reserva = h.CL.tiempo_maximo_reserva,
                                horas_anticipa_reserva = h.CL.horas_anticipa_reserva,
                                tipo_clase = h.CL.tipo_clase,
                                num_FilasPosiciones = h.CL.num_FilasPosiciones,
                                num_ColumnasPosiciones = h.CL.num_ColumnasPosiciones,
                                requierePosicion = h.CL.requierePosicion,
                                url_imagen = h.CL.url_imagen,
                            }).AsEnumerable()
                            .Where(h => (!filtrarPlan || clasesPlan.Contains(h.cdclase))
                                && (idprofesional == 0 || h.profesor == idprofesional.ToString()));

                    CultureInfo ci = new CultureInfo("es-ES");
                    var lstclasses = new List<ClassShedule>();
                    foreach (var values in query)
                    {
                        // A schedule without a start or end date cannot be expanded into days, so
                        // it is skipped.
                        if (values.fechaInicio == null || values.fechaFin == null) continue;
                        // Clamps the walk to the overlap of the requested window and the
                        // schedule's range. If the window starts today and the schedule ends 10
                        // days from now, days today through +10 are visited. When the two do not
                        // overlap, fin is before inicio and the loop does not run.
                        DateTime inicio = desde.Date > values.fechaInicio.Value.Date ? desde.Date : values.fechaInicio.Value.Date;
                        DateTime fin = hasta.Date < values.fechaFin.Value.Date ? hasta.Date : values.fechaFin.Value.Date;

                        for (DateTime fechaDia = inicio; fechaDia <= fin; fechaDia = fechaDia.AddDays(1))
                        {
                            string DiaSemana = ci.DateTimeFormat.GetDayName(fechaDia.DayOfWeek);
                            // Only days whose Spanish weekday name equals dia, ignoring case,
                            // become sessions.
                            if (DiaSemana.ToLower() != values.dia.ToLower()) continue;

                            DateTime inicioSesion = fechaDia.Date + values.hora_inicio;
                            // With fechaActual, a session that started earlier today is dropped
                            // because it is compared with the current local time; later sessions
                            // on the same day stay.
                            if (fechaActual && inicioSesion < DateTime.Now) continue;

                            // As in GetCalendarAllClassApibyclass, bookings are counted by class
                            // and start moment, not by schedule.
                            var reservasCount = ConsultaDisponibilidad.reservasDeClase(cdgimnasio, values.cdclase, Convert.ToDateTime(fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_inicio));
                            ClassShedule classShedule = new ClassShedule();
                            classShedule.cupo = values.cupo - reservasCount;
                            classShedule.ClassId = values.cdclase;
                            classShedule.SheduleId = values.cdhorario_clase;
                            classShedule.ClassName = values.nombre_clase;
                            classShedule.StartDate = fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_inicio;
                            classShedule.EndDate = fechaDia.ToString("yyyy-MM-dd") + "T" + values.hora_fin;
                            classShedule.locations = (values.requierePosicion == true ? "SI" : "NO");
                            classShedule.LimitDateMinReserve = Convert.ToDateTime(classShedule.StartDate).AddMinutes(-Convert.ToInt32(values.horas_anticipa_reserva)).ToString();
                            classShedule.LimitDateMaxReserve = classShedule.StartDate;
                            classShedule.LimitDateCancel = Convert.ToDateTime(classShedule.StartDate).AddMinutes(-Convert.ToInt32(values.tiempo_maximo_reserva)).ToString();
                            classShedule.Capicity = values.cupo;
                            classShedule.ImageUrl = System.Configuration.ConfigurationManager.AppSettings["path"].ToString() + (values.url_imagen != null ? values.url_imagen : "/images/Clases/defecto.jpg");
                            classShedule.TypeClass = (values.tipo_clase.ToString() == "1" ? "Semi personalizada" : "Grupal");
                            classShedule.row = values.num_FilasPosiciones.ToString();
                            classShedule.coll = values.num_ColumnasPosiciones.ToString();

                            // Sessions with no free places left are not returned.
                            if (classShedule.cupo > 0)
                                lstclasses.Add(classShedule);
                        }
                    }
                    // Ascending string order on StartDate, which is chronological because of the
                    // fixed date-time format.
                    return lstclasses.OrderBy(x => x.StartDate).ToList();
                }
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so callers never receive a partial list.
                Errores.dLogs x = new Errores.dLogs();
                x.EscribirError(e);
                throw e;
            }
        }
    }
}
