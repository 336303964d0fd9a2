/*
 * Print view of the back risk assessment: items, total and recommendation as text, plus the fields
 * to show.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintBackRisk
    {
        public List<eGenericEntity> risk { get; set; }
        public string totalScoreBackRisk { get; set; }
        public string recommendationBackRisk { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
