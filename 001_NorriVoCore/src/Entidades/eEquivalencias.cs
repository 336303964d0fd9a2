/*
 * Pairs intIDMaestro and strDescripcion with the equi_ columns and a separate intId. Every int
 * member defaults to 0 when unset, so 0 cannot be told apart from a missing value.
 */
namespace NorriVo.Core.Entidades
{
    public class eEquivalencias
    {
        public int intIDMaestro { get; set; }
        public string strDescripcion { get; set; }
        public int equi_intPKCodEquivalencia { get; set; }
        public string equi_strNombreTabla { get; set; }
        public int equi_intIdTabla { get; set; }
        public int equi_intTipoEquivalencia { get; set; }
        public string equi_strEquivalencia { get; set; }
        public int equi_intCodDptoPais { get; set; }
        public int intId { get; set; }
    }
}
