/*
 * Pairs a url string with an img string; neither is validated.
 */
namespace NorriVo.Core.Entidades
{
    public class eClasesVirutalesImg
    {
        public string url { get; set; }
        public string img { get; set; }
    }
}
