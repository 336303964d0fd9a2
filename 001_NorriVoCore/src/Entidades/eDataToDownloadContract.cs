/*
 * Flattens one client's contract details into a single object. Dates are strings and amounts are
 * doubles, so the code that fills it decides their format.
 */
namespace NorriVo.Core.Entidades
{
    public class eDataToDownloadContract
    {
        public string clientName { get; set; }
        public string clientId { get; set; }
        public string clientAddress { get; set; }
        public string clientTelephone { get; set; }
        public string clientCelular { get; set; }
        public string clientMail { get; set; }
        public string planType { get; set; }
        public string buyDate { get; set; }
        public string startDate { get; set; }
        public double inscriptionValue { get; set; }
        public double planValue { get; set; }
        public string branchName { get; set; }
        public string cardType { get; set; }
        public string cardHolder { get; set; }
        public string contract { get; set; }
        /// <summary>
        /// isCardType is stored apart from cardType and cardHolder, and nothing here keeps the
        /// three consistent.
        /// </summary>
        public bool isCardType { get; set; }
    }
}
