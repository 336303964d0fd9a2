/*
 * Holds one anamnesis question's id and description with two independent flags, bitAlert and
 * bitResponse, both false unless set.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eSurvey
    {
        public int intIdAnamnesis { get; set; }
        public string strDescription { get; set; }
        public bool bitAlert { get; set; }
        public bool bitResponse { get; set; }
    }
}
