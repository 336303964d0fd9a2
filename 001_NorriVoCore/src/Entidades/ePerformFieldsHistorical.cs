/*
 * Groups an appointment id with its field values as DropDownInfoEntity items.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePerformFieldsHistorical
    {

        public int appointmentId { get; set; }

        public List<DropDownInfoEntity> performFieldsDetail { get; set; }
    }
}
