/*
 * Reads, inserts and deletes BeneficioPlan rows, which link a benefit to a plan within a gym. Each
 * method uses its own data context and submits its changes before returning.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class PlanBenefitsBll
    {
        public BeneficioPlan GetBranchBenefit(int gymId, int branchId, int benefitId)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                BeneficioPlan objBeneficioPlan = new BeneficioPlan();

                // branchId is compared against IdPlan. The result is the first matching row, or
                // null when none matches.
                objBeneficioPlan =  objContext.BeneficioPlan.FirstOrDefault(bp => bp.cdgimnasio == gymId && bp.IdPlan == branchId && bp.IdBeneficio == benefitId);

                 return objBeneficioPlan != null ? objBeneficioPlan : null;
            }

         }

        public Boolean Insert(BeneficioPlan objBenPlan)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // The row is inserted exactly as given; the method returns true or throws.
                objContext.BeneficioPlan.InsertOnSubmit(objBenPlan);

                objContext.SubmitChanges();
                return true;
            }

        }

        public void Delete(int gymId, int planId)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                List<BeneficioPlan> lstBeneficioP = new List<BeneficioPlan>();

                // Selects every benefit link of the plan in the gym; when there are no matching
                // rows, nothing is deleted.
                lstBeneficioP = objContext.BeneficioPlan.Where(bp => bp.cdgimnasio == gymId && bp.IdPlan == planId).ToList();

                if (lstBeneficioP != null && lstBeneficioP.Count > 0)
                {
                    foreach (BeneficioPlan be in lstBeneficioP)
                    {
                        objContext.BeneficioPlan.DeleteOnSubmit(be);
                        // SubmitChanges runs once per row, so each deletion is committed on its
                        // own; if one fails, the rows deleted before it stay deleted.
                        objContext.SubmitChanges();
                    }

                }
            }
        }
    }
}
