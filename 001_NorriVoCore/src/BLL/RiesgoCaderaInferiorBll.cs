/*
 * Manages a gym's lower-hip risk master records through a LINQ data context: it lists active
 * entries, fetches one entry, lists the entries linked to a consultation with their values, and
 * inserts, updates and deletes entries. Each method opens and disposes its own context through
 * instanciaOBJCn, which picks the connection from the gym code set at construction. The query
 * filters use the gym code passed to each method instead. Insert and update record an audit
 * movement after SubmitChanges, with the old and new row serialized to JSON. Delete is refused
 * while lookups by the record id find the record in use.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;


namespace NorriVo.Core.BLL
{
    public class RiesgoCaderaInferiorBll
    {
        /// <summary>
        /// Zero selects the parameterless data context. Any other value is passed to the context
        /// constructor. It affects only the connection, never the row filters.
        /// </summary>
        private int _cdgimnasio = 0;
        public RiesgoCaderaInferiorBll()
        {
            _cdgimnasio = 0;
        }

        public RiesgoCaderaInferiorBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Inactive rows are left out. The query is turned into a DataTable named
        /// "RiesgoCaderaInferior" by FuncionesGenerales.LINQToDataTable.
        /// </summary>
        public DataTable consultarRiesgoCaderaInferior(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var query = (from RCI in dc.tblRiesgoCaderaInferior
                             where RCI.intEmpresa == cdgimnasio && RCI.bitActivo == true
                             select RCI);

                DataTable dt = new DataTable();
                FuncionesGenerales FG = new FuncionesGenerales();
                dt = FG.LINQToDataTable(query);
                dt.TableName = "RiesgoCaderaInferior";
                return dt;
            }
        }

        /// <summary>
        /// Matches by gym and key only, so inactive entries are returned too. Returns null when
        /// nothing matches.
        /// </summary>
        public tblRiesgoCaderaInferior consultarRiesgoCaderaInferior(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.tblRiesgoCaderaInferior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaInferior == idMaestro);
            }

        }

        /// <summary>
        /// Joins the consultation's movement rows to their master rows, filtering both sides by
        /// gym. Master rows that are inactive drop out even when the consultation references them.
        /// The result has the columns Id, Riesgo and valor.
        /// </summary>
        public DataTable consultarRiesgosCaderaInferiorConsulta(int cdgimansio, int idcita)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var query = (from RC in dc.tblMovimientoRiesgoCaderaInferior
                             join R in dc.tblRiesgoCaderaInferior on
                             RC.intFkRiesgoCaderaInferior equals R.intPkRiesgoCaderaInferior
                             where RC.intEmpresa == cdgimansio && R.intEmpresa == cdgimansio
                             && RC.intFkConsulta == idcita && R.bitActivo == true
                             select new { Id = R.intPkRiesgoCaderaInferior, Riesgo = R.strDescripcion, valor = RC.intValor }).AsEnumerable();

                DataTable dt = new DataTable();
                FuncionesGenerales FG = new FuncionesGenerales();
                dt = FG.LINQToDataTable(query);
                dt.TableName = "infoRiesgosCadera";
                return dt;
            }
        }
        
        public bool insertar(tblRiesgoCaderaInferior riesgoCaderaInferior)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The audit JSON is built after SubmitChanges, so it reflects the row as
                // submitted.
                dc.tblRiesgoCaderaInferior.InsertOnSubmit(riesgoCaderaInferior);
                dc.SubmitChanges();

                MovementsBll _bll = new MovementsBll(riesgoCaderaInferior.intEmpresa);
                ConvertEntityToJSON<eLowerHipRisk> JSON = new ConvertEntityToJSON<eLowerHipRisk>();
                // An insert has no prior state, so the old data is an empty string.
                string oldData = string.Empty;
                var LowerHipRisk = GetLowerHipRiskEntityToMovement(riesgoCaderaInferior);
                var newData = JSON.GetJSONFromEntity(LowerHipRisk);

                // Action code "I" marks an insert, and the gym comes from the entity rather than
                // the constructor.
                _bll.InsertMovement("tblRiesgoCaderaInferior", "Riesgos cadera inferior", "I", riesgoCaderaInferior.intEmpresa, oldData, newData);

                return true;
            }
        }

        public bool actualizar(tblRiesgoCaderaInferior riesgoCaderaInferior, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The new instance is discarded at once. Only the fetched row is tracked and
                // saved.
                tblRiesgoCaderaInferior ent = new tblRiesgoCaderaInferior();
                ent = dc.tblRiesgoCaderaInferior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaInferior == idMaestro);

                if (ent == null)
                    throw new Exception("No se encontró un riesgo de cadera inferior");

                MovementsBll _bll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eLowerHipRisk> JSON = new ConvertEntityToJSON<eLowerHipRisk>();
                // The snapshot must be taken before the assignments below, because they change the
                // tracked entity in place.
                var oldLowerHipRisk = GetLowerHipRiskEntityToMovement(ent);
                var oldData = JSON.GetJSONFromEntity(oldLowerHipRisk);

                // A null description keeps the stored text, while an empty string replaces it. The
                // active flag and the modification fields are always overwritten, and the creation
                // fields are never touched.
                ent.strDescripcion = riesgoCaderaInferior.strDescripcion == null ? ent.strDescripcion : riesgoCaderaInferior.strDescripcion;
                ent.bitActivo = riesgoCaderaInferior.bitActivo;
                ent.strUsuarioModificacion = riesgoCaderaInferior.strUsuarioModificacion;
                ent.datFechaModificacion = riesgoCaderaInferior.datFechaModificacion;

                dc.SubmitChanges();

                var newLowerHipRisk = GetLowerHipRiskEntityToMovement(ent);
                var newData = JSON.GetJSONFromEntity(newLowerHipRisk);

                // Action code "U" marks an update. The old and new JSON let the audit show what
                // changed.
                _bll.InsertMovement("tblRiesgoCaderaInferior", "Riesgos cadera inferior", "U", cdgimnasio, oldData, newData);
                 
                return true;
            }
        }

        /// <summary>
        /// Copies the eight columns into a plain eLowerHipRisk. Insert and update use it for both
        /// snapshots, so the JSON has the same shape on each side.
        /// </summary>
        public eLowerHipRisk GetLowerHipRiskEntityToMovement(tblRiesgoCaderaInferior LowerHipRisk)
        {
            eLowerHipRisk _eLowerHipRisk = new eLowerHipRisk()
            {

                intPkRiesgoCaderaInferior = LowerHipRisk.intPkRiesgoCaderaInferior,
                strDescripcion = LowerHipRisk.strDescripcion,
                intEmpresa = LowerHipRisk.intEmpresa,
                bitActivo = LowerHipRisk.bitActivo,
                strUsuarioCreacion = LowerHipRisk.strUsuarioCreacion,
                datFechaCreacion = LowerHipRisk.datFechaCreacion,
                strUsuarioModificacion = LowerHipRisk.strUsuarioModificacion,
                datFechaModificacion = LowerHipRisk.datFechaModificacion,
            };
            return _eLowerHipRisk;
        }
        

        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                tblRiesgoCaderaInferior ent = new tblRiesgoCaderaInferior();
                ent = dc.tblRiesgoCaderaInferior.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoCaderaInferior == idMaestro);

                // The usage lookups use only idMaestro, with no gym filter.
                MovimientoRiesgoCaderaInferiorBll _movRiesgoCaderaInferiorBll = new MovimientoRiesgoCaderaInferiorBll();
                tblMovimientoRiesgoCaderaInferior movimientoRCI = _movRiesgoCaderaInferiorBll.getRegisterMRCI(idMaestro);

                ConsultationLowerKineticHipRiskBll _LowerKineticHipRiskConsultation = new ConsultationLowerKineticHipRiskBll();
                ConsultationLowerKineticHipRisk LowerKineticHipRisk = _LowerKineticHipRiskConsultation.getRegisterLowerKineticHipRisk(idMaestro);

                // Either usage check blocks the delete, and both run before the existence check
                // below.
                if (movimientoRCI != null)
                    throw new Exception("Este dato maestro de " + ent.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                if (LowerKineticHipRisk != null)
                    throw new Exception("Este dato maestro de " + ent.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                if (ent == null)
                    throw new Exception("No se encontró un riesgo de cadera inferior");

                // The row is physically removed, and no audit movement is written for a delete.
                dc.tblRiesgoCaderaInferior.DeleteOnSubmit(ent);
                dc.SubmitChanges();
                return true;
            }
        }


        /// <summary>
        /// Returns true when any entry of the gym, active or not, equals the given text, ignoring
        /// case. So "dolor" does not match "dolor agudo".
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Both sides are lowercased, so "Dolor" and "dolor" collide. The check does not
                // exclude any row, so when called before an update it also matches the entry being
                // edited.
                var query = dc.tblRiesgoCaderaInferior.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (query.Count() == 0)
                    return false;
                else
                    return true;
            }
        }


        private AbstractEntityDataContext instanciaOBJCn()
        {
            // With _cdgimnasio left at 0, as the parameterless constructor leaves it, the default
            // context is used. For example, new RiesgoCaderaInferiorBll(5) makes the context be
            // built with 5.
            if (_cdgimnasio == 0)
            {
                AbstractEntityDataContext dc = new AbstractEntityDataContext();
                return dc;

            }
            else
            {
                AbstractEntityDataContext dc = new AbstractEntityDataContext(_cdgimnasio);
                return dc;
            }
        }
    }
}
