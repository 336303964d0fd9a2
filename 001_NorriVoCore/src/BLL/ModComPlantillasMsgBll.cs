using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Each instance holds one data context for its whole life; queries and updates made through it
    /// share that context's change tracking, so Update edits the very object GetById returned.
    /// </summary>
    public class ModComPlantillasMsgBll
    {
        /// <summary>
        /// Replaced in both constructors, so this initializer only matters if a constructor throws
        /// before assignment.
        /// </summary>
        AbstractEntityDataContext db = new AbstractEntityDataContext();

        /// <summary>
        /// Constructor que recibe la cadena de conexión del Cliente
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public ModComPlantillasMsgBll(int cdgimnasio)
        {
            try
            {
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
            
        }

        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        public ModComPlantillasMsgBll()
        {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public IQueryable GetPlantillasMsg(int cdgimnasio)
        {
            // Returned unexecuted: the query runs when the caller enumerates it, and only while
            // this instance's context is alive.
            var query = from PlantillasMsg in db.gim_ModCom_plantillasMsg
                where PlantillasMsg.cdgimnasio == cdgimnasio
                select PlantillasMsg;

            return query;
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas por gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public List<gim_ModCom_plantillasMsg> GetPlantillasMsgByGym(int cdgimnasio)
        {
            var query = from PlantillasMsg in db.gim_ModCom_plantillasMsg
                        where PlantillasMsg.cdgimnasio == cdgimnasio
                        select PlantillasMsg;

            return query.ToList();
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas por gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public List<gim_ModCom_plantillasMsg> GetPlantillasMsgByIdAndGym(int idAct, int cdgimnasio)
        {
            // The join drops templates whose type has no matching activity-type row, so a template
            // with an unknown type never appears here.
            var query = from Plant in db.gim_ModCom_plantillasMsg 
                        join T in db.gim_ModCom_tipoActividades on Plant.ModCom_plant_tipo equals T.ModCom_tiac_codigo 
                        where Plant.cdgimnasio == cdgimnasio && T.ModCom_tiac_codigo == idAct
                        select Plant;

            return query.ToList();
        }

        //Generic Methods
        public IQueryable<gim_ModCom_plantillasMsg> GetAllList(int cdgimnasio)
        {
            // Deferred like GetPlantillasMsg; the caller can add further filters before it reaches
            // the database.
            return db.gim_ModCom_plantillasMsg.Where(p => p.cdgimnasio == cdgimnasio);
        }

        /// <summary>
        /// Devuelve un registro dependiendo del código entregado
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public gim_ModCom_plantillasMsg GetById(int codigo)
        {
            // Not filtered by gym, so any gym's template can be returned for a given code; null
            // when the code does not exist.
            return db.gim_ModCom_plantillasMsg.FirstOrDefault(p => p.ModCom_plant_codigo == codigo);
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas por gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public List<gim_ModCom_plantillasMsg> GetPlantillasMsgByGym(int typeTemplate, int cdgimnasio)
        {
            // Matches on the type's UniqueCodeNotification rather than its code, unlike
            // GetPlantillasMsgByIdAndGym.
            var query = from Plant in db.gim_ModCom_plantillasMsg
                        join T in db.gim_ModCom_tipoActividades on Plant.ModCom_plant_tipo equals T.ModCom_tiac_codigo
                        where Plant.cdgimnasio == cdgimnasio && T.UniqueCodeNotification == typeTemplate
                        select Plant;

            return query.ToList();
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas por tipo de plantilla
        /// </summary>
        /// <param name="typeTemplate">Tipo de Plantilla</param>
        /// <returns></returns>
        public List<gim_ModCom_plantillasMsg> GetAllPlantillasMsg(int typeTemplate)
        {
            // Compares type and argument as trimmed strings across all gyms; for example type 3
            // matches typeTemplate 3 whatever the gym.
            var query = (from PlantillasMsg in db.gim_ModCom_plantillasMsg
                         where PlantillasMsg.ModCom_plant_tipo.ToString().Trim() == typeTemplate.ToString().Trim()
                         select PlantillasMsg).ToList();

            return query;
        }

        /// <summary>
        /// Obtenemos el listado de Plantillas por gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public List<gim_ModCom_plantillasMsg> GetAllPlantillasMsgGym(int cdgimnasio)
        {
            var query = (from PlantillasMsg in db.gim_ModCom_plantillasMsg
                         where PlantillasMsg.cdgimnasio == cdgimnasio
                        select PlantillasMsg).ToList();                            
        
            return query;
        }

        /// <summary>
        /// Actualizamos un registro
        /// </summary>
        /// <param name="Entity"></param>
        /// <returns></returns>
        public gim_ModCom_plantillasMsg Update(gim_ModCom_plantillasMsg Entity)
        {
            gim_ModCom_plantillasMsg _Message = new gim_ModCom_plantillasMsg();

            // Loaded through the same context so that SubmitChanges below persists the field
            // assignments.
            _Message = GetById(Entity.ModCom_plant_codigo);
            MovementsBll _movementBll = new MovementsBll(Entity.cdgimnasio);
            var serializer = new ConvertEntityToJSON<gim_ModCom_plantillasMsg>();

            if (_Message != null)
            {
                // Snapshot taken before any field changes, so the audit row holds the stored
                // state.
                String _oldEntity = serializer.GetJSONFromEntity(_Message);

                _Message.ModCom_plant_descripcion = Entity.ModCom_plant_descripcion;
                _Message.ModCom_plant_tipo = Entity.ModCom_plant_tipo;
                _Message.ModCom_plant_archivo = Entity.ModCom_plant_archivo;
                // Marks the template as edited on every update, whatever the caller sent.
                _Message.ModCom_plant_modificado = 1;
                _Message.estado = Entity.estado;
                // The gym code is copied from the input too, so an update can move a template to
                // another gym.
                _Message.cdgimnasio = Entity.cdgimnasio;           

                // Written before the audit entry; if InsertMovement fails, the change is already
                // saved without its log.
                db.SubmitChanges();

                String _newEntity = serializer.GetJSONFromEntity(_Message);
                _movementBll.InsertMovement("gim_ModCom_plantillasMsg", "Plantillas", "U",  _Message.cdgimnasio, _oldEntity, _newEntity);
            }

            // Null when no template has the given code; nothing is saved or logged then.
            return _Message;
        }

        /// <summary>
        /// Ingresamos un Nuevo Template para el envio de Mensajes
        /// </summary>
        /// <param name="Entity"></param>
        /// <returns></returns>
        public gim_ModCom_plantillasMsg Insert(gim_ModCom_plantillasMsg Entity)
        {
            db.gim_ModCom_plantillasMsg.InsertOnSubmit(Entity);
            // Saved first so that the serialized snapshot carries values set by the database on
            // insert.
            db.SubmitChanges();
            MovementsBll _movementBll = new MovementsBll(Entity.cdgimnasio);
            var serializer = new ConvertEntityToJSON<gim_ModCom_plantillasMsg>();
            // An insert has no previous state, so the before snapshot is empty.
            String _oldEntity = String.Empty;
            String _newEntity = serializer.GetJSONFromEntity(Entity);
            _movementBll.InsertMovement("gim_ModCom_plantillasMsg", "Plantillas", "I",  Entity.cdgimnasio, _oldEntity, _newEntity);
            return Entity;
        }

        //Fin Generic Method
    }
}
