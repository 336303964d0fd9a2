/*
 * Payload for one debit collection: payer and account details, amounts, references, billing
 * periods and cycle, plus a breakdown of plan, inscription, administration and commission values.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCollect07
    {
        public string payerNit { get; set; }
        public string payerName { get; set; }
        public string bankCode { get; set; }
        public string numberAccount { get; set; }
        public string accountType { get; set; }
        /// <summary>
        /// The amount fields here are strings, while the breakdown below uses decimal; nothing in
        /// this class converts between them.
        /// </summary>
        public string value { get; set; }
        public string decimalValue { get; set; }
        public string typeReference { get; set; }
        public int debitAccountID { get; set; }
        public string nit { get; set; }
        public string description { get; set; }
        public string mail { get; set; }
        public string holderIdType { get; set; }
        public string clientID { get; set; }
        public string reference1 { get; set; }
        public string reference2 { get; set; }
        public string indicatorValidation { get; set; }
        public string aplicationDate { get; set; }
        public string billablePeriods { get; set; }
        public string cycle { get; set; }
        /// <summary>
        /// Each charge appears twice, with and without IVA, and this class does not compute one
        /// from the other.
        /// </summary>
        public decimal valuePlanWithIva { get; set; }
        public decimal valuePlanWithOutIva { get; set; }
        public decimal valueInscriptionWithIva { get; set; }
        public decimal valueInscriptionWithOutIva { get; set; }
        public decimal valueAdministrationWithIva { get; set; }
        public decimal valueAdministrationWithOutIva { get; set; }
        /// <summary>
        /// valuesPLan holds an eValuePlan alongside the flat decimal fields.
        /// </summary>
        public eValuePlan valuesPLan { get; set; }
        public decimal valueCommissionDAWithIVA { get; set; }
        public decimal valueCommissionDAWithoutIVA { get; set; }

    }
}
