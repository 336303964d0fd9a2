/*
 * Holds one detail row of a proration period: a start and end date, a state flag and local ids.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eTblConfiguracion_Periodos_Prorrateo_Detalles
    {
        public int id { get; set; }
        /// <summary>
        /// intFkIdPeriodo is nullable, so a detail can exist with no period id set.
        /// </summary>
        public int? intFkIdPeriodo { get; set; }
        public int cdgimnasio { get; set; }
        /// <summary>
        /// These two DateTime values are not nullable; left unset, each reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime dtmFechaInicioProrrateo { get; set; }
        public DateTime dtmFechaFinProrrateo { get; set; }
        public bool bitEstadoProrrateo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public int idLocalDetalle { get; set; }
        public int idLocalPadre { get; set; }
        public bool bitBorrar { get; set; }
    }
}
