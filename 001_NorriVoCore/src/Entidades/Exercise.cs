/*
 * Holds one exercise record as plain settable properties with no logic, ready to be filled from
 * data and read by display code.
 */
namespace NorriVo.Core.Entidades
{
    public class Exercise
    {
        public int ExerciseId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// MuscleGroupId and MuscleGroupDescription are separate properties, and nothing here keeps
        /// them consistent, so any caller that changes one must set the other too.
        /// </summary>
        public int MuscleGroupId { get; set; }
        public string MuscleGroupDescription { get; set; }
        public string ExerciseType { get; set; }
        public string Observacion { get; set; }
        public string Ubicacion { get; set; }
        public string UrlImage { get; set; }
        public string UrlMovie { get; set; }
        public string Tips { get; set; }
    }
}
