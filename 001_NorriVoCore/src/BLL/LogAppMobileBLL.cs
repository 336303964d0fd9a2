/*
 * Reads the mobile app's log (LogAppMobile) for reports: a count per client and day over a range,
 * and the raw entries of one client on one day. Both use half-open ranges, from midnight of the
 * first day up to midnight after the last, so every time of the last day is included.
 * instanciaOBJCn chooses the connection: the gym's own when the object was built with a gym code,
 * the default one for 0.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LogAppMobileBLL
    {
        /// <summary>
        /// Only picks the connection; the queries filter by their cdgimnasio argument.
        /// </summary>
        private int _cdgimnasio = 0;
        public LogAppMobileBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public LogAppMobileBLL()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// App mobile log entries of the gym between two dates (whole days), grouped by client and day.
        /// An empty client identification takes every client.
        /// </summary>
        public List<eLogAppMobile> selectDataReport(int cdgimnasio, DateTime startDate, DateTime endDate, string clientIdentify)
        {
            DateTime desde = startDate.Date;
            // Adding a day and comparing with < keeps the whole last day: an endDate of the 10th
            // at 15:00 gives an upper bound of the midnight that starts the 11th.
            DateTime hasta = endDate.Date.AddDays(1);
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var consulta = from l in db.LogAppMobile
                               where l.cdgimnasio == cdgimnasio && l.dtmFecha >= desde && l.dtmFecha < hasta
                               select l;
                if (!string.IsNullOrEmpty(clientIdentify))
                    consulta = consulta.Where(l => l.strIdentificacion == clientIdentify);
                // Only identification and time are loaded; grouping and names are done in memory.
                // Entries without a date cannot reach this point, since the range comparison
                // excludes them.
                var logs = consulta.Select(l => new { l.strIdentificacion, l.dtmFecha }).ToList();

                var ids = logs.Select(l => l.strIdentificacion).Distinct().ToList();
                // One query fetches the names of every identification seen. Grouping keeps the
                // first of duplicate client rows, and null name parts become "" before Trim.
                var nombres = (from c in db.gim_clientes
                               where c.cdgimnasio == cdgimnasio && ids.Contains(c.cli_identifi)
                               select new { c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido })
                               .ToList()
                               .GroupBy(c => c.cli_identifi)
                               .ToDictionary(g => g.Key, g => ((g.First().cli_nombres ?? "") + " " + (g.First().cli_primer_apellido ?? "") + " " + (g.First().cli_segundo_apellido ?? "")).Trim());

                // Rows are ordered by day and then by identification; a log whose identification
                // has no client gets an empty name.
                return logs.GroupBy(l => new { l.strIdentificacion, Fecha = l.dtmFecha.Value.Date })
                           .OrderBy(g => g.Key.Fecha).ThenBy(g => g.Key.strIdentificacion)
                           .Select(g => new eLogAppMobile
                           {
                               strIdentificacion = g.Key.strIdentificacion,
                               strNombreCliente = (g.Key.strIdentificacion != null && nombres.ContainsKey(g.Key.strIdentificacion)) ? nombres[g.Key.strIdentificacion] : string.Empty,
                               dtmFecha = g.Key.Fecha.ToString("yyyy-MM-dd"),
                               intCantidad = g.Count()
                           }).ToList();
            }
        }

        /// <summary>
        /// The app mobile log entries of one client of the gym on one day.
        /// </summary>
        public List<LogAppMobile> selectLogsByGym(int cdgimnasio, string clientId, DateTime fecha)
        {
            DateTime desde = fecha.Date;
            DateTime hasta = desde.AddDays(1);
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return (from l in db.LogAppMobile
                        where l.cdgimnasio == cdgimnasio && l.strIdentificacion == clientId
                        && l.dtmFecha >= desde && l.dtmFecha < hasta
                        orderby l.dtmFecha
                        select l).ToList();
            }
        }
    }
}
