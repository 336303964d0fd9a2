/*
 * Party record used for both the cliente and the vendedor of an eElectronicDocument.
 * eElectronicDocumentBLL obtains both from ePersonBLL and does not assign these fields itself.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class ePerson
    {
        public string ruc { get; set; }
        public string cedula { get; set; }
        public string razon_social { get; set; }
        public string telefonos { get; set; }
        public string direccion { get; set; }
        public string tipo { get; set; }
        public string email { get; set; }
        /// <summary>
        /// This and the other plain bool flags default to false when not assigned.
        /// </summary>
        public bool es_extranjero { get; set; }
        public string adicional1_cliente { get; set; }
        public string personaasociada_id { get; set; }
        public string id { get; set; }
        public bool es_vendedor { get; set; }
        public string nombre_comercial { get; set; }
        /// <summary>
        /// Nullable, unlike the other es_ flags, so it can stay unset instead of reading as false.
        /// </summary>
        public bool? es_corporativo { get; set; }
        public string origen { get; set; }
        public string banco_codigo_id { get; set; }
        public string adicional3_cliente { get; set; }
        public bool es_cliente { get; set; }
        public string adicional1_proveedor { get; set; }
        public string numero_tarjeta { get; set; }
        public string adicional3_proveedor { get; set; }
        public bool aplicar_cupo { get; set; }
        public string adicional2_cliente { get; set; }
        public bool es_empleado { get; set; }
        public bool es_proveedor { get; set; }
        public string adicional4_proveedor { get; set; }
        public string tipo_cuenta { get; set; }
        public string adicional4_cliente { get; set; }
        public string placa { get; set; }
        public string adicional2_proveedor { get; set; }
    }
}
