/*
 * Pairs a numeric MuscleGroupId with its text Description, and has no logic.
 */
namespace NorriVo.Core.Entidades
{
    public class MuscleGroup
    {
        public int MuscleGroupId { get; set; }
        public string Description { get; set; }
    }
}
