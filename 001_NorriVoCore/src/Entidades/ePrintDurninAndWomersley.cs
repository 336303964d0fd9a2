/*
 * Durnin and Womersley results as print strings.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintDurninAndWomersley
    {
        public string fatPercentageDurninAndWomersley { get; set; }
        public string bodyDensityDurninAndWomersley { get; set; }
    }
}
