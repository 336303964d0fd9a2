using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Print view of the lower risk assessment, with score and recommendation as text.
    /// </summary>
    public class ePrintLowerRisk
    {
        public List<eGenericEntity> risk { get; set; }
        public string totalScoreLowerRisk { get; set; }
        public string recommendationLowerRisk { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
