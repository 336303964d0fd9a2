/*
 * Carries the total for one payment method, tied to an invoice id and a dianId.
 */
namespace NorriVo.Core.Entidades
{
    public class eTotalByMethodPayment
    {
        public int methodPaymentId { get; set; }
        public double methodPaymentTotalValue { get; set; }
        public string methodPaymentName { get; set; }
        public int invoiceId { get; set; }
        public int dianId { get; set; }
    }
}
