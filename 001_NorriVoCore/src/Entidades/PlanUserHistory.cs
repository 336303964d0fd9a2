/*
 * Row of a user's plan history with no logic. Dates, states and ticket counts are kept as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class PlanUserHistory
    {
        public double InvoiceNumber { get; set; }
        public string TypeSale { get; set; }
        public string IdPlan { get; set; }
        public string PlanName { get; set; }
        public string SaleDate { get; set; }
        public string StartDate { get; set; }
        public string shortDate { get; set; }
        public string ExpirantionDate { get; set; }
        public string StateAnulled { get; set; }
        public string StateNotify { get; set; }
        public string PlanType { get; set; }
        public string TicketsEntry { get; set; }
        public string TicketsClass { get; set; }
        public string Branch { get; set; }
        /// <summary>
        /// Value is nullable, so a missing amount reads as null rather than 0. The currency symbol
        /// is kept separately in strSimboloMoneda.
        /// </summary>
        public double? Value { get; set; }
        public string StyleSale { get; set; }
        public string strSimboloMoneda { get; set; }
        /// <summary>
        /// expirantionPlan is a flag and expirantionPlanDes is a separate string. Nothing here
        /// derives either one from the other or from ExpirantionDate.
        /// </summary>
        public bool expirantionPlan { get; set; }
        public string expirantionPlanDes { get; set; }

    }
}
