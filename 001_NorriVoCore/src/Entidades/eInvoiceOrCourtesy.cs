/*
 * Receipt summary whose plan and code numbers are nullable ints; the date range is stored twice,
 * once as DateTime and once as text.
 */
namespace NorriVo.Core.Entidades
{
    public class eInvoiceOrCourtesy
	{
        public string receiptType { get; set; }

        public int invoiceId { get; set; }
        
        public int numeroFact { get; set; }

        public int? planCode { get; set; }

        public string resolution { get; set; }

        public int? dianCode { get; set; }

        public System.DateTime datetimeInitialDate { get; set; }

        public System.DateTime datetimeFinalDate { get; set; }

        /// <summary>
        /// Text forms of the two dates above; nothing here derives them from the DateTime values or
        /// keeps the two pairs in step.
        /// </summary>
        public string initialDate { get; set; }

        public string finalDate { get; set; }
		
	}
}
