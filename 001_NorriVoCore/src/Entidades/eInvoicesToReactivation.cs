/*
 * Identifies one invoice by its gym, invoice, branch and dianId numbers, along with the client,
 * user, plan and ticket count. Every number is a non-nullable int.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eInvoicesToReactivation
    {
        public int gymId { get; set; }
        public int invoiceId { get; set; }
        public int branchId { get; set; }
        public int dianId { get; set; }
        public string clientId { get; set; }
        public string userId { get; set; }
        public int planId { get; set; }
        public string planName { get; set; }
        public int tickets { get; set; }
    }
}
