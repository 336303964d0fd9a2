/*
 * Partner category with a background image and an SVG icon, both held as Base64 text, plus state
 * and creation date; nested Filters takes a name and an optional state.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAliadosCategoria
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string nombre { get; set; }
        public string imagenFondoBase64 { get; set; }
        public string iconoSVGBase64 { get; set; }
        public bool estado { get; set; }
        public DateTime fechaCreacion { get; set; }

        public class Filters
        {
            public string nombre { get; set; }
            public bool? estado { get; set; }
        }
    }
}
