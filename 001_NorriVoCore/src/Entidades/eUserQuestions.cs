/*
 * Defines a question item through the nested options class; the outer class itself has no members.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eUserQuestions
    {
        public class options
        {
            public int key { get; set; }
            public string question { get; set; }
            public string type { get; set; }
            public string answer { get; set; }
            /// <summary>
            /// listData holds eGenericEntity values and is null until assigned.
            /// </summary>
            public List<eGenericEntity> listData { get; set; }
        }
    }
}
