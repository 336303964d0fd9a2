/*
 * Plain data holders for the denied-entries page: Personas carries one person lookup result and
 * Reporte one report row, both filled by MarcacionesDenegadas and returned from its web methods.
 */
namespace Solnotra.NorriVo.Informes
{
    public class infMarcacionesDenegadas
    {
        public class Personas
        {
            public string tipo { get; set; }
            public string identifi { get; set; }
            public string nombre { get; set; }
        }

        public class Reporte
        {
            /// <summary>
            /// May hold several types joined by " y " when rows share an access code.
            /// </summary>
            public string tipo { get; set; }
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string codigoAcceso { get; set; }
            public string fecha { get; set; }
            public string hora { get; set; }
            public string sucursal { get; set; }
            public string temperaturaCorporal { get; set; }
            public string motivoDenegación { get; set; }
            public int branchId { get; set; }

        }
    }
}
