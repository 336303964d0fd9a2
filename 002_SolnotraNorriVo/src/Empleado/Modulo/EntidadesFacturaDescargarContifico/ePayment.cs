/*
 * Entry in cobros. Besides forma_cobro and monto, ePaymentBLL fills either cuenta_bancaria_id,
 * numero_comprobante and fecha, or numero_cheque, tipo_ping and lote.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class ePayment
    {
        public string forma_cobro { get; set; }
        public double monto { get; set; }
        public string numero_cheque { get; set; }
        public string tipo_ping { get; set; }
        public string id { get; set; }
        public string numero_comprobante { get; set; }
        public string lote { get; set; }
        public string cuenta_bancaria_id { get; set; }
        public string fecha { get; set; }
    }
}
