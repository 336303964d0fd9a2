/*
 * Reads debit-account response codes together with the name and ID of their bank: one by ID, one
 * by code, or all of them sorted by code. Each public method opens its own data context in a using
 * block. It materializes its result with FirstOrDefault or ToList before that context is disposed,
 * so callers receive plain objects rather than live queries. The inner join on BankID leaves out
 * any response code whose bank row is missing.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
namespace NorriVo.Core.BLL
{
    public class ResponseCodeDebitAccountBll
    {
        /// <summary>
        /// Returns null when no row has this ID or when the row's BankID matches no bank; the
        /// orderby only matters if more than one row matched.
        /// </summary>
        public eResponseCodeDebitAccount get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var temp = (from r in db.ResponseCodeDebitAccount
                            join b in db.Bank on r.BankID equals b.BankID
                            where r.ResponseCodeDebitAccountID == id
                            orderby r.Code
                            select new
                            {
                                r,
                                b
                            }).Select(x => new eResponseCodeDebitAccount() { 
                            bankName = x.b.Name,
                            code = x.r.Code,
                            description = x.r.Description,
                            responseCodeDebitAccountID = x.r.ResponseCodeDebitAccountID,
                            bankID = x.b.BankID
                            }).FirstOrDefault();
                return temp;
            }
        }

        /// <summary>
        /// If several rows share this code, they sort equally under orderby r.Code, so this query
        /// does not fix which one FirstOrDefault returns. Returns null when nothing matches or the
        /// bank is missing.
        /// </summary>
        public eResponseCodeDebitAccount getByCode(string code)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var temp = (from r in db.ResponseCodeDebitAccount
                            join b in db.Bank on r.BankID equals b.BankID
                            where r.Code == code
                            orderby r.Code
                            select new
                            {
                                r,
                                b
                            }).Select(x => new eResponseCodeDebitAccount()
                            {
                                bankName = x.b.Name,
                                code = x.r.Code,
                                description = x.r.Description,
                                responseCodeDebitAccountID = x.r.ResponseCodeDebitAccountID,
                                bankID = x.b.BankID
                            }).FirstOrDefault();
                return temp;
            }
        }

        /// <summary>
        /// Returns the mapped row without the bank join, so it is found even when its bank is
        /// missing. The context it came from is already disposed when the caller gets it.
        /// </summary>
        private ResponseCodeDebitAccount getResponseCodeDebitAccount(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var temp = (from r in db.ResponseCodeDebitAccount
                            where r.ResponseCodeDebitAccountID == id
                            select r).FirstOrDefault();
                return temp;
            }
        }

        /// <summary>
        /// Builds the entity directly in the query instead of going through an anonymous pair.
        /// Returns an empty list, not null, when there are no rows.
        /// </summary>
        public List<eResponseCodeDebitAccount> get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var temp = (from r in db.ResponseCodeDebitAccount
                            join b in db.Bank on r.BankID equals b.BankID
                            orderby r.Code
                            select new eResponseCodeDebitAccount()
                            {
                                bankName = b.Name,
                                code = r.Code,
                                description = r.Description,
                                responseCodeDebitAccountID = r.ResponseCodeDebitAccountID,
                                bankID = b.BankID
                            }).ToList();
                return temp;
            }
        }
    }
}
