/*
 * One risk assessment: a nullable total score, a recommendation and its item list.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eRisk
    {
        public decimal? totalScore { get; set; }
        public string recommendation { get; set; }
        public List<eGenericEntity> risks { get; set; }
    }
}
