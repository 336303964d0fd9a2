/*
 * Print view of the three consumption lists. Unlike its sibling print groups, it has no
 * performFields.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintConsumption
    {
        public List<eGenericEntity> medicine { get; set; }
        public List<eGenericEntity> nutritionalSupplement { get; set; }
        public List<eGenericEntity> feedingSchedule { get; set; }
    }
}
