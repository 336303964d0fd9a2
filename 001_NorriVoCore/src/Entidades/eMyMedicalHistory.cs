/*
 * Gathers the records of one appointment into a single object, with one instance of another entity
 * type for each section.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eMyMedicalHistory
    {
        public int appointment { get; set; }

        /// <summary>
        /// Date kept as text, not as a DateTime.
        /// </summary>
        public string fecha { get; set; }

        public int consultationID { get; set; }

        public ePrintGoalAndVitalSign goalAndVitalSign { get; set; }

        public ePrintFoldAndPerimeter foldsAndPerimeters { get; set; }

        public ePrintFormulas formulas { get; set; }

        public ePrintBackRisk backRisk { get; set; }

        public ePrintLowerRisk lowerKineticHipRisk { get; set; }

        public ePrintHighRisk hipRiskHigherKinetics { get; set; }

        /// <summary>
        /// This section and the two after it each pair a value with its own list of perform fields,
        /// and each list stays null until filled.
        /// </summary>
        public string somatotype { get; set; }
        public List<DropDownInfoEntityString> somatotypePerformFields { get; set; }

        /// <summary>
        /// Flexibility and AMA use lists of eGenericEntity, unlike the single-object sections
        /// above.
        /// </summary>
        public List<eGenericEntity> flexibility { get; set; }
        public List<DropDownInfoEntityString> flexibilityPerformFields { get; set; }

        public List<eGenericEntity> AMA { get; set; }
        public List<DropDownInfoEntityString> AMAPerformFields { get; set; }

        public ePrintPosture posture { get; set; }

        public ePrintValoration valoration { get; set; }

        public ePrintBoneStructureAndPain boneStructureAndPain { get; set; }
    }
}
