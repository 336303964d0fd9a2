/*
 * Sells two plans to new clients of a fresh branch today, reads the consolidated payment-methods
 * table for that branch and day, and expects exactly one row.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The consolidated sales report's payment methods (Informes/Consolidated/SalesConsolidated), through the
    /// code its page runs (SalesConsolidatedBll).</summary>
    public class ConsolidadoTests
    {
        [Fact]
        public void ConsolidatedPaymentMethodsAddWhatTheBranchsInvoicesWerePaidWith()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 100000, hoy, hoy.AddMonths(1));
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 50000, hoy, hoy.AddMonths(1));

            var opts = new eConsolidatedOptions { idBranch = suc, dateFrom = hoy, dateTo = hoy, nit = "0" };
            DataRow fila = new SalesConsolidatedBll(1).paymentMethodsConsolidated(1, opts).Rows.Cast<DataRow>().Single();
            // The invoices of 100000 and 50000 sum to 150000. The single payment row must hold
            // 178500, which is 1.19 times that sum.
            Assert.Equal(178500d, Convert.ToDouble(fila["Value"]));
        }
    }
}
