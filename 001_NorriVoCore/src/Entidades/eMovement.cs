/*
 * eMovement has no members of its own and only groups two nested classes; use eMovement.opts for
 * query criteria and eMovement.data for each returned row.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eMovement
    {
        public class opts
        {
            public string EmployeeId { get; set; }
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public string TableId { get; set; }
            public string Type { get; set; }
        }

        public class data
        {
            public int Id { get; set; }
            public string Table { get; set; }
            public string TableId { get; set; }
            public string Type { get; set; }
            public string User { get; set; }
            public DateTime DateMovement { get; set; }
            /// <summary>
            /// Before and after states are kept as raw strings; nothing here parses or checks them.
            /// </summary>
            public string JSON_Before { get; set; }
            public string JSON_After { get; set; }
        }
    }
}
