/*
 * Filter values for a class-calendar query; the date bounds are non-nullable, so unset ones
 * default to DateTime.MinValue.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCalendarClassFilters
    {
        public int gymId { get; set; }
        public int branchId { get; set; }
        public int classId { get; set; }
        public DateTime startdate { get; set; }
        public DateTime enddate { get; set; }
        public string identification { get; set; }
    }
}
