/*
 * Holds an evaluation configuration header with a nullable bitEstado and a lstDetalles list of
 * eTblConfiguracionEvaluacionAF_Det rows. The list is null until assigned.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eTblConfiguracion_EvaluacionAF
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string nombre { get; set; }
        public bool? bitEstado { get; set; }
        public int idModuloMedico { get; set; }
        public int idLocal { get; set; }
        public List<eTblConfiguracionEvaluacionAF_Det> lstDetalles { get; set; }
    }
}
