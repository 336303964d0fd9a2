/*
 * Reads, adds and removes ConsultationReferred rows through a LINQ to SQL style data context. Each
 * method creates its own context and disposes it before returning, so calls share no state.
 * Entities that are returned are no longer tied to a live context. Deletion selects rows by their
 * medical consultation rather than by their own id.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ConsultationReferredBLL
    {
        /// <summary>
        /// Takes the first row whose ConsultationReferredID matches, or null when none does.
        /// </summary>
        public ConsultationReferred get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                var data = (from d in context.ConsultationReferred
                            where d.ConsultationReferredID == id
                            select d).FirstOrDefault();
                return data;
            }
        }
        public List<ConsultationReferred> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                var data = (from d in context.ConsultationReferred
                            select d).ToList();
                return data;
            }
        }
        /// <summary>
        /// Projects each row to an eGenericEntity with only its id filled in, then casts the list
        /// to objects for callers expecting an untyped list.
        /// </summary>
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                var data = (from d in context.ConsultationReferred
                            select new eGenericEntity
                            {
                                id = d.ConsultationReferredID
                            }).ToList();
                return data.Cast<object>().ToList();
            }
        }
        /// <summary>
        /// The row is stored as soon as SubmitChanges runs; a failure there propagates to the
        /// caller.
        /// </summary>
        public void insert(ConsultationReferred o)
        {

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.ConsultationReferred.InsertOnSubmit(o);
                context.SubmitChanges();
            }
        }
        /// <summary>
        /// Removes every referral linked to the given consultation, committed together by one
        /// SubmitChanges call.
        /// </summary>
        public void delete(int medicalConsultationID)
        {

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                var data = (from d in context.ConsultationReferred
                            where d.MedicalConsultationID==medicalConsultationID
                            select d).ToList();
                // With no matching rows, nothing is submitted to the database.
                if (data.Count>0)
                {
                    foreach(var item in data)
                    {
                        context.ConsultationReferred.DeleteOnSubmit(item);
                    }
                    context.SubmitChanges();
                }
            }
        }

    }
}
