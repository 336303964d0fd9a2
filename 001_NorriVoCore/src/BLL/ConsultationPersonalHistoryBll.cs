/*
 * Handles ConsultationPersonalHistory records through LINQ to SQL, one short-lived
 * AbstractEntityDataContext per method. Reads return either one row, by primary key or by
 * PersonalHistoryID, the full table, or just the keys wrapped as eGenericEntity objects. Inserts
 * commit immediately, and deletes remove every row linked to a MedicalConsultationID in a single
 * submit. Since contexts are never kept, no state is held across calls.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Linq;
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConsultationPersonalHistoryBll
    {
        public NorriVo.Core.DAL.ConsultationPersonalHistory get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // FirstOrDefault gives null for an unknown ID.
                return context.ConsultationPersonalHistory.FirstOrDefault(d => d.ConsultationPersonalHistoryID == id);
            }
        }

        public NorriVo.Core.DAL.ConsultationPersonalHistory getRegisterPersonalHistory(int IDPersonalHistory)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Searches on PersonalHistoryID; when several rows carry it, which one is returned
                // is not fixed, and null means no row has it.
                return context.ConsultationPersonalHistory.FirstOrDefault(d => d.PersonalHistoryID == IDPersonalHistory);
            }
        }

        public List<NorriVo.Core.DAL.ConsultationPersonalHistory> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // The Select is an identity projection; ToList materializes all rows inside the
                // using block.
                var lo_Personal = context.ConsultationPersonalHistory.Select(d => d).ToList();
                return lo_Personal;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
            // Only ConsultationPersonalHistoryID is read, copied into id of a new eGenericEntity,
            // and the items are typed as object.
            var lo_Personal = context.ConsultationPersonalHistory.Select(d => new eGenericEntity() { id = d.ConsultationPersonalHistoryID}).ToList<object>();
                return lo_Personal;
            }
        }

        public void insert(NorriVo.Core.DAL.ConsultationPersonalHistory p)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.ConsultationPersonalHistory.InsertOnSubmit(p);
                // SubmitChanges writes the queued insert at once; there is no later batch to join.
                context.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Keyed by the consultation, so a consultation with three personal history rows
                // loses all three here.
                var lo_PersonalHistoryID = context.ConsultationPersonalHistory.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // Zero matches means no SubmitChanges call at all.
                if (lo_PersonalHistoryID.Count > 0)
                {
                    foreach (var lo_PersonalHistory in lo_PersonalHistoryID)
                    {
                        context.ConsultationPersonalHistory.DeleteOnSubmit(lo_PersonalHistory);
                    }

                    // One submit sends every deletion queued in the loop.
                    context.SubmitChanges();
                }

            }
        }

    }
}
