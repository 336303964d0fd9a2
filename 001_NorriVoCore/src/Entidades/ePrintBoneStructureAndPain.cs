/*
 * Print view of bone structure and pain. The bone structure is shown as a description rather than
 * the id, and the pain flags are strings.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintBoneStructureAndPain
    {
        public string boneStructureDescription { get; set; }
        public string boneStructureObservation { get; set; }
        public string feelPain { get; set; }
        public string feelPainConstant { get; set; }
        public string painLocation { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
