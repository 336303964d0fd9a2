/*
 * Inserts a follow-up record, as given, into gim_seguimiento through a fresh data context and
 * saves it immediately.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
  public  class SeguimientoBll
    {
        public void Insert(gim_seguimiento monitoring)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                Context.gim_seguimiento.InsertOnSubmit(monitoring);
                Context.SubmitChanges();
            }

        }
    }
}
