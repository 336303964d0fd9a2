/*
 * Benefit with id, description, a branch-applies flag and an error message string.
 */
namespace NorriVo.Core.Entidades
{
    public class eBeneficios
    {
        public int intId { get; set; }
        public string strDescrip { get; set; }
        public bool bitAplicaSuc { get; set; }
        public string strError { get; set; }
    }
}
