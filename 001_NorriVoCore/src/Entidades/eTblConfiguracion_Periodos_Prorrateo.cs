/*
 * Describes a proration period configuration, with its header fields and a list of date-range
 * detail rows.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eTblConfiguracion_Periodos_Prorrateo
    {
        public int intIdPeriodo { get; set; }
        public int cdgimnasio { get; set; }
        public string strDescripcionProrrateo { get; set; }
        public bool bitEstadoProrrateo { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public int idLocal { get; set; }
        /// <summary>
        /// Despite its str prefix, strDetalles is a list of detail entities; it is null until
        /// assigned, so check it before iterating.
        /// </summary>
        public List<eTblConfiguracion_Periodos_Prorrateo_Detalles> strDetalles { get; set; }
    }
}
