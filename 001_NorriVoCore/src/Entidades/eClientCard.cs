/*
 * Associates a card code with a client id within a gym, along with its own id and a state flag.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eClientCard
    {
        public int clientCardId { get; set; }
        public int gymId { get; set; }
        public string clientId { get; set; }
        public string cardCode { get; set; }
        public bool state { get; set; }
    }
}
