/*
 * Reports a gym's permission and credential flags, its plan, registration URL, name and image, and
 * a list of modules. The list stays null unless it is assigned.
 */
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eLicences
    {
        public int? cdgimnasio { get; set; }
        public bool hasPermission { get; set; }
        public bool bitCredencialesok { get; set; }
        public int? planId { get; set; }
        public string autoregisterURL { get; set; }
        public List<Modules> modules { get; set; }
        public string gymName { get; set; }
        public string gymImage { get; set; }

        /// <summary>
        /// Pairs a module's numeric id with its name.
        /// </summary>
        public class Modules
        {
            public int moduleId { get; set; }
            public string module { get; set; }
        }
    }
}
