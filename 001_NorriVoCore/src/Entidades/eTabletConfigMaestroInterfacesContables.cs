/*
 * Links an accounting interface, a form and a tablet, each as a pair of name and id strings, to a
 * gym whose cdgimnasio is nullable. It also carries a plain int id.
 */
using System;

namespace NorriVo.Core.Entidades {
    public class eTabletConfigMaestroInterfacesContables {
        public Nullable<int> cdgimnasio { get; set; }
        public string interContable { get; set; }
        public string interContableId { get; set; }
        public string form { get; set; }
        public string formId { get; set; }
        public string tablet { get; set; }
        public string tabletId { get; set; }
        public int id { get; set; }
    }
}
