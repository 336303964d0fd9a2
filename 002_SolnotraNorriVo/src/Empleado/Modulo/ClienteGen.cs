/*
 * Carries a client's identifying and grouping data as settable string properties with no
 * behaviour.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class ClienteGen
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string grupofamiliar { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
        /// <summary>
        /// The discount is kept as text, and nothing here checks its format.
        /// </summary>
        public string descuento { get; set; }
        public string planvigente { get; set; }
        public string nitEmpresa { get; set; }
        public string nombreEmpresa { get; set; }
    }
}
