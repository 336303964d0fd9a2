/*
 * Gym configuration record. It holds identity and contact strings, bool switches, optional numeric
 * settings as nullable ints, URL and logo strings, a payment list and int timing values. Every
 * bool defaults to false, so a new instance has every switch off until set.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eGym
    {
        public int cdgimnasio { get; set; }
        public int melletiaID { get; set; }
        public string NIT { get; set; }
        public string name { get; set; }
        public string bussinesName { get; set; }
        public string address { get; set; }
        public string telephone { get; set; }
        public string email { get; set; }
        public string webPage { get; set; }
        public string state { get; set; }
        /// <summary>
        /// stateID, dayMonth, paymentGatewayID, retry and periodicity are int?, so null marks an
        /// absent setting, distinct from 0.
        /// </summary>
        public int? stateID { get; set; }
        public bool planForMegas { get; set; }
        public bool commercialModule { get; set; }
        public bool reservationWithoutTicket { get; set; }
        public bool clientIDAlphanumeric { get; set; }
        public bool keepStartDate { get; set; }
        public bool bookAppointment { get; set; }
        public bool stayPlans { get; set; }
        public bool creditInscription { get; set; }
        public bool additionalDataSelfRegistration { get; set; }
        public bool objectiveMandatory { get; set; }
        public bool onlineShoppingExistingClient { get; set; }
        public bool healthTrainingModule { get; set; }
        public string dataBaseResource { get; set; }
        public string dataBaseDestiny { get; set; }
        public bool cancelAutomaticDebitImmediately { get; set; }
        /// <summary>
        /// dayMonth is not range-checked here, so 0 or 40 is stored as given.
        /// </summary>
        public int? dayMonth { get; set; }
        public bool buttonCancelAutomaticDebit { get; set; }
        public int? paymentGatewayID { get; set; }
        public int? retry { get; set; }
        public int? periodicity { get; set; }
        public string urlRegister { get; set; }
        public string urlResponseShop { get; set; }
        public string urlRedirectionBegin { get; set; }
        public string logo { get; set; }
        public string nameLogo { get; set; }
        public string userCreation { get; set; }
        public string userModify { get; set; }

        /// <summary>
        /// listPayment holds eGenericEntity items and is null until assigned.
        /// </summary>
        public List<eGenericEntity> listPayment { get; set; }
        public bool accessControlWhiteList { get; set; }
        /// <summary>
        /// The time* members are plain ints that carry no unit in their type, so every reader and
        /// writer must agree on one.
        /// </summary>
        public int timeGetWhiteList { get; set; }
        public int timeInsertEntries { get; set; }
        public int timeConfiguration { get; set; }
        public int timeClientMessages { get; set; }
        public int timeGetTerminals { get; set; }
        public bool allowAlterWhiteListWithTriggerRALTERO { get; set; }
        public bool allowWhiteListOnTCAM { get; set; }
        public int timeInsertWhiteListOnTCAM { get; set; }
        /// <summary>
        /// LimitNumberDaysReports is a plain int with no bound, so 0 or a negative value is
        /// accepted.
        /// </summary>
        public int LimitNumberDaysReports { get; set; }
        public bool bitVersionLite { get; set; }
    }
}
