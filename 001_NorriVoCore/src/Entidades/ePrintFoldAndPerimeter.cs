using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Print group joining folds and perimeters with the fields to show.
    /// </summary>
    public class ePrintFoldAndPerimeter
    {
        public ePrintFold fold { get; set; }
        public ePrintPerimeter perimeter { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }
}
