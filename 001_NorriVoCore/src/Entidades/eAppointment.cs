/*
 * Appointment data: eAppointment holds type, ids, date text, professional and specialty, and nests
 * an ePatient with the client's personal, contact, health-insurance and plan details plus an
 * eGeneralDataAppointment of option lists. Patient values are strings, including dates, counts and
 * stratum.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAppointment
    {
        public int type { get; set; }
        public int idAppointment { get; set; }
        /// <summary>
        /// Date stored as text, so its format is set by whoever fills it rather than by this type.
        /// </summary>
        public string dateAppointment { get; set; }
        public string professionalName { get; set; }
        public string specialty { get; set; }
        public int specialtyID { get; set; }
        public int numberAppointment { get; set; }
        public ePatient patient { get; set; }
        public eGeneralDataAppointment generalData { get; set; }
        /// <summary>
        /// Set on its own; nothing in this class ties it to idAppointment.
        /// </summary>
        public Boolean isNewAppointment { get; set; }
    }

    public class ePatient
    {
        public string planClient { get; set; }
        public string dateExpiredPlan { get; set; }
        public string idClient { get; set; }
        public string nameClient { get; set; }
        public string lastNameClient { get; set; }
        public string typeID { get; set; }
        public string addressClient { get; set; }
        public string phoneClient { get; set; }
        public string officePhoneClient { get; set; }
        public string cellPhoneClient { get; set; }
        public string mailClient { get; set; }
        public string birthDateClient { get; set; }
        public string genderClient { get; set; }
        public string universityClient { get; set; }
        public string professionClient { get; set; }
        public string neighborhoodClient { get; set; }
        public string stratumClient { get; set; }
        public string referenceClient { get; set; }
        public string rhClient { get; set; }
        /// <summary>
        /// Number of children kept as a string, so nothing here checks that it is numeric.
        /// </summary>
        public string numberChildrenClient { get; set; }
        public string nameContactClient { get; set; }
        public string phoneContactClient { get; set; }
        public string relationshipContactClient { get; set; }
        public string conveyanceClient { get; set; }
        public string prepaidHealthClient { get; set; }
        public string epsClient { get; set; }
        public string affiliationTypeClient { get; set; }
        public string image { get; set; }
        /// <summary>
        /// clinicalHistoryID is the only int in ePatient; every other member is a string.
        /// </summary>
        public int clinicalHistoryID { get; set; }
        public string asignRoutine { get; set; }
    }
}
