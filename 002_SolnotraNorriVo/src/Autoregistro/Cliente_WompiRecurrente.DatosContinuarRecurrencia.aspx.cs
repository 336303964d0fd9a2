/*
 * Nested data holder with two settable string properties, tokenContrato and
 * referenciaTransaccionSubs, grouped inside the page class.
 */
namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        public partial class DatosContinuarRecurrencia
        {
            public string tokenContrato { get; set; }
            public string referenciaTransaccionSubs { get; set; }
        }
    }
}
