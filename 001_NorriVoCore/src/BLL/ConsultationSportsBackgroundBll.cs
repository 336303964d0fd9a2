/*
 * Provides data access for ConsultationSportsBackground rows using LINQ to SQL. Every method
 * creates and disposes its own AbstractEntityDataContext, so each call stands alone and writes are
 * committed before it returns. Rows can be fetched by primary key, by SportsBackgroundID, in full,
 * or as bare keys in eGenericEntity objects. Deletion takes a MedicalConsultationID and removes
 * all of that consultation's rows in one submit.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Linq;
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConsultationSportsBackgroundBll
    {
        public NorriVo.Core.DAL.ConsultationSportsBackground get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Null is returned when the primary key matches nothing.
                return context.ConsultationSportsBackground.FirstOrDefault(d => d.ConsultationSportsBackgroundID == id);
            }
        }

        public NorriVo.Core.DAL.ConsultationSportsBackground getRegisterSportsBackgroundID(int IDSportsBackground)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Looks up by SportsBackgroundID; with duplicates any single match may come back
                // since no order is given, and null when nothing matches.
                return context.ConsultationSportsBackground.FirstOrDefault(d => d.SportsBackgroundID == IDSportsBackground);
            }
        }

        public List<NorriVo.Core.DAL.ConsultationSportsBackground> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // ToList executes the query before disposal, returning every row of the table.
                var lo_Sports = context.ConsultationSportsBackground.Select(d => d).ToList();
                return lo_Sports;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
            // Builds an eGenericEntity per row holding only the key as id, returned as a list of
            // object.
            var lo_Sports = context.ConsultationSportsBackground.Select(d => new eGenericEntity() { id = d.ConsultationSportsBackgroundID}).ToList<object>();
                return lo_Sports;
            }
        }

        public void insert(NorriVo.Core.DAL.ConsultationSportsBackground s)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.ConsultationSportsBackground.InsertOnSubmit(s);
                // The insert is committed here, inside this method's own context.
                context.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // The filter is the owning consultation, so all its sports background rows are
                // collected for removal.
                var lo_SportsID = context.ConsultationSportsBackground.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // Nothing is submitted when the consultation has no rows.
                if (lo_SportsID.Count > 0)
                {
                    foreach (var lo_Sports in lo_SportsID)
                    {
                        context.ConsultationSportsBackground.DeleteOnSubmit(lo_Sports);
                    }

                    // A single SubmitChanges sends all the marked deletions.
                    context.SubmitChanges();
                }

            }
        }

    }
}
