/*
 * Print view of formula results: two flat values, three nested formula groups, body composition,
 * and the fields to show.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintFormulas
    {
        public string faulkner { get; set; }
        public string adiposityIndex { get; set; }
        public ePrintDurninAndWomersley durninAndWomersley { get; set; }
        public ePrintYuhasz yuhasz { get; set; }
        public ePrintJacksonAndPollock jacksonAndPollock { get; set; }
        public ePrintBodyComposition bodyComposition { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }

        /// <summary>
        /// A flat string that sits outside the nested groups.
        /// </summary>
        public string IAKS { get; set; }
    }
}
