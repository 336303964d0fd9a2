/*
 * Describes one detail row of an evaluation configuration: an aptitude, an age range, repetitions,
 * and a result with its id and name. It also carries local detail and parent ids and a bitBorrar
 * flag.
 */
using System;
using System.Data.SqlClient;
using System.Data.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eTblConfiguracionEvaluacionAF_Det
    {
        public int id { get; set; }
        public int idAptitud { get; set; }
        public int cdgimnasio { get; set; }
        public int idRangoEdad { get; set; }
        public string nombreRango { get; set; }
        /// <summary>
        /// repeticiones is a string, so ranges or text can be stored in it, and any numeric
        /// comparison requires parsing first.
        /// </summary>
        public string repeticiones { get; set; }
        public int idResultado { get; set; }
        public string nombreResultado { get; set; }
        public int idLocalDetalle { get; set; }
        public int idLocalPadre { get; set; }
        public Boolean bitBorrar { get; set; }
    }
}
