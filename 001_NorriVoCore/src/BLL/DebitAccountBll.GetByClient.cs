/*
 * Fetches one client's debit account within a given gym code and maps it into a flat
 * eDebitAccount, turning the creation and modification dates into year/month/day strings.
 */
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Both filters must match. With no match the result is FirstOrDefault's default. With
        /// several matches it is whichever row the store returns first, since there is no ordering.
        /// </summary>
        public eDebitAccount getByClient(string clientID, int cdgimnasio)
        {
            // The context lives only for this call, so FirstOrDefault must run the query inside
            // the using, before the context is disposed.
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Month and day are zero-padded, so 3 and 7 become "03" and "07", but the year is
                // not. A null ModifyDate becomes an empty string.
                return
                     objCn.DebitAccount.Where(d=>d.cdgimnasio==cdgimnasio && d.ClientID==clientID).Select(d => new eDebitAccount
                        {
                               debitAccountID=d.DebitAccountID,
                               cdgimnasio=d.cdgimnasio,
							   clientID=d.ClientID,
							   planID=d.PlanID,
							   branchID=d.BranchID,
							   creationDate=d.CreationDate.Year.ToString()+"/"+d.CreationDate.Month.ToString().PadLeft(2, '0')+"/"+d.CreationDate.Day.ToString().PadLeft(2, '0'),
							   creationUser=d.CreationUser,
                               state=d.State,
							   accountDebitAccountID=d.AccountDebitAccountID,
							   modifyDate=d.ModifyDate==null ? "" : d.ModifyDate.Value.Year.ToString()+"/"+d.ModifyDate.Value.Month.ToString().PadLeft(2, '0')+"/"+d.ModifyDate.Value.Day.ToString().PadLeft(2, '0'),
							   modifyUser=d.ModifyUser,
							   active=d.Active,
							   referenceCollect=d.ReferenceCollect,
							   strCodigoPromoActividad=d.strCodigoPromoActividad,
							   strCodigoPromoConvenio=d.strCodigoPromoConvenio,
							   strCodigoPromoCampana=d.strCodigoPromoCampana

                        }).FirstOrDefault();
            }
        }
    }
}
