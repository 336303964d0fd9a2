using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// The code of the bank the gym set for collecting from debit accounts (Bank.Code of its
        /// BankDebitAccount, e.g. "012"); empty when it has none. The dates are those of the
        /// collection the caller is about to make.
        /// </summary>
        public string getCollectDebitAccountBancoConfigurado(int cdgimnasio, DateTime dateFrom, DateTime dateTo, DateTime dateCollect)
        {
            using (var dc = instanciaOBJCn())
            {
                return (from bd in dc.BankDebitAccount
                        join b in dc.Bank on bd.BankID equals b.BankID
                        where bd.cdgimnasio == cdgimnasio
                        orderby bd.DateCreation descending
                        select b.Code).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// The BBVA collection of the gym between the dates: one entry for the configured bank
        /// with its code and name, the gym's NIT and name, the agreement code (BankCode), the
        /// generation and collection dates and the collection lines of spDebitAccountCollectBBVA.
        /// Empty when the gym has no bank configured.
        /// </summary>
        public List<eBankCollect> getCollectDebitAccountBBVA(int cdgimnasio, DateTime dateFrom, DateTime dateTo, DateTime dateCollect)
        {
            List<eBankCollect> bancos = new List<eBankCollect>();
            using (var dc = instanciaOBJCn())
            {
                var banco = (from bd in dc.BankDebitAccount
                             join b in dc.Bank on bd.BankID equals b.BankID
                             where bd.cdgimnasio == cdgimnasio
                             orderby bd.DateCreation descending
                             select new { b.Code, b.Name, bd.BankCode }).FirstOrDefault();
                if (banco == null)
                    return bancos;
                var gimnasio = dc.gim_gimnasio.Where(g => g.cdgimnasio == cdgimnasio).Select(g => new { g.gim_nit, g.gim_nombre_gimnasio }).FirstOrDefault();
                bancos.Add(new eBankCollect
                {
                    code = banco.Code,
                    bankName = banco.Name,
                    nit = gimnasio == null ? "" : gimnasio.gim_nit,
                    nameGym = gimnasio == null ? "" : gimnasio.gim_nombre_gimnasio,
                    agreementCode = banco.BankCode,
                    generateDate = DateTime.Now.ToString("yyyyMMdd"),
                    dateCollect = dateCollect.ToString("yyyyMMdd")
                });
            }
            bancos[0].collect = forCollectBBVA(cdgimnasio, dateFrom, dateTo, bancos[0].code, dateCollect);
            return bancos;
        }

        /// <summary>
        /// Collects the family-group direct debits whose invoices fall in the date range, then
        /// builds the collection records for the given code and collection date.
        /// </summary>
        public List<object> forCollectBBVA_GrupoFamiliar(int cdgimnasio, DateTime dateFrom, DateTime dateTo, string code, DateTime dateCollect, String IDS_Clientes_GrupoFamiliar)
        {
            using (var dc = instanciaOBJCn())
            {
                TimeSpan initialDateTs = new TimeSpan(0, 0, 0);
                TimeSpan endDateTs = new TimeSpan(23, 59, 59);
                // Widens the range to whole days: a dateTo of 10 March 14:30 becomes 10 March
                // 23:59:59, so invoices later that day are included.
                dateFrom = dateFrom.Date + initialDateTs;
                dateTo = dateTo.Date + endDateTs;

                string conectionString = dc.Connection.ConnectionString;
                // A separate ADO.NET connection reuses the data context's connection string only
                // to call the stored procedure.
                using (SqlConnection conn = new SqlConnection(conectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccountCollectBBVA_GruposFamiliares", conn))
                    {
                        // Zero removes the command timeout, so a slow procedure blocks the caller
                        // instead of failing.
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@initialDate", dateFrom);
                        cmd.Parameters.AddWithValue("@endDate", dateTo);
                        // The client ids go to the procedure as one string.
                        cmd.Parameters.AddWithValue("@Id_ClientesGrupoFamiliar", IDS_Clientes_GrupoFamiliar);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            adapter.Fill(dt);

                            List<eInvoiceClient> li = new List<eInvoiceClient>();
                            li = convertDtToListInvoices(dt);

                            return getListCollect(li, code, cdgimnasio, dateCollect);

                        }
                    }
                }
            }
        }
    }
}
