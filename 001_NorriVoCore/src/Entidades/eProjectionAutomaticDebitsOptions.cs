/*
 * Nests three data shapes under an outer class that has no members. options carries a branch, a
 * main date range, a second range for comparison, and flags. attr carries one row of accumulated
 * units and values, their comparative counterparts, and a compliance figure. ListDataValues pairs
 * a list of headers with a list of values.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eProjectionAutomaticDebitsOptions
    {
        public class options
        {
            public int idBranch { get; set; }
            public DateTime dateFrom { get; set; }
            public DateTime dateTo { get; set; }
            public bool isConsolidated { get; set; }
            public bool isComparative { get; set; }
            public string ProjectionType { get; set; }
            /// <summary>
            /// The comparative dates read DateTime.MinValue when not set, and nothing here ties
            /// them to isComparative.
            /// </summary>
            public DateTime dateFromComparative { get; set; }
            public DateTime dateToComparative { get; set; }
        }

        public class attr
        {
            /// <summary>
            /// ValuesDates refers to the nested ListDataValues type, whose two lists are null until
            /// assigned. Nothing ties the lengths of those lists together, so code that pairs
            /// headers[i] with values[i] must check both counts.
            /// </summary>
            public ListDataValues ValuesDates { get; set; }
            public string AcomulatedValue { get; set; }
            public int BranchID { get; set; }
            public string BranchName { get; set; }
            public string typeDt { get; set; }
            public double AcomulatedValueUnites { get; set; }
            public double AcomulatedValueValues { get; set; }
            public double AcomulatedValueValuesOtherConcepts { get; set; }
            public double AcomulatedValueUnitesComparatives { get; set; }
            public double AcomulatedValueValuesComparatives { get; set; }
            public string AcomulatedValueComparatives { get; set; }
            /// <summary>
            /// Compliance is a decimal while the other amounts are doubles, so combining them needs
            /// an explicit conversion.
            /// </summary>
            public decimal Compliance { get; set; }
            public int intOrden { get; set; }
        }

        public class ListDataValues
        {
            public List<string> headers { get; set; }
            public List<string> values { get; set; }
        }
    }
}
