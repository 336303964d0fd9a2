/*
 * Pairs a hora string with an alimento string; neither is parsed.
 */
namespace NorriVo.Core.BLL
{
    public class DatosConsumoAlimento
    {
        public string hora { get; set; }
        public string alimento { get; set; }
    }
}
