/*
 * Option triple of value, display text and description, all held as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eMotivosCancel
    {
        public string value { get; set; }
        public string text { get; set; }
        public string description { get; set; }
    }
}
