/*
 * Header data of one medical consultation: identifiers, date, participants and companion details.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eMedicalConsultation
    {
        public int medicalConsultationID { get; set; }
        public int clinicHistoryID { get; set; }
        /// <summary>
        /// Nullable, so a consultation can exist without a linked appointment.
        /// </summary>
        public int? appointmentID { get; set; }
        /// <summary>
        /// A real DateTime here, unlike the string dates in the listing rows.
        /// </summary>
        public DateTime consultationDate { get; set; }
        public int moduleID { get; set; }
        public string professionalID { get; set; }
        public string clientID { get; set; }
        public int numberAppointment { get; set; }
        public int branchID { get; set; }
        public string speciality { get; set; }
        public string clientName { get; set; }
        public string professionalName { get; set; }
        public bool withExercise { get; set; }
        public string companionName { get; set; }
        public string companionTel { get; set; }
        public string companionRelationship { get; set; }
        /// <summary>
        /// A nullable bool that allows three states: true, false, or null when unset.
        /// </summary>
        public bool? bitEditMode { get; set; }
        public int cdplusu { get; set; }
    }
}
