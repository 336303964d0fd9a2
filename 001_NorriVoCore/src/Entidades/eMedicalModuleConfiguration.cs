/*
 * Tree node for configuration sections: sectionChildren holds nested nodes of this same type with
 * no depth limit, and it is null until assigned.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eMedicalModuleConfiguration
    {
        public int sectionID { get; set; }

        public string name { get; set; }

        public int moduleID { get; set; }

        public int order { get; set; }

        public int type { get; set; }

        public bool state { get; set; }

        public bool mandatory { get; set; }

        /// <summary>
        /// Null is allowed here and below, unlike sectionID.
        /// </summary>
        public int? rootID { get; set; }

        public int? typeFieldID { get; set; }

        public List<eMedicalModuleConfiguration> sectionChildren { get; set; }

    }
}
