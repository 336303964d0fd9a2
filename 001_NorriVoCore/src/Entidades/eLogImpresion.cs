/*
 * One print-log entry. Every field is a string, including numberAppointment, which is an int in
 * eConsultation.
 */
namespace NorriVo.Core.Entidades
{
    public class eLogImpresion
    {
        public string numberAppointment { get; set; }
        public string patient { get; set; }
        public string speciality { get; set; }
        public string professionalName { get; set; }
        public string datePrint { get; set; }
        public string reason { get; set; }
        public string type { get; set; }
    }
}
