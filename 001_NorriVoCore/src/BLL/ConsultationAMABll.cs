/*
 * Reads, inserts and deletes ConsultationAMA rows. Each data-access method opens and disposes its
 * own AbstractEntityDataContext, so every insert or delete is committed by the time the method
 * returns.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
 public class ConsultationAMABll
    {
        /// <summary>
        /// Returns the row whose key equals id, or null when none matches.
        /// </summary>
        public ConsultationAMA get(int id)
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                return dbc.ConsultationAMA.FirstOrDefault(d => d.ConsultationAMAID == id);
            }
        }

        public List<ConsultationAMA> get()
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                List<ConsultationAMA> list = (from d in dbc.ConsultationAMA
                                      select d).ToList();

                return list;
            }
        }
        /// <summary>
        /// Projects each row to an eGenericEntity holding only its id, returned as a list of
        /// object.
        /// </summary>
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                List<object> list = (from d in dbc.ConsultationAMA
                                     select new eGenericEntity { id= d.ConsultationAMAID}).ToList<object>();

                return list;
            }
        }

        public void insert(ConsultationAMA a) {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext()) {
                dbc.ConsultationAMA.InsertOnSubmit(a);
                dbc.SubmitChanges();
            }
        }

        /// <summary>
        /// Removes every row linked to the given consultation in a single SubmitChanges. With no
        /// matching rows nothing is submitted, so a repeated call finds nothing and returns without
        /// error.
        /// </summary>
        public void delete(int medicalConsultationID) {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext()) {
                List<ConsultationAMA> list = (from d in dbc.ConsultationAMA
                                              where d.MedicalConsultationID == medicalConsultationID
                                              select d).ToList();

                if (list.Count > 0) {
                    foreach (ConsultationAMA element in list) {
                        dbc.ConsultationAMA.DeleteOnSubmit(element);
                    }
                    dbc.SubmitChanges();
                }
            }
        }
    }
}
