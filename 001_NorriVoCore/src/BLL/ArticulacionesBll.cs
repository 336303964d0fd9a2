using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ArticulacionesBll
    {

        /// <summary>
        /// Returns only the active rows of the given company, converted through
        /// FuncionesGenerales.LINQToDataTable into a table named Articulaciones.
        /// </summary>
        public DataTable consultarArticulaciones(int cdgimnasio)
        {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                var query = datos.tblArticulaciones.Where(A => A.intEmpresa == cdgimnasio && A.bitActivo == true);
                DataTable dt = new DataTable();
                FuncionesGenerales funGenerales = new FuncionesGenerales();
                dt = funGenerales.LINQToDataTable(query);
                dt.TableName = "Articulaciones";
                return dt;
            }
        }

        /// <summary>
        /// Unlike the DataTable overload, this one does not filter on bitActivo, so inactive rows
        /// are found too; it returns null when no row matches the company and key.
        /// </summary>
        public tblArticulaciones consultarArticulaciones(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                var query = datos.tblArticulaciones.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKArticulacion == idMaestro);
                return query;
            }

        }

        /// <summary>
        /// Returns true once the row is saved and logged; any failure surfaces as an exception
        /// instead of a false result.
        /// </summary>
        public bool insertar(tblArticulaciones articulacion)
        {

            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                datos.tblArticulaciones.InsertOnSubmit(articulacion);
                datos.SubmitChanges();
                // The movement is logged only after SubmitChanges succeeds. Its old data is empty
                // because nothing existed before the insert, and its new data is the JSON of the
                // submitted entity.
                MovementsBll movimientosBLL = new MovementsBll(articulacion.intEmpresa);
                ConvertEntityToJSON<eJoints> convertidor = new ConvertEntityToJSON<eJoints>();
                String strDataOld = string.Empty;
                eJoints jointsEntity = GetJointsEntityToMovement(articulacion);
                String strJSON = convertidor.GetJSONFromEntity(jointsEntity);
                movimientosBLL.InsertMovement("tblArticulaciones", "Articulaciones", "I", articulacion.intEmpresa, strDataOld, strJSON);
                return true;
            }
        }

        /// <summary>
        /// Throws when the company and key match no row; otherwise it applies the new values and
        /// logs a U movement carrying the JSON from before and after the change.
        /// </summary>
        public bool actualizar(tblArticulaciones articulacion, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                tblArticulaciones articulacionBD = new tblArticulaciones();
                articulacionBD = datos.tblArticulaciones.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKArticulacion == idMaestro);
                if (articulacionBD == null) throw new Exception("No se encontró un Articulación");
                MovementsBll movimientosBLL = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eJoints> convertidor = new ConvertEntityToJSON<eJoints>();
                // The old snapshot must be serialized before any field is overwritten, because
                // articulacionBD is the same tracked object that gets modified below.
                eJoints jointsEntityOld = GetJointsEntityToMovement(articulacionBD);
                String strDataOld = convertidor.GetJSONFromEntity(jointsEntityOld);
                String strNewData = string.Empty;

                // A null incoming description is compared as an empty string. If the description
                // is unchanged apart from case (e.g. "Knee" vs "knee"), no uniqueness lookup is
                // needed, and a casing-only edit is stored as given.
                if (articulacionBD.strDescripcion.ToLower() == (articulacion.strDescripcion == null? "" :articulacion.strDescripcion.ToLower()))
                {
                    
                    // A null description keeps the stored one, while bitActivo and the
                    // modification user and date are always overwritten with the incoming values.
                    articulacionBD.strDescripcion = articulacion.strDescripcion == null ? articulacionBD.strDescripcion : articulacion.strDescripcion;
                    articulacionBD.bitActivo = articulacion.bitActivo;
                    articulacionBD.strUsuarioModificacion = articulacion.strUsuarioModificacion;
                    articulacionBD.datFechaModificacion = articulacion.datFechaModificacion;
                    datos.SubmitChanges();

                    // Rebuilds the snapshot from the row just saved to produce the new-data JSON
                    // for the movement.
                    jointsEntityOld = GetJointsEntityToMovement(articulacionBD);
                    strNewData = convertidor.GetJSONFromEntity(jointsEntityOld);
                    movimientosBLL.InsertMovement("tblArticulaciones", "Articulaciones", "U", cdgimnasio, strDataOld, strNewData);
                    return true;
                }
                else if (!validarRegistroUnico(cdgimnasio, articulacion.strDescripcion == null ? "" : articulacion.strDescripcion.ToLower()))
                {
                    // Reached only when the description differs and validarRegistroUnico found no
                    // row of this company, active or not, already holding it.
                    articulacionBD.strDescripcion = articulacion.strDescripcion == null ? articulacionBD.strDescripcion : articulacion.strDescripcion;
                    articulacionBD.bitActivo = articulacion.bitActivo;
                    articulacionBD.strUsuarioModificacion = articulacion.strUsuarioModificacion;
                    articulacionBD.datFechaModificacion = articulacion.datFechaModificacion;
                    datos.SubmitChanges();

                    jointsEntityOld = GetJointsEntityToMovement(articulacionBD);
                    strNewData = convertidor.GetJSONFromEntity(jointsEntityOld);
                    movimientosBLL.InsertMovement("tblArticulaciones", "Articulaciones", "U", cdgimnasio, strDataOld, strNewData);
                    return true;
                }
                else
                {
                    // Another row of the company already uses the new description, so nothing is
                    // saved or logged.
                    throw new Exception("Ya existe una Articulacion con esta Descripcion");
                }
            }
        }

        /// <summary>
        /// Copies every audited column into an eJoints object that ConvertEntityToJSON serializes
        /// for the movement log; it does not touch the database.
        /// </summary>
        public eJoints GetJointsEntityToMovement(tblArticulaciones joints)
        {
            eJoints resultado = new eJoints()
            {
                intPKArticulacion = joints.intPKArticulacion,
                strDescripcion = joints.strDescripcion,
                intEmpresa = joints.intEmpresa,
                bitActivo = joints.bitActivo,
                strUsuarioCreacion = joints.strUsuarioCreacion,
                datFechaCreacion = joints.datFechaCreacion,
                strUsuarioModificacion = joints.strUsuarioModificacion,
                datFechaModificacion = joints.datFechaModificacion,

            };
            return resultado;
        }



        /// <summary>
        /// Deletes the row matching company and key and returns true, or throws when no such row
        /// exists.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                tblArticulaciones pliegue = new tblArticulaciones();
                pliegue = datos.tblArticulaciones.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKArticulacion == idMaestro);
                if (pliegue == null) throw new Exception("No se encontró un pliegue");

                datos.tblArticulaciones.DeleteOnSubmit(pliegue);
                datos.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Returns true when at least one row of the company has the description, comparing both
        /// sides in lower case; inactive rows count as matches too.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                var query = datos.tblArticulaciones.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == (descripcion.ToLower())).ToList();
                if (query.Count() == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


    }
}
