namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// The "response" of a MercadoPago preapproval (subscription) answer, as MP.post("/preapproval") and
    /// MP.getPreapprovalPayment give it (read through MP_Respuesta_Suscripcion): the preapproval id, the page
    /// the member is sent to, its status ("pending", "authorized", ...), the card and method it charges, and the
    /// external reference it was created with (the transaction's reference).
    /// </summary>
    public class MP_response_APRO
    {
        public string id { get; set; }
        public string init_point { get; set; }
        public string status { get; set; }
        public string card_id { get; set; }
        public string payment_method_id { get; set; }
        public string external_reference { get; set; }
    }
}
