/*
 * Identifies one food and its food type by three ints.
 */
namespace NorriVo.Core.Entidades
{
    public class eFoodsToRemove
    {
        public int foodId { get; set; }
        public int pkFood { get; set; }
        public int foodTypeId { get; set; }
    }
}
