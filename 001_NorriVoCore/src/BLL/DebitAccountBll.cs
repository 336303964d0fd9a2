/*
 * Reads one active debit account row through a LINQ to SQL data context and maps it into an
 * eDebitAccount, with its dates turned into text. The gym code given at construction decides which
 * data context constructor each query opens.
 */
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.Linq;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Zero means no gym code was given, and instanciaOBJCn then uses the parameterless data
        /// context.
        /// </summary>
        private int _cdgimnasio = 0;

        public DebitAccountBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public DebitAccountBll()
        {
            this._cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A new context is created on each call, so the caller owns it and must dispose it, as
            // the using block below does.
            if (this._cdgimnasio == 0)
                return new NorriVo.Core.DAL.AbstractEntityDataContext();
            else
                return new NorriVo.Core.DAL.AbstractEntityDataContext(this._cdgimnasio);
        }

        /// <summary>
        /// Gets the active debit account for the given debit account ID.
        /// </summary>
        /// <param name="id">Debit account ID</param>
        /// <returns>eDebitAccount object</returns>
        public eDebitAccount getActiveDaviviendaDC(int id)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Matches on AccountDebitAccountID, not DebitAccountID, and only on rows whose
                // Active is true. Dates become zero-padded year/month/day text, so month 3 and day
                // 7 become 03 and 07. A null ModifyDate gives an empty string.
                IQueryable<eDebitAccount> debitAccountList =
                    from d in cn.DebitAccount
                    where d.AccountDebitAccountID == id && d.Active == true
                    select new eDebitAccount
                    {
                        debitAccountID = d.DebitAccountID,
                        cdgimnasio = d.cdgimnasio,
                        clientID = d.ClientID,
                        planID = d.PlanID,
                        branchID = d.BranchID,
                        creationDate = d.CreationDate.Year.ToString() + "/" + d.CreationDate.Month.ToString().PadLeft(2, '0') + "/" + d.CreationDate.Day.ToString().PadLeft(2, '0'),
                        creationUser = d.CreationUser,
                        state = d.State,
                        accountDebitAccountID = d.AccountDebitAccountID,
                        modifyDate = (d.ModifyDate == null ?   "" : d.ModifyDate.Value.Year.ToString() + "/" + d.ModifyDate.Value.Month.ToString().PadLeft(2, '0') + "/" + d.ModifyDate.Value.Day.ToString().PadLeft(2, '0')),
                        modifyUser = d.ModifyUser,
                        active = d.Active,
                        referenceCollect = d.ReferenceCollect,
                        strCodigoPromoActividad = d.strCodigoPromoActividad 
                    };
                // Runs the deferred query while the context is still open. With no matching row it
                // returns null, and with several rows it returns the first one the database gives
                // back.
                return debitAccountList.FirstOrDefault();
            }
        }
    }
}
