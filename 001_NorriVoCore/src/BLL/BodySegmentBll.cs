/*
 * Lists every BodySegment row as an eGenericEntity pair, with BodySegmentID as id and Name as
 * value, boxed as objects and read through a default data context.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class BodySegmentBll
    {
        // Metodo para obtener Listado de Segmentos//
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var lstData = (from t in dc.BodySegment select new NorriVo.Core.Entidades.eGenericEntity() { id = t.BodySegmentID, value = t.Name }).ToList<object>();
                return lstData;
            }
        }
    }
}
