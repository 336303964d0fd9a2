/*
 * Carries a date range and a time range; the times are full DateTime values, so their date parts
 * travel with them as well.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAdditionalIcome
    {
        public int cdgimnasio { get; set; }
        public int IdBranch { get; set; }
        public String nitCompany { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }
}
