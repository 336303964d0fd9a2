/*
 * Holds a plan's name, its int code and a list of benefit strings, plus an error text.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eListaPlanesRest
    {
        public string nombre { get; set; }
        public int codigo { get; set; }
        public List<string> beneficios { get; set; }
        public string error { get; set; }
    }
}
