/*
 * One consultation line for the RIP export, with every value held as a string. Codes, dates and
 * amounts therefore reach it already formatted, and no check ties consultationValue,
 * valueModeratorFee and netWorthPay together.
 */
namespace NorriVo.Core.Entidades
{
    public class eRIPConsultation
    {
        public string billNumber { get; set; }
        public string codeHealthServiceProvider { get; set; }
        public string RazonSocialPrestadorSS { get; set; }
        public string typeID { get; set; }
        public string ID { get; set; }
        public string dateConsultation { get; set; }
        public string authorizationNumber { get; set; }
        public string consultationCode { get; set; }
        public string purposeConsultation { get; set; }
        public string externalCause { get; set; }
        /// <summary>
        /// One main diagnosis code plus exactly three secondary slots. A fourth secondary diagnosis
        /// has no field.
        /// </summary>
        public string mainDiagnosticCode { get; set; }
        public string diagnosticCodeOne { get; set; }
        public string diagnosticCodeTwo { get; set; }
        public string diagnosticCodeThree { get; set; }
        public string mainDiagnosticType { get; set; }
        public string consultationValue { get; set; }
        public string valueModeratorFee { get; set; }
        public string netWorthPay { get; set; }
        /// <summary>
        /// Currency symbol kept beside the amounts as text.
        /// </summary>
        public string simboloMoneda { get; set; }
    }
}
