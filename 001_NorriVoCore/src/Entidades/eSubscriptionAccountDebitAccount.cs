/*
 * Lays out one account debit subscription record almost entirely as strings. Fields that hold
 * counts, dates and amounts are strings too, such as numberRetryCollect, daysNumber,
 * initialDateProgramation and registryValue. Formatting and parsing are therefore left to the code
 * that fills and reads the record.
 */
namespace NorriVo.Core.Entidades
{
    public class eSubscriptionAccountDebitAccount
    {
        /// <summary>
        /// id is the only int, and it reads 0 on a new instance.
        /// </summary>
        public int id { get; set; }
        public string agreementCode { get; set; }
        public string agreementName { get; set; }
        public string payerIdType { get; set; }
        public string payerNIT { get; set; }
        public string payerName { get; set; }
        public string numberAccount { get; set; }
        public string accountType { get; set; }
        public string bankCode { get; set; }
        public string reference1 { get; set; }
        public string reference2 { get; set; }
        public string dateOfNews { get; set; }
        public string news { get; set; }
        public string initialDateProgramation { get; set; }
        public string numberRetryCollect { get; set; }
        public string criterio { get; set; }
        public string frequency { get; set; }
        public string daysNumber { get; set; }
        public string partialDebit { get; set; }
        public string registryValue { get; set; }
        public string typeReference { get; set; }
        /// <summary>
        /// nit and payerNIT are separate properties, as are reference, reference1 and reference2;
        /// nothing here keeps them in step.
        /// </summary>
        public string nit { get; set; } 
        public string reference { get; set; }
        public string description { get; set; }
        public string mail { get; set; }
        public string expirationDate { get; set; }
        public string descripcionCuenta { get; set; }
    }
}
