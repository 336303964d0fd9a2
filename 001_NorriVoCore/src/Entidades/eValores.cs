/*
 * Holds two double values, dblValorCI and dblValorSI, both 0 by default.
 */
namespace NorriVo.Core.Entidades
{
    public class eValores
    {
        public double dblValorCI { get; set; }
        public double dblValorSI { get; set; }
    }

}
