/*
 * Gathers everything entered about a visitor: identity and contact data, photo, consent flags, how
 * they heard, the branch and user, the visit details and a vaccination image with its flag.
 */
using System;
using System.Data.Linq;

namespace NorriVo.Core.Entidades
{
    public class eVisitorData
    {
        public bool isPotentialClient { get; set; }
        public int idType { get; set; }
        public string visitorId { get; set; }
        public string name { get; set; }
        public string firstLastName { get; set; }
        public string secondLastName { get; set; }
        /// <summary>
        /// dateBorn and dateBornStr are separate; the string is not derived from the DateTime.
        /// </summary>
        public DateTime dateBorn { get; set; }
        public string dateBornStr { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// genre, eps and howKnew are int codes, not text, so their meaning is fixed outside this
        /// class.
        /// </summary>
        public int genre { get; set; }
        /// <summary>
        /// The photo is held two ways: photos as a System.Data.Linq.Binary value and photo as a
        /// string.
        /// </summary>
        public Binary photos { get; set; }
        public string photo { get; set; }
        public string email { get; set; }
        public int eps { get; set; }
        public int howKnew { get; set; }
        public int branchId { get; set; }
        public string userId { get; set; }
        public string userName { get; set; }
        public string commercialAdviser { get; set; }
        public bool courtesy { get; set; }
        public bool authorizeEmail { get; set; }
        public bool authorizeSMS { get; set; }
        public string visitedPerson { get; set; }
        public string whoAuthorized { get; set; }
        public int visitTime { get; set; }
        public string visitReason { get; set; }
        public string elementsIn { get; set; }
        public string elementsOut { get; set; }
        public bool entryFingerprint { get; set; }
        public string IMGCarnetdevacunaciondeCOVID19 { get; set; }
        /// <summary>
        /// This flag is a nullable bool, so unset is distinct from false.
        /// </summary>
        public bool? bitCarnetdevacunaciondeCOVID19 { get; set; }
    }
}
