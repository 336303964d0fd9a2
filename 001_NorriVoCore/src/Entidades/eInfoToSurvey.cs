/*
 * Groups a numeric gym id, a numeric branch id and a string client id.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eInfoToSurvey
    {
        public int idGym { get; set; }
        public int idBranch { get; set; }
        public string idClient { get; set; }
    }
}
