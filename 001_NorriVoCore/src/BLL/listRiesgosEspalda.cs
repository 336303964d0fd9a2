/*
 * Pairs an integer id with a Descripcion for a list entry.
 */
namespace NorriVo.Core.BLL
{
    public class listRiesgosEspalda
    {
        public int id { get; set; }
        public string Descripcion { get; set; }
    }
}
