/*
 * One food type inside a nutritional plan, with a description, an order and its list of
 * eFoodDetail entries.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eFoodTypeDetail
    {
        public int PK_foodTypeDetailId { get; set; }
        public int FK_foodTypeId { get; set; }
        public string foodTypeName { get; set; }
        public int FK_nutritionalPlanId { get; set; }
        public string description { get; set; }
        public int order { get; set; }
        public List<eFoodDetail> foodDetail { get; set; }
    }
}
