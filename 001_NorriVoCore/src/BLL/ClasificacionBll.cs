/*
 * Reads and writes plan classifications that belong to one gym, which is identified by cdgimnasio.
 * Insert and Update each write the row through a short-lived data context. They then build an
 * audit movement that holds JSON snapshots of the row and pass it to MovementsBll. That movement
 * is stored only when the session employee has a non-empty identification. Insert gets its new key
 * from the existing rows of the same gym.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ClasificacionBll
    {
        /// <summary>
        /// The rows are materialized with ToList while the context is still open, so the caller
        /// gets a plain list sorted by ascending key that no longer depends on the disposed
        /// context.
        /// </summary>
        public List<gim_clasificacion_plan> listadoClasificacionPlan(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_clasificacion_plan.Where(cp => cp.cdgimnasio == cdgimnasio).OrderBy(cp => cp.intpkClasificacionPlan).ToList();
            }
        }
        /// <summary>
        /// Both the key and the gym must match, so a key that exists only under another gym returns
        /// null.
        /// </summary>
        public DAL.gim_clasificacion_plan getClasificacion(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_clasificacion_plan.FirstOrDefault(p => p.intpkClasificacionPlan == Codigo
                    && p.cdgimnasio == cdgimnasio);
            }          
        }
        /// <summary>
        /// The next key is the highest existing key in this gym plus one. For example, keys 1, 2
        /// and 5 give 6, and a gym with no rows starts at 1. This reads through
        /// listadoClasificacionPlan, which opens its own context.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<DAL.gim_clasificacion_plan> listaRegistros = new List<DAL.gim_clasificacion_plan>();
            listaRegistros = listadoClasificacionPlan(cdgimnasio);
            int consecutivo = 1;

            if (listaRegistros != null && listaRegistros.Count > 0)
                consecutivo = listaRegistros.Max(p => p.intpkClasificacionPlan) + 1;

            return consecutivo;
        }
        public void Insert(DAL.gim_clasificacion_plan clasificacion)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {               
                // The key is assigned before InsertOnSubmit, so any key already set on the
                // argument is overwritten. Convert.ToInt16 throws OverflowException once the
                // computed value passes 32767.
                clasificacion.intpkClasificacionPlan = Convert.ToInt16(getIdConsecutivo(clasificacion.cdgimnasio));
                db.gim_clasificacion_plan.InsertOnSubmit(clasificacion);
                db.SubmitChanges();

                //Instancia de movimientobll
                MovementsBll objMovimientosBll = new MovementsBll(clasificacion.cdgimnasio);
                // A null identification becomes an empty string here, and the check below then
                // treats it the same as an empty one.
                var dbLoginModify = objMovimientosBll.GetSessionEmployee().IdentificacionUsuario ?? "";

                //Json here
                ConvertEntityToJSON<gim_clasificacion_plan> convertIntToJSON = new ConvertEntityToJSON<gim_clasificacion_plan>();

                MovementsTables movementsTables = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = dbLoginModify,
                    TableName = "gim_clasificacion_plan",
                    TableNameShow = "Clasificación de planes",
                    TypeMovemnt = "I",
                    cdgimnasio = clasificacion.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = convertIntToJSON.GetJSONFromEntity(clasificacion)
                };

                if (!String.IsNullOrEmpty(dbLoginModify))
                {
                    objMovimientosBll.Insert(movementsTables);
                }
            }
        }
        public void Update(DAL.gim_clasificacion_plan clasificacion)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                gim_clasificacion_plan list = new gim_clasificacion_plan();

                // The row is matched on both key and gym, so a classification cannot be changed
                // through another gym's cdgimnasio.
                list = db.gim_clasificacion_plan.FirstOrDefault(p => p.intpkClasificacionPlan == clasificacion.intpkClasificacionPlan
                 && p.cdgimnasio == clasificacion.cdgimnasio);

                if (list == null)
                    throw new Exception("No se encontró el género a modificar.");

                //Instancia de movimientobll
                MovementsBll objMovimientosBll = new MovementsBll(list.cdgimnasio);
                var dbLoginModify = objMovimientosBll.GetSessionEmployee().IdentificacionUsuario ?? "";

                //Json here
                ConvertEntityToJSON<gim_clasificacion_plan> convertIntToJSON = new ConvertEntityToJSON<gim_clasificacion_plan>();

                var listPrevius = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = dbLoginModify,
                    TableName = "gim_clasificacion_plan",
                    TableNameShow = "Clasificación de planes",
                    TypeMovemnt = "U",
                    cdgimnasio = list.cdgimnasio,
                    RegisterBefore = convertIntToJSON.GetJSONFromEntity(list)
                };

                // Only these four fields are copied from the argument, and its other properties
                // are ignored.
                list.bool_modificado_replica = clasificacion.bool_modificado_replica;
                list.bits_replica = clasificacion.bits_replica;
                list.intModificado = clasificacion.intModificado;
                list.strClasificacionPlan = clasificacion.strClasificacionPlan;
                db.SubmitChanges();

                // The after snapshot is taken once SubmitChanges has succeeded. A failed save
                // throws before any movement is built for it.
                listPrevius.RegisterAfter = convertIntToJSON.GetJSONFromEntity(list);

                if (!String.IsNullOrEmpty(dbLoginModify))
                {
                    objMovimientosBll.Insert(listPrevius);
                }
            }     
        }      
    }
}
