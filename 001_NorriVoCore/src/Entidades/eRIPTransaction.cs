/*
 * One invoice transaction for the RIP export, with identifiers, dates, entity and contract data,
 * and amounts all held as strings. No arithmetic links copay, commissionValue, totalDiscountValue
 * and netValuePaidContractingEntity here, so whoever fills them keeps them consistent.
 */
namespace NorriVo.Core.Entidades
{
    public class eRIPTransaction
    {
        public string typeID { get; set; }
        public string ID { get; set; }
        public string billNumber { get; set; }
        public string dateInvoice { get; set; }
        public string startDateInvoice { get; set; }
        public string endDateInvoice { get; set; }
        public string healthAdministratorEntityCode { get; set; }
        public string healthAdministratorEntityName { get; set; }
        public string contractNumber { get; set; }
        public string planBenefits { get; set; }
        public string policyNumber { get; set; }
        public string copay { get; set; }
        public string commissionValue { get; set; }
        public string totalDiscountValue { get; set; }
        public string netValuePaidContractingEntity { get; set; }
        public string simboloMoneda { get; set; }
    }
}
