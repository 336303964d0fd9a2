/*
 * Snapshot of one training record: gym, day number, the date as a string, client identification,
 * time fields, routine and exercise ids, duration and currentSerie. Every field is an int except
 * those two strings.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eHistoryTraining
    {
        public int gymId { get; set; }
        public int trainingDay { get; set; }
        public string dateToday { get; set; }
        public string identification { get; set; }
        public int timeTrained { get; set; }
        public int timeToSave { get; set; }
        public int uniqueId { get; set; }
        public int excerciseId { get; set; }
        public int rutineId { get; set; }
        public int duration { get; set; }
        public int currentSerie { get; set; }
    }
}
