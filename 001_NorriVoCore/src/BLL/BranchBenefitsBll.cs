/*
 * Reads, adds and removes BeneficioSucursal rows, which link a benefit to a branch of a gym. Each
 * method opens its own default data context and commits before returning.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class BranchBenefitsBll
    {
        public BeneficioSucursal GetBranchBenefit( int gymId, int branchId , int benefitId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var objBenBranch = new BeneficioSucursal();
                // Matches on gym, branch and benefit together. If no row matches, null is
                // returned.
                objBenBranch = dc.BeneficioSucursal.FirstOrDefault(bs => bs.cdgimansio == gymId && bs.IdSucursal == branchId && bs.IdBeneficio == benefitId);

                if (objBenBranch == null)
                    return null;

                return objBenBranch;
            }
        }

        public bool Insert(BeneficioSucursal objBenBranch)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                dc.BeneficioSucursal.InsertOnSubmit(objBenBranch);
                dc.SubmitChanges();
                // Returns true whenever SubmitChanges doesn't throw.
                return true;
            }
        }

        /// <summary>
        /// Removes every benefit link of the branch and commits after each row. If the branch has
        /// no links, nothing is changed.
        /// </summary>
        public void Delete(int gymId, int branchId)
        {
            using (var dc = new AbstractEntityDataContext())
            {
                var lstOBjBB = new List<BeneficioSucursal>();
                lstOBjBB = dc.BeneficioSucursal.Where(bb => bb.cdgimansio == gymId && bb.IdSucursal == branchId).ToList();
                if (lstOBjBB != null && lstOBjBB.Count > 0)
                {
                    foreach (var item in lstOBjBB)
                    {
                        dc.BeneficioSucursal.DeleteOnSubmit(item);
                        dc.SubmitChanges();
                    }
                }
                
            }
        }
    }
}
