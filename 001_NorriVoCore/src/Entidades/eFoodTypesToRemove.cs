/*
 * Identifies a food type to remove by two ints.
 */
namespace NorriVo.Core.Entidades
{
    public class eFoodTypesToRemove
    {
        public int foodTypeId { get; set; }
        public int pkFoodType { get; set; }
    }
}
