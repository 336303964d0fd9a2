/*
 * Holds the price parts of a plan as decimals, each given both with and without Iva.
 */
namespace NorriVo.Core.Entidades
{
    public class eValuePlan
    {
        /// <summary>
        /// Each WithIva value is stored beside its WithoutIva value; nothing here works out one
        /// from the other, so a caller must fill both.
        /// </summary>
        public decimal valuePlanWithoutIva { get; set; }
        public decimal valuePlanWithIva { get; set; }
        public decimal valueAdditionalPaymentWithoutIva { get; set; }
        public decimal valueAdditionalPaymentWithIva { get; set; }
        public decimal valueAdminPaymentWithoutIva { get; set; }
        public decimal valueAdminPaymentWithIva { get; set; }
        public decimal valueCommissionDAWithIVA { get; set; }
        public decimal valueCommissionDAWithoutIVA { get; set; }
    }
}
