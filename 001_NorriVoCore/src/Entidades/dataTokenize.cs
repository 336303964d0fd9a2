namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Card data typed by the buyer to tokenize a card and collect a payment: the gym, the
    /// transaction reference, the card holder's identification and name, the card number, expiry
    /// month and year and security code, the installments (quote), the payment method and the
    /// device data the gateway asks for (session id, cookie, user agent, local IP).
    /// </summary>
    public class dataTokenize
    {
        public int cdgimnasio { get; set; }
        public string reference { get; set; }
        public string idCard { get; set; }
        public string nameCard { get; set; }
        public string numberCard { get; set; }
        public string monthExpirate { get; set; }
        public string yearExpirate { get; set; }
        public string cvv { get; set; }
        public string quote { get; set; }
        public string paymentMethod { get; set; }
        public string sessionID { get; set; }
        public string cokie { get; set; }
        public string userAgent { get; set; }
        public string localIP { get; set; }
    }
}
