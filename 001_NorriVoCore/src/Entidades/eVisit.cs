/*
 * Records one visit to a branch: who came, whom they saw and who allowed it, the timing, the items
 * carried in and out, and its state and audit data.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eVisit
    {
        public int visitId { get; set; }
        public string visitorId { get; set; }
        public string visitorName { get; set; }
        public int branchId { get; set; }
        public string branchName { get; set; }
        public string visitedPersonId { get; set; }
        public string visitedPerson { get; set; }
        /// <summary>
        /// Every person appears as an id string beside a separate name string, and nothing here
        /// keeps the two in step.
        /// </summary>
        public string whoAuthorizedId { get; set; }
        public string whoAuthorized { get; set; }
        /// <summary>
        /// Each DateTime has a str twin that is not derived from it; an unset DateTime reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime visitInitialDate { get; set; }
        public string strVisitInitialDate { get; set; }
        public DateTime inDate { get; set; }
        public string strInDate { get; set; }
        public DateTime outDate { get; set; }
        public string strOutDate { get; set; }
        public string createdUserId { get; set; }
        public string createdUser { get; set; }
        public DateTime createdDate { get; set; }
        public string strCreatedDate { get; set; }
        public string modifiedUserId { get; set; }
        public string modifiedUser { get; set; }
        public DateTime modifiedDate { get; set; }
        public string strModifiedDate { get; set; }
        public DateTime visitFinalizeDate { get; set; }
        public string strVisitFinalizeDate { get; set; }
        /// <summary>
        /// visitTime and visitRealTime are separate ints, so a planned time and a recorded time can
        /// differ.
        /// </summary>
        public int visitTime { get; set; }
        public int visitRealTime { get; set; }
        public string visitReason { get; set; }
        /// <summary>
        /// elementsIn and elementsOut are free text strings.
        /// </summary>
        public string elementsIn { get; set; }
        public string elementsOut { get; set; }
        public string visitState { get; set; }
        public string observations { get; set; }
    }
}
