/*
 * Reads and writes bank records through LINQ to SQL. Each method opens its own
 * AbstractEntityDataContext in a using block, so no context is shared between calls. Queries turn
 * Bank rows into eBank or drop-down entities sorted by name, while Update and Insert write only
 * Name and Code. InsertUpdate uses the string Value of a drop-down entity to choose between
 * creating and editing a bank, and after saving it logs a movement through MovementsBll with JSON
 * snapshots of the row. Methods that take cdgimnasio pass it to the data context constructor, and
 * the rest use the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public class BankBll
    {
        /// <summary>
        /// Returns the bank whose BankID equals id as an eBank, or null when no row matches; state
        /// is not mapped here, unlike the list queries.
        /// </summary>
        public eBank get(int id)
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                eBank bank = (from b in dc.Bank
                              where b.BankID == id
                              orderby b.Name
                              select new eBank
                              {
                                  bankID = b.BankID,
                                  name = b.Name,
                                  bankCode = b.Code,
                                  integration = b.Integration,
                                  charge = b.Charge,
                              }).FirstOrDefault();

                return bank;
            }
        }

        /// <summary>
        /// Returns the Bank entity itself rather than a projection, but the context that loaded it
        /// is disposed before the caller receives it.
        /// </summary>
        private Bank getBank(int id)
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                Bank bank = (from b in dc.Bank
                             where b.BankID == id
                             orderby b.Name
                             select b).FirstOrDefault();

                return bank;
            }
        }

        /// <summary>
        /// Lists every bank by name; a null state column becomes false, so rows with state null,
        /// false and true map to false, false and true.
        /// </summary>
        public List<eBank> get()
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                List<eBank> oBanks = (from b in dc.Bank
                                      orderby b.Name
                                      select new eBank
                                      {
                                          bankID = b.BankID,
                                          name = b.Name,
                                          bankCode = b.Code,
                                          integration = b.Integration,
                                          charge = b.Charge,
                                          state = b.state == null ? false : Convert.ToBoolean(b.state)
                                      }).ToList();

                return oBanks;
            }
        }

        /// <summary>
        /// The filter state == true leaves out both false and null rows, so every returned eBank
        /// has state true.
        /// </summary>
        public List<eBank> getState()
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                List<eBank> oBanks = (from b in dc.Bank
                                      where b.state == true
                                      orderby b.Name
                                      select new eBank
                                      {
                                          bankID = b.BankID,
                                          name = b.Name,
                                          bankCode = b.Code,
                                          integration = b.Integration,
                                          charge = b.Charge,
                                          state = b.state == null ? false : Convert.ToBoolean(b.state)
                                      }).ToList();

                return oBanks;
            }
        }

        /// <summary>
        /// The inner join drops debit accounts whose BankID has no Bank row, and a bank linked to
        /// several accounts of the same cdgimnasio appears once per account; only bankID and name
        /// are filled.
        /// </summary>
        public List<eBank> getByDebitAccount(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                List<eBank> oBanks = (from bd in dc.BankDebitAccount
                                      join b in dc.Bank on bd.BankID equals b.BankID
                                      where bd.cdgimnasio == cdgimnasio
                                      select new eBank
                                      {
                                          bankID = bd.BankID,
                                          name = b.Name
                                      }).ToList();

                return oBanks;
            }
        }

        /// <summary>
        /// Changes only Name and Code of the row matching bank.bankID and throws when none exists,
        /// so other columns keep their stored values.
        /// </summary>
        public void Update(eBank bank)
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                Bank oBank = new Bank();
                oBank = (from b in dc.Bank
                         where b.BankID == bank.bankID
                         orderby b.Name
                         select b).FirstOrDefault();

                if (oBank == null)
                {
                    throw new Exception("No se encontro banco para actualizar");
                }
                oBank.Name = bank.name;
                oBank.Code = bank.bankCode;

                dc.SubmitChanges();
            }
        }

        public void Insert(eBank bank)
        {
            using (AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                // Only Name and Code are set on the new row; BankID is not assigned here.
                Bank newBank = new Bank();
                newBank.Name = bank.name;
                newBank.Code = bank.bankCode;

                dc.Bank.InsertOnSubmit(newBank);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// A Value of "0", empty or null means create a bank, and any other Value is read as the
        /// text of an existing BankID; Value1 carries the code and Description the name.
        /// </summary>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            Bank oBank = new Bank();
            if ((eDatos.Value == "0" || eDatos.Value == "") || eDatos.Value == null)
            {
                // New banks created through this path start with state true, so getState includes
                // them.
                oBank.state = true;
                oBank.Code = eDatos.Value1;
                oBank.Name = eDatos.Description;

                using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
                {
                    dc.Bank.InsertOnSubmit(oBank);
                    // The JSON snapshot is taken after SubmitChanges, so it describes the row as
                    // saved.
                    dc.SubmitChanges();

                    MovementsBll clsMovements = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<Bank> convertEntityToJSON = new ConvertEntityToJSON<Bank>();
                    // An insert has no earlier version, so the old JSON is empty and the movement
                    // type is I.
                    string strOldJSON = string.Empty;
                    string strFinalJson = convertEntityToJSON.GetJSONFromEntity(oBank);
                    clsMovements.InsertMovement(Enumeradores.CatalogOnBD.Bank.ToString(),
                        Enumeradores.CatalogName.Banco.ToString(),
                        Enumeradores.TipoMovimiento.I.ToString(),
                        cdgimnasio,
                        strOldJSON, strFinalJson);

                }
                return true;
            }
            if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
            {
                using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
                {
                    // The match is on BankID converted to text, so Value must be the exact decimal
                    // form: "7" finds BankID 7, but "07" or " 7" finds nothing and throws.
                    oBank = (from p in dc.Bank
                             where p.BankID.ToString() == eDatos.Value
                             select p).FirstOrDefault();

                    if (oBank == null)
                    {
                        throw new Exception("No se encontró el impuesto a editar.");
                    }

                    MovementsBll clsMovements = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<Bank> convertEntityToJSON = new ConvertEntityToJSON<Bank>();
                    // The old snapshot must be taken before Name and Code change; taken
                    // afterwards, both JSON strings in the movement would be the same.
                    string strOldJSON = convertEntityToJSON.GetJSONFromEntity(oBank);

                    oBank.Name = eDatos.Description;
                    oBank.Code = eDatos.Value1;

                    // id is set to BankID before saving, so the saved row and the final snapshot
                    // carry both.
                    oBank.id = oBank.BankID;
                    dc.SubmitChanges();

                    // The final snapshot is taken after the save, and the movement is logged with
                    // type U and both versions.
                    string strFinalJson = convertEntityToJSON.GetJSONFromEntity(oBank);
                    clsMovements.InsertMovement(Enumeradores.CatalogOnBD.Bank.ToString(),
                        Enumeradores.CatalogName.Banco.ToString(),
                        Enumeradores.TipoMovimiento.U.ToString(),
                        cdgimnasio,
                        strOldJSON, strFinalJson);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Value holds BankID as text and Value1 the code, the same shape InsertUpdate reads back
        /// when editing.
        /// </summary>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                List<DropDownInfoEntityString3> lstT = (from p in dc.Bank
                                                        orderby p.Name
                                                        select new DropDownInfoEntityString3
                                                        {
                                                            Description = p.Name,
                                                            Value = p.BankID.ToString(),
                                                            Value1 = p.Code
                                                        }).Distinct().ToList();
                return lstT;
            }
        }

        /// <summary>
        /// Same list as GetDropDownListInfo3 without the code, for lists that only need the name
        /// and the BankID text.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                List<DropDownInfoEntityString> lstT = (from p in dc.Bank
                                                       orderby p.Name
                                                       select new DropDownInfoEntityString
                                                       {
                                                           Description = p.Name,
                                                           Value = p.BankID.ToString()
                                                       }).Distinct().ToList();
                return lstT;
            }
        }
    }
}
