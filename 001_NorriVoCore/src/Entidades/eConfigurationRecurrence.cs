/*
 * Holds recurrence settings for one cdgimnasio: a retry count and type, a day of the month and a
 * periodicity.
 */
namespace NorriVo.Core.Entidades
{
    public class eConfigurationRecurrence
    {
        public int cdgimnasio { get; set; }
        public int retry { get; set; }      
        public int dayMonth { get; set; }
        public int periodicity { get; set; }
        public string typeRetry { get; set; }
    }
}
