/*
 * Reads a gym's class schedules and returns them either as a DataTable named "HorariosClase" or as
 * a list of calendar events. The two query methods join each schedule row to its class row and
 * filter by gym and a date window. They project the start and end time of day, the weekday, the
 * class name and the date range, then convert the result with FuncionesGenerales.LINQToDataTable.
 * The calendar methods switch the thread to Spanish (Spain) culture and fetch plans from
 * GetPlanesVigentes or GetPlanesVigentes1. They can narrow the list to one class, order it by
 * class id and hand it to LlenarCalendario.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Data;
using System.Web.UI;
using System.Threading;
using System.Globalization;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {

        /// <summary>
        /// A row is kept only when the date part of its start date falls between FechaDesde and
        /// FechaHasta inclusive. Its end date is not compared. Rows come back ordered by dia.
        /// </summary>
        public DataTable consultarHorarioClasePorGimnasioYfecha(int cdgimnasio, int idclase, DateTime FechaDesde, DateTime FechaHasta)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var Horario = from hc in cn.gim_horarios_clase
                              join C in cn.gim_clases on hc.cdclase equals C.cdclase

                              where hc.cdgimnasio == cdgimnasio && hc.cdclase == idclase && ((Convert.ToDateTime(hc.fecha_inicio).Date >= FechaDesde.Date && Convert.ToDateTime(hc.fecha_inicio).Date <= FechaHasta.Date))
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
                FuncionesGenerales f = new FuncionesGenerales();

                // The query runs here, inside the using block, while the data context is still
                // open. The returned table replaces the empty one created above.
                dt = f.LINQToDataTable(Horario);
                dt.TableName = "HorariosClase";
                return dt;
            }
        }
        /// <summary>
        /// Filters by the class's branch (cdsucursal) instead of by one class. It also requires the
        /// start date to be on or after FechaDesde and the end date on or before FechaHasta, so a
        /// schedule from 1 to 20 March is dropped for a window of 1 to 15 March.
        /// </summary>
        public DataTable consultarHorarioClasePorGimnasioYfechaADMTORO(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, int idsucursal)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                Table<gim_horarios_clase> t_gim_horarios_clase = cn.gim_horarios_clase;
                Table<gim_clases> t_gim_clases = cn.gim_clases;
                var Horario =
                    from hc in t_gim_horarios_clase
                    join C in t_gim_clases on hc.cdclase equals C.cdclase
                    where hc.cdgimnasio == cdgimnasio && C.cdsucursal == idsucursal && ((Convert.ToDateTime(hc.fecha_inicio).Date >= FechaDesde.Date && Convert.ToDateTime(hc.fecha_fin).Date <= FechaHasta.Date))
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
                FuncionesGenerales f = new FuncionesGenerales();

                // Same conversion as in the method above, done before the context is disposed.
                dt = f.LINQToDataTable(Horario);
                dt.TableName = "HorariosClase";
                return dt;
            }
        }

        public List<CalendarEvents> GetCalendar(int cdgimnasio, int cdclass, bool IsClient)
        {

            var culture = new CultureInfo("es-ES", true); //true to read values from the operating system
            // Both culture settings stay on the current thread after this method returns.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
            var lista = GetPlanesVigentes(cdgimnasio);
            // A cdclass of 0 means every class. Any other value keeps only the plans of that
            // class.
            if (cdclass != 0)
            {
                lista = lista.Where(p => p.cdclase == cdclass).OrderBy(p => p.cdclase).ToList();
                return LlenarCalendario(lista, IsClient, cdgimnasio);
            }
            else
            {
                lista = lista.OrderBy(p => p.cdclase).ToList();
                return LlenarCalendario(lista, IsClient, cdgimnasio);
            }
        }

        public List<CalendarEvents> GetCalendar1(int cdgimnasio, int cdclass, bool IsClient,int mes,int year)
        {

            var culture = new CultureInfo("es-ES", true); //true to read values from the operating system
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
            // Month and year are passed straight through to GetPlanesVigentes1.
            var lista = GetPlanesVigentes1(cdgimnasio,mes,year);
            if (cdclass != 0)
            {
                // Besides the class filter, a plan is kept only if its estado equals "activo"
                // ignoring case and EstadoClase is 1.
                lista = lista.Where(p => p.cdclase == cdclass && p.estado.ToLower() == "activo" && p.EstadoClase == 1).OrderBy(p => p.cdclase).ToList();
                return LlenarCalendario(lista, IsClient, cdgimnasio);
            }
            else
            {
                lista = lista.Where(p => p.estado.ToLower() == "activo" && p.EstadoClase == 1).OrderBy(p => p.cdclase).ToList();
                return LlenarCalendario(lista, IsClient, cdgimnasio);
            }
        }
    }
}
