using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Administration fee of a plan purchase, for the payment pages.
    /// </summary>
    public class AdministrationHelpers
    {
        /// <summary>
        /// The additional charge (gim_cobros_adicionales.nro_cobro) of the administration fee the
        /// client owes now with this plan, or 0 when none is owed now (the callers then fall back on
        /// the plan's own administration setting). Only a plan that carries an administration fee
        /// (pla_bitAdministration with a pla_intAdministracion) can give one. Whether the client owes
        /// it now is decided by spAdministration through AdministrationBll.GetAdministrationCashing
        /// (action "GetAdministrationCashing"), from the start date of the client's first plan in the
        /// gym (today for a client without plans); the charge is the first column of its first row.
        /// </summary>
        public int GetAdministrationCashing(int planId, string clientId, int gymId)
        {
            gim_planes plan = new PlanesBll().GetPlanByIdPlan(planId, gymId);
            if (plan == null || !(plan.pla_bitAdministration ?? false) || (plan.pla_intAdministracion ?? 0) <= 0)
                return 0;

            DateTime dateFirstPlan = DateTime.Today;
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(gymId))
            {
                DateTime? first = db.gim_planes_usuario
                    .Where(p => p.cdgimnasio == gymId && p.plusu_identifi_cliente == clientId && p.plusu_est_anulada != true)
                    .Min(p => p.plusu_fecha_inicio);
                if (first.HasValue)
                    dateFirstPlan = first.Value;
            }

            using (DataSet ds = new AdministrationBll().GetAdministrationCashing("GetAdministrationCashing", dateFirstPlan, clientId, gymId))
            {
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0][0] == DBNull.Value)
                    return 0;
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
        }
    }
}
