/*
 * Holds a nullable AltoRiesgo flag, a birth date string and an error string.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eListaClienteRest
    {
        public bool? AltoRiesgo { get; set; }
        public string FechaNacimiento { get; set; }
        public string Error { get; set; }
    }
}
