/*
 * Print view of evaluation by systems, with its recommendation and fields to show.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintEvaluationBySystem
    {
        public string recommendationEvaluationBySystem { get; set; }
        public List<eGenericEntity> evaluation { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
