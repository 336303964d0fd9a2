/*
 * Flat row describing one consultation for listings. Every member is a settable auto-property with
 * no logic.
 */
namespace NorriVo.Core.Entidades
{
    public class eConsultation
    {
        public int medicalConsultationID { get; set; }
        public int numberAppointment { get; set; }
        public string clientName { get; set; }
        /// <summary>
        /// The date is kept as a string, so its format is whatever the code that fills it produces.
        /// </summary>
        public string consultationDate { get; set; }
        public string speciality { get; set; }
        public string professionalName { get; set; }
        public string clientID { get; set; }
        public string Sucursal { get; set; }
    }
}
