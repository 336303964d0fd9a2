/*
 * Output record built by eElectronicDocumentBLL from an eDocumentToSend. cliente and vendedor are
 * ePerson records, detalles holds eProduct lines and cobros holds ePayment entries.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eElectronicDocument
    {
        public string pos { get; set; }
        /// <summary>
        /// A dd/MM/yyyy string, left null for document types other than "FAC" and "NCT".
        /// </summary>
        public string fecha_emision { get; set; }
        public string tipo_documento { get; set; }
        /// <summary>
        /// Three zero-padded parts joined by hyphens, such as "001-002-000000123".
        /// </summary>
        public string documento { get; set; }
        public string estado { get; set; }
        public bool electronico { get; set; }
        public string autorizacion { get; set; }
        public string caja_id { get; set; }
        public ePerson cliente { get; set; }
        public ePerson vendedor { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// Sum of discounted line amounts at IVAPercent 0, rounded to two places; subtotal_12 is
        /// the same at 12.
        /// </summary>
        public double subtotal_0 { get; set; }
        public double subtotal_12 { get; set; }
        public double iva { get; set; }
        public double servicio { get; set; }
        public double total { get; set; }
        public string adicional1 { get; set; }
        public string adicional2 { get; set; }
        public System.Collections.Generic.List<eProduct> detalles { get; set; }
        public System.Collections.Generic.List<ePayment> cobros { get; set; }
        /// <summary>
        /// eElectronicDocumentBLL does not set this member or the ones after it, apart from
        /// tipo_registro and documento_relacionado_id.
        /// </summary>
        public string tarjeta_consumo_id { get; set; }
        public string vendedor_id { get; set; }
        public string logistica { get; set; }
        public string ice { get; set; }
        public string tipo_registro { get; set; }
        public string id { get; set; }
        public string referencia { get; set; }
        public string url_ride { get; set; }
        public string fecha_creacion { get; set; }
        public string tipo_descuento { get; set; }
        public string fecha_vencimiento { get; set; }
        public string documento_relacionado_id { get; set; }
        public string reserva_relacionada { get; set; }
        public string vendedor_identificacion { get; set; }
        public string hora_emision { get; set; }
        public string url_xml { get; set; }
        public string entregado { get; set; }
        public string url_ { get; set; }
        public string persona_id { get; set; }
        public string placa { get; set; }
        public string anulado { get; set; }
    }
}
