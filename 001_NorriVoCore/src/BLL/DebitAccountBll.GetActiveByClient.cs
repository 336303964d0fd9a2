/*
 * Reads debit accounts for the collection process. getActiveByClient and getByAccount each open a
 * data context from instanciaOBJCn, filter the DebitAccount table to active rows and project the
 * first match into an eDebitAccount, returning null when nothing matches. forCollect uses its
 * context only for the connection string. It runs the spDebitAccountCollect stored procedure over
 * a date range widened to whole days and turns the resulting rows into invoices with
 * convertDtToListInvoices. It passes those invoices, with the operation code and collection date,
 * to getListCollect and returns that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data.SqlClient;
using System.Data;

#region REQ_CASH_REGISTER
using Suprema;
using System.Data.Common;
using NorriVo.Core.Resources;
#endregion REQ_CASH_REGISTER

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Both the account and the joined plan must belong to cdgimnasio, so an account whose plan
        /// is registered under another gym is not returned; if several active accounts match,
        /// whichever row the query yields first is returned, since no ordering is applied.
        /// </summary>
        public eDebitAccount getActiveByClient(string clientID, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                eDebitAccount state;
                state = (from d in db.DebitAccount
                         join p in db.gim_planes on d.PlanID equals p.pla_codigo
                         where d.cdgimnasio == cdgimnasio
                         && d.ClientID == clientID
                         && d.Active == true
                         && p.cdgimnasio == cdgimnasio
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
                             planName = p.pla_descripc,
                             referenceCollect = d.ReferenceCollect,
                             strCodigoPromoActividad = d.strCodigoPromoActividad
                         }).FirstOrDefault();
                return state;
            }
        }//end

        /// <summary>
        /// Unlike getActiveByClient, this neither filters by gym nor joins the plan, and it fills
        /// only the identifying, plan and promotion-code fields; dates, users, state and plan name
        /// stay at their defaults.
        /// </summary>
        public eDebitAccount getByAccount(int accountID)
        {
            using (var db = instanciaOBJCn())
            {
                eDebitAccount state = db.DebitAccount.Where(d => d.AccountDebitAccountID == accountID && d.Active == true).Select(d => new eDebitAccount
                    {
                        accountDebitAccountID = d.AccountDebitAccountID,
                        active = d.Active,
                        branchID = d.BranchID,
                        cdgimnasio = d.cdgimnasio,
                        clientID = d.ClientID,
                        debitAccountID = d.DebitAccountID,
                        planID = d.PlanID,
                        referenceCollect = d.ReferenceCollect,
                        strCodigoPromoActividad = d.strCodigoPromoActividad,
                        strCodigoPromoConvenio = d.strCodigoPromoConvenio,
						strCodigoPromoCampana = d.strCodigoPromoCampana
                    }).FirstOrDefault();

                return state;
            }
        }
        #region Bank Collect

        /// <summary>
        /// Realiza consulta, llamado a procedimiento almacenado spDebitAccountCollect, y obtiene listas
        /// </summary>
        /// <param name="cdgimnasio"> Codigo de gimnasio</param>
        /// <param name="dateFrom">Desde</param>
        /// <param name="dateTo">Hasta</param>
        /// <param name="code">Codigo de operación bancaria: 03-cobro normal, 98-Reintento, 99-Cuenta dada de baja, PS-Cuenta pausada</param>
        /// <param name="dateCollect">Fecha de cobro: DMA</param>
        /// <returns>Lista de érrores y del reporte de las cuenta bancaria a cobrar</returns>
        private List<object> forCollect(int cdgimnasio, DateTime dateFrom, DateTime dateTo, string code, DateTime dateCollect)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                TimeSpan timeSpanFromHMS = new TimeSpan(00, 00, 00);
                TimeSpan timeSpanFromEMS = new TimeSpan(23, 59, 59);

                // Truncating dateFrom to midnight and moving dateTo to 23:59:59 makes the range
                // cover both end days entirely, whatever times of day the caller passed in.
                dateFrom = dateFrom.Date + timeSpanFromHMS;
                dateTo = dateTo.Date + timeSpanFromEMS;

                var connection = db.Connection;
                string connectionString = connection.ConnectionString;

                // A separate SqlConnection is built from the context's connection string;
                // SqlDataAdapter.Fill opens it when closed and closes it again after reading.
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccountCollect", conn))
                    {
                        cmd.CommandTimeout = 0; // Without limit
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@initialDate", dateFrom);
                        cmd.Parameters.AddWithValue("@endDate", dateTo);

                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            sda.Fill(dt);

                            List<eInvoiceClient> listInvoice = new List<eInvoiceClient>();
                            listInvoice = convertDtToListInvoices(dt);
                            // code is forwarded unchanged; per the summary it selects the bank
                            // operation: normal collection, retry, deregistered account or paused
                            // account.
                            return getListCollect(listInvoice, code, cdgimnasio, dateCollect); // Obtiene los reportes de: theCollect, stayCollect y stopCollect
                        }
                    }
                }
            }
        }
        #endregion
    }
}
