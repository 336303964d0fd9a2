/*
 * Collects what billing one client needs: the invoice number and due dates; inscription,
 * administration and plan amounts with their tax; payer and bank account data; commission
 * settings; and three promotional codes. Most amounts are nullable decimals, so an unset value
 * stays null rather than zero.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eInvoiceClient
    {
        public string clientID { get; set; }
        public int? plusu_numero_fact { get; set; }
        public DateTime? plusu_fecha_vcto { get; set; }
        public DateTime? vctoWithDayInscription { get; set; }
        public decimal? inscription { get; set; }
        public decimal? ivaInscription { get; set; }
        public bool applyAdmin { get; set; }
        public int? addCashingAdmin { get; set; }
        public int? administrationCode { get; set; }
        public decimal? administration { get; set; }
        public decimal? ivaAdministration { get; set; }
        public bool? facAdmin { get; set; }
        public DateTime? dateCollectAdmin { get; set; }
        public bool transactionPending { get; set; }
        public decimal? valuePlan { get; set; }
        public decimal? ivaPlan { get; set; }
        public string payerNit { get; set; }
        public string payerName { get; set; }
        public string bankCode { get; set; }
        public int accountType { get; set; }
        public int debitAccountID { get; set; }
        public string accountNumber { get; set; }
        public bool typeIva { get; set; }
        public int? codeSubGroup { get; set; }
        public int? period { get; set; }
        public decimal? disccount { get; set; }
        public bool applyCommissionDA { get; set; }
        public int? commissionDAId { get; set; }
        /// <summary>
        /// These two commission amounts are double, not decimal like the other amounts, so any
        /// arithmetic that mixes them needs an explicit conversion.
        /// </summary>
        public double commissionValue { get; set; }
        public double commissionIVA { get; set; }
        public int holderIdType { get; set; }
        public string nit { get; set; }
        public string mail { get; set; }
        /// <summary>
        /// This is a second debit account id, separate from debitAccountID, and nothing in this
        /// class links or checks the two.
        /// </summary>
        public int AccountDebitAccountID { get; set; }
        public string strCodigoPromoActividad { get; set; }
        public string strCodigoPromoConvenio { get; set; }
        public string strCodigoPromoCampana { get; set; }
    }
}
