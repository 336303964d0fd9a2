/*
 * Filter made of a section name, a gym code, a client id and an appointment id.
 */
namespace NorriVo.Core.Entidades
{
    public class eFilterPerformField
    {
        public string sectionName { get; set; }
        public int cdgimnasio { get; set; }
        public string clientId { get; set; }
        public int appointmentId { get; set; }
    }
}
