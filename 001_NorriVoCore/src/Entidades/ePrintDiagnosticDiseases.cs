/*
 * Print-side diagnosis section whose values are all strings or lists, with no logic.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintDiagnosticDiseases
    {
        public string currentDiseaseComplementaryExam { get; set; }
        public string examResult { get; set; }
        public string observationsDiagnosticDiseases { get; set; }
        public string recommendationsDiagnosticDiseases { get; set; }
        public string numberSession { get; set; }
        public string valorationDiagnostic { get; set; }
        public string evolution { get; set; }
        /// <summary>
        /// A string here, whereas the module classes use bool?, so copying needs an explicit
        /// conversion.
        /// </summary>
        public string positiveInjury { get; set; }
        public List<eGenericEntity> diagnostics { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
