/*
 * Carries one payment log row between layers. Every value except Id is stored as a string,
 * including date, time and amounts, so this class does no parsing, formatting or validation.
 */
namespace NorriVo.Core.BLL
{
    public class ListLogPagos
    {
        /// <summary>
        /// Nullable, so null means no Id value was set.
        /// </summary>
        public int? Id { get; set; }
        public string Nombre { get; set; }
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string MetodoPago { get; set; }
        public string MedioPago { get; set; }
        public string Banco { get; set; }
        public string TransaccionId { get; set; }
        public string Referencia { get; set; }
        public string Plan { get; set; }
        public string CodigoSucursal { get; set; }
        public string Sucursal { get; set; }
        public string Factura { get; set; }
        public string Identificacion { get; set; }
        /// <summary>
        /// Kept as text. No numeric checks or arithmetic happen here.
        /// </summary>
        public string ValorC { get; set; }
        public string ValorAC { get; set; }
        public string Estado { get; set; }
        public string rpta { get; set; }
        /// <summary>
        /// Telefono and phone are separate auto-properties. Setting one leaves the other unchanged.
        /// </summary>
        public string Telefono { get; set; }
        public string Email { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        public string planName { get; set; }
        public string simboloMoneda { get; set; }
        /// <summary>
        /// Se usa en el log de débito automático.
        /// </summary>
        public string ESTADO_DEBITO_AUTOMATICO { get; set; }
    }

}
