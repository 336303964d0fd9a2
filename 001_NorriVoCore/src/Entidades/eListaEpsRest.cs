/*
 * Holds a code and name pair, both strings, plus an error text.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaEpsRest
    {
        public string codigo { get; set; }
        public string nombre { get; set; }
        public string error { get; set; }
    }
}
