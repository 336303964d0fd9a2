/*
 * Special benefit with id, description and flags for applying to branches, applying to plans, and
 * state.
 */
namespace NorriVo.Core.Entidades
{
    public class eBenefitsSpecial
    {
        public int benefitId { get; set; }
        public string benefitDescription { get; set; }
        public bool applybranch { get; set; }
        public bool applyPlan { get; set; }
        public bool state { get; set; }
    }
}
