/*
 * Reads every row of tblRutinaTipoEjercicio through a new data context and returns them as a list,
 * with no filtering or ordering.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;


namespace NorriVo.Core.BLL
{
    public class RutinaTipoEjercicioBll
    {

        public List<tblRutinaTipoEjercicio> ConsultarTipos()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var query = from t in dc.tblRutinaTipoEjercicio
                            select t;
                return query.ToList();
            }
        }
    }
}
