/*
 * Describes one section as a tree node. sectionChildren nests more sections of this same type, so
 * the tree can be any depth. Fields, historical values, dependents and perform fields hang off
 * each node.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eContentClinicHistory
    {
        public int sectionID { get; set; }
        public string name { get; set; }
        public int moduleID { get; set; }
        public int order { get; set; }
        public int type { get; set; }
        public bool state { get; set; }
        public bool mandatory { get; set; }
        public int? rootID { get; set; }
        public int? typeFieldID { get; set; }
        /// <summary>
        /// field, historical and defaultValue are typed as object, so their shape is fixed only by
        /// the code that fills and reads them.
        /// </summary>
        public List<object> field { get; set; }
        public List<object> historical { get; set; }
        public List<eSectionDependent> dependents { get; set; }
        public List<eContentClinicHistory> sectionChildren { get; set; }
        public object defaultValue { get; set; }
        public List<ePerformField> performFields { get; set; }
        public List<ePerformFieldsHistorical> performFieldsHistorical { get; set; }
    }
}
