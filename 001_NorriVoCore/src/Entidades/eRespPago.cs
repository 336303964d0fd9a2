/*
 * Collects the fields of a payment result as strings: the transaction outcome, payer data,
 * amounts, date, franchise, bank, receipt and reference, and page addresses. A parallel set of
 * fields ending in Subs sits alongside them. Amounts and dates are kept as text, so any arithmetic
 * or comparison requires the caller to parse them first.
 */
namespace NorriVo.Core.Entidades
{
    public class eRespPago
    {
        /// <summary>
        /// TypeTransaction is the only non-string property, and it reads 0 when unset.
        /// </summary>
        public int TypeTransaction { get; set; }
        public string ResultadoTran { get; set; }
        public string MensajePendiente { get; set; }
        public string Nit { get; set; }
        public string RazonSocial { get; set; }
        public string Valor { get; set; }
        public string Iva { get; set; }
        public string Fecha { get; set; }
        public string Franquicia { get; set; }
        public string Banco { get; set; }
        public string Descripcion { get; set; }
        public string AutorizacionCUS { get; set; }
        public string Recibo { get; set; }
        public string Referencia { get; set; }
        public string Ip { get; set; }
        public string Motivo { get; set; }
        public string Nombres { get; set; }
        public string Correo { get; set; }
        public string Contacto { get; set; }
        public string Plan { get; set; }
        public string Sucursal { get; set; }
        public string FechaInicio { get; set; }
        public string error { get; set; }
        public string MensajeNuevo { get; set; }
        public string boton { get; set; }
        public string MedioPago { get; set; }
        public string IdGym { get; set; }
        public string PageRedirectBegin { get; set; }
        public string PageRedirectRegister { get; set; }
        public string PagePSE { get; set; }
        /// <summary>
        /// The properties ending in Subs repeat ResultadoTran, Fecha, Franquicia, Descripcion,
        /// Recibo and MensajeNuevo as a second set. Each is filled independently of its
        /// counterpart.
        /// </summary>
        public string ResultadoTranSubs { get; set; }
        public string FechaSubs { get; set; }
        public string FranquiciaSubs { get; set; }
        public string DescripcionSubs { get; set; }
        public string ReciboSubs { get; set; }
        public string MensajeNuevoSubs { get; set; }
    }
}
