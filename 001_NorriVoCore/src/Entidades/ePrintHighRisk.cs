/*
 * Print view of the high risk assessment, with score and recommendation as text.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintHighRisk
    {
        public List<eGenericEntity> risk { get; set; }
        public string totalScoreHighRisk { get; set; }
        public string recommendationHighRisk { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
