/*
 * Holds one reservation's id, client identification, contact details, state and location as
 * strings, plus a bitAssist flag that defaults to false.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
     public class eReservation
    {
        public string reserveId { get; set; }
        public string identification { get; set; }
        public string client { get; set; }
        public string phone { get; set; }
        public string mail { get; set; }
        public string state { get; set; }
        public string location { get; set; }
        public bool bitAssist { get; set; }
    }
}
