/*
 * Holds the amounts of one credit as doubles, so sums can carry binary rounding. paymentDate is
 * kept as text.
 */
namespace NorriVo.Core.Entidades
{
    public class eCreditDetail
    {
        public int creditNumber { get; set; }
        public int invoiceCreditId { get; set; }
        public int dianId { get; set; }
        public string paymentDate { get; set; }
        public double creditValue { get; set; }
        public double totalAbonned { get; set; }
        public double balance { get; set; }
        public double payment { get; set; }

    }
}
