/*
 * Holds the flattened outcome of a gateway transaction for one gym: branch, request id and state,
 * reference, automatic-debit flag, franchise, payment method and bank. It also carries the reason
 * code and text, currency, token, four decimal amounts, plan start date and name, referral and
 * agreement codes, and the client id. It has only auto-properties and no logic, so each field
 * keeps its type's default until a caller sets it.
 */
using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class DataresponseTransactionDF
    {
        public int cdgimnasio { get; set; }
        // Branch
        public int idBranch { get; set; }
        public String nameBranch { get; set; }
        // Request PaymentGateway General
        public int requestID { get; set; }
        public string state { get; set; }
        public string reference { get; set; }
        /// <summary>
        /// Boolean here, while PaymentDataDF treats DatosPago.automaticDebit as a value compared
        /// with 1.
        /// </summary>
        public Boolean automaticDebit { get; set; }
        public string franquise { get; set; }

        // Payment Method
        public string method { get; set; }
        public string nameBank { get; set; }

        // Request Code y texto 
        public String reasonCode { get; set; }
        public String reasonText { get; set; }

        public string divisa { get; set; }
        public String token { get; set; }
        public decimal value_CI { get; set; }
        public decimal value_SI { get; set; }
        public decimal valueAdi_CI { get; set; }
        public decimal valueAdi_SI { get; set; }

        // Plan
        public DateTime initDate { get; set; }
        public int idPlan { get; set; }
        public String namePLan { get; set; }

        // Referred Code and Aggreement
        public String referredCode { get; set; }
        public String aggreementCode { get; set; }

        // Client Id
        public String idClient { get; set; }
    }
}
