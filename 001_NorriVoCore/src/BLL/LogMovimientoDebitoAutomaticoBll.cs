/*
 * Reads and writes automatic-debit movement log rows, opening a new data context for each call.
 * Both Get overloads filter by cdgimnasio and return rows ordered by FechaCreacion ascending.
 * Insert saves one row at once.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;


namespace NorriVo.Core.BLL
{
    public class LogMovimientoDebitoAutomaticoBll
    {
        public List<LogMovimientoDebitoAutomatico> Get(int cdgimnasio)
        {
            using (AbstractEntityDataContext entidad = new AbstractEntityDataContext())
            {
                // ToList runs the query before the context is disposed, so the returned list is
                // fully loaded. An unmatched cdgimnasio gives an empty list.
                var logs = entidad.LogMovimientoDebitoAutomatico.Where(log => log.cdgimnasio == cdgimnasio).OrderBy(log => log.FechaCreacion).ToList();
                return logs;
            }
        }
        public List<LogMovimientoDebitoAutomatico> Get(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext entidad = new AbstractEntityDataContext())
            {
                var logs = entidad.LogMovimientoDebitoAutomatico.Where(log => log.cdgimnasio == cdgimnasio && log.IdentificacionCliente == identificacion).OrderBy(log => log.FechaCreacion).ToList();
                return logs;
            }
        }
        public void Insert(LogMovimientoDebitoAutomatico log)
        {
            using (AbstractEntityDataContext entidad = new AbstractEntityDataContext())
            {
                entidad.LogMovimientoDebitoAutomatico.InsertOnSubmit(log);
                // Sends the insert immediately. A database error reaches the caller as an
                // exception.
                entidad.SubmitChanges();
            }
        }
    }
}
