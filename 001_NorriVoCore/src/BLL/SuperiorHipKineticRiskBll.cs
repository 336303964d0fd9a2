/*
 * Reads every SuperiorHipKineticRisk row, with no gym filter, and returns each as an
 * eGenericEntity id/name pair typed as object, like SomatotipoBll.getDynamic.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class SuperiorHipKineticRiskBll
    {
        public List<object> getDynamic()
        {
            using (var contex = new AbstractEntityDataContext())
            {
                var t = (from r in contex.SuperiorHipKineticRisk
                         select new eGenericEntity
                         {
                             id = r.SuperiorHipKineticRiskID,
                             value = r.Name
                         }).ToList();
                // ToList above runs the query before the context is disposed; the cast only
                // retypes the loaded list.
                return t.Cast<object>().ToList();
            }
        }
    }
}
