/*
 * Links a food detail to a feeding session detail within a gym, with a description.
 */
namespace NorriVo.Core.Entidades
{
    public class eFoodDetailDiet
    {
        public int PK_foodDetailDietId { get; set; }
        public int FK_feedingSessionDetailId { get; set; }
        public int FK_foodDetailId { get; set; }
        public int cdgimnasio { get; set; }
        public string description { get; set; }
    }
}
