/*
 * Stores and fetches ConsultationFlexibility rows, each method working in its own short-lived
 * AbstractEntityDataContext, so nothing is cached or shared between calls. Single lookups use
 * ConsultationFlexibilityID, while deletion works on a whole MedicalConsultationID.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ConsultationFlexibilityBll
    {
        public ConsultationFlexibility get(int id)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // FirstOrDefault gives null for an unknown ID rather than throwing.
                return _DB.ConsultationFlexibility.FirstOrDefault(d => d.ConsultationFlexibilityID == id);
            }
        }
        public List<ConsultationFlexibility> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from d in _DB.ConsultationFlexibility
                         select d).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Projects each row to an eGenericEntity carrying only its ID, with nothing else
                // copied from the row; rows with IDs 2 and 5 become two entries whose id is 2 and
                // 5.
                var q = (from d in _DB.ConsultationFlexibility
                         select new eGenericEntity
                         {
                             id = d.ConsultationFlexibilityID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationFlexibility g)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // InsertOnSubmit only queues the entity; without the SubmitChanges that follows,
                // nothing reaches the database.
                _DB.ConsultationFlexibility.InsertOnSubmit(g);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var consultationFlexibilities = _DB.ConsultationFlexibility.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // The count check skips SubmitChanges when the consultation has no flexibility
                // rows.
                if (consultationFlexibilities.Count > 0)
                {
                    foreach (var m in consultationFlexibilities)
                    {
                        _DB.ConsultationFlexibility.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }
    }
}
