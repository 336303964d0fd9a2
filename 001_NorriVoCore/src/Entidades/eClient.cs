/*
 * Flat client profile: contact text, lookup ids, a university and rh string, an emergency contact
 * and a gym code.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{ 
    public class eClient
    {
        public string clientID { get; set; }
        public string mail { get; set; }
        public string name { get; set; }
        public string lastName { get; set; }
        /// <summary>
        /// Every id below is a plain int, so an unselected value arrives as 0 rather than null.
        /// </summary>
        public int genderID { get; set; }
        public int conveyanceID { get; set; }
        public int professionID { get; set; }
        public string university { get; set; }
        public string address { get; set; }
        public int neighborhoodID { get; set; }
        public int numberChidren { get; set; }
        public int stratumID { get; set; }
        public string phone { get; set; }
        public string cellPhone { get; set; }
        public int epsID { get; set; }
        public string rh { get; set; }
        public int prepaidHealthID { get; set; }
        public string contactName { get; set; }
        public string contactPhone { get; set; }
        /// <summary>
        /// cdgimnasio is an int here but a string in eClassReserve.
        /// </summary>
        public int cdgimnasio { get; set; }
    }
}
