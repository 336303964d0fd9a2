using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi
{
    // Wompi's JSON bodies that the site reads: the event it posts when a transaction changes
    // (data / signature of "transaction.updated") and the answer of a Bancolombia transfer query.
    // Names follow Wompi's JSON fields.

    /// <summary>The "data" of a Wompi event: the transaction it is about.</summary>
    public class GeneralNotificacionesWompi
    {
        public TransactionNotificacionWompi transaction { get; set; }
    }

    public class TransactionNotificacionWompi
    {
        public string id { get; set; }
        public long amount_in_cents { get; set; }
        public string reference { get; set; }
        public string customer_email { get; set; }
        public string currency { get; set; }
        public string payment_method_type { get; set; }
        public string redirect_url { get; set; }
        public string status { get; set; }
        public CustomerDataWompi customer_data { get; set; }
    }

    public class CustomerDataWompi
    {
        public string legal_id { get; set; }
        public string legal_id_type { get; set; }
        public string full_name { get; set; }
        public string phone_number { get; set; }
    }

    /// <summary>The event's signature: the properties it covers and the SHA-256 checksum.</summary>
    public class SignatureWompi
    {
        public List<string> properties { get; set; }
        public string checksum { get; set; }
    }

    /// <summary>Wompi's answer to a Bancolombia transfer query: the transaction and the trace id.</summary>
    public class TransferenciaBancolombia
    {
        public TransferenciaBancolombiaData data { get; set; }
        public TransferenciaBancolombiaMeta meta { get; set; }
    }

    public class TransferenciaBancolombiaData
    {
        public string id { get; set; }
        public string reference { get; set; }
        public string status { get; set; }
        public TransferenciaBancolombiaPaymentMethod payment_method { get; set; }
    }

    public class TransferenciaBancolombiaPaymentMethod
    {
        public string type { get; set; }
    }

    public class TransferenciaBancolombiaMeta
    {
        public string trace_id { get; set; }
    }
}
