/*
 * Reads and writes accounting-account configuration rows per gym through a LINQ to SQL data
 * context. The gym given to the constructor only decides which context constructor instanciaOBJCn
 * uses, while each query filters by the gym id carried in its own arguments. One method returns a
 * filtered grid joined to branch names. The others insert with a per-gym key, update, fetch by
 * key, or look up active rows by branch, type and plan.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
	public class AccountingAccountBLL
	{
		/// <summary>
		/// Zero means no gym was given, which makes instanciaOBJCn use the parameterless context.
		/// </summary>
		private int _cdgimnasio = 0;

		public AccountingAccountBLL(int gymId)
        {
			_cdgimnasio = gymId;
        }

		public AccountingAccountBLL()
        {
			_cdgimnasio = 0;
        }

		/// <summary>
		/// Builds a new context on every call; each caller disposes it through a using block.
		/// </summary>
		private AbstractEntityDataContext instanciaOBJCn()
		{
			if (_cdgimnasio == 0)
				return new AbstractEntityDataContext();
			else
				return new AbstractEntityDataContext(_cdgimnasio);
		}

		/// <summary>
		/// Each filter argument is switched off with -1, or with the empty string for the two text
		/// fields; a null text filter does not count as empty. estado 1 keeps active rows, and any
		/// other value except -1 keeps inactive ones. idPlan, idCobroAdicional and idFormaPago all
		/// compare against cuecont_intPlan, but only for their own configuration types. For
		/// example, idPlan 8 keeps only types 1 to 3 whose plan is 8 and drops every other type.
		/// </summary>
		public List<gridAccountingAccount> getDataAccountingAccount(gim_ConfigCuentasContables eAccountingAccount, int estado, int idPlan, int idCobroAdicional, int idFormaPago)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				// Inner join on gym and branch, so configurations whose branch has no matching row
				// are left out.
				var accountingAccountsList = from ccc in objCn.gim_ConfigCuentasContables
											 join s in objCn.gim_sucursales on new { gim = ccc.cdgimnasio, suc = ccc.cuecont_intSucursal } equals new { gim = s.cdgimnasio, suc = s.suc_intpkIdentificacion }
											 where ccc.cdgimnasio == eAccountingAccount.cdgimnasio
											 && (eAccountingAccount.cuecont_intSucursal == -1 || ccc.cuecont_intSucursal == eAccountingAccount.cuecont_intSucursal)
											 && (eAccountingAccount.cuecont_intTipo == -1 || ccc.cuecont_intTipo == eAccountingAccount.cuecont_intTipo)
											 && (eAccountingAccount.cuecont_strCuentaContable == "" || ccc.cuecont_strCuentaContable.Contains(eAccountingAccount.cuecont_strCuentaContable))
											 && (eAccountingAccount.cuecont_strTipoCD == "" || ccc.cuecont_strTipoCD == eAccountingAccount.cuecont_strTipoCD)
											 && (estado == -1 || ccc.cuecont_bitState == (estado == 1 ? true : false))
											 && (idPlan == -1 || (new int[] { 1, 2, 3 }.Contains(ccc.cuecont_intTipo) && ccc.cuecont_intPlan == idPlan))
											 && (idCobroAdicional == -1 || (new int[] { 4 }.Contains(ccc.cuecont_intTipo) && ccc.cuecont_intPlan == idCobroAdicional))
											 && (idFormaPago == -1 || (new int[] { 5, 6 }.Contains(ccc.cuecont_intTipo) && ccc.cuecont_intPlan == idFormaPago))
											 select new
											 {
												 ccc,
												 s
											 } into x
											 select new gridAccountingAccount
											 {
												 id = x.ccc.cuecont_pkId,
												 branchName = x.s.suc_strNombre,
												 idConfigurationType = x.ccc.cuecont_intTipo,
												 accountingAccount = x.ccc.cuecont_strCuentaContable,
												 accountingAccountType = x.ccc.cuecont_strTipoCD,
												 state = x.ccc.cuecont_bitState
											 };

				return accountingAccountsList.ToList();
			}
		}

		/// <summary>
		/// Assigns the next key as the gym's highest existing cuecont_pkId plus one and writes it
		/// onto the passed entity. With no rows, FirstOrDefault yields 0 and the first key is 1; a
		/// gym whose top key is 14 gets 15.
		/// </summary>
		public void saveAccountingAccount(gim_ConfigCuentasContables eAccountingAccount)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				var ultID = (from ccc in objCn.gim_ConfigCuentasContables
							 where ccc.cdgimnasio == eAccountingAccount.cdgimnasio
							 orderby ccc.cuecont_pkId descending
							 select ccc.cuecont_pkId).FirstOrDefault();

				eAccountingAccount.cuecont_pkId = ultID + 1;

				objCn.gim_ConfigCuentasContables.InsertOnSubmit(eAccountingAccount);
				objCn.SubmitChanges();
			}
		}

		/// <summary>
		/// Finds the row by key and gym and copies the editable fields over it, leaving key and gym
		/// unchanged. Returns false without writing when no row matches.
		/// </summary>
		public bool updateAccountingAccount(gim_ConfigCuentasContables eAccountingAccount)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				var accountingAccount = (from ccc in objCn.gim_ConfigCuentasContables
										 where ccc.cuecont_pkId == eAccountingAccount.cuecont_pkId
										 && ccc.cdgimnasio == eAccountingAccount.cdgimnasio
										 select ccc).FirstOrDefault();

				if (accountingAccount != null)
				{
					accountingAccount.cuecont_intTipo = eAccountingAccount.cuecont_intTipo;
					accountingAccount.cuecont_intSucursal = eAccountingAccount.cuecont_intSucursal;
					accountingAccount.cuecont_strCuentaContable = eAccountingAccount.cuecont_strCuentaContable;
					accountingAccount.cuecont_strTipoCD = eAccountingAccount.cuecont_strTipoCD;
					accountingAccount.cuecont_bitState = eAccountingAccount.cuecont_bitState;
					accountingAccount.cuecont_intPlan = eAccountingAccount.cuecont_intPlan;
                    accountingAccount.cuecont_strCounterpartAccount = eAccountingAccount.cuecont_strCounterpartAccount;
                    accountingAccount.cuecont_strCounterpartAccountType = eAccountingAccount.cuecont_strCounterpartAccountType;
					accountingAccount.cuecont_porcentaje = eAccountingAccount.cuecont_porcentaje;
					accountingAccount.cuecont_valorinicial = eAccountingAccount.cuecont_valorinicial;
					accountingAccount.cuecont_valorfinal = eAccountingAccount.cuecont_valorfinal;
					// Every successful update marks the row as modified and sets bits_replica to
					// the same fixed value.
					accountingAccount.cuecont_modificado = true;
					accountingAccount.bits_replica = "111111111111111111111111111111";

					objCn.SubmitChanges();
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Uses only the key and gym from the argument and returns null when nothing matches; the
		/// row is handed back after its context has been disposed.
		/// </summary>
		public gim_ConfigCuentasContables getAccountingAccountById(gim_ConfigCuentasContables eAccountingAccount)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				var accountingAccount = (from ccc in objCn.gim_ConfigCuentasContables
										 where ccc.cuecont_pkId == eAccountingAccount.cuecont_pkId
										 && ccc.cdgimnasio == eAccountingAccount.cdgimnasio
										 select ccc).FirstOrDefault();

				return accountingAccount;
			}
		}

		/// <summary>
		/// Returns the first active row for the branch, type, plan and gym, or null. The query has
		/// no orderby, so it does not fix which of several matching rows comes back.
		/// </summary>
		public gim_ConfigCuentasContables GetTipoAndPlan(int intSucursal, int intTipo, int intPlan, int cdgimnasio)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				var ListConfigCuentasConrables = (from ccc in objCn.gim_ConfigCuentasContables
												  where
													 ccc.cuecont_intSucursal == intSucursal &&
													 ccc.cuecont_intTipo == intTipo &&
													 ccc.cuecont_intPlan == intPlan &&
													 ccc.cuecont_bitState == true &&
													 ccc.cdgimnasio == cdgimnasio
												  select
													  ccc).FirstOrDefault();

				return ListConfigCuentasConrables;
			}
		}

		/// <summary>
		/// Obtiene configuracion cuenta contable para el IVA por rangos en el [intSucursal]
		/// </summary>
		public List<gim_ConfigCuentasContables> GetPorRangosIva(int intSucursal, int cdgimnasio)
		{
			using (AbstractEntityDataContext objCn = instanciaOBJCn())
			{
				// Type 7 is not reached by the plan, additional-charge or payment-method filters
				// in getDataAccountingAccount. Here all active type 7 rows for the branch come
				// back in no set order, or an empty list when there are none.
				var ListConfigCuentasConrables = (from ccc in objCn.gim_ConfigCuentasContables
												  where
													 ccc.cuecont_intSucursal == intSucursal &&
													 ccc.cuecont_intTipo == 7 &&
													 ccc.cuecont_bitState == true &&
													 ccc.cdgimnasio == cdgimnasio
												  select
													  ccc).ToList();

				return ListConfigCuentasConrables;
			}
		}
	}
}
