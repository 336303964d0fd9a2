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
    /// Data access for the back-risk entries of a medical consultation. Every method opens its own
    /// data context and disposes it before returning.
    /// </summary>
    public class ConsultationBackRiskBll
    {
        public ConsultationBackRisk get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationBackRisk.FirstOrDefault(d => d.ConsultationBackRiskID == id);
            }
        }

        /// <summary>
        /// Matches on BackRiskID, not on the consultation, so with several consultations sharing a
        /// back risk only the first row found is returned, or null if none.
        /// </summary>
        public ConsultationBackRisk getRegisterBackRisk(int IDBackRisk)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationBackRisk.FirstOrDefault(d => d.BackRiskID == IDBackRisk);
            }
        }

        public List<ConsultationBackRisk> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Lista para obtener todos los backrisk
                List<ConsultationBackRisk> list = (from d in db.ConsultationBackRisk
                                                   select d).ToList();
                // The list is materialized before the context is disposed, so enumerating it
                // afterwards needs no open connection.
                return list;
            }
        }

        /// <summary>
        /// Returns only the row ids wrapped as generic entities, with one item per row and an empty
        /// list when the table is empty.
        /// </summary>
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Obtiene todos los backrisk disponibles
                List<object> lista = db.ConsultationBackRisk
                                    .Select(d => new eGenericEntity
                                    {
                                        id = d.ConsultationBackRiskID
                                    })
                                    .ToList<object>();
                return lista;
            }
        }

        public void insert(ConsultationBackRisk r)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza el inserción en la base de datos
                db.ConsultationBackRisk.InsertOnSubmit(r);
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
                List<ConsultationBackRisk> backRisk = db.ConsultationBackRisk.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();

                // Si hay algo en la variable backRisk hará todas las eliminaciones necesarias
                if (backRisk.Count > 0)
                {
                    // All deletions are queued and sent in one SubmitChanges. If the consultation
                    // has no rows, no submit happens at all.
                    foreach (ConsultationBackRisk g in backRisk)
                    {
                        // Hace la eliminación de registro
                        db.ConsultationBackRisk.DeleteOnSubmit(g);
                    }

                    // Si se hizo la eliminación realizará los cambios en la base de datos
                    db.SubmitChanges();
                }
            }
        }
    }
}
