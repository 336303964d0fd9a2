/*
 * Holds an email, a names string and an error text together.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eListaCodigoReferido
    {
        public string Email { get; set; }
        public string Nombres { get; set; }
        public string Error { get; set; }
    }
}
