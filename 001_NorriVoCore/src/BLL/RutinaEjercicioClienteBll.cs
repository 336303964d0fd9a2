using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Client-routine counterpart of RutinaEjercicioBll. Reads and writes go through
    /// instanciaOBJCn, so a center code given to the constructor selects a center-specific context.
    /// </summary>
    public class RutinaEjercicioClienteBll
    {

        #region Estructuras

        public struct ResultadoRutinaEjercicioCliente
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreEjercicio;
            public string nombreTipoEjercicio;
            public int idGrupoMuscular;
            public string nombreGrupoMuscular;
            public string imagen;
        }

        /// <summary>
        /// Result shapes for the client routine exercises. These structs are only declared here and
        /// are not filled in this class.
        /// </summary>
        public struct ResultadoRutinaEjercicioClienteApi
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreArchivoFoto;
            public string nombreArchivoVideo;
            public string observaciones;
            public int tipoEjer;
            public string nombreTipoEjer;
            public string nombreEjercicio;
            public string ubicacion;
            public string Tips;
            public int? TipoIntensidad;
        }

        public struct ResultadoRutinaEjercicioClienteFoto
        {
            public tblRutinaEjercicioCliente rutina;
            public string nombreArchivoFoto;
            public string nombreArchivoVideo;
            public string observaciones;
            public int tipoEjer;
            public string nombreTipoEjer;
            public string nombreEjercicio;
            public string tipEjercicio;
        }

        public struct ResultadoRutinaEjercicioClienteMedia
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreEjercicio;
            public string nombreTipoEjercicio;
            public int idGrupoMuscular;
            public string nombreGrupoMuscular;
            public string observacion;
            public string ubicacion;
            public string UrlVideo;
            public string UrlImagen;
            public string Tips;
            public int? TipoIntensidad;
        }

        #endregion

        /// <summary>
        /// Zero selects the default context, and any other value is passed to the context
        /// constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public RutinaEjercicioClienteBll()
        {
            _cdgimnasio = 0;
        }

        public RutinaEjercicioClienteBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Filters only by routine id, not by center.
        /// </summary>
        public List<tblRutinaEjercicioCliente> ConsultarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.tblRutinaEjercicioCliente.Where(e => e.intFKRutina == idRutina).ToList();
            }
        }

        public void Insertar(tblRutinaEjercicioCliente ejercicio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.tblRutinaEjercicioCliente.InsertOnSubmit(ejercicio);
                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Same replace-all order as for template routines. The snapshot comes first, then the
        /// delete, then one insert per item. Each step commits on its own, so a failure midway is
        /// not rolled back. cdgimnasio is used only for the audit entry, while the context comes
        /// from the constructor value.
        /// </summary>
        public void InsertarEjerciciosPorRutina(List<tblRutinaEjercicioCliente> ejercicios, int idRutina, int cdgimnasio)
        {
            // Taken before the delete, because afterwards the rows are gone.
            List<tblRutinaEjercicioCliente> listaAntiguos = ConsultarPorRutina(idRutina);
            EliminarPorRutina(idRutina);
            foreach (tblRutinaEjercicioCliente ejercicio in ejercicios)
            {
                Insertar(ejercicio);
            }
            // Called after the inserts so the new rows carry their assigned keys in the "after"
            // JSON.
            saveMovement(listaAntiguos, ejercicios, cdgimnasio);
        }

        /// <summary>
        /// The copies hold only the listed columns, so a column added to the table is not audited
        /// until it is copied here too.
        /// </summary>
        private void saveMovement(List<tblRutinaEjercicioCliente> beforeList, List<tblRutinaEjercicioCliente> afterList,
            int cdgimnasio)
        {
            List<etblRutinaEjercicioCliente> beforeEntityList = new List<etblRutinaEjercicioCliente>();
            List<etblRutinaEjercicioCliente> afterEntityList = new List<etblRutinaEjercicioCliente>();
            foreach (tblRutinaEjercicioCliente item in beforeList)
            {
                etblRutinaEjercicioCliente entity = new etblRutinaEjercicioCliente()
                {
                    floPeso = item.floPeso,
                    intCarga = item.intCarga,
                    intCircuito = item.intCircuito,
                    intDescanso = item.intDescanso,
                    intDia = item.intDia,
                    intEmpresa = item.intEmpresa,
                    intFKEjercicio = item.intFKEjercicio,
                    intFKRutina = item.intFKRutina,
                    intFKTipoEjercicio = item.intFKTipoEjercicio,
                    intPKRutinaEjercicio = item.intPKRutinaEjercicio,
                    intPulso = item.intPulso,
                    intRepeticiones = item.intRepeticiones,
                    intSecuencia = item.intSecuencia,
                    intSeries = item.intSeries,
                    intTiempo = item.intTiempo,
                    intVelocidad = item.intVelocidad,
                    strIntensidad = item.strIntensidad
                };
                beforeEntityList.Add(entity);
            }
            foreach (tblRutinaEjercicioCliente item in afterList)
            {
                etblRutinaEjercicioCliente entity = new etblRutinaEjercicioCliente()
                {
                    floPeso = item.floPeso,
                    intCarga = item.intCarga,
                    intCircuito = item.intCircuito,
                    intDescanso = item.intDescanso,
                    intDia = item.intDia,
                    intEmpresa = item.intEmpresa,
                    intFKEjercicio = item.intFKEjercicio,
                    intFKRutina = item.intFKRutina,
                    intFKTipoEjercicio = item.intFKTipoEjercicio,
                    intPKRutinaEjercicio = item.intPKRutinaEjercicio,
                    intPulso = item.intPulso,
                    intRepeticiones = item.intRepeticiones,
                    intSecuencia = item.intSecuencia,
                    intSeries = item.intSeries,
                    intTiempo = item.intTiempo,
                    intVelocidad = item.intVelocidad,
                    strIntensidad = item.strIntensidad
                };
                afterEntityList.Add(entity);
            }

            MovementsBll movimiento = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinaEjercicioCliente> convertir = new ConvertEntityToJSON<etblRutinaEjercicioCliente>();
            string jsonAntiguo = convertir.GetJSONFromListEntity(beforeEntityList);
            string jsonNuevo = convertir.GetJSONFromListEntity(afterEntityList);
            movimiento.InsertMovement("tblRutinaEjercicioCliente", "Ejercicios de rutinas de cliente", "U", cdgimnasio, jsonAntiguo, jsonNuevo);
        }

        /// <summary>
        /// All rows of the routine are deleted in one submit, and none are skipped.
        /// </summary>
        public void EliminarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                List<tblRutinaEjercicioCliente> ejercicios = objCn.tblRutinaEjercicioCliente.Where(e => e.intFKRutina == idRutina).ToList();
                foreach (tblRutinaEjercicioCliente ejercicio in ejercicios)
                {
                    objCn.tblRutinaEjercicioCliente.DeleteOnSubmit(ejercicio);
                }
                objCn.SubmitChanges();
            }
        }

        #region Metodos auxiliares

        /// <summary>
        /// Same context selection as in RiesgoEspaldaBll, with zero falling back to the default
        /// context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);

            }
        }

        #endregion

    }
}
