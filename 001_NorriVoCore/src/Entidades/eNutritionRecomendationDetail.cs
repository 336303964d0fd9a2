/*
 * Row that links an int key with a feeding plan reference, a recommendation reference and a text
 * description.
 */
namespace NorriVo.Core.Entidades
{
    public class eNutritionRecomendationDetail
    {
        public int PK_nutritionRecomendationDetailId { get; set; }

        public int FK_feedingPlanId { get; set; }

        public int FK_nutritionRecomendationId { get; set; }

        public int cdgimnasio { get; set; }

        public string description { get; set; }
    }
}
