/*
 * Save batch: one appointment id with a list of field detail rows.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePerformFieldsToSave
    {
        public List<ePerformFieldsDetail> performFields { get; set; }

        public int appointmentId { get; set; }
    }
}
