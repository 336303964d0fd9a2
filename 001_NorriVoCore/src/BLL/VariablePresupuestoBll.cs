/*
 * Reads the budget-variable master table, either whole or limited to rows flagged for the
 * consolidated report. Each list is materialized before the context is disposed.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class VariablePresupuestoBll
    {
        public List<DAL.tblMaestroVariablePresupuesto> getVariables()
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.tblMaestroVariablePresupuesto.Select(Ve => Ve).ToList<DAL.tblMaestroVariablePresupuesto>();
            }
        }

        public List<DAL.tblMaestroVariablePresupuesto> getVariablesInforme()
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.tblMaestroVariablePresupuesto.Where(Ve => Ve.bitIsInformeConsolidado == true).ToList();
            }
        }
    }
}
