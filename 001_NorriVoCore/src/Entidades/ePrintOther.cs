using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Print view of closing details. referredTo is a single string here, while the record holds a
    /// list.
    /// </summary>
    public class ePrintOther
    {
        public string referredTo { get; set; }
        public string nextAppointmentDays { get; set; }
        public string observationOther { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
