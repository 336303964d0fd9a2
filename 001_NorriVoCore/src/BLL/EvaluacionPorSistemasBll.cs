/*
 * Reads and maintains per-company evaluation-by-systems master records through a data context
 * chosen by the company code given to the constructor, returning them as DataTables, dynamic
 * id/value lists or single entities. Inserts and updates write a movement with JSON of the record
 * before and after the change, while deletion is refused when the consultation lookup already
 * returns a record for that master id. Each public method opens and disposes its own context, so
 * only the stored company code is shared between calls.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class EvaluacionPorSistemasBll
    {
        /// <summary>
        /// Zero stands for no company code given, which makes instanciaOBJCn use the parameterless
        /// context.
        /// </summary>
        int _cdgimnasio = 0;
        public EvaluacionPorSistemasBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Constructor entendiendo que tiene la variable cdgimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public EvaluacionPorSistemasBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Instancia los objetos con el contexto de BLL para poder ejecutar los servicios.
        /// </summary>
        /// <returns></returns>
        AbstractEntityDataContext instanciaOBJCn()
        {
            // Every query in this class goes through here, so the context depends on the
            // constructor used, while the cdgimnasio parameters of the methods only filter rows.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// An inner join: a master record with no movement for idCita is left out, and one with two
        /// movements for that consultation appears twice, each row carrying the answer bit from its
        /// movement.
        /// </summary>
        public DataTable consultarEvaluacionesPorSistemasXCita(int cdgimnasio, int idCita){
            using (var obj = instanciaOBJCn())
	        {
                var resultado = (from ES in obj.tblEvaluacionPorSistemas
                                 join MES in obj.tblMovimientoEvaluacionPorSistemas on ES.intPkEvaluacionPorSistema equals MES.intFkEvaluacionPorSistema
                                 where ES.intEmpresa == cdgimnasio && MES.intFkConsulta == idCita
                                 select new { intPkEvaluacionPorSistema = ES.intPkEvaluacionPorSistema, strDescripcion= ES.strDescripcion, bitRespuesta = MES.bitRespuesta });

                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The conversion happens inside the using block, while the context is still open.
                dt = fg.LINQToDataTable(resultado);
                dt.TableName = "EvaluacionPorSistemas";
                
                return dt;
	        }  
        }

        public DataTable consultarEvaluacionesPorSistemas(int cdgimnasio)
        {
            using (var obj = instanciaOBJCn())
            {
                // Only the company is filtered, so inactive records are returned as well.
                var resultado = obj.tblEvaluacionPorSistemas.Where(ES => ES.intEmpresa == cdgimnasio);
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(resultado);
                dt.TableName = "EvaluacionPorSistemas";               
                
                return dt;
            }
        }

        public List<dynamic> getDynamic(int cdgimnasio)
        {
            using (var obj = instanciaOBJCn())
            {
                var listaTmp = 
                    from tblEvalSistema in obj.tblEvaluacionPorSistemas
                    where tblEvalSistema.intEmpresa == cdgimnasio
                    select new eGenericEntity {
                        id = tblEvalSistema.intPkEvaluacionPorSistema,
                        value = tblEvalSistema.strDescripcion
                    };

                // ToList runs the query before the context is disposed; each element is an
                // eGenericEntity typed as dynamic, with id holding the key and value holding the
                // description.
                return listaTmp.ToList<dynamic>();
            }
        }

        public tblEvaluacionPorSistemas consultarEvaluacionesPorSistemas(int cdgimnasio, int idMaestro)
        {
            using (var obj = instanciaOBJCn())
            {
                // Returns null when no record matches both the company and the id.
                var resultado = obj.tblEvaluacionPorSistemas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkEvaluacionPorSistema == idMaestro);                
               
                return resultado;
            }
        }

        public Boolean insertar(tblEvaluacionPorSistemas evaluacionPorSistemas)
        {
            using (var obj = instanciaOBJCn())
            {
                obj.tblEvaluacionPorSistemas.InsertOnSubmit(evaluacionPorSistemas);
                // Changes are submitted before the movement is built, so the logged JSON reflects
                // the entity after the insert.
                obj.SubmitChanges();
                MovementsBll mb = new MovementsBll(evaluacionPorSistemas.intEmpresa);
                ConvertEntityToJSON<tblEvaluacionPorSistemas> jsonObj= new ConvertEntityToJSON<tblEvaluacionPorSistemas>();
                string valoresViejos = string.Empty;
                string valoresNuevos = jsonObj.GetJSONFromEntity(evaluacionPorSistemas);
                // "I" marks an insert; the old values are an empty string because no prior state
                // exists.
                mb.InsertMovement("tblEvaluacionPorSistemas", "Evaluación por sistema", "I", evaluacionPorSistemas.intEmpresa, valoresViejos, valoresNuevos);
                return true;
            }
        }

        public Boolean actualizar(tblEvaluacionPorSistemas evaluacionPorSistemas, int cdgimnasio, int idMaestro)
        {
            using (var obj = instanciaOBJCn())
            {
                tblEvaluacionPorSistemas resultado = new tblEvaluacionPorSistemas();
                // The instance created on the previous line is replaced by this lookup result.
                resultado = obj.tblEvaluacionPorSistemas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkEvaluacionPorSistema == idMaestro);

                if (resultado == null)
                    throw new Exception("No se encontró la evaluación por sistemas");

                MovementsBll mb = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<tblEvaluacionPorSistemas> jsonObj = new ConvertEntityToJSON<tblEvaluacionPorSistemas>();
                // The snapshot is taken before any field is copied, so the movement holds the
                // prior state.
                string valoresViejos = jsonObj.GetJSONFromEntity(resultado);

                // A null description keeps the stored one, e.g. sending null leaves an existing
                // description unchanged, whereas the active flag and modification fields below are
                // copied as given.
                resultado.strDescripcion = evaluacionPorSistemas.strDescripcion == null ? resultado.strDescripcion : evaluacionPorSistemas.strDescripcion;
                resultado.bitActivo = evaluacionPorSistemas.bitActivo;
                resultado.strUsuarioModificacion = evaluacionPorSistemas.strUsuarioModificacion;
                resultado.datFechaModificacion = evaluacionPorSistemas.datFechaModificacion;
                obj.SubmitChanges();

                string valoresNuevos = jsonObj.GetJSONFromEntity(resultado);
                // "U" marks an update, logged only after SubmitChanges succeeds.
                mb.InsertMovement("tblEvaluacionPorSistemas", "Evaluación por sistema", "U", cdgimnasio, valoresViejos, valoresNuevos);

                return true;
            }
        }

        public Boolean Elimnar(int cdgimnasio, int idMaestro)
        {
            using (var obj = instanciaOBJCn())
            {
                tblEvaluacionPorSistemas resultado = new tblEvaluacionPorSistemas();
                resultado = obj.tblEvaluacionPorSistemas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkEvaluacionPorSistema == idMaestro);
                ConsultationEvaluationBySystemBll consultationBll = new ConsultationEvaluationBySystemBll();
                // The in-use lookup receives only idMaestro, without the company code.
                ConsultationEvaluationBySystem consultationObj = consultationBll.getRegisterEvaluationBySystem(idMaestro);

                // The missing-record check runs before the in-use check, so an unknown id reports
                // not found.
                if (resultado == null)
                    throw new Exception("No se encontró la evaluación por sistemas");

                if (consultationObj != null)
                    throw new Exception("Este dato maestro de " + resultado.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                // Only records that exist and are not in use reach the delete.
                obj.tblEvaluacionPorSistemas.DeleteOnSubmit(resultado);
                obj.SubmitChanges();              

                return true;
            }
        }

        public Boolean validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (var obj = instanciaOBJCn())
            {
                // Matches by case-insensitive equality, so true means some description within the
                // gym equals the text.
                var resultado = obj.tblEvaluacionPorSistemas.Where(AUX =>
                            AUX.intEmpresa == cdgimnasio &&
                            AUX.strDescripcion.ToLower() == descripcion.ToLower()
                            ).ToList();

                // True means the description is already taken in that company, e.g. "Cardio" and
                // "CARDIO" collide, but "Cardio " with a trailing space does not, since no
                // trimming is done.
                if (resultado.Count() == 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
