/*
 * Maps one variable name to two text values, value_es and value_en.
 */
namespace NorriVo.Core.Entidades
{
    public class eCustomMessages
    {
        public string variable { get; set; }

        public string value_es { get; set; }

        public string value_en { get; set; }
    }
}
