/*
 * Request and answer shapes for the gateway: authentication values, amounts, key-value processor
 * fields, payment and subscription descriptors, statuses and the full request. They hold data
 * only. The builders here fill and read them: CollectDataDF reads a subscription answer and a
 * request's payer, and PaymentDataDF fills auth and payment.
 */
using System;
using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class authDataFast
    {
        public String login { get; set; }
        public String seed { get; set; }
        public String nonce { get; set; }
        public String tranKey { get; set; }
    }

    public class amountDataFast
    {
        public String currency { get; set; }
        /// <summary>
        /// total is text, not a number; the builders here write it with the invariant culture, so
        /// the decimal separator is always a dot.
        /// </summary>
        public String total { get; set; }
    }

    public class amountAnswerDataFast
    {
        public amountDataFast from { get; set; }
        public amountDataFast to { get; set; }
        public int factor { get; set; }
    }

    public class processorFieldsDataFast
    {
        public String keyword { get; set; }
        /// <summary>
        /// value is untyped, and CollectDataDF casts the token entry straight to string and parses
        /// installments from its ToString text, so any other kind of value breaks those reads.
        /// </summary>
        public Object value { get; set; }
        public String displayOn { get; set; }
    }

    public class paymentDataFast
    {
        public string reference { get; set; }
        public string description { get; set; }
        public amountDataFast amount { get; set; }
        public bool allowPartial { get; set; }
    }

    public class subscriptionDataFast
    {
        public string reference { get; set; }
        public string description { get; set; }
    }

    public class statusDataFast
    {
        /// <summary>
        /// CollectDataDF compares this with "OK" exactly, so any difference in case or spacing
        /// counts as not OK.
        /// </summary>
        public String status { get; set; }
        public String reason { get; set; }
        public String message { get; set; }
        public String date { get; set; }
    }

    public class subscriptionAnswerDataFast
    {
        public String type { get; set; }
        public statusDataFast status { get; set; }
        /// <summary>
        /// CollectDataDF searches this list by keyword for "token" and "installments".
        /// </summary>
        public List<processorFieldsDataFast> instrument { get; set; }
    }

    public class paymentAnswerDataFast
    {
        public statusDataFast status { get; set; }
        public String internalReference { get; set; }
        public String paymentMethod { get; set; }
        public String paymentMethodName { get; set; }
        public String issuerName { get; set; }
        public amountAnswerDataFast amount { get; set; }
        public String authorization { get; set; }
        public String reference { get; set; }
        public String receipt { get; set; }
        public String franchise { get; set; }
        public bool refunded { get; set; }
        public List<processorFieldsDataFast> processorFields { get; set; }
    }

    public class requestDataFast
    {
        public string locale { get; set; }
        /// <summary>
        /// payer and buyer share the payerDataFast type; CollectDataDF reuses payer as is for the
        /// follow-up charge.
        /// </summary>
        public payerDataFast payer { get; set; }
        public payerDataFast buyer { get; set; }
        public paymentDataFast payment { get; set; }
        public subscriptionDataFast subscription { get; set; }
        public List<processorFieldsDataFast> fields { get; set; }
        public string returnUrl { get; set; }
        public string paymentMethod { get; set; }
        public string cancelUrl { get; set; }
        public string ipAddress { get; set; }
        public string userAgent { get; set; }
        public string expiration { get; set; }
        public bool captureAddress { get; set; }
        public bool skipResult { get; set; }
        public bool noBuyerFill { get; set; }
    }
}
