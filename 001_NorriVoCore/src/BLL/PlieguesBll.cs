/*
 * Reads and maintains pliegue records for a company: catalogue rows, the values recorded per
 * consulta, lookups by description or id, and insert, update and delete. The three query methods
 * that return tables project LINQ results and turn them into a DataTable named "Pliegues" through
 * FuncionesGenerales.LINQToDataTable. Insert and update write a movement record with the row as
 * JSON before and after the change; delete does not. Almost every method opens its own context for
 * the given company code; insertar uses the parameterless context.
 */
using System;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using System.Data;
using System.Web.Configuration;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class PlieguesBll
    {
        /// <summary>
        /// Consulta los pliegues
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public System.Data.DataTable consultarPliegues(int cdgimnasio)
        {
            FuncionesGenerales logica_general = new FuncionesGenerales();

            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Only rows whose intEmpresa equals the company code are included; the query is
                // converted to a DataTable while the context is still open.
                var _consultaLinq = db.tblPliegues.Where(P => P.intEmpresa == cdgimnasio);

                System.Data.DataTable dt = new System.Data.DataTable();

                dt = logica_general.LINQToDataTable(_consultaLinq);

                // All three table-returning methods use the same table name, whichever query
                // produced the table.
                dt.TableName = "Pliegues";
                return dt;
            }
        }


        /// <summary>
        /// Consulta los pliegues que tiene una consulta
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public System.Data.DataTable consultarPlieguesCita(int cdgimnasio, int idcita)
        {
            FuncionesGenerales logica_general = new FuncionesGenerales();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // The inner join drops movement rows whose pliegue is not in tblPliegues, and both
                // sides must belong to the company.
                var ListDatsPliegues = (from MPliegue in db.tblMovimientoPliegues
                                        join Pliegue in db.tblPliegues on MPliegue.intFkPliegue equals Pliegue.intPkPliegue
                                        where MPliegue.intFkConsulta == idcita && Pliegue.intEmpresa == cdgimnasio && MPliegue.intEmpresa == cdgimnasio
                                        select new
                                        {
                                            Pliegue.strDescripcion,
                                            MPliegue.intValor
                                        }).Select(rv => new
                                        {
                                            Descripcion = rv.strDescripcion,
                                            Valor = rv.intValor
                                        });

                System.Data.DataTable dt = new System.Data.DataTable();

                dt = logica_general.LINQToDataTable(ListDatsPliegues);

                dt.TableName = "Pliegues";
                return dt;
            }
        }

        /// <summary>
        /// Consulta los pliegues que tiene una consulta
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public System.Data.DataTable consultarPlieguesCita1(int cdgimnasio, int idcita)
        {
            FuncionesGenerales logica_general = new FuncionesGenerales();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Joins the master table instead, matching on intPKPliegue, and filters only the
                // movement side by company, so master rows shared across companies are included.
                var ListDatsPliegues = (from MPliegue in db.tblMovimientoPliegues
                                        join Pliegue in db.tblMaestroPliegues on MPliegue.intFkPliegue equals Pliegue.intPKPliegue
                                        where MPliegue.intFkConsulta == idcita && MPliegue.intEmpresa == cdgimnasio
                                        select new
                                        {
                                            Pliegue.strDescripcion,
                                            MPliegue.intValor

                                        }).Select(rv => new
                                        {
                                            Descripcion = rv.strDescripcion,
                                            Valor = rv.intValor
                                        });

                System.Data.DataTable dt = new System.Data.DataTable();

                dt = logica_general.LINQToDataTable(ListDatsPliegues);

                dt.TableName = "Pliegues";
                return dt;
            }
        }

        /// <summary>
        /// Consulta los pliegues por medio del Id pueda ser del Maestro o de la empresaria
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public int consultarPliegues(int cdgimnasio, string descripcionPliegue)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Compares both sides in upper case, so the match ignores case; FirstOrDefault
                // over an int returns 0 when nothing matches.
                var _consultaLinq = db.tblPliegues.Where(x => x.intEmpresa == cdgimnasio && x.strDescripcion.ToUpper() == descripcionPliegue.ToUpper()).Select(y => y.intPkPliegue).FirstOrDefault();
                return _consultaLinq;
            }
        }

        public tblPliegues consultarPliegues(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Returns null when the id does not exist for that company.
                var _consultaLinq = db.tblPliegues.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPliegue == idMaestro);
                return _consultaLinq;
            }
        }
        /// <summary>
        /// Inserta un pliegue
        /// </summary>
        /// <param name="pliegues"></param>
        /// <returns></returns>
        public bool insertar(tblPliegues pliegues)
        {
            FuncionesGenerales logica_general = new FuncionesGenerales();

            // Unlike the other methods, this context is built without the company code, even
            // though the row's own intEmpresa is used for the movement.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                db.tblPliegues.InsertOnSubmit(pliegues);
                db.SubmitChanges();

                #region Para el historial
                MovementsBll MovementsBll = new MovementsBll(pliegues.intEmpresa);

                ConvertEntityToJSON<tblPliegues> JsonConverter = new ConvertEntityToJSON<tblPliegues>();

                String oldJson = String.Empty;
                // The empty old value, together with "I", marks the movement as an insert; the new
                // JSON is built after SubmitChanges.
                String newJson = JsonConverter.GetJSONFromEntity(pliegues);

                MovementsBll.InsertMovement("tblPliegues", "Pliegues", "I", pliegues.intEmpresa, oldJson, newJson);

                #endregion

                return true;
            }
        }

        /// <summary>
        /// Actualizar un pliegue
        /// </summary>
        /// <param name="pliegues"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool actualizar(tblPliegues pliegues, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                tblPliegues _pliegues = new tblPliegues();
                _pliegues = db.tblPliegues.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPliegue == idMaestro);

                // A missing row raises an exception instead of returning false.
                if (_pliegues == null)
                    throw new Exception("No se encontró un pliegue");

                #region Para el historial
                MovementsBll MovementsBll = new MovementsBll(cdgimnasio);

                ConvertEntityToJSON<tblPliegues> JsonConverter = new ConvertEntityToJSON<tblPliegues>();
                // Captured before any field is assigned, so the movement keeps the row as it was
                // before the update.
                string oldJson = JsonConverter.GetJSONFromEntity(_pliegues);
                #endregion

                // A null description keeps the stored one; the active flag, modifying user and
                // modification date are always overwritten, including with default values.
                _pliegues.strDescripcion = pliegues.strDescripcion == null ? _pliegues.strDescripcion : pliegues.strDescripcion;
                _pliegues.bitActivo = pliegues.bitActivo;
                _pliegues.strUsuarioModificacion = pliegues.strUsuarioModificacion;
                _pliegues.datFechaModificacion = pliegues.datFechaModificacion;
                db.SubmitChanges();

                #region
                // Serialized after SubmitChanges, so it holds the values that were saved.
                string newJson = JsonConverter.GetJSONFromEntity(_pliegues);
                MovementsBll.InsertMovement("tblPliegues", "Pliegues", "U", cdgimnasio, oldJson, newJson);
                #endregion
                return true;
            }
        }

        /// <summary>
        /// Eliminar un pliegue
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                tblPliegues _pliegues = new tblPliegues();
                _pliegues = db.tblPliegues.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPliegue == idMaestro);

                // A missing row raises an exception; the method never returns false.
                if (_pliegues == null)
                    throw new Exception("No se encontró un pliegue");

                // No movement record is written for a delete.
                db.tblPliegues.DeleteOnSubmit(_pliegues);
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Valida que el pliegue no se repita
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="descripcion"></param>
        /// <returns></returns>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Matches by equality, ignoring case, so a description contained in an existing
                // one, for example "Bice" against "Biceps", does not count as repeated.
                var datos = db.tblPliegues.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                // False means no row with that description exists; true means the description is
                // already taken.
                if(datos.Count() == 0)
                {
                    return false;                
                }
                return true;
            }
        }
    }
}
