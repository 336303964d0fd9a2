using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Reads the fitness-evaluation configuration (activities and their age-range details) that the
    /// clinical history evaluates, one data context per call, opened for the gym given by idEmpresa.
    /// </summary>
    public class tblConfiguracionAptitudBLL
    {
        /// <summary>
        /// The gym's evaluation activities that are not switched off (bitEstado false).
        /// </summary>
        public static List<tblConfiguracionAptitud_Enc> obtenerEncabezados(int idEmpresa)
        {
            List<tblConfiguracionAptitud_Enc> lstResultado = new List<tblConfiguracionAptitud_Enc>();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                lstResultado = dbCn.tblConfiguracionAptitud_Enc.Where(x => x.cdgimnasio == idEmpresa && x.bitEstado != false).ToList();
            }
            return lstResultado;
        }

        /// <summary>
        /// The gym's evaluation details, each with the bounds of its age range (tblRangoEdades).
        /// </summary>
        public static List<eEvaluacionAptitudDet> obtenerDetalles(int idEmpresa)
        {
            List<eEvaluacionAptitudDet> lstResultado = new List<eEvaluacionAptitudDet>();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                lstResultado = (from d in dbCn.tblConfiguracionAptitud_Det
                                join r in dbCn.tblRangoEdades on d.idRangoEdad equals r.intPkIdRangoEdad
                                where d.cdgimnasio == idEmpresa
                                select new eEvaluacionAptitudDet
                                {
                                    id = d.id,
                                    intIdActitud = d.idAptitud,
                                    intRangoInicialEdad = r.intRangoInicial,
                                    intRangoFinalEdad = r.intRangoFinal,
                                    strCantidadRepeticiones = d.repeticiones,
                                    strResultado = d.nombreResultado,
                                    intIdResultado = d.idResultado
                                }).ToList();
            }
            return lstResultado;
        }
    }
}
