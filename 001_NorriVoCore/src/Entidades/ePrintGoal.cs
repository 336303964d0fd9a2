/*
 * Goal targets as print strings, one per goal measure.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintGoal
    {
        public string goalFatPercentage { get; set; }
        public string goalWeeklyTrainingDays { get; set; }
        public string goalWeeklyTrainingMinutes { get; set; }
        public string weightGoal { get; set; }
    }
}
