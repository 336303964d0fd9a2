/*
 * Holds the result of a gateway transaction together with the gym, branch, plan and client it
 * belongs to. It has only settable properties and no behaviour of its own.
 */
using System;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    public class DataResponseTransaction
    {
        public int cdgimnasio { get; set; }
        public int idBranch { get; set; }
        public string nameBranch { get; set; }
        public int requestID { get; set; }
        public string state { get; set; }
        public string reference { get; set; }
        public bool automaticDebit { get; set; }
        public string franquise { get; set; }
        public string method { get; set; }
        public string nameBank { get; set; }
        public string reasonCode { get; set; }
        public string reasonText { get; set; }
        public string divisa { get; set; }
        public string token { get; set; }
        /// <summary>
        /// These four amounts are decimals, unlike the string total in the outgoing amount type.
        /// </summary>
        public decimal value_CI { get; set; }
        public decimal value_SI { get; set; }
        public decimal valueAdi_CI { get; set; }
        public decimal valueAdi_SI { get; set; }
        /// <summary>
        /// Only the date and time value is held here, with no time zone offset.
        /// </summary>
        public DateTime initDate { get; set; }
        public int idPlan { get; set; }
        public string namePLan { get; set; }
        public string referredCode { get; set; }
        public string aggreementCode { get; set; }
        public string idClient { get; set; }
    }
}
