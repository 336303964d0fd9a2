/*
 * Holds one value of a stacked chart for a branch and period, with value and total as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class infStacked
    {
        public int Idsucursal { get; set; }
        public string sucursal { get; set; }
        public string value { get; set; }
        public string periodo { get; set; }
        public string total { get; set; }
    }
}
