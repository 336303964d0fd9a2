/*
 * Print group joining consumption and habits with the fields to show.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintHabitAndConsumption
    {
        public ePrintConsumption consumption { get; set; }
        public ePrintHabit habit { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
