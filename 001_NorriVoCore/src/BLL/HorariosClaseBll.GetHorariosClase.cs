/*
 * Turns recurring class schedule rows into dated calendar events, and holds the queries that read
 * schedule rows for a gym. `llenarCalendarioReservaPeriodicaApi` takes rows, usually from one of
 * the `GetPlanesVigentes` queries. It expands each active row into one event per matching weekday
 * in the range. For each event it asks `ReservasBll` for the booking count and the booked
 * locations on that date, to fill in remaining capacity and a location marker. The other methods
 * are read-only lookups over `gim_horarios_clase` or `vw_HorariosClase`. Each opens and disposes
 * its own data context, except the overload that takes the caller's context.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using NorriVo.Core.Helpers;
using System;
using System.Data;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Expands each schedule row into events for the dates returned by `DiasAñoPeridica`. The
        /// row's Spanish day name is first mapped to a `DayOfWeek`. Only dates from today's date
        /// through `fechaHasta` become events. Events from all rows go into one list in row order.
        /// </summary>
        public List<CalendarEvents> llenarCalendarioReservaPeriodicaApi(List<vw_HorariosClase> query, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, bool SeleccionaTodas, int cdclase, int cdgimnasio, int ubicacion)
        {
            List<CalendarEvents> result = new List<CalendarEvents>();
            ReservasBll objReservas = new ReservasBll(cdgimnasio);
            ClasesBll cBLL = new ClasesBll(cdgimnasio);
            gim_clases oClase = new gim_clases();
            // `cb` holds the booking count for the current event. `cr` runs across every row and
            // date, so `IdAutoIncrement` is 0, 1, 2… over the whole result, not per row.
            int cb = 0;
            int cr = 0;
            // The class is loaded once and used for capacity and id on every event; when cdclase is
            // 0 (every class), each schedule row uses its own class.
            if (cdclase != 0) oClase = cBLL.GetClaseById(cdclase);
            foreach (vw_HorariosClase consulta in query)
            {
                // With `cdclase` 0 the class is looked up again for every row, so capacity and the
                // class id follow each row's own class.
                if (cdclase == 0) oClase = cBLL.GetClaseById(consulta.cdclase);
                List<DateTime> queryDias = new List<DateTime>();
                // `estado` must equal "Activo" exactly, case included. An inactive row, or a day
                // name not in the switch, leaves `queryDias` empty, so that row yields no events.
                if (consulta.estado.ToString() == "Activo")
                {
                    switch (consulta.dia)
                    {
                        case "Lunes":
                            queryDias = DiasAñoPeridica(DayOfWeek.Monday, fechaDesde, fechaHasta);
                            break;
                        case "Martes":
                            queryDias = DiasAñoPeridica(DayOfWeek.Tuesday, fechaDesde, fechaHasta);
                            break;
                        case "Miércoles":
                            queryDias = DiasAñoPeridica(DayOfWeek.Wednesday, fechaDesde, fechaHasta);
                            break;
                        case "Jueves":
                            queryDias = DiasAñoPeridica(DayOfWeek.Thursday, fechaDesde, fechaHasta);
                            break;
                        case "Viernes":
                            queryDias = DiasAñoPeridica(DayOfWeek.Friday, fechaDesde, fechaHasta);
                            break;
                        case "Sábado":
                            queryDias = DiasAñoPeridica(DayOfWeek.Saturday, fechaDesde, fechaHasta);
                            break;
                        case "Domingo":
                            queryDias = DiasAñoPeridica(DayOfWeek.Sunday, fechaDesde, fechaHasta);
                            break;
                        default:
                            break;
                    }
                }
                foreach (DateTime ite in queryDias)
                {

                    // The lower bound compares only the date part with today, so a slot earlier
                    // today is still included. The upper bound compares the full `ite` value with
                    // `fechaHasta`.
                    if (ite.Date >= DateTime.Now.Date && ite <= fechaHasta)
                    {

                        CalendarEvents evento = new CalendarEvents();
                        evento.title = consulta.nombreclase + " " + consulta.horainicio.ToShortTimeString() + "  " + consulta.hora_fin.ToShortTimeString();
                        var fechaInicio = Convert.ToDateTime(ite.ToShortDateString() + " " + consulta.horainicio.ToShortTimeString());
                        var fechaFin = Convert.ToDateTime(ite.ToShortDateString() + " " + consulta.hora_fin.ToShortTimeString());

                        // Builds a year-month-day string with two-digit month and day. For
                        // example, month 3 and day 7 append "-03-07", while month 11 and day 25
                        // append "-11-25".
                        string FechaCompleta = "";
                        FechaCompleta = ite.Year.ToString();
                        if (ite.Month.ToString().Length == 1)
                        {
                            FechaCompleta += "-0" + ite.Month;
                        }
                        else
                        {
                            FechaCompleta += "-" + ite.Month;
                        }
                        if (ite.Day.ToString().Length == 1)
                        {
                            FechaCompleta += "-0" + ite.Day;
                        }
                        else
                        {
                            FechaCompleta += "-" + ite.Day;
                        }
                        // A short time string of length 5, such as "14:30", is used as is. Under a
                        // culture whose short time is "H:mm", "9:05" has length 4 and gets a
                        // leading zero, giving "09:05".
                        if (consulta.horainicio.ToShortTimeString().Length == 5)
                        {
                            evento.start = FechaCompleta + " " + consulta.horainicio.ToShortTimeString();
                        }
                        else
                        {
                            evento.start = FechaCompleta + " " + "0" + consulta.horainicio.ToShortTimeString();
                        }
                        if (consulta.hora_fin.ToShortTimeString().Length == 5)
                        {
                            evento.end = FechaCompleta + " " + consulta.hora_fin.ToShortTimeString();
                        }
                        else
                        {
                            evento.end = FechaCompleta + " " + "0" + consulta.hora_fin.ToShortTimeString();
                        }

                        // `id` is the schedule row id, shared by every date produced from that
                        // row. `IdAutoIncrement` is what tells those events apart.
                        evento.id = consulta.cdhorario_clase;

                        cb = 0;
                        // Totales de reservas del detalle de horarios por fecha
                        cb = objReservas.reservasDeClase(cdgimnasio, consulta.cdclase, Convert.ToDateTime(evento.start));

                        List<int> cdubicacion = new List<int>();//Reservaciones por calendario
                        // The booking lookup uses `oClase.cdclase`, the loaded class, whereas the
                        // count above uses the row's `cdclase`.
                        cdubicacion = objReservas.RenderizarReservas(Convert.ToDateTime(evento.start), cdgimnasio, oClase.cdclase);

                        // Keeps `ubicacion` unless that location already appears among the event's
                        // bookings, in which case it is set to 0. With `ubicacion` 4, a list {2,
                        // 4} gives 0 and a list {2} gives 4.
                        evento.IdUbicacion = ubicacion;
                        foreach (var i in cdubicacion)
                        {
                            if (i == ubicacion)
                            {
                                evento.IdUbicacion = 0;
                            }
                        }
                        // Remaining places are the class maximum minus the bookings, with no
                        // clamping. A maximum of 20 with 5 bookings gives 15, and more bookings
                        // than the maximum give a negative value.
                        evento.cupo = oClase.cupo_maximo - cb;

                        evento.cdclase = oClase.cdclase;
                        evento.IdAutoIncrement = cr++;
                        result.Add(evento);


                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Active rows for the gym; `estado` is lowercased, so any capitalisation of "activo"
        /// matches.
        /// </summary>
        public List<vw_HorariosClase> GetPlanesVigentes(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.vw_HorariosClase.Where(horariosClase => horariosClase.cdgimnasio == cdgimnasio && horariosClase.estado.ToLower() == "activo").ToList();
            }
        }

        /// <summary>
        /// Adds a filter keeping rows whose `fecha_fin` is on or after today's date at midnight.
        /// `mes` and `year` take no part in the filter.
        /// </summary>
        public List<vw_HorariosClase> GetPlanesVigentes1(int cdgimnasio, int mes, int year)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.vw_HorariosClase.Where(horariosClase => horariosClase.cdgimnasio == cdgimnasio && horariosClase.estado.ToLower() == "activo" && Convert.ToDateTime(horariosClase.fecha_fin) >= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)).ToList();
            }
        }

        /// <summary>
        /// Same filters as `GetPlanesVigentes1`, narrowed to the branch `intsucursal`.
        /// </summary>
        public List<vw_HorariosClase> GetPlanesVigentes2(int cdgimnasio, int mes, int year, int intsucursal)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.vw_HorariosClase.Where(horariosClase => horariosClase.cdgimnasio == cdgimnasio && horariosClase.estado.ToLower() == "activo" && horariosClase.cdsucursal == intsucursal && Convert.ToDateTime(horariosClase.fecha_fin) >= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)).ToList();
            }
        }

        /// <summary>
        /// Runs on the caller's context and leaves it open, so the read happens in the caller's
        /// unit of work. `getIdConsecutivo` relies on this.
        /// </summary>
        public List<gim_horarios_clase> GetHorariosClase(int cdclase, int cdgimnasio, AbstractEntityDataContext db)
        {
            return db.gim_horarios_clase.Where(horariosClase => horariosClase.cdclase == cdclase && horariosClase.cdgimnasio == cdgimnasio).ToList();
        }

        /// <summary>
        /// `ToList` runs the query before the context is disposed at the end of the using block.
        /// </summary>
        public List<gim_horarios_clase> GetHorariosClase(int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_horarios_clase.Where(horariosClase => horariosClase.cdclase == cdclase && horariosClase.cdgimnasio == cdgimnasio).ToList();
            }
        }

        public List<gim_horarios_clase> GetHorariosClase2(int cdHorario_clase, int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_horarios_clase.Where(horariosClase => horariosClase.cdclase == cdclase && horariosClase.cdgimnasio == cdgimnasio && horariosClase.cdhorario_clase == cdHorario_clase).ToList();
            }
        }

        /// <summary>
        /// Groups by the day name, so each day appears once. Ordering is by the day-name string,
        /// not by weekday order.
        /// </summary>
        public List<string> GetHorariosClasediasemana(int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<string> query2 = new List<string>();
                var query = from horariosClase in db.gim_horarios_clase where horariosClase.cdclase == cdclase && horariosClase.cdgimnasio == cdgimnasio group horariosClase by horariosClase.dia into g orderby g.Key select g;
                foreach (var consulta in query)
                {
                    query2.Add(consulta.Key);
                }
                return query2;
            }
        }

        /// <summary>
        /// Returns null when no row has that id.
        /// </summary>
        public gim_horarios_clase GetById(int cdhorario_clase)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == cdhorario_clase);
            }
        }

        /// <summary>
        /// With no ordering, which row is returned is left to the data source when a class has
        /// several schedule rows.
        /// </summary>
        public gim_horarios_clase GetByIdClase(int cd_clase)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_horarios_clase.FirstOrDefault(p => p.cdclase == cd_clase);
            }
        }
        
        /// <summary>
        /// Requires an exact match on class, start time, end time and day name; the gym is not part
        /// of the filter.
        /// </summary>
        public gim_horarios_clase GetByHoraIniFin(DateTime horaini, DateTime horafin, int clase, string dia)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_horarios_clase.FirstOrDefault(p => p.cdclase == clase && p.hora == horaini && p.hora_fin == horafin && p.dia == dia);
            }
        }

        /// <summary>
        /// Next id is the highest `cdhorario_clase` among this class and gym's rows plus one, or 1
        /// when there are none. Ids 3 and 7 give 8. The value is unique only within that class and
        /// gym.
        /// </summary>
        private int getIdConsecutivo(int IdClase, int cdgimnasio, AbstractEntityDataContext db)
        {
            List<gim_horarios_clase> result = new List<gim_horarios_clase>();
            result = GetHorariosClase(IdClase, cdgimnasio, db);
            int cdNuevo = 1;
            if (result != null && result.Count > 0)
            {
                cdNuevo = result.Max(p => p.cdhorario_clase) + 1;
            }
            return cdNuevo;
        }
    }

}
