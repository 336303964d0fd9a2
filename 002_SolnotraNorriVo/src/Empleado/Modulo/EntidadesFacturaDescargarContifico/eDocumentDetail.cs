/*
 * One line of an eDocumentToSend's detail list.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eDocumentDetail
    {
        public int ItemCode { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// The subtotal methods use RealPrice, not Price, times Quantity, less discount read as a
        /// percentage.
        /// </summary>
        public double RealPrice { get; set; }
        public double discount { get; set; }
        /// <summary>
        /// Compared exactly with 0 and 12, so any other rate enters neither subtotal.
        /// </summary>
        public double IVAPercent { get; set; }
        public int electronicDocumentId { get; set; }
        public int branchId { get; set; }
        public int dian { get; set; }
        public bool isProduct { get; set; }
        public int gymId { get; set; }
        public string equivalenceCode { get; set; }
        public double ivaValue { get; set; }
        public double discountFactura { get; set; }
    }
}
