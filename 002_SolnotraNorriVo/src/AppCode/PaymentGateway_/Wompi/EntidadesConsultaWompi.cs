using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi
{
    // Wompi answers the pages deserialize with JsonConvert (names as the API gives them).

    /// <summary>Answer of GET /merchants/{public key}: the merchant and its terms contract (acceptance token).</summary>
    public class EntidadContratoWompi
    {
        public DataContratoWompi data { get; set; }
    }

    public class DataContratoWompi
    {
        public int id { get; set; }
        public string name { get; set; }
        public PresignedAcceptanceWompi presigned_acceptance { get; set; }
    }

    public class PresignedAcceptanceWompi
    {
        public string acceptance_token { get; set; }
        public string permalink { get; set; }
        public string type { get; set; }
    }

    /// <summary>Answer of GET /transactions?reference=...: the transactions found for a reference.</summary>
    public class EntidadConsultaTransaccionWompi
    {
        public List<DataConsultaTransaccionWompi> data { get; set; }
    }

    public class DataConsultaTransaccionWompi
    {
        public string id { get; set; }
        public string status { get; set; }
        public string status_message { get; set; }
        public string currency { get; set; }
        public string payment_method_type { get; set; }
        public PaymentMethodConsultaTransaccionWompi payment_method { get; set; }
    }

    public class PaymentMethodConsultaTransaccionWompi
    {
        public ExtraConsultaTransaccionWompi extra { get; set; }
    }

    public class ExtraConsultaTransaccionWompi
    {
        public string brand { get; set; }
    }

    /// <summary>Answer of GET /tokens/nequi/{token}: the state of a Nequi phone token.</summary>
    public class EntidadConsultaTokenCelWompi
    {
        public DataConsultaTokenCelWompi data { get; set; }
    }

    public class DataConsultaTokenCelWompi
    {
        public string id { get; set; }
        public string status { get; set; }
        public string phone_number { get; set; }
    }
}
