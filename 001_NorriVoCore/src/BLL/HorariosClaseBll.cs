/*
 * Builds gym class calendar events and runs simple queries over class schedule tables. The two
 * main methods call the stored procedure spGetReservas, load its rows into a DataTable, and keep
 * only the rows whose booking window contains the current moment. The window runs from the class
 * start minus a number of minutes up to the start itself. For each kept row they work out the free
 * places by subtracting matching reservations fetched through ReservasBll. The branch, client and
 * month wrappers filter or parameterise those lists. Every query gets a fresh data context from
 * instanciaOBJCn, which uses the gym id chosen at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Gym id that only decides how the data context is built: 0 uses the parameterless
        /// context, any other value is passed to the context constructor. The query methods still
        /// filter by their own cdgimnasio argument, not by this field.
        /// </summary>
        private int _cdgimnasio = 0;
        
        /// <summary>
        /// Pass a gym id to get a context built for that gym; the parameterless constructor below
        /// falls back to 0 and the default context.
        /// </summary>
        public HorariosClaseBll(int cdgimnasio){this._cdgimnasio = cdgimnasio;}
        public HorariosClaseBll(){this._cdgimnasio = 0;}

            /// <summary>
            /// Returns a new context on each call, and every caller disposes it with a using block.
            /// Results must therefore be materialised, for example with ToList, before the block
            /// ends.
            /// </summary>
            private AbstractEntityDataContext instanciaOBJCn()
             {
            if (_cdgimnasio == 0)
                {return new AbstractEntityDataContext();}
                 else
                { return new AbstractEntityDataContext(_cdgimnasio); }

        }
           /// <summary>
           /// Always queries the current month and year taken from the clock, so the stored
           /// procedure only returns schedule rows for this month.
           /// </summary>
           public List<CalendarEvents> GetCalendarAllClassReserveDifferenceFromSP(int cdgimnasio, int cdclase, int idprofesional, bool fechaActual)
           {
               try
               { using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
                   {
                       var consulta = new DataTable();
                       // The context is used only to supply its connection string; the stored
                       // procedure runs on a separate SqlConnection that is opened and disposed
                       // here.
                       using (SqlConnection conn = new SqlConnection(objCn.Connection.ConnectionString.ToString()))
                       {
                           conn.Open();
                           using (SqlCommand cmd = conn.CreateCommand())
                           {
                               cmd.CommandText = "spGetReservas";
                               cmd.CommandType = CommandType.StoredProcedure;
                               SqlParameter parametro;
                               parametro = cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                               parametro.SqlDbType = SqlDbType.Int;
                               parametro = cmd.Parameters.AddWithValue("@cdclase", cdclase);
                               parametro.SqlDbType = SqlDbType.Int;
                               parametro = cmd.Parameters.AddWithValue("@idprofesional", idprofesional);
                               parametro.SqlDbType = SqlDbType.Int;
                               // Month and year come from DateTime.Now rather than from
                               // parameters, which is what separates this method from
                               // GetCalendarAllClassReserveDifferenceFromSPMonthDate.
                               parametro = cmd.Parameters.AddWithValue("@mes", DateTime.Now.Month);
                               parametro.SqlDbType = SqlDbType.Int;
                               parametro = cmd.Parameters.AddWithValue("@ano", DateTime.Now.Year);
                               parametro.SqlDbType = SqlDbType.Int;


                               var reader = cmd.ExecuteReader();
                               // The whole result set is loaded into memory before the loop reads
                               // columns by position. Any change to the procedure's column order
                               // would shift every row[n] index used below.
                               consulta.Load(reader);
                               // Reservations are counted only when they fall between now and two
                               // years from today. Since a kept class starts at or after now, no
                               // reservation that matches a kept class is lost by this filter.
                               DateTime fechalimiteSuperior = DateTime.Today.AddYears(2);
                               List<CalendarEvents> listEvent = new List<CalendarEvents>();
                               ReservasBll objBll;
                               objBll = new ReservasBll();
                               List<gim_reservas> Listado;
                               // All the gym's class reservations are fetched once and then
                               // filtered in memory, instead of being queried again for each row.
                               Listado = objBll.GetAllreservasDeClase(cdgimnasio);
                               List<gim_reservas> listadoReservaWhere = Listado.Where(n => n.fecha_clase <= fechalimiteSuperior && n.fecha_clase >= DateTime.Now).ToList();
                               foreach (DataRow row in consulta.Rows)
                               {

                                   // Class start is the date in column 1 plus the time of day in
                                   // column 4; for example, date D with 18:00 in column 4 gives D
                                   // at 18:00. The same sum is taken twice so that fechaLimite can
                                   // be shifted on its own.
                                   DateTime fechaIni = Convert.ToDateTime(row[1]) + Convert.ToDateTime(row[4]).TimeOfDay;
                                   DateTime fechaLimite = Convert.ToDateTime(row[1]) + Convert.ToDateTime(row[4]).TimeOfDay;
                                   // Column 20 holds the minutes before the start at which booking
                                   // opens; with 60 minutes and an 18:00 start, fechaLimite
                                   // becomes D at 17:00.
                                   TimeSpan ts = TimeSpan.FromMinutes(Convert.ToInt32(row[20]));
                                   fechaLimite = fechaLimite - ts;

                                   // Both ends are inclusive, so with the values above a row is
                                   // kept only if the current time is between 17:00 and 18:00 on
                                   // D. Past classes, and classes whose window has not opened yet,
                                   // produce no event.
                                   if (fechaLimite <= DateTime.Now && DateTime.Now <= fechaIni)
                                   {
                                       CalendarEvents ce = new CalendarEvents();
                                       ce.title = row[12].ToString();
                                       // The start text is the date as yyyy-MM-dd, then "T", then
                                       // the TimeSpan text, for example "…T18:00:00".
                                       // GetCalendarAllClassReserveCliente rebuilds this exact
                                       // text to match reservations, so both must keep the same
                                       // format.
                                       ce.start = Convert.ToDateTime(row[1]).ToString("yyyy-MM-dd") + "T" + Convert.ToDateTime(row[4]).TimeOfDay;
                                       ce.end = Convert.ToDateTime(row[1]).ToString("yyyy-MM-dd") + "T" + Convert.ToDateTime(row[5]).TimeOfDay;
                                       TimeSpan hora = Convert.ToDateTime(row[4]).TimeOfDay;
                                       DateTime fech = Convert.ToDateTime(row[1]) + hora;

                                       // Free places equal the capacity in column 18 minus the
                                       // reservations whose class date and time exactly equals the
                                       // start and whose class id matches column 3. For example, a
                                       // capacity of 20 with 3 matching reservations gives a cupo
                                       // of 17.
                                       ce.cupo = Convert.ToInt32(row[18]) - listadoReservaWhere.Where(n => n.fecha_clase == fech
                                           && n.cdclase == Convert.ToInt32(row[3])).Count();
                                       ce.cdhorario_clase = Convert.ToInt32(row[2]);
                                       ce.cdclase = Convert.ToInt32(row[3]);
                                       ce.profesorP = row[11].ToString();
                                       ce.cantEst1 = Convert.ToInt32(row[10]);
                                       listEvent.Add(ce);



                                   }

                               }

                               return listEvent;
                           }
                       }
                   }
               }
               catch (Exception ex)
               {
                   // Any failure, whether in the connection, in the procedure or in a column
                   // conversion, is written to the error log and then rethrown to the caller.
                   Errores.dLogs log=new Errores.dLogs();
                   log.EscribirError(ex);
                   throw ex;
               }

           }

        /// <summary>
        /// Same process as GetCalendarAllClassReserveDifferenceFromSP, except that the month and
        /// year sent to spGetReservas come from the arguments. The open-window check below still
        /// compares against DateTime.Now, so an event is kept only if its booking window contains
        /// the current moment.
        /// </summary>
        public List<CalendarEvents> GetCalendarAllClassReserveDifferenceFromSPMonthDate(int cdgimnasio, int cdclase, int idprofesional,int mes, int year)
        {
            try
            {
                using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
                {
                    var consulta = new DataTable();
                    using (SqlConnection conn = new SqlConnection(objCn.Connection.ConnectionString.ToString()))
                    {
                        conn.Open();
                        using (SqlCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "spGetReservas";
                            cmd.CommandType = CommandType.StoredProcedure;
                            SqlParameter parametro;
                            parametro = cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            parametro.SqlDbType = SqlDbType.Int;
                            parametro = cmd.Parameters.AddWithValue("@cdclase", cdclase);
                            parametro.SqlDbType = SqlDbType.Int;
                            parametro = cmd.Parameters.AddWithValue("@idprofesional", idprofesional);
                            parametro.SqlDbType = SqlDbType.Int;
                            parametro = cmd.Parameters.AddWithValue("@mes", mes);
                            parametro.SqlDbType = SqlDbType.Int;
                            parametro = cmd.Parameters.AddWithValue("@ano", year);
                            parametro.SqlDbType = SqlDbType.Int;


                            var reader = cmd.ExecuteReader();
                            consulta.Load(reader);
                            // Reservations are again limited to the period from now to two years
                            // from today, counted from the clock and not from the requested month.
                            DateTime fechalimiteSuperior = DateTime.Today.AddYears(2);
                            List<CalendarEvents> listEvent = new List<CalendarEvents>();
                            ReservasBll objBll;
                            objBll = new ReservasBll();
                            List<gim_reservas> Listado;
                            Listado = objBll.GetAllreservasDeClase(cdgimnasio);
                            List<gim_reservas> listadoReservaWhere = Listado.Where(n => n.fecha_clase <= fechalimiteSuperior && n.fecha_clase >= DateTime.Now).ToList();
                            foreach (DataRow row in consulta.Rows)
                            {

                                DateTime fechaIni = Convert.ToDateTime(row[1]) + Convert.ToDateTime(row[4]).TimeOfDay;
                                DateTime fechaLimite = Convert.ToDateTime(row[1]) + Convert.ToDateTime(row[4]).TimeOfDay;
                                TimeSpan ts = TimeSpan.FromMinutes(Convert.ToInt32(row[20]));
                                fechaLimite = fechaLimite - ts;

                                if (fechaLimite <= DateTime.Now && DateTime.Now <= fechaIni)
                                {
                                    CalendarEvents ce = new CalendarEvents();
                                    ce.title = row[12].ToString();
                                    ce.start = Convert.ToDateTime(row[1]).ToString("yyyy-MM-dd") + "T" + Convert.ToDateTime(row[4]).TimeOfDay;
                                    ce.end = Convert.ToDateTime(row[1]).ToString("yyyy-MM-dd") + "T" + Convert.ToDateTime(row[5]).TimeOfDay;
                                    TimeSpan hora = Convert.ToDateTime(row[4]).TimeOfDay;
                                    DateTime fech = Convert.ToDateTime(row[1]) + hora;

                                    // Free places are the capacity minus the reservations at the
                                    // same exact start time and for the same class, computed as in
                                    // the current-month method.
                                    ce.cupo = Convert.ToInt32(row[18]) - listadoReservaWhere.Where(n => n.fecha_clase == fech
                                        && n.cdclase == Convert.ToInt32(row[3])).Count();
                                    ce.cdhorario_clase = Convert.ToInt32(row[2]);
                                    ce.cdclase = Convert.ToInt32(row[3]);
                                    ce.profesorP = row[11].ToString();
                                    ce.cantEst1 = Convert.ToInt32(row[10]);
                                    listEvent.Add(ce);



                                }

                            }

                            return listEvent;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and then rethrown, as in the current-month method.
                Errores.dLogs log = new Errores.dLogs();
                log.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when FestivosBLL finds a holiday record for that date and gym, and false
        /// when the lookup returns null.
        /// </summary>
        public bool validarDiaFestivo(DateTime fecha,int cdgimnasio)
        {
            FestivosBLL objNegocio= new FestivosBLL(cdgimnasio);
            gim_festivos res= objNegocio.getFestivobyDate(fecha, cdgimnasio);
            if(res!=null)
            {
                return true;
            }
            else
            return false;
        }
        
        /// <summary>
        /// Reads schedule rows from the vw_HorariosClase view for one class; ToList runs the query
        /// before the context is disposed.
        /// </summary>
        public List<vw_HorariosClase> GetListaHorariosClase(int clasId)
             {
                 using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
                  {
                          return objCn.vw_HorariosClase.Where(p => p.cdclase == clasId).ToList();
                  }
                 
                 
             }

       /// <summary>
       /// Returns only the gym's schedules flagged with hor_modificado equal to 1, ordered by class
       /// id.
       /// </summary>
       public List<NorriVo.Core.DAL.gim_horarios_clase> ListadoHorarioClasesModificadas(int cdgimnasio)
            {
                using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
                {
                    return objCn.gim_horarios_clase.Where(p => p.hor_modificado == 1 && p.cdgimnasio == cdgimnasio).OrderBy(p=>p.cdclase).ToList();
                }


            }

       /// <summary>
       /// Returns all schedules of the gym ordered by their dia value.
       /// </summary>
       public List<NorriVo.Core.DAL.gim_horarios_clase> ListadoHorarioClasePorGimnasio(int cdgimnasio)
       {
           using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
           {
               return objCn.gim_horarios_clase.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.dia).ToList();
           }


       }

       /// <summary>
       /// Same as ListadoHorarioClasePorGimnasio, narrowed to one class and still ordered by dia.
       /// </summary>
       public List<NorriVo.Core.DAL.gim_horarios_clase> ListadoHorarioClasePorGimnasioyClas(int cdgimnasio,int cdclase)
       {
           using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
           {
               return objCn.gim_horarios_clase.Where(p => p.cdgimnasio == cdgimnasio && p.cdclase==cdclase).OrderBy(p => p.dia).ToList();
           }


       }
       public DataTable consultarHorarioClasePorGimnasio(int cdgimnasio)
       {
           using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
           {
              
               // The inner join with gim_clases adds the class name, so a schedule whose cdclase
               // has no class row is left out. Start and end are reduced to their time of day,
               // while the start and end dates are kept whole.
               var result = from hc in objCn.gim_horarios_clase
                               join C in objCn.gim_clases on hc.cdclase equals C.cdclase
                               where hc.cdgimnasio == cdgimnasio
                               orderby hc.dia
                               select new
                               {
                                   hc.cdhorario_clase,
                                   hc.cdclase,
                                   Hora_inicio = hc.hora.TimeOfDay,
                                   Hora_fin = hc.hora_fin.TimeOfDay,
                                   hc.dia,
                                   Clase = C.nombre,
                                   fechaIni = hc.fecha_inicio,
                                   fechaFin = hc.fecha_fin
                                   
                               };


               DataTable dt = new DataTable();
               FuncionesGenerales objFun = new FuncionesGenerales();
               // The anonymous rows are turned into a DataTable by FuncionesGenerales, and the
               // query runs during that conversion while the context is still open. The table is
               // then named HorariosClase.
               dt = objFun.LINQToDataTable(result);
               dt.TableName = "HorariosClase";
              
               return dt;

           }


       }

           
            /// <summary>
        /// Keeps the events whose schedule (cdhorario_clase) belongs to the branch (sede); a
        /// branch of 0 keeps them all.
        /// </summary>
        private List<CalendarEvents> filtrarEventosPorSucursal(List<CalendarEvents> eventos, int cdgimnasio, int sucursal)
        {
            // An empty list is returned as it is, which avoids a database round trip; in both
            // early exits the caller gets the same list instance back.
            if (sucursal == 0 || eventos.Count == 0)
                return eventos;
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {
                // Loads the schedule ids of the gym that belong to the branch, then keeps the
                // events whose cdhorario_clase is in that set; with no match the result is an
                // empty list.
                List<int> horariosSucursal = objCn.gim_horarios_clase
                    .Where(h => h.cdgimnasio == cdgimnasio && h.sede == sucursal)
                    .Select(h => h.cdhorario_clase).ToList();
                return eventos.Where(e => horariosSucursal.Contains(e.cdhorario_clase)).ToList();
            }
        }

        /// <summary>
        /// The open-booking events of GetCalendarAllClassReserveDifferenceFromSP, limited to the
        /// classes scheduled in the branch.
        /// </summary>
        public List<CalendarEvents> GetCalendarAllClassReserveDifferenceBySucursal(int cdgimnasio, int sucursal, int cdclase, int idprofesional, bool fechaActual)
        {
            // Arguments other than the branch are passed unchanged to the current-month
            // open-window query, and the branch filter is applied afterwards in memory.
            return filtrarEventosPorSucursal(GetCalendarAllClassReserveDifferenceFromSP(cdgimnasio, cdclase, idprofesional, fechaActual), cdgimnasio, sucursal);
        }

        /// <summary>
        /// The events of GetCalendarAllClassReserveDifferenceBySucursal on which the client cc has
        /// a reservation (same schedule and class date and time).
        /// </summary>
        public List<CalendarEvents> GetCalendarAllClassReserveCliente(int cdgimnasio, int sucursal, int cdclase, int idprofesional, bool fechaActual, string cc)
        {
            // Starts from the branch-filtered open events; if that list is empty, the result is
            // empty whatever the client's reservations are.
            List<CalendarEvents> eventos = GetCalendarAllClassReserveDifferenceBySucursal(cdgimnasio, sucursal, cdclase, idprofesional, fechaActual);
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {
                // Client reservations from today onward are read for the gym, and identification
                // numbers are compared after trimming so surrounding spaces on either side do not
                // block a match.
                var reservasCliente = objCn.gim_reservas
                    .Where(r => r.cdgimnasio == cdgimnasio && r.IdentificacionCliente.Trim() == cc.Trim() && r.fecha_clase >= DateTime.Today)
                    .Select(r => new { r.cdhorario_clase, r.fecha_clase }).ToList();
                // An event is kept when the client holds a reservation on the same schedule whose
                // date and time, formatted as yyyy-MM-dd then "T" then the time of day, equals the
                // event's start text built in the calendar methods.
                return eventos.Where(e => reservasCliente.Any(r => r.cdhorario_clase == e.cdhorario_clase
                    && r.fecha_clase.ToString("yyyy-MM-dd") + "T" + r.fecha_clase.TimeOfDay == e.start)).ToList();
            }
        }

        /// <summary>
        /// Events of the selected month of the current year for the class and professional.
        /// </summary>
        public List<CalendarEvents> GetCalendarMesSeleccionado(int cdgimnasio, int cdclase, int idprofesional, int mes)
        {
            // The year is taken from the clock, so asking for a month always refers to the current
            // year.
            return GetCalendarAllClassReserveDifferenceFromSPMonthDate(cdgimnasio, cdclase, idprofesional, mes, DateTime.Now.Year);
        }

        /// <summary>
        /// Events of the selected month and year for the class and professional, limited to the
        /// branch.
        /// </summary>
        public List<CalendarEvents> GetCalendarMesSeleccionado5(int cdgimnasio, int sucursal, int cdclase, int idprofesional, int mes, int year)
        {
            // Month and year are both supplied here, and the result is then narrowed to the branch
            // in the same way as GetCalendarAllClassReserveDifferenceBySucursal.
            return filtrarEventosPorSucursal(GetCalendarAllClassReserveDifferenceFromSPMonthDate(cdgimnasio, cdclase, idprofesional, mes, year), cdgimnasio, sucursal);
        }
}


}
