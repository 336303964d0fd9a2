/*
 * Print group for patient type, current size, goals and vital signs, with the fields to show.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintGoalAndVitalSign
    {
        public string patientType { get; set; }
        public string actualWeight { get; set; }
        public string actualHeight { get; set; }
        public ePrintGoal goal { get; set; }
        public ePrintVitalSign vitalSign { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
