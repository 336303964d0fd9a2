/*
 * Reads consultation types without any gym filter: one by key, all as entities, or as id and
 * description pairs.
 */
using NorriVo.Core.Helpers;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
namespace NorriVo.Core.BLL
{
    public class TypeConsultationBll
    {

        public TypeConsultation get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                // Null when no row has this key.
                return db.TypeConsultation.FirstOrDefault(t => t.TypeConsultationID == id);
            }
        }
        public List<TypeConsultation> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                var result = db.TypeConsultation.Select(t => t).ToList();
                return result;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                // Each row becomes an eGenericEntity with id and value; ToList<dynamic> changes
                // only the list's element type, so callers read the items as dynamic.
                var result = db.TypeConsultation.Select(t => new eGenericEntity() { id = t.TypeConsultationID, value = t.Description }).ToList<dynamic>();
                return result;
            }

        }
    }
}
