/*
 * Looks up one debit account by id through a context from instanciaOBJCn, which each method opens
 * and disposes within its own call. getActive and get project the row into an eDebitAccount
 * display record whose dates become year/month/day strings. getActive2 layers a client check on
 * top of getActive, and getDebitAccount returns the raw row instead of the display record.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        public eDebitAccount getActive(int id)
        {
            // The context lives only for this call, so the record is fully built by FirstOrDefault
            // before the using block disposes it.
            using (var strCnx = instanciaOBJCn())
            {
                // The filter needs both the id and Active set to true, so an inactive or unknown
                // id gives null.
                return (from d in strCnx.DebitAccount
                        where d.DebitAccountID == id && d.Active == true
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
                            modifyDate = d.ModifyDate == null ? "" : d.ModifyDate.Value.Year.ToString() + "/" + d.ModifyDate.Value.Month.ToString().PadLeft(2, '0') + "/" + d.ModifyDate.Value.Day.ToString().PadLeft(2, '0'),
                            modifyUser = d.ModifyUser,
                            active = d.Active,
                            referenceCollect = d.ReferenceCollect,
                            strCodigoPromoActividad = d.strCodigoPromoActividad
                        }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Same display record as getActive, whether the account is active or not; null when the
        /// id has no row.
        /// </summary>
        public eDebitAccount get(int id)
        {
            using (var strCnx = instanciaOBJCn())
            {
                return (from d in strCnx.DebitAccount
                        where d.DebitAccountID == id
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
                            modifyDate = d.ModifyDate == null ? "" : d.ModifyDate.Value.Year.ToString() + "/" + d.ModifyDate.Value.Month.ToString().PadLeft(2, '0') + "/" + d.ModifyDate.Value.Day.ToString().PadLeft(2, '0'),
                            modifyUser = d.ModifyUser,
                            active = d.Active,
                            referenceCollect = d.ReferenceCollect,
                            strCodigoPromoActividad = d.strCodigoPromoActividad
                        }).FirstOrDefault();
            }
        }

        /// <summary>
        /// The active account with this id, as getActive gives it, for the collection files whose
        /// reference carries the debit account id. A non-empty clientID must also match the
        /// account's client; an empty one matches any.
        /// </summary>
        public eDebitAccount getActive2(int id, string clientID)
        {
            // Reuses getActive, so an inactive or unknown account is already null here and skips
            // the client check.
            eDebitAccount account = getActive(id);
            // The client check only rejects; a null account passes through unchanged and is
            // returned as null.
            if (account != null && !string.IsNullOrEmpty(clientID) && account.clientID != clientID)
                return null;
            return account;
        }

        /// <summary>
        /// The active account with this id for the Davivienda collection file, whose first
        /// reference carries the debit account id (see getActive2).
        /// </summary>
        public eDebitAccount getActive2Davivienda(int id)
        {
            // An empty client id turns off the client match, so only the id and the active flag
            // decide the result.
            return getActive2(id, "");
        }

        /// <summary>
        /// Returns the stored row itself rather than the display record, with no active filter and
        /// dates left unformatted.
        /// </summary>
        public DebitAccount getDebitAccount(int id)
        {
            using (var strCnx = instanciaOBJCn())
            {
                return (from d in strCnx.DebitAccount
                        where d.DebitAccountID == id
                        select d).FirstOrDefault();
            }
        }
    }
}
