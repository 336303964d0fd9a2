/*
 * Main client search filter with identification, name, family group, group, subgroup and discount,
 * all as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eConsultaClienteFiltroPrincipal
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string grupofamiliar { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
        public string descuento { get; set; }
    }
}
