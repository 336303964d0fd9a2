/*
 * File reference for printing, with a display name and id.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintFile
    {
        public string name { get; set; }
        public int id { get; set; }
    }
}
