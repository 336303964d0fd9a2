/*
 * Turns every LowerHipKineticRisk row into an id/value pair for lists that take untyped items.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LowerHipKineticRiskBll
    {
        public List<object> getDynamic()
        {
            using (var contex = new AbstractEntityDataContext())
            {
                var t = (from r in contex.LowerHipKineticRisk
                         select new eGenericEntity
                         {
                             id = r.LowerHipKineticRiskID,
                             value = r.Name
                         }).ToList();
                // List<T> is invariant, so the eGenericEntity list is cast element by element to
                // fit the List<object> return type.
                return t.Cast<object>().ToList();
            }
        }
    }
}
