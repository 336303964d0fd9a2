/*
 * Jackson and Pollock results as print strings.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintJacksonAndPollock
    {
        public string fatPercentageJacksonAndPollock { get; set; }
        public string bodyDensityJacksonAndPollock { get; set; }
    }
}
