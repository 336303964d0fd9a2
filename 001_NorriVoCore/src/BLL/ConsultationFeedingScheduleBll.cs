using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Data access for the feeding-schedule entries of a medical consultation. Every method opens
    /// its own data context and disposes it before returning.
    /// </summary>
    public class ConsultationFeedingScheduleBll
    {
        public ConsultationFeedingSchedule get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationFeedingSchedule.FirstOrDefault(f => f.ConsultationFeedingScheduleID == id);
            }
        }

        /// <summary>
        /// Matches on FeedingScheduleID, not on the consultation, so when several consultations
        /// share that schedule only the first row found is returned, or null if none.
        /// </summary>
        public ConsultationFeedingSchedule getRegisterFeedingSchedule(int IDFeedingSchedule)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationFeedingSchedule.FirstOrDefault(f => f.FeedingScheduleID == IDFeedingSchedule);
            }
        }

        public List<ConsultationFeedingSchedule> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Lista para obtener todos los horarios de alimentación
                List<ConsultationFeedingSchedule> list = (from f in db.ConsultationFeedingSchedule
                                                          select f).ToList();
                // The list is materialized before the context is disposed, so enumerating it
                // afterwards needs no open connection.
                return list;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Obtiene todos los horarios de alimentación disponibles
                List<object> lista = db.ConsultationFeedingSchedule
                                    .Select(d => new eGenericEntity
                                    {
                                        id = d.ConsultationFeedingScheduleID
                                    })
                                    .ToList<object>();
                // Returns only the row ids wrapped as generic entities, with one item per row and
                // an empty list when the table is empty.
                return lista;
            }
        }

        public void insert(ConsultationFeedingSchedule f)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza el inserción en la base de datos
                db.ConsultationFeedingSchedule.InsertOnSubmit(f);
                // Rows are written here and the context is then disposed, so a failure throws to
                // the caller and nothing is kept pending.
                db.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza la eliminación de registros de la consulta médica
                List<ConsultationFeedingSchedule> feedingSchedule = db.ConsultationFeedingSchedule.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();

                // Si hay algo en la variable feedingSchedule hará todas las eliminaciones necesarias
                if (feedingSchedule.Count > 0)
                {
                    // All deletions are queued and sent in one SubmitChanges. If the consultation
                    // has no rows, no submit happens at all.
                    foreach (ConsultationFeedingSchedule g in feedingSchedule)
                    {
                        // Hace la eliminación de registro
                        db.ConsultationFeedingSchedule.DeleteOnSubmit(g);
                    }

                    // Si se hizo la eliminación realizará los cambios en la base de datos
                    db.SubmitChanges();
                }
            }
        }
    }
}
