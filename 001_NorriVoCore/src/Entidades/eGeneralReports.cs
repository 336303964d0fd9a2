/*
 * Wide row type holding plan, invoice, client, entry, session, credit, suspension and contract
 * columns in one class. Members that are not set keep their defaults: null for strings, 0 for
 * numbers and DateTime.MinValue for invoiceBuyDate. Many values appear twice, as a typed member
 * and as a string, and none of the pairs are linked.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eGeneralReports
    {
        public int planId { get; set; }
        public string planName { get; set; }
        /// <summary>
        /// planValue and the other money-like members, such as invoiceValue, discount, creditValue
        /// and sessionValue, are double, while eFactura uses decimal. Moving values between the two
        /// needs an explicit conversion.
        /// </summary>
        public double planValue { get; set; }
        public string planClassification { get; set; }
        public string planType { get; set; }
        public int quantity { get; set; }
        public int invoiceId { get; set; }
        /// <summary>
        /// invoiceBuyDate is a DateTime and strInvoiceBuyDate is a string. Nothing keeps them in
        /// step, so code needing both must set both.
        /// </summary>
        public DateTime invoiceBuyDate { get; set; }
        public string strInvoiceBuyDate { get; set; }
        public double invoiceDiscount { get; set; }
        public double invoiceIVAValue { get; set; }
        public double invoiceValue { get; set; }
        public string invoiceType { get; set; }
        public string strStartDate { get; set; }
        public string strEndDate { get; set; }
        /// <summary>
        /// strNulledDate and nulledDate are both strings, and nothing here ties them together.
        /// </summary>
        public string strNulledDate { get; set; }
        public string nulledDate { get; set; }
        public string nulledUser { get; set; }
        public double grossValue { get; set; }
        public int dianId { get; set; }
        public string employeeId { get; set; }
        public string employeeName { get; set; }
        public string documentType { get; set; }
        public string companyClient { get; set; }
        public string authorization { get; set; }
        public string modePayment { get; set; }
        public string ProofPayment { get; set; }
        public string startDateSuspend { get; set; }
        public string endDateSuspend { get; set; }
        public int branchId { get; set; }
        public string branchName { get; set; }
        public string clientId { get; set; }
        public string clientName { get; set; }
        public string commercialAdviser { get; set; }
        public string dateBorn { get; set; }
        public string clientEmail { get; set; }
        public string phone { get; set; }
        public string cellPhone { get; set; }
        public string address { get; set; }
        /// <summary>
        /// clientAge is stored as given. The class does not compute it from dateBorn or
        /// fecha_nacimientoCliente.
        /// </summary>
        public int clientAge { get; set; }
        public string previousClientId { get; set; }
        public string clientGenre { get; set; }
        public string groupName { get; set; }
        public int groupId { get; set; }
        public string officePhone { get; set; }
        public string epsName { get; set; }
        public int epsId { get; set; }
        public string creditPaidDate { get; set; }
        public double creditValue { get; set; }
        public string creditDate { get; set; }
        public string state { get; set; }
        public double discount { get; set; }
        public string reason { get; set; }
        public string dateEntry { get; set; }
        public string dateLastEntry { get; set; }
        public string employeeDiscountId { get; set; }
        public string userName { get; set; }
        public string changeDate { get; set; }
        public int quantityAvailableTickets { get; set; }
        /// <summary>
        /// usePercent is a double with no range enforced, so values below 0 or above 100 are
        /// accepted.
        /// </summary>
        public double usePercent { get; set; }
        public int vigentInvoiceId { get; set; }
        public string vigentInvoiceBuyDate { get; set; }
        public int vigentPlanId { get; set; }
        public string entryHour { get; set; }
        public string outHour { get; set; }
        public string outDate { get; set; }
        public string referenceId { get; set; }
        public double sessionValue { get; set; }
        public int numberSession { get; set; }
        public double sessionBalance { get; set; }
        public int entriesQuantity { get; set; }
        /// <summary>
        /// year and month are ints while monthName is a string. None is validated, so month 0 or 13
        /// is stored as given.
        /// </summary>
        public int year { get; set; }
        public int month { get; set; }
        public string monthName { get; set; }
        public string dateType { get; set; }
        public string changeActualDate { get; set; }
        public string changeLastDate { get; set; }
        public string changeDescription { get; set; }
        public int order { get; set; }
        public int penultimateInvoice { get; set; }
        public string penultimateInvoiceEndDate { get; set; }
        public int days { get; set; }
        /// <summary>
        /// int30, int90, int180 and int180m are strings despite their prefix, so they hold text,
        /// not ints.
        /// </summary>
        public string int30 { get; set; }
        public string int90 { get; set; }
        public string int180 { get; set; }
        public string int180m { get; set; }
        public string description { get; set; }
        public string hour { get; set; }
        public string permanency { get; set; }
        public string totalHours { get; set; }
        public string datePurchase { get; set; }
        public string descPay { get; set; }
        public string cantPay { get; set; }
        public string Transation { get; set; }
        public string TransationValue { get; set; }
        public string entryCode { get; set; }
        public string entryTemperature { get; set; }
        public string exitCode { get; set; }
        public string exitTemperature { get; set; }
        /// <summary>
        /// From plancongelado on, members such as comproPlan, fueVisitante and ValorTotalPlan are
        /// strings, so any yes/no or numeric meaning is decided by the code that reads them.
        /// </summary>
        public string plancongelado { get; set; }
        public string primeraCortesia { get; set; }
        public string tipoPersona { get; set; }
        public string fueVisitante { get; set; }
        public string comproPlan { get; set; }
        public string fechaCompraPlanVisitante { get; set; }
        public string PlanPrimeraCompraVisitante { get; set; }
        public string fecha_nacimientoCliente { get; set; }
        public string Dia { get; set; }
        public string Mes { get; set; }
        public string tipoPlan { get; set; }
        public string ValorTotalPlan { get; set; }
        public string DiaMes { get; set; }
        public string use { get; set; }
        public string tipoContrato { get; set; }
        public string estadoFirmaContrato { get; set; }
    }
}
