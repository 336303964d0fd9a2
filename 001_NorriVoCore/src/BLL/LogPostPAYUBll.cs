/*
 * Saves one LogPostPAYU entity at once with InsertOnSubmit and SubmitChanges, returning true
 * whenever nothing throws.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class LogPostPAYUBll
    {
        public bool insert(LogPostPAYU entidad)
        {
            using (var context = new AbstractEntityDataContext())
            {
                context.LogPostPAYU.InsertOnSubmit(entidad);
                context.SubmitChanges();

                return true;
            }
        }
    }
}
