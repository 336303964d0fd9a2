/*
 * One food entry within a food type detail. It gives the food, the portion type and the
 * measurement as id-and-name pairs, keeps the amounts as strings, and adds an order and a toAdd
 * flag.
 */
namespace NorriVo.Core.Entidades
{
    public class eFoodDetail
    {
        public int PK_foodDetailId { get; set; }
        public int FK_foodTypeDetailId { get; set; }
        public int FK_foodId { get; set; }
        public string foodName { get; set; }
        public int FK_portionTypeId { get; set; }
        public string portionTypeName { get; set; }
        public int FK_foodMeasurementId { get; set; }
        public string foodMeasurementName { get; set; }
        public string unitNumber { get; set; }
        public string portionNumber { get; set; }
        public int order { get; set; }
        public bool toAdd { get; set; }
    }
}
