/*
 * Three general-purpose string slots, with no logic and no meaning fixed in this class.
 */
namespace NorriVo.Core.Entidades
{
    public class TextFields
    {
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
    }
}
