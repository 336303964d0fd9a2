/*
 * Print view of the four background lists, plus the fields to show, each list null until set.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePrintBackground
    {
        public List<eGenericEntity> personalBackground { get; set; }
        public List<eGenericEntity> familyBackground { get; set; }
        public List<eGenericEntity> sportBackground { get; set; }
        public List<eGenericEntity> occupationalBackground { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
