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
    /// Data access for the family-history entries of a medical consultation. Every method opens its
    /// own data context and disposes it before returning.
    /// </summary>
    public class ConsultationFamilyBackgroundBll
    {
        public ConsultationFamilyBackground get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationFamilyBackground.FirstOrDefault(d => d.ConsultationFamilyBackgroundID == id);
            }
        }

        /// <summary>
        /// Matches on FamilyBackgroundID, not on the consultation, so when several consultations
        /// share that background only the first row found is returned, or null if none.
        /// </summary>
        public ConsultationFamilyBackground getRegisterFamilyBackgorund(int IDFamilyBackground)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // obtiene el registro de acuerdo al id proporcionado
                return db.ConsultationFamilyBackground.FirstOrDefault(d => d.FamilyBackgroundID == IDFamilyBackground);
            }
        }

        public List<ConsultationFamilyBackground> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Lista para obtener todos los antecedentes familiares
                List<ConsultationFamilyBackground> list = (from d in db.ConsultationFamilyBackground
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
                // Obtiene todos los antecedentes familiares disponibles
                List<object> lista = db.ConsultationFamilyBackground
                                    .Select(d => new eGenericEntity
                                    {
                                        id = d.ConsultationFamilyBackgroundID
                                    })
                                    .ToList<object>();
                // Returns only the row ids wrapped as generic entities, with one item per row and
                // an empty list when the table is empty.
                return lista;
            }
        }

        public void insert(ConsultationFamilyBackground f)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Realiza el inserción en la base de datos
                db.ConsultationFamilyBackground.InsertOnSubmit(f);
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
                List<ConsultationFamilyBackground> familyBackground = db.ConsultationFamilyBackground.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();

                // Si hay algo en la variable familyBackground hará todas las eliminaciones necesarias
                if (familyBackground.Count > 0)
                {
                    // All deletions are queued and sent in one SubmitChanges. If the consultation
                    // has no rows, no submit happens at all.
                    foreach (ConsultationFamilyBackground g in familyBackground)
                    {
                        // Hace la eliminación de registro
                        db.ConsultationFamilyBackground.DeleteOnSubmit(g);
                    }

                    // Si se hizo la eliminación realizará los cambios en la base de datos
                    db.SubmitChanges();
                }
            }
        }
    }
}
