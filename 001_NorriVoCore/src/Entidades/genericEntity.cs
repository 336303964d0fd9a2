/*
 * Pairs an int id with a name.
 */
namespace NorriVo.Core.Entidades
{
    public class genericEntity
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
