/*
 * A serializable set of filter values with no behaviour of its own: identifiers, date windows,
 * numeric codes, day and month parts, string range bounds and entry-count criteria. The code that
 * reads it decides how each value is applied.
 */
namespace NorriVo.Core.Helpers
{
    using System;
    using System.Web;
    [Serializable]
    public class eFiltroModComProgramActividad
    {
        public bool estado_cliente { get; set; }
        public int estado { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset date holds DateTime.MinValue rather than null, and
        /// an unset int holds 0.
        /// </summary>
        public DateTime fechadesde { get; set; }
        public DateTime fechahasta { get; set; }
        public string cli_identifi { get; set; }
        public string emp_identifi { get; set; }
        public int barrio { get; set; }
        public int sexo { get; set; }
        public int profesion { get; set; }
        public int eps { get; set; }
        public int grupo { get; set; }
        public int subgrupo { get; set; }
        public int hobbie { get; set; }
        public int ingresos { get; set; }
        public string empresacliente { get; set; }
        public int planvigente { get; set; }
        public string universidad { get; set; }
        /// <summary>
        /// Day and month are separate integers, so they can be set without a year.
        /// </summary>
        public int fechainscripciondia { get; set; }
        public int fechainscripcionmes { get; set; }
        public int fechanacimientodia { get; set; }
        public int fechanacimientomes { get; set; }
        public string diasactividad { get; set; }
        public string diasavencer { get; set; }
        /// <summary>
        /// These bounds are strings rather than numbers, so the reader must handle empty or
        /// non-numeric text.
        /// </summary>
        public string hijosdesde { get; set; }
        public string hijoshasta { get; set; }

        public int numeroEntradas { get; set; }

        /// <summary>
        /// Text that goes with numeroEntradas, kept apart from the count itself.
        /// </summary>
        public string condicionalEntradas { get; set; }

        public DateTime fechaInicialEntrada { get; set; }

        public DateTime fechaFinalEntrada { get; set; }
    }
}
