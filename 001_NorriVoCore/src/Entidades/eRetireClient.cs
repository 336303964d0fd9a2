/*
 * Gathers the inputs for retiring a client from a plan: the plan value, term and cancellation fine
 * settings, invoice counts, and credit references.
 */
namespace NorriVo.Core.Entidades
{
    public class eRetireClient
    {
        /// <summary>
        /// clientId is a string while every other id here is an int, so an identifier with letters
        /// or leading zeros is kept as written.
        /// </summary>
        public string clientId { get; set; }
        public int planId { get; set; }
        public double planValue { get; set; }
        public bool applyTerm { get; set; }
        public int termTime { get; set; }
        public double percentFineCancellation { get; set; }
        public bool applyRemainingMonths { get; set; }
        public int additionalCashingCancellation { get; set; }
        public int quantityInvoices { get; set; }
        public int cashingId { get; set; }
        public bool pendingFees { get; set; }
        public int invoiceCredit { get; set; }
        public int branchCredit { get; set; }
        public int gymId { get; set; }
    }
}
