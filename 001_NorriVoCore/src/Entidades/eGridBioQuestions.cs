/*
 * Question definition with a gym, a description, an optional order, separate employee and client
 * audience flags, and an active state.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGridBioQuestions
    {
        public int questionId { get; set; }
        public int cdgimnasio { get; set; }
        public string description { get; set; }
        public int? order { get; set; }
        public bool toEmployee { get; set; }
        public bool toClient { get; set; }
        public bool state { get; set; }
    }
}
