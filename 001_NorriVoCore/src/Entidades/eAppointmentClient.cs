/*
 * Client appointment row where number, date, start and end hours, professional and attended status
 * are all strings; only appointmentID is an int.
 */
namespace NorriVo.Core.Entidades
{
    public class eAppointmentClient
    {
        public int appointmentID { get; set; }
        public string numberAppointment { get; set; }
        public string appointmentDate { get; set; }
        public string initialHour { get; set; }
        public string endHour { get; set; }
        public string professionalAppointment { get; set; }
        public string attended { get; set; }    
    }
}
