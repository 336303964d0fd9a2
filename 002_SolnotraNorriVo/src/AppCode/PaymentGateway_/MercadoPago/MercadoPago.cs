/*
 * Holds Mercado Pago subscription data as plain property bags with no logic: MP_jsonSuscrip nests
 * an MP_auto_recurring billing block, MP_auto_recurring_response repeats that block and adds
 * free_trial, and MP_message pairs a message with a status. All leaf values, amounts included, are
 * strings.
 */
using System.Web;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using System.Net.Http;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago
{
    /// <summary>
    /// Property names are spelled exactly as the lowercase JSON keys, so a default JSON serializer
    /// maps them without attributes, and renaming one changes its key.
    /// </summary>
    public class MP_jsonSuscrip
    {
        public MP_auto_recurring auto_recurring { get; set; }
        public string back_url { get; set; }
        public string collector_id { get; set; }
        public string external_reference { get; set; }
        public string payer_email { get; set; }
        public string reason { get; set; }
        public string status { get; set; }
    }
    public class MP_auto_recurring
    {
        public string currency_id { get; set; }
        public string transaction_amount { get; set; }
        public string frequency { get; set; }
        public string frequency_type { get; set; }
    }

    public class MP_auto_recurring_response
    {
        public string currency_id { get; set; }
        public string transaction_amount { get; set; }
        public string frequency { get; set; }
        public string frequency_type { get; set; }
        public string free_trial { get; set; }
    }

    public class MP_message
    {
        public string message { get; set; }
        public string status { get; set; }
    }
}
