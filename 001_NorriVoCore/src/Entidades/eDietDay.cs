/*
 * One diet day inside a feeding plan, holding its feeding session details as a nested list.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eDietDay
    {
        public int PK_dietDayId { get; set; }
        public int FK_feedingPlanId { get; set; }
        public string description { get; set; }
        public int cdgimnasio { get; set; }
        public List<eFeedingSessionDetail> feedingSessionsDetails { get; set; }
    }
}
