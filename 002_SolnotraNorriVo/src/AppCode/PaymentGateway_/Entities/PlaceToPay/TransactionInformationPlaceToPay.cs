/*
 * Holds a PlaceToPay request-information answer: request id as number and string, status, request,
 * payments and subscription. CollectDataPayU reads the card token from the subscription
 * instruments.
 */
using System.Collections.Generic;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    public class TransactionInformationPlaceToPay
    {
        public int requestId { get; set; }

        public string requestId_String { get; set; }

        public statusPlaceToPay status { get; set; }

        public requestPlaceToPay request { get; set; }

        public List<paymentAnswerPlaceToPay> payment { get; set; }

        public subscriptionAnswerPlaceToPay subscription { get; set; }
    }
}
