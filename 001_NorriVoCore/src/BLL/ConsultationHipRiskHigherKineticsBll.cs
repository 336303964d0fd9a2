/*
 * Reads, writes and bulk-deletes ConsultationHipRiskHigherKinetics rows, looking them up either by
 * their own key or by the HipRiskHigherKineticsID they point to. Every method creates and disposes
 * its own AbstractEntityDataContext, so returned entities outlive the context that loaded them and
 * each call stands alone.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ConsultationHipRiskHigherKineticsBll
    {
        public ConsultationHipRiskHigherKinetics get(int id)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationHipRiskHigherKinetics.FirstOrDefault(d => d.ConsultationHipRiskHigherKineticsID == id);
            }
        }

        /// <summary>
        /// Finds a row by the HipRiskHigherKineticsID it references, not by its own key. When
        /// several rows share that value, FirstOrDefault returns one of them with no ordering
        /// applied, and it returns null when none do.
        /// </summary>
        public ConsultationHipRiskHigherKinetics getResultHipRiskHK(int IDHipRiskHigherKinetics)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationHipRiskHigherKinetics.FirstOrDefault(d => d.HipRiskHigherKineticsID == IDHipRiskHigherKinetics);
            }
        }

        public List<ConsultationHipRiskHigherKinetics> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // The list is materialized with ToList inside the using block so the data is read
                // before the context is disposed.
                var q = (from d in _DB.ConsultationHipRiskHigherKinetics
                         select d).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from d in _DB.ConsultationHipRiskHigherKinetics
                         select new eGenericEntity
                         {
                             id = d.ConsultationHipRiskHigherKineticsID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationHipRiskHigherKinetics f)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                _DB.ConsultationHipRiskHigherKinetics.InsertOnSubmit(f);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Loads every row for the consultation first, then queues one DeleteOnSubmit per
                // row; four rows mean four queued deletes, all sent by a single SubmitChanges.
                var q = _DB.ConsultationHipRiskHigherKinetics.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                if (q.Count > 0)
                {
                    foreach (var m in q)
                    {
                        _DB.ConsultationHipRiskHigherKinetics.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }
    }
}
