/*
 * Manages ConsultationOccupationalHistory rows with LINQ to SQL. Each call builds a fresh
 * AbstractEntityDataContext inside a using block, queries or changes the table, and disposes the
 * context before returning, so no connection or change tracking carries over between calls.
 * Lookups use either the row's own key or OccupationalHistoryID. Removal is scoped to a
 * consultation: every row with the given MedicalConsultationID is marked and then sent in one
 * SubmitChanges call.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Linq;
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConsultationOccupationalHistoryBll
    {
        public NorriVo.Core.DAL.ConsultationOccupationalHistory get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Yields null when the key is not found.
                return context.ConsultationOccupationalHistory.FirstOrDefault(d => d.ConsultationOccupationalHistoryID == id);
            }
        }

        public NorriVo.Core.DAL.ConsultationOccupationalHistory getRegisterOccupationalHistory(int IDOccupationalHistory)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Filters by OccupationalHistoryID; FirstOrDefault without an ordering returns an
                // arbitrary match when several rows share the value, or null when none match.
                return context.ConsultationOccupationalHistory.FirstOrDefault(d => d.OccupationalHistoryID == IDOccupationalHistory);
            }
        }

        public List<NorriVo.Core.DAL.ConsultationOccupationalHistory> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Loads the whole table into memory; ToList must run before the context is
                // disposed.
                var lo_Occupational = context.ConsultationOccupationalHistory.Select(d => d).ToList();
                return lo_Occupational;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
            // Projects only the key into eGenericEntity.id; no other column is read, and the list
            // element type is object.
            var lo_Occupational = context.ConsultationOccupationalHistory.Select(d => new eGenericEntity() { id = d.ConsultationOccupationalHistoryID}).ToList<object>();
                return lo_Occupational;
            }
        }

        public void insert(NorriVo.Core.DAL.ConsultationOccupationalHistory o)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.ConsultationOccupationalHistory.InsertOnSubmit(o);
                // Submitting right after InsertOnSubmit commits the row before this call returns.
                context.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Selects by MedicalConsultationID, so every history row of that consultation is
                // removed, not a single record.
                var lo_OccupationalHistoryID = context.ConsultationOccupationalHistory.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // An empty result leaves the database untouched because no submit is made.
                if (lo_OccupationalHistoryID.Count > 0)
                {
                    foreach (var lo_OccupationalHistory in lo_OccupationalHistoryID)
                    {
                        context.ConsultationOccupationalHistory.DeleteOnSubmit(lo_OccupationalHistory);
                    }

                    // All queued deletions go out together in this one submit.
                    context.SubmitChanges();
                }

            }
        }

    }
}
