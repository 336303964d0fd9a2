/*
 * Reads and writes the links between gyms and banks used for debit accounts, through a LINQ to SQL
 * data context. Each method opens its own context, queries BankDebitAccount joined to Bank, and
 * either projects the result into eBank or returns the rows themselves. deleteByGym loads a gym's
 * rows, then deletes each one by id through delete, which opens a new context and commits on its
 * own. No state is kept between calls.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class BankDebitAccountBll
    {

        /// <summary>
        /// Returns the bank behind one debit account, or null when no row matches. Because of the
        /// inner join, an account whose BankID has no Bank row also gives null.
        /// bankCodeDebitAccount is left unset here.
        /// </summary>
        public eBank get(int id)
        {
            // Uses the parameterless context, while getBankByGym and NombreBancoSeleccionado pass
            // the gym code to the constructor.
            using (var db = new AbstractEntityDataContext())
            {
                eBank dpcDatoPContable = (from bd in db.BankDebitAccount
                                          join b in db.Bank
                                             on bd.BankID equals b.BankID
                                          where (bd.BankDebitAccountID == id )
                                          orderby b.Name
                                          select new eBank
                                          {
                                              bankID = b.BankID,
                                              name=b.Name,
                                              bankCode=b.Code,
                                              integration=b.Integration,
                                              charge=b.Charge
                                          }).FirstOrDefault();
                return dpcDatoPContable;
            }

        }
        /// <summary>
        /// Same lookup as get, but returns the BankDebitAccount row itself, or null when nothing
        /// matches.
        /// </summary>
        private BankDebitAccount getBankDebitAccount(int id)
        {
            using (var db = new AbstractEntityDataContext())
            {
                BankDebitAccount dpcDatoPContable = (from bd in db.BankDebitAccount
                                          join b in db.Bank
                                             on bd.BankID equals b.BankID
                                          where (bd.BankDebitAccountID == id)
                                          orderby b.Name
                                          select bd).FirstOrDefault();
                return dpcDatoPContable;
            }

        }

        /// <summary>
        /// Returns all of a gym's rows, ordered by bank name. The join leaves out rows whose BankID
        /// has no Bank, so such rows are never listed and deleteByGym does not remove them.
        /// </summary>
        private List<BankDebitAccount> getBankDebitAccountByGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                var dpcDatoPContable = (from bd in db.BankDebitAccount
                                        join b in db.Bank
                                           on bd.BankID equals b.BankID
                                        where (bd.cdgimnasio == cdgimnasio)
                                        orderby b.Name
                                        select bd).ToList();
                return dpcDatoPContable;
            }

        }
        /// <summary>
        /// Returns an empty list when the gym has no accounts.
        /// </summary>
        public List<eBank> getBankByGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                List<eBank> dpcDatoPContable = (from bd in db.BankDebitAccount
                                        join b in db.Bank
                                           on bd.BankID equals b.BankID
                                        where (bd.cdgimnasio == cdgimnasio)
                                        orderby b.Name
                                                select new eBank
                                        {
                                            bankID = b.BankID,
                                            name=b.Name,
                                            bankCode=b.Code,
                                            bankCodeDebitAccount= bd.BankCode == null ? string.Empty:bd.BankCode,
                                            integration=b.Integration,
                                            charge=b.Charge
                                        }).ToList();
                return dpcDatoPContable;
            }

        }

        public string NombreBancoSeleccionado(int cdgimnasio, int IDBanco)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {              
                string nombreBanco = "";               
                eBank objbanco = (from bd in db.Bank
                                        where (bd.BankID == IDBanco && bd.state == true)
                                         select new eBank
                                         {
                                             name = bd.Name
                                         }).FirstOrDefault();

                if (objbanco != null && objbanco.name != "")
                {
                    nombreBanco = objbanco.name;
                }
                return nombreBanco;
            }

        }

        /// <summary>
        /// Does not check for duplicates, so calling it twice with the same bank and gym stores two
        /// rows. Only bankID and bankCodeDebitAccount are read from bank.
        /// </summary>
        public void insert(
            eBank bank,
            int cdgimnasio,
            string user
        )
        {
            using (var db = new AbstractEntityDataContext())
            {
                var  itemBank = new BankDebitAccount();
                itemBank.cdgimnasio = cdgimnasio;
                // Creation time is taken from the server's local clock, not UTC.
                itemBank.DateCreation = DateTime.Now;
                itemBank.BankID = bank.bankID;
                itemBank.UserCreation = user;
                itemBank.BankCode = bank.bankCodeDebitAccount;
                db.BankDebitAccount.InsertOnSubmit(itemBank);
                db.SubmitChanges();
            }

        }

        /// <summary>
        /// Throws a plain Exception when no row with this id joins to a Bank, so a dangling BankID
        /// cannot be deleted through this path.
        /// </summary>
        private void delete(int id)
        {
            using (var db = new AbstractEntityDataContext())
            {
                BankDebitAccount banco = (from bd in db.BankDebitAccount
                                          join b in db.Bank
                                             on bd.BankID equals b.BankID
                                          where bd.BankDebitAccountID==id
                                          orderby b.Name
                                          select bd).FirstOrDefault();
                if (banco == null) throw new Exception("No se encontró un banco");

                db.BankDebitAccount.DeleteOnSubmit(banco);
                db.SubmitChanges();
            }

        }

        /// <summary>
        /// Each row is deleted and committed separately. If one delete throws, the rows deleted
        /// before it stay deleted and the remaining rows are kept.
        /// </summary>
        public void deleteByGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                List<BankDebitAccount> list = new List<BankDebitAccount>();
                list = getBankDebitAccountByGym(cdgimnasio);
                foreach (BankDebitAccount item in list)
                {
                    delete(item.BankDebitAccountID);
                }
            }
        }



    }
}
