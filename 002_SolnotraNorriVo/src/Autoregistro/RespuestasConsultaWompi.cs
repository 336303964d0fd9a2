namespace Solnotra.NorriVo.Autoregistro
{
    // Answers of Wompi's GET /transactions/{id} that the shop pages read, one class for each payment method
    // (the pages pick the class from the method named in the reply). Names follow Wompi's JSON fields;
    // Json.NET matches them without regard to case, so payment_Method reads "payment_method".

    /// <summary>Answer for a card payment (CARD).</summary>
    public class TarjetasWompi
    {
        public DataTarjetasWompi data { get; set; }
        public MetaConsultaWompi meta { get; set; }
    }

    public class DataTarjetasWompi
    {
        public string id { get; set; }
        public string reference { get; set; }
        public string status { get; set; }
        public PaymentMethodTarjetasWompi payment_Method { get; set; }
    }

    public class PaymentMethodTarjetasWompi
    {
        public string type { get; set; }
        public ExtraTarjetasWompi extra { get; set; }
    }

    public class ExtraTarjetasWompi
    {
        public string brand { get; set; }
    }

    /// <summary>Answer for a Nequi payment (NEQUI).</summary>
    public class Nequi
    {
        public DataConsultaWompi data { get; set; }
        public MetaConsultaWompi meta { get; set; }
    }

    /// <summary>Answer for a PSE payment (PSE).</summary>
    public class PSEWompi
    {
        public DataConsultaWompi data { get; set; }
        public MetaConsultaWompi meta { get; set; }
    }

    /// <summary>Answer for a cash payment at a Bancolombia correspondent (BANCOLOMBIA_COLLECT).</summary>
    public class PagoEfectivoCorresponsalBancarioWompi
    {
        public DataConsultaWompi data { get; set; }
        public MetaConsultaWompi meta { get; set; }
    }

    /// <summary>Answer for a Bancolombia QR payment (BANCOLOMBIA_QR).</summary>
    public class BanColombiaQR
    {
        public DataBanColombiaQR data { get; set; }
        public MetaConsultaWompi meta { get; set; }
    }

    /// <summary>The "data" of a transaction answer whose payment method is read only by its type.</summary>
    public class DataConsultaWompi
    {
        public string id { get; set; }
        public string reference { get; set; }
        public string status { get; set; }
        public PaymentMethodConsultaWompi payment_method { get; set; }
    }

    public class DataBanColombiaQR
    {
        public string id { get; set; }
        public string reference { get; set; }
        public string status { get; set; }
        public PaymentMethodConsultaWompi payment_Method { get; set; }
    }

    public class PaymentMethodConsultaWompi
    {
        public string type { get; set; }
    }

    public class MetaConsultaWompi
    {
        public string trace_id { get; set; }
    }
}
