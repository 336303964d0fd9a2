/*
 * Groups two data shapes under an outer class that has no members of its own. attr holds one
 * summarized row: counts, a courtesy value, tax and total amounts, and branch data. options holds
 * the filter values: a date range, a plan code range, a tax id, a flag for including users and a
 * branch id.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class ePlanSummary
    {
        public class attr
        {
            public string code { get; set; }
            public string plans { get; set; }
            public int quantity { get; set; }
            public string courtesy { get; set; }
            public double IVA { get; set; }
            public double total { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string branch { get; set; }
            public int idBranch { get; set; }
        }

        public class options
        {
            /// <summary>
            /// DateTime is a non-nullable struct, so an options object whose dates are never set
            /// carries DateTime.MinValue at both ends of the range rather than null.
            /// </summary>
            public DateTime dateFrom { get; set; }
            public DateTime dateTo { get; set; }
            public int planFrom { get; set; }
            public int planTo { get; set; }
            public string nit { get; set; }
            public bool includeUsers { get; set; }
            public int idBranch { get; set; }
        }
    }
}
