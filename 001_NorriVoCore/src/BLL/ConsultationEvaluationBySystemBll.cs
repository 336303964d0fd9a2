using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.DAL;
using System.Linq;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Data access for the system-evaluation entries of a medical consultation. Every method opens
    /// its own data context and disposes it before returning.
    /// </summary>
    public class ConsultationEvaluationBySystemBll
    {
        public ConsultationEvaluationBySystem get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationEvaluationBySystem.FirstOrDefault(d => d.ConsultationEvaluationBySystemID == id);
            }
        }

        /// <summary>
        /// Matches on EvaluationBySystemID, not on the consultation, so when several consultations
        /// share that evaluation only the first row found is returned, or null if none.
        /// </summary>
        public ConsultationEvaluationBySystem getRegisterEvaluationBySystem(int IDEvaluationBySystem)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationEvaluationBySystem.FirstOrDefault(d => d.EvaluationBySystemID == IDEvaluationBySystem);
            }
        }

        public List<ConsultationEvaluationBySystem> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Lista para obtener todas las evaluaciones por sistema
                List<ConsultationEvaluationBySystem> list = (from d in db.ConsultationEvaluationBySystem
                                                             select d).ToList();
                // The list is materialized before the context is disposed, so enumerating it
                // afterwards needs no open connection.
                return list;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Obtiene todas las evaluaciones por sistema disponibles
                List<object> lista = db.ConsultationEvaluationBySystem
                                    .Select(d => new eGenericEntity
                                    {
                                        id = d.ConsultationEvaluationBySystemID
                                    })
                                    .ToList<object>();
                // Returns only the row ids wrapped as generic entities, with one item per row and
                // an empty list when the table is empty.
                return lista;
            }
        }

        public void insert(ConsultationEvaluationBySystem e)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza el inserción en la base de datos
                db.ConsultationEvaluationBySystem.InsertOnSubmit(e);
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
                List<ConsultationEvaluationBySystem> evaluation = db.ConsultationEvaluationBySystem.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();

                // Si hay algo en la variable evaluation hará todas las eliminaciones necesarias
                if (evaluation.Count > 0)
                {
                    // All deletions are queued and sent in one SubmitChanges. If the consultation
                    // has no rows, no submit happens at all.
                    foreach (ConsultationEvaluationBySystem g in evaluation)
                    {
                        // Hace la eliminación de registro
                        db.ConsultationEvaluationBySystem.DeleteOnSubmit(g);
                    }

                    // Si se hizo la eliminación realizará los cambios en la base de datos
                    db.SubmitChanges();
                }
            }
        }
    }
}
