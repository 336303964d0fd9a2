namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    // The PayU payments API request body pieces (SUBMIT_TRANSACTION): the order with its values and
    // buyer, the payer, the card before tokenizing and the extra parameters. Names follow the JSON
    // fields PayU expects, so the serialized objects are the request as sent.

    /// <summary>The order of a charge: account, reference, signature, values and buyer.</summary>
    public class orderPayU
    {
        public string accountId { get; set; }
        public string referenceCode { get; set; }
        public string description { get; set; }
        public string language { get; set; }
        public string signature { get; set; }
        public string notifyUrl { get; set; }
        public additionalValuesPayU additionalValues { get; set; }
        public buyerPayU buyer { get; set; }
        public shippingAddressPayU shippingAddress { get; set; }
    }

    /// <summary>The order's amounts: total, tax and the tax base.</summary>
    public class additionalValuesPayU
    {
        public TX_VALUEPayU TX_VALUE { get; set; }
        public TX_VALUEPayU TX_TAX { get; set; }
        public TX_VALUEPayU TX_TAX_RETURN_BASE { get; set; }
    }

    /// <summary>An amount with its currency; the value goes as text.</summary>
    public class TX_VALUEPayU
    {
        public string value { get; set; }
        public string currency { get; set; }
    }

    public class buyerPayU
    {
        public string merchantBuyerId { get; set; }
        public string fullName { get; set; }
        public string emailAddress { get; set; }
        public string contactPhone { get; set; }
        public string dniNumber { get; set; }
        public shippingAddressPayU shippingAddress { get; set; }
    }

    public class payerPayU
    {
        public string merchantPayerId { get; set; }
        public string fullName { get; set; }
        public string emailAddress { get; set; }
        public string contactPhone { get; set; }
        public string dniNumber { get; set; }
        public shippingAddressPayU billingAddress { get; set; }
    }

    /// <summary>An address, used as the buyer's and the order's shipping address and the payer's billing address.</summary>
    public class shippingAddressPayU
    {
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        public string postalCode { get; set; }
        public string phone { get; set; }
    }

    /// <summary>Installments and the three free fields PayU returns with the transaction.</summary>
    public class extraParametersPayU
    {
        public int INSTALLMENTS_NUMBER { get; set; }
        public string EXTRA1 { get; set; }
        public string EXTRA2 { get; set; }
        public string EXTRA3 { get; set; }
    }

    /// <summary>The card as typed by the buyer, for the first charge before it is tokenized.</summary>
    public class creditCardBeforeTokenizePayU
    {
        public string number { get; set; }
        public string securityCode { get; set; }
        public string expirationDate { get; set; }
        public string name { get; set; }
    }

    /// <summary>The charge body for the first payment, which carries the card's own fields.</summary>
    public class transactionBeforeTokenizePayU
    {
        public orderPayU order { get; set; }
        public payerPayU payer { get; set; }
        public creditCardBeforeTokenizePayU creditCard { get; set; }
        public extraParametersPayU extraParameters { get; set; }
        public string type { get; set; }
        public string paymentMethod { get; set; }
        public string paymentCountry { get; set; }
        public string deviceSessionId { get; set; }
        public string ipAddress { get; set; }
        public string cookie { get; set; }
        public string userAgent { get; set; }
    }

    // PayU answers the site reads.

    /// <summary>PayU's answer to SUBMIT_TRANSACTION: the code and the transaction's outcome.</summary>
    public class answerCollectPayU
    {
        public string code { get; set; }
        public string error { get; set; }
        public transactionResponsePayU transactionResponse { get; set; }
    }

    public class transactionResponsePayU
    {
        public string orderId { get; set; }
        public string transactionId { get; set; }
        public string state { get; set; }
        public string paymentNetworkResponseCode { get; set; }
        public string paymentNetworkResponseErrorMessage { get; set; }
        public string trazabilityCode { get; set; }
        public string authorizationCode { get; set; }
        public string pendingReason { get; set; }
        public string responseCode { get; set; }
        public string errorCode { get; set; }
        public string responseMessage { get; set; }
        public string transactionDate { get; set; }
        public string transactionTime { get; set; }
        public string operationDate { get; set; }
    }

    /// <summary>PayU's answer to a reporting query (ORDER_DETAIL_BY_REFERENCE, TRANSACTION_RESPONSE_DETAIL).</summary>
    public class TransactionInformationPayU
    {
        public string code { get; set; }
        public string error { get; set; }
        public object result { get; set; }
    }
}
