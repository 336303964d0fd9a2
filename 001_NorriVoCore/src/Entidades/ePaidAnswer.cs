/*
 * Flat payment result: only codeAnswer is an int, while amounts, tax, dates and every other value
 * are strings, so callers must format and parse them themselves.
 */
namespace NorriVo.Core.Entidades
{
    public class ePaidAnswer
    {
        public int codeAnswer { get; set; }
        public string answer { get; set; }
        /// <summary>
        /// returnUrl and reference are separate from Referencia further down, and each may be
        /// filled on its own.
        /// </summary>
        public string returnUrl { get; set; }
        public string reference { get; set; }
        public string ResultadoTran { get; set; }
        public string MensajePendiente { get; set; }
        public string Nit { get; set; }
        public string RazonSocial { get; set; }
        /// <summary>
        /// Valor and Iva hold text, so sums or comparisons need parsing first, and nothing here
        /// checks their format.
        /// </summary>
        public string Valor { get; set; }
        public string Iva { get; set; }
        /// <summary>
        /// Dates are text too, and FechaInicio below is as well.
        /// </summary>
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
        /// <summary>
        /// Redirect targets are plain strings with no validation here.
        /// </summary>
        public string PageRedirectBegin { get; set; }
        public string PageRedirectRegister { get; set; }
    }
}
