/*
 * Manages query-type master records for a gym. It can list them as a DataTable, fetch one, insert,
 * update, delete, and check whether a description already exists. Single-record lookups filter on
 * both the gym code and the record key, so a key that belongs to another gym counts as not found.
 * Insert and update write an audit movement through MovementsBll, with JSON snapshots of the
 * record before and after the change; delete writes none. Each method opens its own data context,
 * so calls share no state.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class TipoConsultaBll
    {
        public DataTable consultarTiposConsulta(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The query is still deferred here and is handed to LINQToDataTable inside the
                // using block, while the context is open.
                var query = db.tblTipoConsultas.Where(TC => TC.intEmpresa == cdgimnasio);
                DataTable table = new DataTable();
                FuncionesGenerales funcGnrls = new FuncionesGenerales();
                table = funcGnrls.LINQToDataTable(query);
                table.TableName = "TiposConsulta";
                return table;
            }
        }
        public tblTipoConsultas consultarTiposConsulta(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Returns null when no row matches the gym and key pair.
                return db.tblTipoConsultas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkTipoConsulta == idMaestro);
            }
        }

        public bool insertar(tblTipoConsultas tipoConsulta)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The row is saved before the movement is logged, so an exception while logging
                // leaves the insert in place.
                db.tblTipoConsultas.InsertOnSubmit(tipoConsulta);
                db.SubmitChanges();

                MovementsBll movementsbll = new MovementsBll(tipoConsulta.intEmpresa);
                ConvertEntityToJSON<tblTipoConsultas> helper = new ConvertEntityToJSON<tblTipoConsultas>();
                // An insert has no earlier state, so the old snapshot is left empty and the new
                // one is the record as submitted.
                string jsonOld =  String.Empty;
                string jsonNew = helper.GetJSONFromEntity(tipoConsulta);

                movementsbll.InsertMovement("tblTipoConsultas", "Tipos de consulta", "I", tipoConsulta.intEmpresa, jsonOld,jsonNew);

                return true;
            }
        }
        public bool actualizar(tblTipoConsultas tipoConsulta, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                tblTipoConsultas usuarioMaster = new tblTipoConsultas();
                usuarioMaster = db.tblTipoConsultas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkTipoConsulta == idMaestro);
                if (usuarioMaster == null) throw new Exception("No se encontró el tipo de consulta");

                MovementsBll movementsbll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<tblTipoConsultas> helper = new ConvertEntityToJSON<tblTipoConsultas>();
                // The old snapshot is taken before any field changes; taken later, it would equal
                // the new one.
                string jsonOld = helper.GetJSONFromEntity(usuarioMaster);

                // A null description keeps the stored one. The active flag, modifying user and
                // modification date are copied as given, even when null or default.
                usuarioMaster.strDescripcion = (tipoConsulta.strDescripcion != null)
                    ? tipoConsulta.strDescripcion
                    : usuarioMaster.strDescripcion;
                usuarioMaster.bitActivo = tipoConsulta.bitActivo;
                usuarioMaster.strUsuarioModificacion = tipoConsulta.strUsuarioModificacion;
                usuarioMaster.datFechaModificacion = tipoConsulta.datFechaModificacion;

                db.SubmitChanges();

                // Serialized after SubmitChanges, so the new snapshot shows the entity as it stood
                // once saved.
                string jsonNew = helper.GetJSONFromEntity(usuarioMaster);

                movementsbll.InsertMovement("tblTipoConsultas", "Tipos de consulta", "U", cdgimnasio, jsonOld,jsonNew);

                return true;
            }
        }
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                tblTipoConsultas usuarioMaster = new tblTipoConsultas();
                usuarioMaster = db.tblTipoConsultas.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkTipoConsulta == idMaestro);

                ConsultaBll consultaBll = new ConsultaBll();
                // A consulta record that still points at this type blocks the delete, with an
                // exception naming the type's description.
                tblConsulta registrosPorTipoConsulta = consultaBll.getRegisterTypeConsulta(cdgimnasio, idMaestro);
                if (registrosPorTipoConsulta != null) throw new Exception("Este dato maestro de " + usuarioMaster.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                if (usuarioMaster == null) throw new Exception("No se encontró el tipo de consulta");

                // The deletion is not logged as a movement, unlike insert and update.
                db.tblTipoConsultas.DeleteOnSubmit(usuarioMaster);
                db.SubmitChanges();

                return true;
            }
        }

        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Matches the whole description case-insensitively, so "Nutri" does not match an
                // existing "Nutrición"; returns true when any match exists.
                List<tblTipoConsultas> lst = db.tblTipoConsultas.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();
                if (lst.Count() == 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
