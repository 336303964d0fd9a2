/*
 * Read shape of a nutrition guide, with its patient type given both as an int id and as text.
 */
namespace NorriVo.Core.Entidades
{
    public class eNutritionGuide
    {
        public int nutritionGuideId { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public int nutritionPatientTypeId { get; set; }

        public string nutritionPatientTypeDesc { get; set; }

        public bool state { get; set; }

    }
}
