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
    /// Data access for the body-segment entries of a medical consultation. Every method opens its
    /// own data context and disposes it before returning.
    /// </summary>
    public class ConsultationBodySegmentBll
    {
        public ConsultationBodySegment get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationBodySegment.FirstOrDefault(d => d.ConsultationBodySegmentID == id);
            }
        }

        /// <summary>
        /// Matches on BodySegmentID, not on the consultation, so when several consultations use
        /// that segment only the first row found is returned, or null if none.
        /// </summary>
        public ConsultationBodySegment getRegisterBodySegment(int IDBodySegment)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationBodySegment.FirstOrDefault(d => d.BodySegmentID == IDBodySegment);
            }
        }

        public List<ConsultationBodySegment> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Lista para obtener todos los Body Segment
                List<ConsultationBodySegment> list = (from d in db.ConsultationBodySegment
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
                // Obtiene todos los Body Segment disponibles
                List<object> lista = db.ConsultationBodySegment
                                    .Select(d => new eGenericEntity
                                    {
                                        id = d.ConsultationBodySegmentID
                                    })
                                    .ToList<object>();
                // Returns only the row ids wrapped as generic entities, with one item per row and
                // an empty list when the table is empty.
                return lista;
            }
        }

        public void insert(ConsultationBodySegment b)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza el inserción en la base de datos
                db.ConsultationBodySegment.InsertOnSubmit(b);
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
                List<ConsultationBodySegment> bodySegment = db.ConsultationBodySegment.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();

                // Si hay algo en la variable bodySegment hará todas las eliminaciones necesarias
                if (bodySegment.Count > 0)
                {
                    // All deletions are queued and sent in one SubmitChanges. If the consultation
                    // has no rows, no submit happens at all.
                    foreach (ConsultationBodySegment g in bodySegment)
                    {
                        // Hace la eliminación de registro
                        db.ConsultationBodySegment.DeleteOnSubmit(g);
                    }

                    // Si se hizo la eliminación realizará los cambios en la base de datos
                    db.SubmitChanges();
                }
            }
        }
    }
}
