/*
 * Reads, inserts and deletes ConsultationObjetive rows through LINQ to SQL. Every method opens its
 * own AbstractEntityDataContext and disposes it before returning, so calls share no state and each
 * write is committed by its own SubmitChanges. Single lookups go by the row's primary key or by
 * ObjetiveID, while deletion works on a whole consultation, clearing every row whose
 * MedicalConsultationID matches.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Linq;
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConsultationObjetiveBll
    {
        /// <summary>
        /// Returns null when no row has this primary key.
        /// </summary>
        public NorriVo.Core.DAL.ConsultationObjetive get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return context.ConsultationObjetive.FirstOrDefault(d => d.ConsultationObjetiveID == id);
            }
        }

        /// <summary>
        /// Matches on ObjetiveID, not the primary key; with no ordering, if several rows share that
        /// ObjetiveID any one of them may come back, and null comes back if none do.
        /// </summary>
        public NorriVo.Core.DAL.ConsultationObjetive getRegisterObjetive(int IDObjetive)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return context.ConsultationObjetive.FirstOrDefault(d => d.ObjetiveID == IDObjetive);
            }
        }

        public List<NorriVo.Core.DAL.ConsultationObjetive> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open; the rows are returned
                // after the using block disposes it.
                var lo_Objetive = context.ConsultationObjetive.Select(d => d).ToList();
                return lo_Objetive;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
            // Each row becomes an eGenericEntity with only id filled from ConsultationObjetiveID,
            // upcast to object.
            var lo_Objetive = context.ConsultationObjetive.Select(d => new eGenericEntity() { id = d.ConsultationObjetiveID}).ToList<object>();
                return lo_Objetive;
            }
        }

        public void insert(NorriVo.Core.DAL.ConsultationObjetive o)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.ConsultationObjetive.InsertOnSubmit(o);
                context.SubmitChanges();
            }
        }

        /// <summary>
        /// The argument is a consultation ID, not a ConsultationObjetiveID, so one call can remove
        /// many rows.
        /// </summary>
        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // All matches are loaded first so each can be marked with DeleteOnSubmit.
                var lo_ObjetiveID = context.ConsultationObjetive.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                // With no matching rows, SubmitChanges is skipped and nothing is written.
                if (lo_ObjetiveID.Count > 0)
                {
                    foreach (var lo_Objetive in lo_ObjetiveID)
                    {
                        context.ConsultationObjetive.DeleteOnSubmit(lo_Objetive);
                    }

                    context.SubmitChanges();
                }

            }
        }

    }
}
