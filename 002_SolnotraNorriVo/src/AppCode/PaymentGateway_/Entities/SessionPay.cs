namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities
{
    /// <summary>
    /// A payment session opened with a gateway (IPaymentGateway.getSession / getSessionSubscription):
    /// the gateway's answer status, its request id (numeric and as the gateway gave it) and the URL
    /// the buyer is sent to.
    /// </summary>
    public class eSessionPay
    {
        public eStatus status { get; set; }
        public int requestID { get; set; }
        public string requestID_String { get; set; }
        public string processUrl { get; set; }
    }

    /// <summary>Status of a gateway answer: state, date, message and reason as the gateway reports them.</summary>
    public class eStatus
    {
        public string status { get; set; }
        public string date { get; set; }
        public string message { get; set; }
        public string reason { get; set; }
    }
}
