/*
 * Gives access to ConsultationMedicine rows, which carry both a MedicineID and a
 * MedicalConsultationID. Each method opens and disposes its own AbstractEntityDataContext. Lookups
 * go by the row's own ID or by MedicineID, and deletion removes all rows of one consultation at
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ConsultationMedicineBll
    {
        public ConsultationMedicine get(int id)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationMedicine.FirstOrDefault(m => m.ConsultationMedicineID == id);
            }
        }

        public ConsultationMedicine getRegisterCMedicine(int IDMedicine)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Matches on MedicineID, so when one medicine is recorded in several
                // consultations, only the first row the query returns comes back. It returns null
                // if the medicine appears in none.
                return _DB.ConsultationMedicine.FirstOrDefault(m => m.MedicineID == IDMedicine);
            }
        }

        public List<ConsultationMedicine> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // ToList forces the read while the context is open.
                var q = (from m in _DB.ConsultationMedicine
                         select m).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from d in _DB.ConsultationMedicine
                         select new NorriVo.Core.Entidades.eGenericEntity
                         {
                             id = d.ConsultationMedicineID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationMedicine m)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                _DB.ConsultationMedicine.InsertOnSubmit(m);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Deletion is per consultation: every row with this MedicalConsultationID is
                // loaded, queued with DeleteOnSubmit and removed by one SubmitChanges, which is
                // skipped when no rows exist.
                var q = _DB.ConsultationMedicine.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                if (q.Count > 0)
                {
                    foreach (var m in q) {
                        _DB.ConsultationMedicine.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }
    }
}
