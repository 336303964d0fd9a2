/*
 * Card token record carried in AnswerTokenize.creditCardToken: token id, holder and payer data,
 * full and masked number, payment method, expiry, creation date and error description, all as
 * strings.
 */
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    public class creditCardToken
    {
        public string creditCardTokenId{get;set;}
        public string name { get; set; }
        public string payerId { get; set; }
        public string identificationNumber { get; set; }
        public string paymentMethod { get; set; }
        public string number { get; set; }
        public string expirationDate { get; set; }
        public string creationDate { get; set; }
        public string maskedNumber { get; set; }
        public string errorDescription { get; set; }
    }
}
