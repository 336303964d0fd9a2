/*
 * Holds a step with its URL, a date kept as a string, and an error text.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eListaPasoRest
    {
        public string paso { get; set; }
        public string url { get; set; }
        public string fecha { get; set; }
        public string error { get; set; }
    }
}
