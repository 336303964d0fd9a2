/*
 * Reads and stores plan transfer rows for a client identification within a gym, with each call on
 * its own data context.
 */
using NorriVo.Core.DAL;
using System.Linq;
using System.Web;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class TransferenciasPlanBll
    {
        public gim_TransferenciasPlan GetTransferenciaPlan(string Identificacion, int cdgimnasio)
        {

            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Returns the first row matching both the identification and the gym, or null;
                // Insert saves directly and logs no movement.
                return db.gim_TransferenciasPlan.FirstOrDefault(p => p.Trans_Cli_Identifi == Identificacion && p.cdgimnasio == cdgimnasio);
            }

        }
        public void Insert(gim_TransferenciasPlan TransferenciasPlan)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                db.gim_TransferenciasPlan.InsertOnSubmit(TransferenciasPlan);
                db.SubmitChanges();

            }
        }


    }
}
