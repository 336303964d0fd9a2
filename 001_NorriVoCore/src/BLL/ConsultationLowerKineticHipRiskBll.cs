/*
 * Loads, lists, inserts and clears ConsultationLowerKineticHipRisk rows, each method using a fresh
 * AbstractEntityDataContext that is disposed before it returns. Rows can be found by their own ID
 * or by the LowerKineticHipRiskID they reference, and are removed in bulk per
 * MedicalConsultationID.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ConsultationLowerKineticHipRiskBll
    {
        public ConsultationLowerKineticHipRisk get(int id)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationLowerKineticHipRisk.FirstOrDefault(d => d.ConsultationLowerKineticHipRiskID == id);
            }
        }

        /// <summary>
        /// Searches by LowerKineticHipRiskID rather than the row's key, so it returns the first
        /// matching row in no set order, or null if no row references that value.
        /// </summary>
        public ConsultationLowerKineticHipRisk getRegisterLowerKineticHipRisk(int IDLowerKineticHipRisk)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationLowerKineticHipRisk.FirstOrDefault(d => d.LowerKineticHipRiskID == IDLowerKineticHipRisk);
            }
        }

        public List<ConsultationLowerKineticHipRisk> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from d in _DB.ConsultationLowerKineticHipRisk 
                         select d).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // ToList<dynamic> types the eGenericEntity list as dynamic. Each entry holds only
                // the row's ID, so rows 3 and 8 yield two entries with id 3 and id 8.
                var q = (from d in _DB.ConsultationLowerKineticHipRisk
                         select new NorriVo.Core.Entidades.eGenericEntity
                         {
                             id = d.ConsultationLowerKineticHipRiskID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationLowerKineticHipRisk r)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // The row is queued by InsertOnSubmit and written by SubmitChanges.
                _DB.ConsultationLowerKineticHipRisk.InsertOnSubmit(r);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = _DB.ConsultationLowerKineticHipRisk.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // An empty match list ends the method without the database round trip that
                // SubmitChanges would make.
                if (q.Count > 0)
                {
                    foreach (var m in q)
                    {
                        _DB.ConsultationLowerKineticHipRisk.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }
    }
}
