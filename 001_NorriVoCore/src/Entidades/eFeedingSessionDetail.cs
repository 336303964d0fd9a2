/*
 * One feeding session within a diet day, with its food entries and menu entries kept in two
 * separate lists that stay null until assigned.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eFeedingSessionDetail
    {
        public int PK_feedingSessionDetailId { get; set; }
        public int FK_dietDayId { get; set; }
        public int FK_feedingSessionId { get; set; }
        public int cdgimnasio { get; set; }
        public string description { get; set; }
        public List<eFoodDetailDiet> foodDetailDiets { get; set; }
        public List<eMenuDetailDiet> menuDetailDiets { get; set; }
    }
}
