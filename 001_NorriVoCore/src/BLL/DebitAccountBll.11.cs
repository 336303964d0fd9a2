using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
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
