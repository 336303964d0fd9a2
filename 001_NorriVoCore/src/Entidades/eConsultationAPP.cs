/*
 * Consultation row that, compared with eConsultation, names the branch as branchName and adds a
 * selection flag.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eConsultationAPP
    {
        public int medicalConsultationID { get; set; }
        public int numberAppointment { get; set; }
        public string clientName { get; set; }
        public string consultationDate { get; set; }
        public string speciality { get; set; }
        public string professionalName { get; set; }
        public string clientID { get; set; }
        public string branchName { get; set; }
        /// <summary>
        /// A non-nullable bool with no initializer, so it reads false until set.
        /// </summary>
        public Boolean bitSelected { get; set; }
    }
}
