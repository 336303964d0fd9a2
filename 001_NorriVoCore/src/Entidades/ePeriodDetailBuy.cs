/*
 * Month numbers for a period held as plain ints, with no range checks here.
 */
namespace NorriVo.Core.Entidades
{
    public class ePeriodDetailBuy
    {
        public int periodID { get; set; }

        public int initialMonth { get; set; }

        public int endMonth { get; set; }

        public int collectMonth { get; set; }
    }
}
