/*
 * Medical appointment slot: an int id with date, start and end time held as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eAppointmentMedical
    {
        public int id { get; set; }
        public string date { get; set; }
        public string startTime { get; set;}
        public string endTime { get; set; }
    }
}
