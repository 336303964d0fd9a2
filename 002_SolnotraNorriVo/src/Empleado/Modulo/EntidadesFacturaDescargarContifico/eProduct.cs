/*
 * Line item held in eElectronicDocument.detalles, produced by eProductBLL from the document being
 * sent.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eProduct
    {
        public string producto_id { get; set; }
        /// <summary>
        /// A double, whereas eDocumentDetail.Quantity is an int.
        /// </summary>
        public double cantidad { get; set; }
        public double precio { get; set; }
        public double porcentaje_iva { get; set; }
        public double porcentaje_descuento { get; set; }
        public double base_cero { get; set; }
        public double base_gravable { get; set; }
        public double base_no_gravable { get; set; }
        public string promocion_integracionId { get; set; }
        public string descripcion { get; set; }
        public string formula_asociada { get; set; }
        public string centro_costo_id { get; set; }
        public double valor_ice { get; set; }
        public string nombre_manual { get; set; }
        public string adicional1 { get; set; }
        public string producto_nombre { get; set; }
    }
}
