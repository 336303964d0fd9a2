/*
 * Transaction part of a charge paid with a stored card token. CollectDataPayU fills it with the
 * signed order, payer, token id, extra parameters, stored franchise code and fixed client data.
 */
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    public class transactionPayU
    {
        public orderPayU order { get; set; }
        public payerPayU payer { get; set; }
        public string creditCardTokenId { get; set; }
        public extraParametersPayU extraParameters { get; set; }
        public string type { get; set; }
        public string paymentMethod { get; set; }
        public string paymentCountry { get; set; }
        public string ipAddress { get; set; }
        public string deviceSessionId { get; set; }
        public string cookie { get; set; }
        public string userAgent { get; set; }
    }
}
