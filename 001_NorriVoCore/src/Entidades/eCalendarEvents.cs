/*
 * One calendar entry with start, end, an error text, professional data and flags; start and end
 * are strings, so no format is enforced here.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCalendarEvents
    {
        public string start { get; set; }
        public string end { get; set; }
        public string error { get; set; }
        public string strProfessionalID { get; set; }
        public string strProfessionalName { get; set; }
        public bool bitHighRisk { get; set; }
        public int speciality { get; set; }
        public int limitAssingTime { get; set; }
    }
}
