/*
 * Bundles a cash box report: the invoice list, totals for paid, tax, discount and credits, several
 * per-payment-method breakdowns, credit entries, and cash in and out entries. Every list starts as
 * null, so code must create each one before adding to it.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eRptCashBoxBalance
    {
        public List<eGeneralReports> invoices { get; set; }
        public double totalPaid { get; set; }
        public double totalIVA { get; set; }
        public double totalDiscount { get; set; }
        public double creditsPaid { get; set; }
        public List<eTotalByMethodPayment> methodPayment { get; set; }
        public List<eTotalByMethodPayment> methodPaymentExtra { get; set; }
        public List<eCredit> credits { get; set; }
        public List<eTotalByMethodPayment> methodPaymentByInvoice { get; set; }
        public List<eTotalEgresosIngresosCaja> EgresosIngresos { get; set; }
    }
}
