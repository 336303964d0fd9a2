/*
 * Reads, adds and deletes ConsultationNutritionalSupplement rows. Every method builds its own
 * AbstractEntityDataContext and disposes it in a using block before returning, so calls keep no
 * shared state. Rows are found singly by their own ID or by the NutritionalSupplementID they hold,
 * listed whole or as ID-only entities, and removed as a group for a given MedicalConsultationID.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ConsultationNutritionalSupplementBll
    {
        public ConsultationNutritionalSupplement get(int id)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationNutritionalSupplement.FirstOrDefault(n => n.ConsultationNutritionalSupplementID == id);
            }
        }

        public ConsultationNutritionalSupplement getRegisterNutritionalSupplement(int IDNutritionalSupplement)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Looks up by NutritionalSupplementID instead of the row's key. With no ordering,
                // the first match in query order is returned, or null when there is no match.
                return _DB.ConsultationNutritionalSupplement.FirstOrDefault(n => n.NutritionalSupplementID == IDNutritionalSupplement);
            }
        }

        public List<ConsultationNutritionalSupplement> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from n in _DB.ConsultationNutritionalSupplement
                         select n).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Each eGenericEntity gets only the row's ID; IDs 1, 2 and 6 give a three-item
                // list of those IDs.
                var q = (from n in _DB.ConsultationNutritionalSupplement
                         select new eGenericEntity
                         {
                             id = n.ConsultationNutritionalSupplementID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationNutritionalSupplement n)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                _DB.ConsultationNutritionalSupplement.InsertOnSubmit(n);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Collects all supplement rows of the consultation before queuing deletes. Two
                // rows produce two DeleteOnSubmit calls and one SubmitChanges, while zero rows
                // produce no calls at all.
                var consultationNutritionalSupplements = _DB.ConsultationNutritionalSupplement.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                if (consultationNutritionalSupplements.Count > 0)
                {
                    foreach (var m in consultationNutritionalSupplements)
                    {
                        _DB.ConsultationNutritionalSupplement.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }
    }
}
