/*
 * Holds a name and int code pair with equivalencia and error strings.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
   public class eMaestro
    {
        public string nombre { get; set; }
        public int codigo { get; set; }
        public string error { get; set; }
        public string equivalencia { get; set; }
    }
}
