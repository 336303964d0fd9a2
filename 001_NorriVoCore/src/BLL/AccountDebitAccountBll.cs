/*
 * Reads, creates, updates and soft-deletes bank accounts registered for automatic debit. It maps
 * AccountDebitAccount rows, usually joined to Bank, into eAccountDebitAccount objects, and builds
 * per-bank lists of pending subscriptions from a stored procedure, cutting or padding each field
 * to a fixed width. Every method opens its own short-lived data context through instanciaOBJCn, so
 * no connection or tracked entity is shared between calls and each write commits on its own. The
 * update methods and two of the insert methods write an audit movement with JSON snapshots of the
 * row after SubmitChanges has saved it. The deleteBy methods only set Active to false and go
 * through the update methods, so they leave a movement too.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class AccountDebitAccountBll
    {
        /// <summary>
        /// Gym id given at construction. It only decides which context constructor instanciaOBJCn
        /// calls; 0 means no gym was given. Queries that filter by gym use their own cdgimnasio
        /// argument, not this field, so an instance built for one gym can still query another gym's
        /// rows if the context reaches them.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Binds every context this instance opens to the given gym id. Passing 0 gives the same
        /// behaviour as the parameterless constructor, because instanciaOBJCn tests the value and
        /// not which constructor ran.
        /// </summary>
        public AccountDebitAccountBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym id at 0, so every context is created with the parameterless
        /// AbstractEntityDataContext constructor.
        /// </summary>
        public AccountDebitAccountBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call, and every caller wraps it in using so it is disposed
        /// when that one query or save ends. A _cdgimnasio of 0 gives new
        /// AbstractEntityDataContext(); a value of 12 gives new AbstractEntityDataContext(12).
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Returns the first account with exactly this account number for this client. No Active or
        /// State filter is applied, so a deactivated record can be returned. The inner join with
        /// Bank leaves out accounts whose BankID has no Bank row. Because there is no ordering, the
        /// row picked among several matches is not fixed. Returns null when nothing matches.
        /// </summary>
        public eAccountDebitAccount getAccountDebitClienteActivo(string AccountNumber, string ClientID)
        {
            try
            {
                using (AbstractEntityDataContext context = instanciaOBJCn())
                {
                    // Projection rules shared by the bank-joined lookups: AccountType 1 gets the
                    // savings label, and every other value, including 0 or 2, gets the
                    // current-account label. A null holderIdType becomes 0 before Convert.ToInt32,
                    // so the result is never null. FirstOrDefault runs the query while the context
                    // is still open.
                    var accountDebitAccount = (from a in context.AccountDebitAccount
                                               join b in context.Bank on a.BankID equals b.BankID
                                               where a.AccountNumber == AccountNumber && a.ClientID == ClientID
                                               select new eAccountDebitAccount
                                               {
                                                   accountDebitAccountID = a.AccountDebitAccountID,
                                                   accountNumber = a.AccountNumber,
                                                   accountType = a.AccountType,
                                                   active = a.Active,
                                                   bankID = a.BankID,
                                                   clientID = a.ClientID,
                                                   dateCreation = a.DateCreation.ToString(),
                                                   holderID = a.HolderID,
                                                   holderName = a.HolderName,
                                                   state = a.State,
                                                   user = a.User,
                                                   bankCode = b.Code,
                                                   bankName = b.Name,
                                                   reference = a.Reference,
                                                   cdgimnasio = a.cdgimnasio,
                                                   accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                                   holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                               }
                                     ).FirstOrDefault();
                    return accountDebitAccount;
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a new plain Exception that carries only the
                // original message. Callers therefore cannot catch the original type, such as
                // SqlException, from this method. It is the only read here wrapped this way; the
                // other queries let exceptions pass unchanged.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Loads one account by primary key whatever its Active or State. It also brings in its
        /// bank's code and name and ClientID_Autoregistro. Returns null if the id is unknown or the
        /// account's BankID has no Bank row. deleteByID and deleteByID_SesionClientes fetch the
        /// record they deactivate through this method.
        /// </summary>
        public eAccountDebitAccount get(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           join b in context.Bank on a.BankID equals b.BankID
                                           where a.AccountDebitAccountID == id
                                           select new
                                           eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               bankCode = b.Code,
                                               bankName = b.Name,
                                               reference = a.Reference,
                                               cdgimnasio = a.cdgimnasio,
                                               accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType),
                                               ClientID_Autoregistro = a.ClientID_Autoregistro
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Lookup by id that returns the account only while Active is true; an inactive or unknown
        /// id gives null. It fills bank code and name through the Bank join, but its projection
        /// leaves ClientID_Autoregistro unset, unlike getActive.
        /// </summary>
        public eAccountDebitAccount getActiveDaviviendaADC(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           join b in context.Bank on a.BankID equals b.BankID
                                           where a.AccountDebitAccountID == id && a.Active == true
                                           select new
                                           eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               bankCode = b.Code,
                                               bankName = b.Name,
                                               reference = a.Reference,
                                               cdgimnasio = a.cdgimnasio,
                                               accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Lookup by id limited to Active accounts. It fills bank code, bank name and
        /// ClientID_Autoregistro. Returns null if the account is inactive, unknown or has no
        /// matching Bank row.
        /// </summary>
        public eAccountDebitAccount getActive(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           join b in context.Bank on a.BankID equals b.BankID
                                           where a.AccountDebitAccountID == id && a.Active == true
                                           select new
                                           eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               bankCode = b.Code,
                                               bankName = b.Name,
                                               reference = a.Reference,
                                               cdgimnasio = a.cdgimnasio,
                                               accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType),
                                               ClientID_Autoregistro = a.ClientID_Autoregistro
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Active-only lookup by id that reads AccountDebitAccount alone, with no Bank join.
        /// bankCode and bankName therefore stay at their defaults. Unlike getActive, an account
        /// whose BankID has no Bank row is still returned.
        /// </summary>
        public eAccountDebitAccount getActiveBBVA(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (context.AccountDebitAccount.Where(a => a.AccountDebitAccountID == id && a.Active == true)
                                     .Select(a => new eAccountDebitAccount
                                     {
                                         accountDebitAccountID = a.AccountDebitAccountID,
                                         accountNumber = a.AccountNumber,
                                         accountType = a.AccountType,
                                         active = a.Active,
                                         bankID = a.BankID,
                                         clientID = a.ClientID,
                                         dateCreation = a.DateCreation.ToString(),
                                         holderID = a.HolderID,
                                         holderName = a.HolderName,
                                         state = a.State,
                                         user = a.User,
                                         reference = a.Reference,
                                         cdgimnasio = a.cdgimnasio,
                                         accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                         holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType),
                                         ClientID_Autoregistro = a.ClientID_Autoregistro
                                     }
                                     )
                                ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Lookup by id with bank code and name and no Active filter. State is not checked, so the
        /// account is returned whatever subscription state it is in; null if the id or its bank row
        /// is missing.
        /// </summary>
        public eAccountDebitAccount getAccountInSubscription(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           join b in context.Bank on a.BankID equals b.BankID
                                           where a.AccountDebitAccountID == id
                                           select new
                                           eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               bankCode = b.Code,
                                               bankName = b.Name,
                                               reference = a.Reference,
                                               cdgimnasio = a.cdgimnasio,
                                               accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Returns the mapped entity itself rather than a projection, or null if no row has this
        /// id. The context that loaded it is disposed before the method returns, so later changes
        /// to this object are not part of any SubmitChanges made here.
        /// </summary>
        public AccountDebitAccount getAccountDebitAccount(int id)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount where a.AccountDebitAccountID == id select a).FirstOrDefault();
                return accountDebitAccount;
            }
        }


        /// <summary>
        /// Returns every account the context can reach, with no gym, client or Active filter and no
        /// Bank join. Bank fields, accountTypeName and cdgimnasio are therefore not filled. ToList
        /// materialises the rows before the using block disposes the context; returning the query
        /// unexecuted would fail once the context is gone.
        /// </summary>
        public List<eAccountDebitAccount> get()
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           select new eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               reference = a.Reference,
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                           }
                                     ).ToList();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Returns the first account of this client in this gym, active or not, with no ordering,
        /// or null. The cdgimnasio argument filters rows independently of the instance's
        /// _cdgimnasio, which only picks the context. Bank fields and accountTypeName are left
        /// empty.
        /// </summary>
        public eAccountDebitAccount getByClient(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           where a.cdgimnasio == cdgimnasio && a.ClientID == clientID
                                           select new eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               reference = a.Reference,
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Lists only the Active accounts of a client in one gym, each with bank code, bank name
        /// and account-type label; the list is empty if there are none. deleteByClient deactivates
        /// exactly this list, so accounts that are already inactive are not touched again.
        /// </summary>
        public List<eAccountDebitAccount> getAccountsByClient(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccountList = (from a in context.AccountDebitAccount
                                               join b in context.Bank on a.BankID equals b.BankID
                                               where a.cdgimnasio == cdgimnasio && a.ClientID == clientID && a.Active == true
                                               select new eAccountDebitAccount
                                               {
                                                   accountDebitAccountID = a.AccountDebitAccountID,
                                                   accountNumber = a.AccountNumber,
                                                   accountType = a.AccountType,
                                                   active = a.Active,
                                                   bankID = a.BankID,
                                                   clientID = a.ClientID,
                                                   dateCreation = a.DateCreation.ToString(),
                                                   holderID = a.HolderID,
                                                   holderName = a.HolderName,
                                                   state = a.State,
                                                   user = a.User,
                                                   bankCode = b.Code,
                                                   bankName = b.Name,
                                                   reference = a.Reference,
                                                   accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                                   holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                               }
                                     ).ToList();
                return accountDebitAccountList;
            }
        }

        /// <summary>
        /// Same client-and-gym filter as getAccountsByClient but without the Active condition, so
        /// deactivated accounts are listed too. It fills bankName but not bankCode, and cdgimnasio
        /// is not set on the results.
        /// </summary>
        public List<eAccountDebitAccount> getAccountsByClientAll(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccountList = (from a in context.AccountDebitAccount
                                               join b in context.Bank on a.BankID equals b.BankID
                                               where a.cdgimnasio == cdgimnasio && a.ClientID == clientID
                                               select new eAccountDebitAccount
                                               {
                                                   accountDebitAccountID = a.AccountDebitAccountID,
                                                   accountNumber = a.AccountNumber,
                                                   accountType = a.AccountType,
                                                   active = a.Active,
                                                   bankID = a.BankID,
                                                   clientID = a.ClientID,
                                                   dateCreation = a.DateCreation.ToString(),
                                                   holderID = a.HolderID,
                                                   holderName = a.HolderName,
                                                   state = a.State,
                                                   user = a.User,
                                                   bankName = b.Name,
                                                   accountTypeName = (a.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                                   reference = a.Reference,
                                                   holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                               }
                                     ).ToList();
                return accountDebitAccountList;
            }
        }

        /// <summary>
        /// Returns the first active account that matches client, gym, account type and account
        /// number at once, or null. There is no Bank join, so bank fields and accountTypeName stay
        /// empty. A match needs all five conditions: the same number under another type is not
        /// found.
        /// </summary>
        public eAccountDebitAccount getAccountByClientNumberType(string clientID, int cdgimnasio, int type, string number)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           where a.cdgimnasio == cdgimnasio && a.ClientID == clientID && a.AccountType == type && a.AccountNumber == number && a.Active == true
                                           select new eAccountDebitAccount
                                           {
                                               accountDebitAccountID = a.AccountDebitAccountID,
                                               accountNumber = a.AccountNumber,
                                               accountType = a.AccountType,
                                               active = a.Active,
                                               bankID = a.BankID,
                                               clientID = a.ClientID,
                                               dateCreation = a.DateCreation.ToString(),
                                               holderID = a.HolderID,
                                               holderName = a.HolderName,
                                               state = a.State,
                                               user = a.User,
                                               reference = a.Reference,
                                               holderIdType = Convert.ToInt32((a.holderIdType == null) ? 0 : a.holderIdType)
                                           }
                                     ).FirstOrDefault();
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// True only when the account is Active, its State is "IN SUBSCRIPTION", and at least one
        /// linked DebitAccount row is either active or in State "PENDING". The inner join means an
        /// account with no DebitAccount rows is never in use. An account whose only debit row is
        /// inactive and in another state also gives false.
        /// </summary>
        public bool accountInUse(int accountID)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var accountDebitAccount = (from a in context.AccountDebitAccount
                                           join d in context.DebitAccount on a.AccountDebitAccountID equals d.AccountDebitAccountID
                                           where a.AccountDebitAccountID == accountID && a.State == "IN SUBSCRIPTION" && a.Active == true && (d.Active == true || d.State == "PENDING")
                                           select
                                           a
                                     ).FirstOrDefault();
                if (accountDebitAccount != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds one entry for each bank that tblConfiguracion links to this gym through
        /// IntegrationWith. For each bank, the subscription list is computed by
        /// getAccountDebitAccountPendingByBank as the rows are materialised. Each of those calls
        /// opens its own context and runs the stored procedure, so n banks mean n procedure runs.
        /// Any exception from one bank aborts the whole list. A bank code that method does not
        /// handle yields a null subscription.
        /// </summary>
        public List<eBankSubscription> getAccountDebitAccountPending(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                var bankList = (from b in context.Bank
                                join c in context.tblConfiguracion on b.BankID equals c.IntegrationWith
                                where c.cdgimnasio == cdgimnasio
                                select new
                                eBankSubscription
                                {
                                    bankName = b.Name,
                                    code = b.Code,
                                    subscription = getAccountDebitAccountPendingByBank(cdgimnasio, b.BankID)
                                }
                                ).ToList();
                return bankList;
            }
        }

        /// <summary>
        /// Builds the pending subscriptions for one bank, formatted field by field for that bank's
        /// file. The gym needs a configuration with debitAccount true, and the bank must exist;
        /// otherwise the method throws. Output depends on bank.bankCode, with only "07" and "51"
        /// handled. It matches getAccountDebitAccountPendingByBank except that code "07" rows here
        /// get no descripcionCuenta.
        /// </summary>
        public List<object> getAccountDebitAccountPendingByBankMIO(int cdgimnasio, int bankID)
        {
            // These flags record a row that lacks a required equivalence. They are checked after
            // the loop, so the method throws with an explanatory message instead of returning a
            // partial list.
            bool isInvalidPayerIdType = false;
            bool isInvalidAccountType = false;
            eConfiguration configuracion = new eConfiguration();
            ConfiguracionBll configuracionBLL = new ConfiguracionBll(cdgimnasio);
            FuncionesGenerales funcionesGenerales = new FuncionesGenerales();
            DataTable dataTable = new DataTable();
            List<object> subscription = new List<object>();
            // The configuration is read for the gym argument. For code "07" it must hold non-null
            // agreementCode and agreementName, because their Length is read for every row that
            // passes the branch check.
            configuracion = configuracionBLL.getConfiguration(cdgimnasio);
            if (configuracion == null || configuracion.debitAccount == false)
            {
                throw new Exception("El gimnasio no tiene configurado este módulo");
            }

            eBank bank = new eBank();
            BankBll bankBll = new BankBll();
            // Looked up through a BankBll with no gym id. A missing bank throws with the id
            // appended directly to the text, e.g. bankID 5 ends the message in "banco5".
            bank = bankBll.get(bankID);
            if (bank == null)
            {
                throw new Exception("No se encontró el banco" + bankID);
            }
            switch (bank.bankCode)
            {
                case "07"://Bancolombia PSE
                    // Both handled codes call the same procedure action with only the gym id; no
                    // bank id is passed. The choice of layout for the bank happens in this switch,
                    // not in the query.
                    dataTable = getAccountDebitAccountPendingByBankDataTable(cdgimnasio, "getAccountDebitAccountPendingByBank");
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            // A row is skipped when funcionesGenerales.sucursalEnPreapertura
                            // returns true for its IdSucursal. IdSucursal must hold a number: a
                            // DBNull turns into "" through ToString, and Convert.ToInt32("")
                            // throws FormatException, which ends the whole call.
                            if (!funcionesGenerales.sucursalEnPreapertura(Convert.ToInt32(row["IdSucursal"].ToString()), cdgimnasio))
                            {
                                eSubscriptionAccountDebitAccount accountDebitAcccount = new eSubscriptionAccountDebitAccount();
                                accountDebitAcccount.id = Convert.ToInt32(row["AccountDebitAccountID"].ToString());
                                // Width rule used for code "07": a value longer than the limit is
                                // cut to its first N characters as it is, and a shorter or equal
                                // value only loses trailing whitespace and is never padded. For
                                // example, a 30-character agreementName keeps its first 25
                                // characters, and "ABC  " becomes "ABC".
                                accountDebitAcccount.agreementCode = (configuracion.agreementCode.Length > 15) ? configuracion.agreementCode.Substring(0, 15) : configuracion.agreementCode.TrimEnd();
                                accountDebitAcccount.agreementName = (configuracion.agreementName.Length > 25) ? configuracion.agreementName.Substring(0, 25) : configuracion.agreementName.TrimEnd();
                                // holderIdType is kept to at most 2 characters. When it is empty,
                                // for example a DBNull that ToString turns into "", the flag is
                                // set and break ends the whole foreach. Later rows are not
                                // processed, and the method then throws.
                                accountDebitAcccount.payerIdType = (row["holderIdType"].ToString().Length > 2) ? row["holderIdType"].ToString().Substring(0, 2) : row["holderIdType"].ToString().TrimEnd();
                                if (string.IsNullOrEmpty(accountDebitAcccount.payerIdType))
                                {
                                    isInvalidPayerIdType = true;
                                    break;
                                }
                                // Payer id is limited to 16 characters, payer name to 22, and
                                // account number to 17, using the same cut-or-trim rule.
                                accountDebitAcccount.payerNIT = (row["HolderID"].ToString().Length > 16) ? row["HolderID"].ToString().Substring(0, 16) : row["HolderID"].ToString().TrimEnd();
                                accountDebitAcccount.payerName = (row["HolderName"].ToString().Length > 22) ? row["HolderName"].ToString().Substring(0, 22) : row["HolderName"].ToString().TrimEnd();
                                accountDebitAcccount.numberAccount = (row["AccountNumber"].ToString().Length > 17) ? row["AccountNumber"].ToString().Substring(0, 17) : row["AccountNumber"].ToString().TrimEnd();
                                // AccountType comes from the procedure row, not from the entity's
                                // numeric field, and is cut to 2 characters. An empty value stops
                                // the loop just as a missing payer id type does.
                                accountDebitAcccount.accountType = (row["AccountType"].ToString().Length > 2) ? row["AccountType"].ToString().Substring(0, 2) : row["AccountType"].ToString().TrimEnd();
                                if (string.IsNullOrEmpty(accountDebitAcccount.accountType))
                                {
                                    isInvalidAccountType = true;
                                    break;
                                }
                                // Bank code is limited to 8 characters. The two references carry
                                // the client id and the account record id, each limited to 35
                                // characters.
                                accountDebitAcccount.bankCode = (row["BankCode"].ToString().Length > 8) ? row["BankCode"].ToString().Substring(0, 8) : row["BankCode"].ToString().TrimEnd();
                                accountDebitAcccount.reference1 = (row["ClientID"].ToString().Length > 35) ? row["ClientID"].ToString().Substring(0, 35) : row["ClientID"].ToString().TrimEnd();
                                accountDebitAcccount.reference2 = (row["AccountDebitAccountID"].ToString().Length > 35) ? row["AccountDebitAccountID"].ToString().Substring(0, 35) : row["AccountDebitAccountID"].ToString().TrimEnd();
                                // The start date is written as day, month, four-digit year.
                                // dateOfNews below uses year, month, day instead, so the two date
                                // fields in one record have opposite orders.
                                accountDebitAcccount.initialDateProgramation = DateTime.Today.ToString("ddMMyyyy");
                                accountDebitAcccount.news = (row["noveltyType"].ToString().Length > 3) ? row["noveltyType"].ToString().Substring(0, 3) : row["noveltyType"].ToString().TrimEnd();
                                // The retry count keeps only its first character, so a value "12"
                                // becomes "1".
                                accountDebitAcccount.numberRetryCollect = (row["numberRetryCollect"].ToString().Length > 1) ? row["numberRetryCollect"].ToString().Substring(0, 1) : row["numberRetryCollect"].ToString().TrimEnd();
                                // These four columns only lose trailing whitespace and have no
                                // width limit, so their length depends entirely on the procedure
                                // output.
                                accountDebitAcccount.criterio = row["criterio"].ToString().TrimEnd();
                                accountDebitAcccount.frequency = row["frequency"].ToString().TrimEnd();
                                accountDebitAcccount.daysNumber = row["daysNumber"].ToString().TrimEnd();
                                accountDebitAcccount.partialDebit = row["partialDebit"].ToString().TrimEnd();
                                // The year, month and day parts come from separate DateTime.Now
                                // reads; month and day are left-padded to two digits, so month 3
                                // becomes "03".
                                accountDebitAcccount.dateOfNews = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                                subscription.Add(accountDebitAcccount);
                            }
                        }
                        // The payer-id message takes priority. Because break stops at the first
                        // bad row, only one of the two flags can be set per call.
                        if (isInvalidPayerIdType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de identificación. Por lo tanto, no será generado el archivo.");
                        }
                        if (isInvalidAccountType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de cuenta. Por lo tanto, no será generado el archivo.");
                        }
                    }
                    // Returns the list even when it is empty, that is when no rows came back or
                    // every row was skipped. An empty list is different from the null returned for
                    // unhandled bank codes.
                    return subscription;
                case "51"://Daviplata
                    dataTable = getAccountDebitAccountPendingByBankDataTable(cdgimnasio, "getAccountDebitAccountPendingByBank");
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!funcionesGenerales.sucursalEnPreapertura(Convert.ToInt32(row["IdSucursal"].ToString()), cdgimnasio))
                            {
                                eSubscriptionAccountDebitAccount accountDebitAcccount = new eSubscriptionAccountDebitAccount();
                                accountDebitAcccount.id = Convert.ToInt32(row["AccountDebitAccountID"].ToString());
                                // Code "51" uses fillLongitud, so every field has an exact width:
                                // trimmed, then padded with spaces on the right or cut. For
                                // example, BankCode "12" becomes "12" followed by two spaces.
                                accountDebitAcccount.bankCode = fillLongitud(row["BankCode"].ToString(), 4, " ");
                                accountDebitAcccount.payerIdType = fillLongitud(row["holderIdType"].ToString(), 2, " ");
                                accountDebitAcccount.payerNIT = fillLongitud(row["HolderID"].ToString(), 16, " ");
                                accountDebitAcccount.accountType = fillLongitud(row["AccountType"].ToString(), 2, " ");
                                accountDebitAcccount.numberAccount = fillLongitud(row["AccountNumber"].ToString(), 16, " ");
                                accountDebitAcccount.payerName = fillLongitud(row["HolderName"].ToString(), 30, " ");
                                // Fixed values for every row: an 18-digit zero registry value and
                                // a zero reference type.
                                accountDebitAcccount.registryValue = "000000000000000000";
                                accountDebitAcccount.typeReference = "000";
                                accountDebitAcccount.nit = fillLongitud(row["Nit"].ToString(), 13, " ");
                                // Reference is the record id padded to 30 characters. Nit, mail
                                // and expirationDate come straight from the procedure row, padded
                                // or cut to 13, 40 and 8 characters.
                                accountDebitAcccount.reference = fillLongitud(row["AccountDebitAccountID"].ToString(), 30, " ");
                                accountDebitAcccount.description = fillLongitud("Compra en SYLATO", 15, " ");
                                accountDebitAcccount.mail = fillLongitud(row["mail"].ToString(), 40, " ");
                                accountDebitAcccount.expirationDate = fillLongitud(row["expirationDate"].ToString(), 8, " ");
                                if (string.IsNullOrEmpty(accountDebitAcccount.payerIdType))
                                {
                                    isInvalidPayerIdType = true;
                                    break;
                                }
                                if (string.IsNullOrEmpty(accountDebitAcccount.accountType))
                                {
                                    isInvalidAccountType = true;
                                    break;
                                }
                                subscription.Add(accountDebitAcccount);
                            }
                        }
                        if (isInvalidPayerIdType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de identificación. Por lo tanto, no será generado el archivo.");
                        }
                        if (isInvalidAccountType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de cuenta. Por lo tanto, no será generado el archivo.");
                        }
                    }
                    return subscription;
            }
            // Any bank code other than the two handled ones falls out of the switch and gives
            // null, so callers must expect a null list, not an empty one.
            return null;
        }

        /// <summary>
        /// Builds the pending subscriptions for one bank, as getAccountDebitAccountPendingByBankMIO
        /// does. The difference is that code "07" rows also get descripcionCuenta.
        /// getAccountDebitAccountPending calls this version for each configured bank.
        /// </summary>
        public List<object> getAccountDebitAccountPendingByBank(int cdgimnasio, int bankID)
        {
            bool isInvalidPayerIdType = false;
            bool isInvalidAccountType = false;
            eConfiguration configuracion = new eConfiguration();
            // The configuration is looked up for the cdgimnasio argument, not for the instance's
            // _cdgimnasio. debitAccount must be true or no procedure is run at all.
            ConfiguracionBll configuracionBLL = new ConfiguracionBll(cdgimnasio);
            FuncionesGenerales funcionesGenerales = new FuncionesGenerales();
            DataTable dataTable = new DataTable();
            List<object> subscription = new List<object>();
            configuracion = configuracionBLL.getConfiguration(cdgimnasio);
            if (configuracion == null || configuracion.debitAccount == false)
            {
                throw new Exception("El gimnasio no tiene configurado este módulo");
            }

            eBank bank = new eBank();
            BankBll bankBll = new BankBll();
            bank = bankBll.get(bankID);
            if (bank == null)
            {
                throw new Exception("No se encontró el banco" + bankID);
            }
            switch (bank.bankCode)
            {
                case "07"://Bancolombia PSE
                    // The procedure is run through a separate SqlConnection. Rows therefore
                    // reflect the database at the moment of this call, with no transaction shared
                    // with the checks above.
                    dataTable = getAccountDebitAccountPendingByBankDataTable(cdgimnasio, "getAccountDebitAccountPendingByBank");
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            // Branch filter is the same as in the other method. A row whose
                            // IdSucursal is not numeric throws FormatException before any field is
                            // read.
                            if (!funcionesGenerales.sucursalEnPreapertura(Convert.ToInt32(row["IdSucursal"].ToString()), cdgimnasio))
                            {
                                eSubscriptionAccountDebitAccount accountDebitAcccount = new eSubscriptionAccountDebitAccount();
                                accountDebitAcccount.id = Convert.ToInt32(row["AccountDebitAccountID"].ToString());
                                accountDebitAcccount.agreementCode = (configuracion.agreementCode.Length > 15) ? configuracion.agreementCode.Substring(0, 15) : configuracion.agreementCode.TrimEnd();
                                accountDebitAcccount.agreementName = (configuracion.agreementName.Length > 25) ? configuracion.agreementName.Substring(0, 25) : configuracion.agreementName.TrimEnd();
                                accountDebitAcccount.payerIdType = (row["holderIdType"].ToString().Length > 2) ? row["holderIdType"].ToString().Substring(0, 2) : row["holderIdType"].ToString().TrimEnd();
                                // An empty payer id type stops the loop at once. Rows already
                                // added remain in the list, but the exception after the loop means
                                // the caller never receives it.
                                if (string.IsNullOrEmpty(accountDebitAcccount.payerIdType))
                                {
                                    isInvalidPayerIdType = true;
                                    break;
                                }
                                accountDebitAcccount.payerNIT = (row["HolderID"].ToString().Length > 16) ? row["HolderID"].ToString().Substring(0, 16) : row["HolderID"].ToString().TrimEnd();
                                accountDebitAcccount.payerName = (row["HolderName"].ToString().Length > 22) ? row["HolderName"].ToString().Substring(0, 22) : row["HolderName"].ToString().TrimEnd();
                                accountDebitAcccount.numberAccount = (row["AccountNumber"].ToString().Length > 17) ? row["AccountNumber"].ToString().Substring(0, 17) : row["AccountNumber"].ToString().TrimEnd();
                                accountDebitAcccount.accountType = (row["AccountType"].ToString().Length > 2) ? row["AccountType"].ToString().Substring(0, 2) : row["AccountType"].ToString().TrimEnd();
                                if (string.IsNullOrEmpty(accountDebitAcccount.accountType))
                                {
                                    isInvalidAccountType = true;
                                    break;
                                }
                                // Bank code up to 8 characters. Client id and record id are the
                                // two references, each up to 35 characters, cut without trimming
                                // when longer.
                                accountDebitAcccount.bankCode = (row["BankCode"].ToString().Length > 8) ? row["BankCode"].ToString().Substring(0, 8) : row["BankCode"].ToString().TrimEnd();
                                accountDebitAcccount.reference1 = (row["ClientID"].ToString().Length > 35) ? row["ClientID"].ToString().Substring(0, 35) : row["ClientID"].ToString().TrimEnd();
                                accountDebitAcccount.reference2 = (row["AccountDebitAccountID"].ToString().Length > 35) ? row["AccountDebitAccountID"].ToString().Substring(0, 35) : row["AccountDebitAccountID"].ToString().TrimEnd();
                                // The start date is today in day-month-year order. dateOfNews uses
                                // year-month-day with zero-padded month and day.
                                accountDebitAcccount.initialDateProgramation = DateTime.Today.ToString("ddMMyyyy");
                                accountDebitAcccount.news = (row["noveltyType"].ToString().Length > 3) ? row["noveltyType"].ToString().Substring(0, 3) : row["noveltyType"].ToString().TrimEnd();
                                accountDebitAcccount.numberRetryCollect = (row["numberRetryCollect"].ToString().Length > 1) ? row["numberRetryCollect"].ToString().Substring(0, 1) : row["numberRetryCollect"].ToString().TrimEnd();
                                accountDebitAcccount.criterio = row["criterio"].ToString().TrimEnd();
                                accountDebitAcccount.frequency = row["frequency"].ToString().TrimEnd();
                                accountDebitAcccount.daysNumber = row["daysNumber"].ToString().TrimEnd();
                                accountDebitAcccount.partialDebit = row["partialDebit"].ToString().TrimEnd();
                                accountDebitAcccount.dateOfNews = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                                // DBNull or an empty column gives an empty description; any other
                                // text is copied as it is, with no trimming or width limit.
                                accountDebitAcccount.descripcionCuenta = (row["descripcionCuenta"].ToString() == null || row["descripcionCuenta"].ToString() == "") ? "" : row["descripcionCuenta"].ToString();
                                subscription.Add(accountDebitAcccount);
                            }
                        }
                        if (isInvalidPayerIdType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de identificación. Por lo tanto, no será generado el archivo.");
                        }
                        if (isInvalidAccountType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de cuenta. Por lo tanto, no será generado el archivo.");
                        }
                    }
                    // An empty or fully filtered result still returns an empty list; null is
                    // returned only for bank codes outside the switch.
                    return subscription;
                case "51"://Daviplata
                    dataTable = getAccountDebitAccountPendingByBankDataTable(cdgimnasio, "getAccountDebitAccountPendingByBank");
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (!funcionesGenerales.sucursalEnPreapertura(Convert.ToInt32(row["IdSucursal"].ToString()), cdgimnasio))
                            {
                                eSubscriptionAccountDebitAccount accountDebitAcccount = new eSubscriptionAccountDebitAccount();
                                accountDebitAcccount.id = Convert.ToInt32(row["AccountDebitAccountID"].ToString());
                                // Same fixed-width layout as in the other method: every field is
                                // passed through fillLongitud, so each has exactly the width
                                // given.
                                accountDebitAcccount.bankCode = fillLongitud(row["BankCode"].ToString(), 4, " ");
                                accountDebitAcccount.payerIdType = fillLongitud(row["holderIdType"].ToString(), 2, " ");
                                accountDebitAcccount.payerNIT = fillLongitud(row["HolderID"].ToString(), 16, " ");
                                accountDebitAcccount.accountType = fillLongitud(row["AccountType"].ToString(), 2, " ");
                                accountDebitAcccount.numberAccount = fillLongitud(row["AccountNumber"].ToString(), 16, " ");
                                accountDebitAcccount.payerName = fillLongitud(row["HolderName"].ToString(), 30, " ");
                                // The constant zero registry value and zero reference type are
                                // written the same way for every row.
                                accountDebitAcccount.registryValue = "000000000000000000";
                                accountDebitAcccount.typeReference = "000";
                                accountDebitAcccount.nit = fillLongitud(row["Nit"].ToString(), 13, " ");
                                accountDebitAcccount.reference = fillLongitud(row["AccountDebitAccountID"].ToString(), 30, " ");
                                accountDebitAcccount.description = fillLongitud("Compra en SYLATO", 15, " ");
                                accountDebitAcccount.mail = fillLongitud(row["mail"].ToString(), 40, " ");
                                accountDebitAcccount.expirationDate = fillLongitud(row["expirationDate"].ToString(), 8, " ");
                                if (string.IsNullOrEmpty(accountDebitAcccount.payerIdType))
                                {
                                    isInvalidPayerIdType = true;
                                    break;
                                }
                                if (string.IsNullOrEmpty(accountDebitAcccount.accountType))
                                {
                                    isInvalidAccountType = true;
                                    break;
                                }
                                // A row is added only after both equivalence checks pass; rows
                                // whose branch is filtered out are never added.
                                subscription.Add(accountDebitAcccount);
                            }
                        }
                        if (isInvalidPayerIdType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de identificación. Por lo tanto, no será generado el archivo.");
                        }
                        if (isInvalidAccountType)
                        {
                            throw new Exception("No se ha configurado la equivalencia para los tipos de cuenta. Por lo tanto, no será generado el archivo.");
                        }
                    }
                    // Returns the possibly empty list for code "51"; any exception flagged above
                    // has already been thrown.
                    return subscription;
            }
            // Reached only for bank codes other than "07" and "51".
            return null;
        }

        /// <summary>
        /// Trims dato, then pads it on the right with caracter repeated (longitud − length) times,
        /// or cuts it to longitud characters. For example, (" 123 ", 5, " ") gives "123" plus two
        /// spaces, and ("ABCDEFG", 4, " ") gives "ABCD". An equal length goes through the Substring
        /// branch and comes back unchanged. A longitud of 0 gives "". A caracter longer than one
        /// character makes the result longer than longitud.
        /// </summary>
        public string fillLongitud(string dato, int longitud, string caracter)
        {
            dato = dato.Trim();
            if (dato.Length < longitud)
            {
                string tmp = string.Empty;
                for (int i = 0; i < (longitud - dato.Length); i++)
                {
                    tmp += caracter;
                }
                dato = dato + tmp;
            }
            else
            {
                dato = dato.Substring(0, longitud);
            }
            return dato;
        }

        private DataTable getAccountDebitAccountPendingByBankDataTable(int gymId, string action)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                string connectionString = context.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccount", conn))
                    {
                        // A CommandTimeout of 0 makes ADO.NET wait for the procedure with no time
                        // limit.
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@action", action);
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        using (SqlDataAdapter adap = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            // SqlDataAdapter.Fill opens the closed connection itself and closes it
                            // again after reading. The table is filled before the using blocks
                            // dispose the command and connection.
                            adap.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns this client's newest record in this gym that was created today, is in State
        /// "FAILED" and is inactive, or null. The ordering by DateCreation descending makes
        /// FirstOrDefault pick the latest of several failures from the same day.
        /// </summary>
        public eAccountDebitAccount getAccountDebitAccountFailedToPending(string clientId, int gymId)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var debitAccount = (from ada in context.AccountDebitAccount
                                    where ada.cdgimnasio == gymId
                                    && ada.ClientID == clientId
                                    && ada.DateCreation.Date == DateTime.Today.Date
                                    && ada.State == "FAILED"
                                    && ada.Active == false
                                    orderby ada.DateCreation descending
                                    select new eAccountDebitAccount
                                    {
                                        accountDebitAccountID = ada.AccountDebitAccountID,
                                        accountNumber = ada.AccountNumber,
                                        accountType = ada.AccountType,
                                        active = ada.Active,
                                        bankID = ada.BankID,
                                        clientID = ada.ClientID,
                                        dateCreation = ada.DateCreation.ToString(),
                                        holderID = ada.HolderID,
                                        holderName = ada.HolderName,
                                        state = ada.State,
                                        user = ada.User,
                                        accountTypeName = (ada.AccountType == 1) ? "Cuenta de ahorros" : "Cuenta corriente",
                                        reference = ada.Reference
                                    }
                                ).FirstOrDefault();
                return debitAccount;
            }
        }

        /// <summary>
        /// Loads the stored row by id, snapshots it as JSON, overwrites its fields from the input
        /// and saves. It then snapshots the row again and writes a "U" movement with both
        /// snapshots. It throws when the id is unknown.
        /// </summary>
        public void Update(eAccountDebitAccount accountDebitAccount)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount = (from a in context.AccountDebitAccount where a.AccountDebitAccountID == accountDebitAccount.accountDebitAccountID select a).FirstOrDefault();
                if (wsAccount == null)
                {
                    throw new Exception("No se encontro cuenta actualizar");
                }

                eAccountDebitAccountEntity oldEntityWSAccount = new eAccountDebitAccountEntity();
                // The old snapshot is taken before any field is assigned. The same helper object
                // and converter are reused after SubmitChanges to build the new snapshot.
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                // The movement logger is built for the gym stored on the row, not for the
                // instance's _cdgimnasio.
                MovementsBll movementsBLL = new MovementsBll(wsAccount.cdgimnasio);
                ConvertEntityToJSON<eAccountDebitAccountEntity> convertEntityToJSON = new ConvertEntityToJSON<eAccountDebitAccountEntity>();
                string oldValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                // Every assigned field is overwritten, so a null or default in the input replaces
                // the stored value; callers should pass a complete object, such as one from get.
                // Fields not assigned here, such as holderIdType, cdgimnasio,
                // ClientID_Autoregistro, DateCreation and User, keep their stored values.
                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateModify = DateTime.Now;
                // The input's user is written to UserModify; the creating User column is left
                // unchanged.
                wsAccount.UserModify = accountDebitAccount.user;
                wsAccount.Reference = accountDebitAccount.reference;
                // The row is saved before the movement is written. If InsertMovement then throws,
                // the change stays saved without its audit record.
                context.SubmitChanges();
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                string newValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                movementsBLL.InsertMovement("AccountDebitAccount", "Cuenta de débito a tu cuenta", "U", wsAccount.cdgimnasio, oldValues, newValues);

            }
        }

        /// <summary>
        /// Same load, overwrite, save and snapshot steps as Update, but the audit is written
        /// through InsertMovement_cliente instead of InsertMovement. deleteByID_SesionClientes uses
        /// this method.
        /// </summary>
        public void Update_SesioncCliente(eAccountDebitAccount accountDebitAccount)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount = (from a in context.AccountDebitAccount where a.AccountDebitAccountID == accountDebitAccount.accountDebitAccountID select a).FirstOrDefault();
                if (wsAccount == null)
                {
                    throw new Exception("No se encontro cuenta actualizar");
                }

                eAccountDebitAccountEntity oldEntityWSAccount = new eAccountDebitAccountEntity();
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                MovementsBll movementsBLL = new MovementsBll(wsAccount.cdgimnasio);
                ConvertEntityToJSON<eAccountDebitAccountEntity> convertEntityToJSON = new ConvertEntityToJSON<eAccountDebitAccountEntity>();
                string oldValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateModify = DateTime.Now;
                wsAccount.UserModify = accountDebitAccount.user;
                wsAccount.Reference = accountDebitAccount.reference;
                context.SubmitChanges();
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                string newValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                movementsBLL.InsertMovement_cliente("AccountDebitAccount", "Cuenta de débito a tu cuenta", "U", wsAccount.cdgimnasio, oldValues, newValues);

            }
        }

        /// <summary>
        /// Same steps and the same InsertMovement call as Update, including the exception for an
        /// unknown id and the rule that unassigned fields keep their stored values.
        /// </summary>
        public void Update_AccountDebitAccount_DebitosAutomaticos(eAccountDebitAccount accountDebitAccount)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount = (from a in context.AccountDebitAccount where a.AccountDebitAccountID == accountDebitAccount.accountDebitAccountID select a).FirstOrDefault();
                if (wsAccount == null)
                {
                    throw new Exception("No se encontro cuenta actualizar");
                }

                eAccountDebitAccountEntity oldEntityWSAccount = new eAccountDebitAccountEntity();
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                MovementsBll movementsBLL = new MovementsBll(wsAccount.cdgimnasio);
                ConvertEntityToJSON<eAccountDebitAccountEntity> convertEntityToJSON = new ConvertEntityToJSON<eAccountDebitAccountEntity>();
                string oldValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateModify = DateTime.Now;
                wsAccount.UserModify = accountDebitAccount.user;
                wsAccount.Reference = accountDebitAccount.reference;
                context.SubmitChanges();
                oldEntityWSAccount = oldEntityWSAccount.getEntityWithoutFK(wsAccount);
                string newValues = convertEntityToJSON.GetJSONFromEntity(oldEntityWSAccount);

                movementsBLL.InsertMovement("AccountDebitAccount", "Cuenta de débito a tu cuenta", "U", wsAccount.cdgimnasio, oldValues, newValues);

            }
        }
        /// <summary>
        /// Inserts a new account with DateCreation set to the server's local time. cdgimnasio is
        /// not set and no audit movement is written. The generated id is not copied back to the
        /// caller.
        /// </summary>
        public void Insert(eAccountDebitAccount accountDebitAccount)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.holderIdType = accountDebitAccount.holderIdType;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateCreation = DateTime.Now;
                wsAccount.User = accountDebitAccount.user;
                wsAccount.Reference = accountDebitAccount.reference;
                context.AccountDebitAccount.InsertOnSubmit(wsAccount);
                context.SubmitChanges();
            }
        }

        /// <summary>
        /// Inserts the account for the given gym, including ClientID_Autoregistro. After
        /// SubmitChanges it copies the generated AccountDebitAccountID into the input object and
        /// returns that same object, so the caller's instance is changed. No audit movement is
        /// written.
        /// </summary>
        public eAccountDebitAccount InsertAccount(eAccountDebitAccount accountDebitAccount, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.holderIdType = accountDebitAccount.holderIdType;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateCreation = DateTime.Now;
                wsAccount.User = accountDebitAccount.user;
                wsAccount.cdgimnasio = cdgimnasio;
                wsAccount.Reference = accountDebitAccount.reference;
                wsAccount.ClientID_Autoregistro = accountDebitAccount.ClientID_Autoregistro;
                context.AccountDebitAccount.InsertOnSubmit(wsAccount);
                context.SubmitChanges();
                accountDebitAccount.accountDebitAccountID = wsAccount.AccountDebitAccountID;
                return accountDebitAccount;
            }
        }

        /// <summary>
        /// Inserts the account for the given gym and writes an "I" movement. The generated id is
        /// not copied back to the caller's object.
        /// </summary>
        public void InsertAccountDebit(eAccountDebitAccount accountDebitAccount, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.holderIdType = accountDebitAccount.holderIdType;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateCreation = DateTime.Now;
                wsAccount.User = accountDebitAccount.user;
                wsAccount.cdgimnasio = cdgimnasio;
                wsAccount.Reference = accountDebitAccount.reference;
                context.AccountDebitAccount.InsertOnSubmit(wsAccount);
                context.SubmitChanges();

                // Both JSON snapshots are built from the saved row after SubmitChanges, so they
                // include the database-generated id.
                eAccountDebitAccountEntity entityAccountDebitAccount = new eAccountDebitAccountEntity();
                entityAccountDebitAccount = entityAccountDebitAccount.getEntityWithoutFK(wsAccount);
                MovementsBll movementsBLL = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eAccountDebitAccountEntity> convertEntityToJSON = new ConvertEntityToJSON<eAccountDebitAccountEntity>();
                string oldValues = convertEntityToJSON.GetJSONFromEntity(entityAccountDebitAccount);
                entityAccountDebitAccount = entityAccountDebitAccount.getEntityWithoutFK(wsAccount);
                string newValues = convertEntityToJSON.GetJSONFromEntity(entityAccountDebitAccount);

                movementsBLL.InsertMovement("AccountDebitAccount", "Cuenta de débito a tu cuenta", "I", cdgimnasio, oldValues, newValues);

            }
        }

        /// <summary>
        /// Same insert and snapshot steps as InsertAccountDebit, with the movement written through
        /// InsertMovement_cliente.
        /// </summary>
        public void InsertAccountDebit_cliente(eAccountDebitAccount accountDebitAccount, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                AccountDebitAccount wsAccount = new AccountDebitAccount();
                wsAccount.AccountNumber = accountDebitAccount.accountNumber;
                wsAccount.AccountType = accountDebitAccount.accountType;
                wsAccount.Active = accountDebitAccount.active;
                wsAccount.BankID = accountDebitAccount.bankID;
                wsAccount.ClientID = accountDebitAccount.clientID;
                wsAccount.holderIdType = accountDebitAccount.holderIdType;
                wsAccount.HolderID = accountDebitAccount.holderID;
                wsAccount.HolderName = accountDebitAccount.holderName;
                wsAccount.State = accountDebitAccount.state;
                wsAccount.DateCreation = DateTime.Now;
                wsAccount.User = accountDebitAccount.user;
                wsAccount.cdgimnasio = cdgimnasio;
                wsAccount.Reference = accountDebitAccount.reference;
                context.AccountDebitAccount.InsertOnSubmit(wsAccount);
                context.SubmitChanges();

                eAccountDebitAccountEntity entityAccountDebitAccount = new eAccountDebitAccountEntity();
                entityAccountDebitAccount = entityAccountDebitAccount.getEntityWithoutFK(wsAccount);
                MovementsBll movementsBLL = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eAccountDebitAccountEntity> convertEntityToJSON = new ConvertEntityToJSON<eAccountDebitAccountEntity>();
                string oldValues = convertEntityToJSON.GetJSONFromEntity(entityAccountDebitAccount);
                entityAccountDebitAccount = entityAccountDebitAccount.getEntityWithoutFK(wsAccount);
                string newValues = convertEntityToJSON.GetJSONFromEntity(entityAccountDebitAccount);

                movementsBLL.InsertMovement_cliente("AccountDebitAccount", "Cuenta de débito a tu cuenta", "I", cdgimnasio, oldValues, newValues);

            }
        }
        /// <summary>
        /// Soft-deletes every active account of the client in the gym by setting Active to false
        /// and saving through Update, one account at a time. Each Update opens its own context and
        /// writes its own movement. If one fails, the accounts handled before it stay deactivated.
        /// </summary>
        public void deleteByClient(string clientID, int cdgimnasio)
        {
            List<eAccountDebitAccount> accounts = new List<eAccountDebitAccount>();
            accounts = getAccountsByClient(clientID, cdgimnasio);
            foreach (eAccountDebitAccount accountDebitAccount in accounts)
            {
                accountDebitAccount.active = false;
                // UserModify on each deactivated account receives the client id.
                accountDebitAccount.user = clientID;
                Update(accountDebitAccount);
            }
        }

        /// <summary>
        /// Deactivates one account through Update, which also writes a "U" movement. The id must
        /// exist: get returns null for an unknown id, and setting active on it then throws
        /// NullReferenceException. UserModify receives the User value read by get, which is the
        /// creating user.
        /// </summary>
        public void deleteByID(int id)
        {
            eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
            accountDebitAccount = get(id);
            accountDebitAccount.active = false;
            Update(accountDebitAccount);
        }

        /// <summary>
        /// Same deactivation as deleteByID, saved through Update_SesioncCliente so the movement
        /// goes through InsertMovement_cliente. The id must exist, because get returns null
        /// otherwise.
        /// </summary>
        public void deleteByID_SesionClientes(int id)
        {
            eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
            accountDebitAccount = get(id);
            accountDebitAccount.active = false;
            Update_SesioncCliente(accountDebitAccount);
        }
    }
}
