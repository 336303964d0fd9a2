/*
 * Habit answers as print strings, so the yes/no flags arrive already converted from their nullable
 * Boolean source.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintHabit
    {
        public string smoker { get; set; }
        public string smokerFrequency { get; set; }
        public string drinker { get; set; }
        public string frequencyDrinker { get; set; }
        public string nonPreferredFoods { get; set; }
        public string wakeUp { get; set; }
        public string sleep { get; set; }
        public string favoriteFood { get; set; }
        public string hours { get; set; }
    }
}
