/*
 * Source payment entry that ePaymentBLL turns into exactly one ePayment.
 */
using System;

namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class ePaymentMethodDetail
    {
        public int paymentMethodDetailId { get; set; }
        public string paymentMethodDetailEquivalence { get; set; }
        public double value { get; set; }
        public string voucher { get; set; }
        public string pingType { get; set; }
        public int branchId { get; set; }
        public int dian { get; set; }
        public int gymId { get; set; }
        public int electronicDocumentId { get; set; }
        public string lote { get; set; }
        public int codigoDetipoFormaDePago { get; set; }
        /// <summary>
        /// "TR" here together with codigoDetipoFormaDePago 5 selects the shape with account id,
        /// voucher and date.
        /// </summary>
        public string FormaDePagoEquivalencia { get; set; }
        public string idCuentaPlataformaExterna { get; set; }
        /// <summary>
        /// Read only for that shape, where it is reformatted as dd/MM/yyyy.
        /// </summary>
        public DateTime fechaCreacion { get; set; }
    }
}
