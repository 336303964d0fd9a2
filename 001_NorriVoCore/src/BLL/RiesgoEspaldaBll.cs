/*
 * Manages the back-risk master records of one center: it lists the active rows as a DataTable,
 * fetches one row, lists the values recorded for one consultation, and inserts, updates, deletes
 * and checks for duplicate descriptions. Every method opens its own short-lived context through
 * instanciaOBJCn. The center code given to the constructor decides which context constructor is
 * used, while the cdgimnasio arguments only filter rows. Insert and update write an audit movement
 * with the row's JSON before and after the change. Delete first refuses rows that a consultation
 * already uses.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class RiesgoEspaldaBll
    {
        /// <summary>
        /// Zero, set by the parameterless constructor, makes instanciaOBJCn use the default
        /// context; any other value is passed to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public RiesgoEspaldaBll()
        {
            _cdgimnasio = 0;
        }

        public RiesgoEspaldaBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns only the center's rows with bitActivo true, in a table named "RiesgoEspalda".
        /// The query is deferred and is converted inside the using block, while its context is
        /// still open.
        /// </summary>
        public DataTable consultarRiesgoEspalda(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var info = objCn.tblRiesgoEspalda.Where(RE => RE.intEmpresa == cdgimnasio && RE.bitActivo == true);
                DataTable resultado = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                resultado = obj.LINQToDataTable(info);
                resultado.TableName = "RiesgoEspalda";
                return resultado;
            }
        }

        /// <summary>
        /// Returns null when no row matches both the center and the id.
        /// </summary>
        public tblRiesgoEspalda consultarRiesgoEspalda(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var info = objCn.tblRiesgoEspalda.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoEspalda == idMaestro);
                return info;
            }
        }

        /// <summary>
        /// Inner-joins the consultation's recorded values to their master rows, with both sides
        /// filtered by center. A value whose master row is missing or belongs to another center is
        /// left out. Each row has Id, Riesgo and valor, in a table named "infoRiesgosEspalda".
        /// </summary>
        public DataTable consultarRiesgosEspaldaConsulta(int cdgimansio, int idcita)
        {
            using(AbstractEntityDataContext obCn = instanciaOBJCn()){
                var informacion = from RE in obCn.tblMovimientoRiesgoEspalda
                                  join R in obCn.tblRiesgoEspalda on RE.intFkRiesgoEspalda equals R.intPkRiesgoEspalda
                                  where RE.intEmpresa == cdgimansio && R.intEmpresa == cdgimansio && RE.intFkConsulta == idcita
                                  select new
                                  {
                                      Id = R.intPkRiesgoEspalda,
                                      Riesgo = R.strDescripcion,
                                      valor = RE.intValor
                                  };
                DataTable resultado = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                resultado = obj.LINQToDataTable(informacion);
                resultado.TableName = "infoRiesgosEspalda";
                return resultado;
            }
        }

        /// <summary>
        /// Saves the row first and audits after, so a failing SubmitChanges throws before any
        /// movement is written. The audit has an empty old JSON and is filed under the row's own
        /// intEmpresa. Returns true; failures surface only as exceptions.
        /// </summary>
        public bool insertar(tblRiesgoEspalda riesgoEspalda)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.tblRiesgoEspalda.InsertOnSubmit(riesgoEspalda);
                objCn.SubmitChanges();
                MovementsBll movimiento = new MovementsBll(riesgoEspalda.intEmpresa);
                ConvertEntityToJSON<tblRiesgoEspalda> convertir = new ConvertEntityToJSON<tblRiesgoEspalda>();
                string jsonAntiguo = string.Empty;
                string jsonNuevo = convertir.GetJSONFromEntity(riesgoEspalda);
                movimiento.InsertMovement("tblRiesgoEspalda", "Riesgos de espalda", "I",
                    riesgoEspalda.intEmpresa, jsonAntiguo, jsonNuevo);
                return true;
            }

        }

        public bool actualizar(tblRiesgoEspalda riesgoEspalda, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblRiesgoEspalda receptor = new tblRiesgoEspalda();
                receptor = objCn.tblRiesgoEspalda.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoEspalda == idMaestro);
                if (receptor == null)
                    throw new Exception("No se encontró un riesgo de espalda");
                MovementsBll movimiento = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<tblRiesgoEspalda> convertir = new ConvertEntityToJSON<tblRiesgoEspalda>();
                // The old JSON is taken before any field is changed, so the audit shows the row as
                // it was stored.
                string jsonAntiguo = convertir.GetJSONFromEntity(receptor);
                // A null description keeps the stored one, but bitActivo, the modifying user and
                // the date are always overwritten, so callers must send them even when only the
                // description changes.
                receptor.strDescripcion = riesgoEspalda.strDescripcion == null ?
                    receptor.strDescripcion : riesgoEspalda.strDescripcion;
                receptor.bitActivo = riesgoEspalda.bitActivo;
                receptor.strUsuarioModificacion = riesgoEspalda.strUsuarioModificacion;
                receptor.datFechaModificacion = riesgoEspalda.datFechaModificacion;
                objCn.SubmitChanges();
                string jsonNuevo = convertir.GetJSONFromEntity(receptor);
                movimiento.InsertMovement("tblRiesgoEspalda", "Riesgos de espalda", "U", cdgimnasio, jsonAntiguo, jsonNuevo);
                return true;
            }
        }

        /// <summary>
        /// Both usage lookups must return null for idMaestro before the row can be deleted. If
        /// either finds a record, an exception naming the description stops the delete. No audit
        /// movement is written on this path.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblRiesgoEspalda receptor = new tblRiesgoEspalda();
                receptor = objCn.tblRiesgoEspalda.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkRiesgoEspalda == idMaestro);
                ConsultationBackRiskBll consultaRiesgoEspalda = new ConsultationBackRiskBll();
                var ConsultationBackRisk = consultaRiesgoEspalda.getRegisterBackRisk(idMaestro);
                MovimientoRiesgoEspaldaBll mBll = new MovimientoRiesgoEspaldaBll();
                tblMovimientoRiesgoEspalda mov = mBll.getRegister(idMaestro);
                if (mov != null)
                    throw new Exception(
                        "Este dato maestro de " + receptor.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                if (ConsultationBackRisk != null)
                    throw new Exception(
                        "Este dato maestro de " + receptor.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                if (receptor == null)
                    throw new Exception("No se encontró un riesgo de espalda");
                objCn.tblRiesgoEspalda.DeleteOnSubmit(receptor);
                objCn.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Returns true when any row of the center matches the text exactly, ignoring case.
        /// Inactive rows count too.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var listaResultado = (from AUX in objCn.tblRiesgoEspalda
                                      where AUX.intEmpresa == cdgimnasio
                                      && AUX.strDescripcion.ToLower() == descripcion.ToLower()
                                      select AUX).ToList();
                // One or more matches return true, so the result answers whether the text is
                // already taken rather than giving a count.
                if (listaResultado.Count() == 0)
                    return false;
                
                return true;
            }
        }


        #region Metodos auxiliares

        /// <summary>
        /// Every method in the class gets its context here. For example, a class built with 5 gets
        /// a context made from 5, and one built with the parameterless constructor gets the default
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
