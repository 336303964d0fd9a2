/*
 * Reads every debit account row with no filter and copies each into an eDebitAccount, turning its
 * creation and modification dates into zero-padded year/month/day text.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        public List<eDebitAccount> get()
        {
            // The context is disposed when this block ends.
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                // Month and day are padded to two digits, so month 3 becomes "03". A null
                // ModifyDate becomes an empty string rather than null.
                var query = dbContext.DebitAccount.Select(d => new eDebitAccount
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
                });
                // ToList runs the query while the context is still open, so the caller never
                // enumerates against a disposed context.
                var resul = query.ToList();

                // The list is empty when the table has no rows.
                return resul;
            }
        }
    }
}
