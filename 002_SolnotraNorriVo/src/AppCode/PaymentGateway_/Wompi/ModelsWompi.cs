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

    // Wompi API bodies the Wompi class sends and reads (tokens, payment sources, transactions).

    /// <summary>POST /tokens/cards: the card to tokenize.</summary>
    public class TokenizarTarjetaWompi
    {
        public string number { get; set; }
        public string cvc { get; set; }
        public string exp_month { get; set; }
        public string exp_year { get; set; }
        public string card_holder { get; set; }
    }

    /// <summary>POST /tokens/nequi: the phone number to tokenize.</summary>
    public class TokenizarNequiWompi
    {
        public string phone_number { get; set; }
    }

    /// <summary>POST /payment_sources: a source made from a card or Nequi token.</summary>
    public class FuenteDePagoWompi
    {
        public string type { get; set; }
        public string token { get; set; }
        public string customer_email { get; set; }
        public string acceptance_token { get; set; }
    }

    /// <summary>Answer of POST /tokens/cards.</summary>
    public class RespuestaTokenizacionTarjetaWompi
    {
        public string status { get; set; }
        public DataTokenizacionTarjetaWompi data { get; set; }
    }

    public class DataTokenizacionTarjetaWompi
    {
        public string id { get; set; }
        public string created_at { get; set; }
        public string brand { get; set; }
        public string name { get; set; }
        public string last_four { get; set; }
        public string bin { get; set; }
        public string exp_year { get; set; }
        public string exp_month { get; set; }
        public string card_holder { get; set; }
        public string expires_at { get; set; }
    }

    /// <summary>Answer of POST /tokens/nequi.</summary>
    public class RespuestaTokenizacionNumeroCelWompi
    {
        public string status { get; set; }
        public DataTokenizacionNumeroCelWompi data { get; set; }
    }

    public class DataTokenizacionNumeroCelWompi
    {
        public string id { get; set; }
        public string status { get; set; }
        public string phone_number { get; set; }
        public string name { get; set; }
    }

    /// <summary>Answer of POST /payment_sources for a card.</summary>
    public class RespuestaFuenteDePagoTarjeta
    {
        public DataFuenteDePagoWompi data { get; set; }
    }

    /// <summary>Answer of POST /payment_sources for Nequi.</summary>
    public class RespuestaFuenteDePagoNequi
    {
        public DataFuenteDePagoWompi data { get; set; }
    }

    public class DataFuenteDePagoWompi
    {
        public int id { get; set; }
        public string type { get; set; }
        public string token { get; set; }
        public string status { get; set; }
        public string customer_email { get; set; }
    }

    /// <summary>POST /transactions charged to a card payment source.</summary>
    public class TransaccionWompi
    {
        public string acceptance_token { get; set; }
        public int amount_in_cents { get; set; }
        public string currency { get; set; }
        public string customer_email { get; set; }
        public Payment_methodCardTransaccionWompi payment_method { get; set; }
        public int payment_source_id { get; set; }
        public string redirect_url { get; set; }
        public string reference { get; set; }
        public Customer_dataTransaccionWompi customer_data { get; set; }
    }

    public class Payment_methodCardTransaccionWompi
    {
        public string type { get; set; }
        public string token { get; set; }
        public int installments { get; set; }
    }

    public class Customer_dataTransaccionWompi
    {
        public string phone_number { get; set; }
        public string full_name { get; set; }
    }

    /// <summary>POST /transactions charged to a Nequi payment source.</summary>
    public class TransaccionWompiNequi
    {
        public string acceptance_token { get; set; }
        public int amount_in_cents { get; set; }
        public string currency { get; set; }
        public string customer_email { get; set; }
        public int payment_source_id { get; set; }
        public string redirect_url { get; set; }
        public string reference { get; set; }
        public Customer_dataTransaccionWompiNequi customer_data { get; set; }
    }

    public class Customer_dataTransaccionWompiNequi
    {
        public string phone_number { get; set; }
        public string full_name { get; set; }
    }
}
