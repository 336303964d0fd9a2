using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Reads the days of the week (and holidays) on which a plan is not in force
    /// (tblDiasSinVigenciaPlan, one row per plan and gym).
    /// </summary>
    public class tblDiasSinVigenciaPlanBLL
    {
        /// <summary>
        /// Returns the row of days without validity of plan idPlan in gym cdgimnasio, or null when
        /// the plan has none.
        /// </summary>
        public static tblDiasSinVigenciaPlan obtenerByIdPlan(int cdgimnasio, int idPlan)
        {
            using (AbstractEntityDataContext db = (cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(cdgimnasio))
            {
                return db.tblDiasSinVigenciaPlan.FirstOrDefault(d => d.cdgimnasio == cdgimnasio && d.intFkIdPlan == idPlan);
            }
        }
    }
}
