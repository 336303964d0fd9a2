/*
 * Holds one module-section configuration entry as public fields: ordering, type, an optional
 * RootID and audit stamps.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eConfigurationMedicalModule
    {
        public int ConfigurationMedicalModuleID;
        public int ModuleID;
        public int SectionID;
        public int cdgimnasio;
        public int Order;
        public int Type;
        public int? RootID;
        /// <summary>
        /// DateCreation always holds a value, while DateModify stays null until set.
        /// </summary>
        public DateTime DateCreation;
        public string UserCreation;
        public DateTime? DateModify;
        public string UserModify;
        public bool State;
        public bool Mandatory;
    }
}
