/*
 * Filter values for a specialist calendar query; specialistId is a string, and unset date bounds
 * default to DateTime.MinValue.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCalendarFilters
    {
        public int gymId { get; set; }
        public int branchId { get; set; }
        public string specialistId { get; set; }
        public DateTime startdate { get; set; }
        public DateTime enddate { get; set; }
        public string identification { get; set; }
    }
}
