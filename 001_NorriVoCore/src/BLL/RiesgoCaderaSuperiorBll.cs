using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Linq;


namespace NorriVo.Core.BLL
{
    public class RiesgoCaderaSuperiorBll
    {
        int _cdgimnasio = 0;
        public RiesgoCaderaSuperiorBll() { _cdgimnasio = 0; }
        public RiesgoCaderaSuperiorBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }


        /// <summary>
        /// Retorna un datatable con los riesgos de cadera superior activos de un gimnasio
        /// </summary>
        /// <param name="cdgimnasio">id del gimansio</param>
        /// <returns>Datatable con los riesgos de cadera superior del gimnasio</returns>
        public DataTable consultarRiesgoCaderaSuperior(int cdgimnasio)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                // Only active entries of the given gym are listed. The cdgimnasio parameter
                // filters rows, while the constructor's gym id only chooses the connection.
                var RiesgoCaderaSuperior = from RCS in OBJCn.tblRiesgoCaderaSuperior
                                           where RCS.intEmpresa == cdgimnasio && RCS.bitActivo == true
                                           select RCS;

                DataTable Tabla = new DataTable();
                FuncionesGenerales FG = new FuncionesGenerales();
                Tabla = FG.LINQToDataTable(RiesgoCaderaSuperior);
                Tabla.TableName = "RiesgoCaderaSuperior"; //Asigna el nombre de la tabla
                return Tabla;
            }

        }

        /// <summary>
        /// Retorna un riesgo de cadera superior de un gimnasio
        /// </summary>
        /// <param name="cdgimnasio">id del gimansio</param>
        /// <param name="idMaestro">Id del riesgo de cadera</param>
        /// <returns>El riesgo de cadera superior o null si no existe</returns>
        public tblRiesgoCaderaSuperior consultarRiesgoCaderaSuperior(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                // Both gym and id must match, so an id from another gym returns null rather than
                // that row.
                return OBJCn.tblRiesgoCaderaSuperior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaSuperior == idMaestro);
            }

        }

        /// <summary>
        /// Retorna un datatable con los riesgos de cadera superior registrados en una consulta
        /// </summary>
        /// <param name="cdgimansio">id del gimansio</param>
        /// <param name="idcita">id de la consulta</param>
        /// <returns>Datatable con los riesgos de cadera superior de la consulta</returns>
        public DataTable consultarRiesgosCaderaSuperiorConsulta(int cdgimansio, int idcita)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                // The gym filter is applied to both the movement and the catalogue row, and only
                // active catalogue entries are included. A risk deactivated after it was recorded
                // in an appointment no longer appears here.
                var RiesgosCadera = from RC in OBJCn.tblMovimientoRiesgoCaderaSuperior
                                    join R in OBJCn.tblRiesgoCaderaSuperior on RC.intFkRiesgoCaderaSuperior equals R.intPkRiesgoCaderaSuperior
                                    where RC.intEmpresa == cdgimansio && R.intEmpresa == cdgimansio && RC.intFkConsulta == idcita && R.bitActivo == true
                                    select new { Id = R.intPkRiesgoCaderaSuperior, Riesgo = R.strDescripcion, valor = RC.intValor };

                DataTable Tabla = new DataTable();
                FuncionesGenerales FG = new FuncionesGenerales();
                Tabla = FG.LINQToDataTable(RiesgosCadera);
                Tabla.TableName = "infoRiesgosCadera"; //Asigna el nombre de la tabla
                return Tabla;
            }

        }

        /// <summary>
        /// Inserta un riesgo cadera
        /// </summary>
        /// <param name="riesgoCaderaSuperior">Riesgo cadera organico</param>
        /// <returns>true o false dependiendo el resultado de la transaccion</returns>
        public bool insertar(tblRiesgoCaderaSuperior riesgoCaderaSuperior)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                OBJCn.tblRiesgoCaderaSuperior.InsertOnSubmit(riesgoCaderaSuperior);
                // SubmitChanges runs first so the generated primary key is on the entity before it
                // is serialized. Otherwise the audit record would carry a key of zero. If the
                // movement insert then fails, the entry row stays saved with no audit record.
                OBJCn.SubmitChanges();

                MovementsBll movementsBll = new MovementsBll(riesgoCaderaSuperior.intEmpresa);
                var jSON = new ConvertEntityToJSON<eUpperHipRisk>();
                string oldData = string.Empty;
                var entity = GetLowerHipRiskEntityToMovement(riesgoCaderaSuperior);
                string newData = jSON.GetJSONFromEntity(entity);
                // An insert has no prior state, so the old data is the empty string and only the
                // new snapshot is recorded.
                movementsBll.InsertMovement("tblRiesgoCaderaSuperior", "Riesgos cadera superior", "I", riesgoCaderaSuperior.intEmpresa, oldData, newData);

                return true;
            }
        }

        /// <summary>
        /// Actualiza un riego cadera
        /// </summary>
        /// <param name="riesgoCaderaSuperior">Riesgo cadera organico</param>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="idMaestro">Id del riesgo cadera a actualizar</param>
        /// <returns>true o false dependiendo el resultado de la transaccion</returns>
        public bool actualizar(tblRiesgoCaderaSuperior riesgoCaderaSuperior, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                tblRiesgoCaderaSuperior risgoCaderaSuperior = new tblRiesgoCaderaSuperior();
                risgoCaderaSuperior = OBJCn.tblRiesgoCaderaSuperior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaSuperior == idMaestro);
                // Matching on both gym and id means an id belonging to another gym is reported as
                // not found.
                if (risgoCaderaSuperior == null)
                    throw new Exception("No se encontró un riesgo de cadera superior");

                MovementsBll movementsBll = new MovementsBll(cdgimnasio);
                var jSON = new ConvertEntityToJSON<eUpperHipRisk>();
                var entity = GetLowerHipRiskEntityToMovement(risgoCaderaSuperior);
                // The old snapshot must be taken before the fields are overwritten, because the
                // tracked object is the same instance that gets modified below. After the
                // assignment the old values are gone.
                string oldData = jSON.GetJSONFromEntity(entity);

                // A null description in the incoming object keeps the stored one. The other three
                // fields are copied as given, so a caller that leaves bitActivo unset deactivates
                // the entry, and null audit fields overwrite stored values.
                risgoCaderaSuperior.strDescripcion = riesgoCaderaSuperior.strDescripcion == null ? risgoCaderaSuperior.strDescripcion : riesgoCaderaSuperior.strDescripcion;
                risgoCaderaSuperior.bitActivo = riesgoCaderaSuperior.bitActivo;
                risgoCaderaSuperior.strUsuarioModificacion = riesgoCaderaSuperior.strUsuarioModificacion;
                risgoCaderaSuperior.datFechaModificacion = riesgoCaderaSuperior.datFechaModificacion;
                OBJCn.SubmitChanges();

                entity = GetLowerHipRiskEntityToMovement(risgoCaderaSuperior);
                string newData = jSON.GetJSONFromEntity(entity);
                movementsBll.InsertMovement("tblRiesgoCaderaSuperior", "Riesgos cadera superior", "U", cdgimnasio, oldData, newData);
                return true;
            }
        }

        /// <summary>
        /// This builds the plain snapshot that is serialized to JSON for the movement audit trail.
        /// It is used for both the before and after images.
        /// </summary>
        public eUpperHipRisk GetLowerHipRiskEntityToMovement(tblRiesgoCaderaSuperior UpperHipRisk)
        {
            eUpperHipRisk eUpperHipRisk = new eUpperHipRisk
            {
                intPkRiesgoCaderaSuperior = UpperHipRisk.intPkRiesgoCaderaSuperior,
                strDescripcion = UpperHipRisk.strDescripcion,
                intEmpresa = UpperHipRisk.intEmpresa,
                bitActivo = UpperHipRisk.bitActivo,
                strUsuarioCreacion = UpperHipRisk.strUsuarioCreacion,
                datFechaCreacion = UpperHipRisk.datFechaCreacion,
                strUsuarioModificacion = UpperHipRisk.strUsuarioModificacion,
                datFechaModificacion = UpperHipRisk.datFechaModificacion
            };

            return eUpperHipRisk;
        }

        /// <summary>
        /// Elimina un riesgo de cadera
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="idMaestro">Id del riesgo de cadera</param>
        /// <returns>true o false dependiendo el resultado de la transaccion</returns>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                tblRiesgoCaderaSuperior riesgoCaderaSuperior = new tblRiesgoCaderaSuperior();
                riesgoCaderaSuperior = OBJCn.tblRiesgoCaderaSuperior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaSuperior == idMaestro);
                MovimientoRiesgoCaderaSuperiorBll movimientoRiesgoCaderaSuperiorBll = new MovimientoRiesgoCaderaSuperiorBll();
                tblMovimientoRiesgoCaderaSuperior tblMovimientoEvaluacionRiesgo = movimientoRiesgoCaderaSuperiorBll.get(idMaestro);

                ConsultationHipRiskHigherKineticsBll consultationHipRiskHigherKineticsBll = new ConsultationHipRiskHigherKineticsBll();
                ConsultationHipRiskHigherKinetics result = consultationHipRiskHigherKineticsBll.getResultHipRiskHK(idMaestro);

                // The existing entry is loaded before the usage checks, but the null check comes
                // only after them. If the entry is missing and a usage row exists for the id, the
                // message concatenates a null description. The usage lookups are keyed by the id
                // alone, without the gym, so a use recorded under any gym blocks the delete.
                if (tblMovimientoEvaluacionRiesgo != null)
                    throw new Exception("Este dato maestro de " + riesgoCaderaSuperior.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                if (result != null)
                    throw new Exception("Este dato maestro de " + riesgoCaderaSuperior.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                if (riesgoCaderaSuperior == null)
                    throw new Exception("No se encontró un riesgo de cadera superior");

                // Deletion writes no audit movement, unlike insert and update.
                OBJCn.tblRiesgoCaderaSuperior.DeleteOnSubmit(riesgoCaderaSuperior);
                OBJCn.SubmitChanges();
                return true;
            }
        }


        /// <summary>
        /// Valida que no se ingresen riesgos cadera repetidos
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="descripcion">Descripcion del riesgo</param>
        /// <returns>true si encuenta alguna coincidencia ó flase si no encuentra nada</returns>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                // This is a case-insensitive exact match. For example, an existing "Dolor lumbar
                // agudo" does not make "lumbar" count as a duplicate. Inactive entries are matched
                // too. A null descripcion throws when the query runs.
                var AUX = (from RCS in OBJCn.tblRiesgoCaderaSuperior
                           where RCS.intEmpresa == cdgimnasio && RCS.strDescripcion.ToLower() == descripcion.ToLower()
                           select RCS).ToList();

                if (AUX.Count == 0)
                    return false;
                else
                    return true; // si entro es por que encontro registros dentro de la base de datos
            }
        }

        /// <summary>
        /// Dependiendo del gimnasio retorna un el objeto de conexión
        /// </summary>
        /// <returns>retona el objeto de conexión</returns>
        private NorriVo.Core.DAL.AbstractEntityDataContext instanciaOBJCn()
        {
            // The parameterless constructor leaves the gym id at 0, which selects the default
            // context. Any other value is passed on to pick the gym's context.
            if (_cdgimnasio == 0)
            {
                return new NorriVo.Core.DAL.AbstractEntityDataContext();
            }
            else
            {
                return new NorriVo.Core.DAL.AbstractEntityDataContext(_cdgimnasio);
            }
        }

    }
}
