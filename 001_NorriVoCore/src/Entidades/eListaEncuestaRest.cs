/*
 * Holds one question's code and description, with its alert setting kept as a string rather than a
 * bool.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaEncuestaRest
    {
        public string codigopregunta { get; set; }
        public string descripcionpregunta { get; set; }
        public string generaalerta { get; set; }
        public string error { get; set; }
    }
}
