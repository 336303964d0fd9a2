/*
 * Holds the stored details of one card token: its id, bank, franchise, instalment count and
 * expiry.
 */
namespace NorriVo.Core.Entidades
{
    public class eToken
    {
        public string tokenID { get; set; }
        public string ultimosCuatro { get; set; }
        public string nombreBanco { get; set; }
        public string franquicia { get; set; }
        public int numeroCuotas { get; set; }
        /// <summary>
        /// validoHasta is a string, not a date, so any parsing is left to the caller.
        /// </summary>
        public string validoHasta { get; set; }
    }
}
