/*
 * Queries and maintains perimeter records, scoped by the company key that callers pass as
 * cdgimnasio and that is matched against intEmpresa. Each method opens its own data context and
 * disposes it before returning, so no state is shared between calls. Read methods hand their
 * queries to FuncionesGenerales.LINQToDataTable while the context is still open and name the
 * resulting table. Inserts and updates call SubmitChanges first and then record a movement through
 * MovementsBll, with JSON snapshots of the entity taken by ConvertEntityToJSON.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class PerimetrosBll
    {
        /// <summary>
        /// Returns all perimeters of the given company as a DataTable named "Perimetros", converted
        /// inside the using block while the context is still alive.
        /// </summary>
        public DataTable consultarPerimetros(int cdgimnasio)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                var resultados = (from P in objContext.tblPerimetros where P.intEmpresa == cdgimnasio select P);
                DataTable resultado = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                // The empty DataTable created above is discarded here and replaced by the
                // converted result.
                resultado = obj.LINQToDataTable(resultados);
                resultado.TableName = "Perimetros";
                return resultado;
            }
        }

        /// <summary>
        /// Returns the single perimeter matching both company and key, or null; a key that belongs
        /// to another company also gives null.
        /// </summary>
        public tblPerimetros consultarPerimetros(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                tblPerimetros resultados = objContext.tblPerimetros.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPerimetro == idMaestro);
                return resultados;
            }
        }

        public System.Data.DataTable consultarPerimetroCita(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // Inner join: a movement row of the appointment whose perimeter is missing or
                // belongs to another company is dropped, because both tables are filtered by the
                // company.
                var resultados = (from MPerimetro in objContext.tblMovimientoPerimetros
                                  join Perimetro in objContext.tblPerimetros on MPerimetro.intFkPerimetro equals Perimetro.intPkPerimetro
                                  where MPerimetro.intFkConsulta == idcita &&
                                  Perimetro.intEmpresa == cdgimnasio && MPerimetro.intEmpresa == cdgimnasio
                                  select new { Descripcion = Perimetro.strDescripcion, Valor = MPerimetro.intValor });
                DataTable resultado = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                resultado = obj.LINQToDataTable(resultados);
                resultado.TableName = "Perimetro";
                return resultado;
            }
        }

        /// <summary>
        /// Same shape as consultarPerimetroCita, but the description comes from
        /// tblMaestroPerimetros, joined on intPKPerimetro, and only the movement row's company is
        /// checked.
        /// </summary>
        public System.Data.DataTable consultarPerimetroCita1(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                var resultados = (from MPerimetro in objContext.tblMovimientoPerimetros
                                  join Perimetro in objContext.tblMaestroPerimetros on MPerimetro.intFkPerimetro equals Perimetro.intPKPerimetro
                                  where MPerimetro.intFkConsulta == idcita &&
                                  MPerimetro.intEmpresa == cdgimnasio
                                  select new { Descripcion = Perimetro.strDescripcion, Valor = MPerimetro.intValor });
                DataTable resultado = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                resultado = obj.LINQToDataTable(resultados);
                resultado.TableName = "Perimetro";
                return resultado;
            }
        }

        public int consultarPerimetros(int cdgimnasio, string descripcionPliegue)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // Both sides are upper-cased, so "cintura" matches a stored "CINTURA". When
                // nothing matches, FirstOrDefault returns 0, the default for int, instead of a
                // key.
                var resultados = (from x in objContext.tblPerimetros
                                  where x.intEmpresa == cdgimnasio && x.strDescripcion.ToUpper() == descripcionPliegue.ToUpper()
                                  select x.intPkPerimetro).FirstOrDefault();

               return resultados;
            }
        }

        public bool insertar(tblPerimetros perimetro)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // The row is submitted before the movement is written, so if SubmitChanges throws,
                // no movement is recorded. The method either returns true or throws.
                objContext.tblPerimetros.InsertOnSubmit(perimetro);
                objContext.SubmitChanges();

                //INSERTA MOVIMIENTO
                MovementsBll objMovementsBll = new MovementsBll(perimetro.intEmpresa);
                ConvertEntityToJSON<tblPerimetros> objToJSON = new ConvertEntityToJSON<DAL.tblPerimetros>();
                string jsonOlD = string.Empty;
                // Serialized after SubmitChanges, so the JSON reflects the entity as it stands
                // after the insert; the old side stays empty because there was no previous state.
                string jsonNew = objToJSON.GetJSONFromEntity(perimetro);

                objMovementsBll.InsertMovement("tblPerimetros", "Perímetros", "I", perimetro.intEmpresa, jsonOlD, jsonNew);
                return true;
            }
        }

        /// <summary>
        /// The row to change is found by cdgimnasio and idMaestro, not by keys inside perimetros,
        /// which only supplies new values. Throws when no row matches.
        /// </summary>
        public bool actualizar(tblPerimetros perimetros, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                tblPerimetros tbl_perimetros = new tblPerimetros();
                tbl_perimetros = objContext.tblPerimetros.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPerimetro == idMaestro);

                if (tbl_perimetros == null)
                    throw new Exception("No se encontró un perimetro");

                //OBTENGO VALOR ANTIGUO
                MovementsBll objMovementsBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<tblPerimetros> objToJSON = new ConvertEntityToJSON<tblPerimetros>();
                // The old snapshot must be taken before the fields below change, because the same
                // tracked entity is serialized again afterwards for the new snapshot.
                string jsonOld = objToJSON.GetJSONFromEntity(tbl_perimetros);

                // A null description keeps the stored one: if perimetros.strDescripcion is null
                // and the row holds "Cintura", it stays "Cintura". bitActivo, the user and the
                // date are copied exactly as they are on perimetros.
                tbl_perimetros.strDescripcion = perimetros.strDescripcion == null ? tbl_perimetros.strDescripcion : perimetros.strDescripcion;
                tbl_perimetros.bitActivo = perimetros.bitActivo;
                tbl_perimetros.strUsuarioModificacion = perimetros.strUsuarioModificacion;
                tbl_perimetros.datFechaModificacion = perimetros.datFechaModificacion;

                objContext.SubmitChanges();

                //INSERTA MOVIMIENTO
                var jsonNew = objToJSON.GetJSONFromEntity(tbl_perimetros);
                // Written only after the update has been submitted, with operation "U" and both
                // snapshots.
                objMovementsBll.InsertMovement("tblPerimetros", "Perímetros", "U", cdgimnasio, jsonOld, jsonNew);

                return true;
            }
        }

        /// <summary>
        /// Deletes by company and key and throws when nothing matches, so deleting the same key
        /// twice fails on the second call.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {

                tblPerimetros tbl_perimetros = new tblPerimetros();
                tbl_perimetros = objContext.tblPerimetros.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkPerimetro == idMaestro);

                if (tbl_perimetros == null)
                    throw new Exception("No se encontró un perimetro");

                objContext.tblPerimetros.DeleteOnSubmit(tbl_perimetros);
                objContext.SubmitChanges();
                return true;
            }
        }

        public Boolean validarRegistroUnico(Int32 cdgimnasio, String descripcion)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {

                // This is a case-insensitive match on the whole description, so "Brazo" does not
                // match an existing "Antebrazo". Any match returns true.
                var resultado = objContext.tblPerimetros.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (resultado.Count() > 0)
                    return true;
                return false;


            }
        }
    }
}
