/*
 * Queries and changes the machine table for one gym, matching machines on the gym code stored in
 * intEmpresa, and also offers one query over gim_entMedicinaPrepa. Each data-access method opens
 * and disposes its own AbstractEntityDataContext. insertar and actualizar commit first and then
 * record a movement through MovementsBll, serializing etblMaquinas snapshots to JSON. For inserts
 * that is an empty before-state and the new row; for updates it is the pre-change copy and the
 * saved row. insertreturnid and Elimnar write without recording a movement.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class MaquinasBll
    {

        #region "Consultas"
        /// <summary>
        /// The query is deferred and is passed to LINQToDataTable inside the using block, while the
        /// context it reads from is still open. The resulting table is named "Maquinas".
        /// </summary>
        public DataTable consultarMaquinas(int cdgimnasio)
        {

            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {
                var maquinas =
                    from MA in dbAllenor.tblMaquinas
                    where MA.intEmpresa == cdgimnasio
                    select MA;
                // This empty table is discarded when the LINQToDataTable result is assigned on the
                // next lines.
                System.Data.DataTable dtResultado = new System.Data.DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dtResultado = fg.LINQToDataTable(maquinas);
                dtResultado.TableName = "Maquinas";
                return dtResultado;
            }

        }

        /// <summary>
        /// Same steps as consultarMaquinas, but over gim_entMedicinaPrepa filtered by its
        /// cdgimnasio column. The returned table is also named "Maquinas".
        /// </summary>
        public DataTable consultarMedicinap(int cdgimnasio)
        {
            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {
                var medicinap =
                    from MA in dbAllenor.gim_entMedicinaPrepa
                    where MA.cdgimnasio == cdgimnasio
                    select MA;
                System.Data.DataTable dtResultado = new System.Data.DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dtResultado = fg.LINQToDataTable(medicinap);
                dtResultado.TableName = "Maquinas";
                return dtResultado;
            }

        }

        /// <summary>
        /// Returns the machine only when both gym and key match, so a key belonging to another gym
        /// gives null.
        /// </summary>
        public tblMaquinas consultarMaquinas(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {
                return dbAllenor.tblMaquinas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKMaquina == idMaestro);
            }
        }

        #endregion

        #region "Procesador de transacciones"
        /// <summary>
        /// Returns true whenever it completes; a failed insert or movement write surfaces as an
        /// exception instead.
        /// </summary>
        public bool insertar(tblMaquinas maquina)
        {
            using (AbstractEntityDataContext dbAlleNor = new AbstractEntityDataContext())
            {
                dbAlleNor.tblMaquinas.InsertOnSubmit(maquina);
                dbAlleNor.SubmitChanges();

                int maquinaId = maquina.intPKMaquina;

                // Runs after SubmitChanges, so the logged snapshot carries intPKMaquina as it
                // stands after the save. The movement is filed under the row's own intEmpresa.
                SaveMovementInsert(maquina.intEmpresa, maquina);

                return true;
            }
        }

        /// <summary>
        /// Logs an insert movement with operation code "I". The before-JSON is empty, and the
        /// after-JSON is the new row copied field by field into etblMaquinas.
        /// </summary>
        private void SaveMovementInsert(int cdgimnasio, tblMaquinas img)
        {
            etblMaquinas entImg = new etblMaquinas
            {
                bitActivo = img.bitActivo,
                datFechaCreacion = img.datFechaCreacion,
                datFechaModificacion = img.datFechaModificacion,
                intEmpresa = img.intEmpresa,
                strDescripcion = img.strDescripcion,
                strUsuarioCreacion = img.strUsuarioCreacion,
                strUsuarioModificacion = img.strUsuarioModificacion,
                intPKMaquina = img.intPKMaquina,
                strImagen = img.strImagen
            };

            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblMaquinas> jsonConvert = new ConvertEntityToJSON<etblMaquinas>();

            string JSONBefore = string.Empty;
            string JSONAfter = jsonConvert.GetJSONFromEntity(entImg);

            movementsBll.InsertMovement("tblMaquinas", "Máquinas", "I", cdgimnasio, JSONBefore, JSONAfter);
        }

        /// <summary>
        /// Inserts like insertar and returns intPKMaquina as read after SubmitChanges, but records
        /// no movement.
        /// </summary>
        public int insertreturnid(tblMaquinas maquina)
        {
            int idMaquina = 0;
            using (AbstractEntityDataContext dbAlleNor = new AbstractEntityDataContext())
            {
                dbAlleNor.tblMaquinas.InsertOnSubmit(maquina);
                dbAlleNor.SubmitChanges();

                idMaquina = maquina.intPKMaquina;
                return idMaquina;
            }
        }


        public bool actualizar(tblMaquinas maquinas, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {

                tblMaquinas query = new tblMaquinas();
                tblMaquinas queryCopy = new tblMaquinas();

                query = dbAllenor.tblMaquinas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKMaquina == idMaestro);
                // Detached copy of the stored values, taken before any change and used as the
                // movement's before-state. It is built before the null check, so a missing row
                // gives null here and then the exception below.
                queryCopy = query == null ? null : new tblMaquinas
                {
                    bitActivo = query.bitActivo,
                    datFechaCreacion = query.datFechaCreacion,
                    datFechaModificacion = query.datFechaModificacion,
                    intEmpresa = query.intEmpresa,
                    strDescripcion = query.strDescripcion,
                    strUsuarioCreacion = query.strUsuarioCreacion,
                    strUsuarioModificacion = query.strUsuarioModificacion,
                    intPKMaquina = query.intPKMaquina,
                    strImagen = query.strImagen
                };

                if (query == null)
                    throw new Exception("No se encontró un Maquina");
                else
                {
                    // Description keeps the stored value when the incoming one is null; bitActivo,
                    // user and date are overwritten in every case.
                    query.strDescripcion = maquinas.strDescripcion == null ? query.strDescripcion : maquinas.strDescripcion;
                    query.bitActivo = maquinas.bitActivo;
                    query.strUsuarioModificacion = maquinas.strUsuarioModificacion;
                    query.datFechaModificacion = maquinas.datFechaModificacion;
                    // An incoming image of "0" keeps the stored image. Any other value replaces
                    // it, including null, so passing null sets the stored image to null.
                    if (maquinas.strImagen != "0")
                        query.strImagen = maquinas.strImagen;
                }
                // The change is committed before the movement is written, so a failing movement
                // write leaves the update saved but not logged.
                dbAllenor.SubmitChanges();
                SaveMovementUpdate(cdgimnasio,queryCopy,query);
                return true;
           
            }


        }

        /// <summary>
        /// Both arguments must be non-null. Serializes the before and after rows and logs them with
        /// operation code "U".
        /// </summary>
        private void SaveMovementUpdate(int cdgimnasio,tblMaquinas maqBefore, tblMaquinas maqAfter){
         
            etblMaquinas entImgBefore = new etblMaquinas
             {
                bitActivo = maqBefore.bitActivo,
                 datFechaCreacion = maqBefore.datFechaCreacion,
                 datFechaModificacion = maqBefore.datFechaModificacion,
                 intEmpresa = maqBefore.intEmpresa,
                 strDescripcion = maqBefore.strDescripcion,
                 strUsuarioCreacion = maqBefore.strUsuarioCreacion,
                 strUsuarioModificacion = maqBefore.strUsuarioModificacion,
                 intPKMaquina = maqBefore.intPKMaquina,
                 strImagen =maqBefore.strImagen 
             };

            etblMaquinas entImgAfter = new etblMaquinas
            {
                bitActivo = maqAfter.bitActivo,
                datFechaCreacion = maqAfter.datFechaCreacion,
                datFechaModificacion = maqAfter.datFechaModificacion,
                intEmpresa = maqAfter.intEmpresa,
                strDescripcion = maqAfter.strDescripcion,
                strUsuarioCreacion = maqAfter.strUsuarioCreacion,
                strUsuarioModificacion = maqAfter.strUsuarioModificacion,
                intPKMaquina = maqAfter.intPKMaquina,
                strImagen = maqAfter.strImagen
            };

            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblMaquinas> jsonConvert = new ConvertEntityToJSON<etblMaquinas>();

            string JSONBefore = jsonConvert.GetJSONFromEntity(entImgBefore);
            string JSONAfter = jsonConvert.GetJSONFromEntity(entImgAfter);

            movementsBll.InsertMovement("tblMaquinas", "Máquinas", "U", cdgimnasio, JSONBefore, JSONAfter);
        }

        /// <summary>
        /// Deletes the gym's machine with that key and throws when none matches. Unlike insertar
        /// and actualizar, it records no movement.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {

                tblMaquinas query = new tblMaquinas();
                query = dbAllenor.tblMaquinas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKMaquina == idMaestro);

                if (query == null)
                    throw new Exception("No se encontró un objetivo");

                dbAllenor.tblMaquinas.DeleteOnSubmit(query);
                dbAllenor.SubmitChanges();
                return true;

            }

        }


        #endregion

        #region "Validaciones"
        /// <summary>
        /// True when any machine of the gym has a description equal to the given text,
        /// case-insensitive, so "Bici" does not match "Bicicleta fija". A null description throws.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio,string descripcion)
        {
            using (AbstractEntityDataContext dbAllenor = new AbstractEntityDataContext())
            {
                // Loads every matching row and counts them in memory; the method answers true when
                // at least one exists.
                List<tblMaquinas> Duplicados = dbAllenor.tblMaquinas.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();
                if (Duplicados.Count() == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        
        }
        #endregion

    }
}
