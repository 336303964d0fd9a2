/*
 * Print-side consultation data holding type, purpose and cause as display strings instead of the
 * modules' int ids.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintConsultation
    {
        public string consultationType { get; set; }
        public string consultationPurpose { get; set; }
        public string externalCause { get; set; }
        public string consultationPurposeObservation { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
