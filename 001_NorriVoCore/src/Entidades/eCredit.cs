/*
 * Flat record that joins a client's name and phone with one invoice payment. payDate is stored as
 * a string, not a DateTime.
 */
namespace NorriVo.Core.Entidades
{
    public class eCredit
    {
        public string clientId { get; set; }

        public string clientName { get; set; }

        public string clientPhone { get; set; }

        public int invoiceId { get; set; }

        public string payDate { get; set; }

        public double payValue { get; set; }

        public string userName { get; set; }

        public string methodPayment { get; set; }
    }
}
