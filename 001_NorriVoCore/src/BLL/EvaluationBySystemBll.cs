/*
 * Loads every EvaluationBySystem record and returns it as an id/name pair, typed as object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class EvaluationBySystemBll
    {
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dta = new AbstractEntityDataContext())
            {
                // ToList runs the query here, inside the using block, so the returned list is
                // filled before the data context is disposed.
                var list = (dta.EvaluationBySystem.Select(e => new eGenericEntity { id = e.EvaluationBySystemID, value = e.Name })).ToList<object>();

                return list;
            }

        }
    }
}
