/*
 * Reads consultation purposes: a single one by id, all of them as entities, or all of them as
 * id/description pairs in eGenericEntity objects. Each method opens and disposes its own
 * default-constructed context, because this class has no per-instance connection value.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class ConsultationPurposeBll
    {
        public ConsultationPurpose get(int id)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // Returns null when no purpose has this id.
                return ctx.ConsultationPurpose.FirstOrDefault(c => c.ConsultationPurposeID == id);
            }
        }

        public List<ConsultationPurpose> get()
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                List<ConsultationPurpose> Lista = ctx.ConsultationPurpose.Select(c => c).ToList();

                return Lista;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // Only the id and description are copied into eGenericEntity, and each item is
                // typed as object so that the list matches other generic lists.
                List<object> Lista = ctx.ConsultationPurpose.Select(c => new eGenericEntity { id = c.ConsultationPurposeID, value = c.Description }).ToList<object>();

                return Lista;
            }
        }

    }
}
