/*
 * Writes one LogPostPlaceToPay entity straight away in its own context; the returned true only
 * means SubmitChanges raised no exception.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class LogPostPlaceToPayBll
    {
        public bool insert(LogPostPlaceToPay entidad)
        {
            using (var context = new AbstractEntityDataContext())
            {
                context.LogPostPlaceToPay.InsertOnSubmit(entidad);
                context.SubmitChanges();

                return true;
            }
        }
    }
}
