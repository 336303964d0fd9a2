/*
 * Loads one client's debit accounts for a single gym code from the data context and maps each row
 * to an eDebitAccount, turning creation and modify dates into text.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Both clientID and cdgimnasio must match; when no row matches, the result is an empty
        /// list, not null.
        /// </summary>
        public List<eDebitAccount> getAccountsByClient(string clientID, int cdgimnasio)
        {
            try
            {
                // The context is disposed when this block ends, so ToList must run inside it to
                // load the rows first.
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    // Dates become year/month/day text, with month and day padded to two digits
                    // (month 3, day 7 give "03" and "07"); the year is not padded, and a null
                    // ModifyDate gives an empty string.
                    return objCn.DebitAccount.Where(d => d.ClientID == clientID && d.cdgimnasio == cdgimnasio)
                        .Select(d => new eDebitAccount
                    {
                        debitAccountID = d.DebitAccountID,
                        cdgimnasio = d.cdgimnasio,
                        clientID = d.ClientID,
                        planID = d.PlanID,
                        branchID = d.BranchID,
                        creationDate = d.CreationDate.Year + "/" +
                            d.CreationDate.Month.ToString().PadLeft(2, '0') + "/" +
                            d.CreationDate.Day.ToString().PadLeft(2, '0'),
                        creationUser = d.CreationUser,
                        state = d.State,
                        accountDebitAccountID = d.AccountDebitAccountID,
                        modifyDate = (d.ModifyDate == null) ? "" : d.ModifyDate.Value.Year + "/" +
                            d.ModifyDate.Value.Month.ToString().PadLeft(2, '0') + "/" +
                            d.ModifyDate.Value.Day.ToString().PadLeft(2, '0'),
                        modifyUser = d.ModifyUser,
                        active = d.Active,
                        referenceCollect = d.ReferenceCollect,
                        strCodigoPromoActividad = d.strCodigoPromoActividad,

                    }).ToList();
                }

            }
            catch (Exception ex)
            {
                // Only the message is carried over, so callers see a plain Exception without the
                // original type, stack trace or inner exception.
                throw new Exception(ex.Message);
            }
        }
    }
        
}
