using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Reads feeding schedules by id, as full entities or as id/value pairs, and inserts new ones.
    /// </summary>
    public class FeedingScheduleBll
    {
        /// <summary>
        /// Método que obtiene los datos de Feeding schedule POR Id
        /// </summary>
        /// <returns></returns>
        public FeedingSchedule get(int id) {

            // Entities returned after the context is disposed can no longer load associations
            // lazily, so callers should only read their own columns.
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // Returns null when no schedule has this id.
                FeedingSchedule feeding = aedc.FeedingSchedule.FirstOrDefault(f => f.FeedingScheduleID == id);

                return feeding;
            }

        }

        public List<FeedingSchedule> get() {

            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // Materialized inside the using block because the context is disposed on return.
                List<FeedingSchedule> listFeedingSchedule = aedc.FeedingSchedule.Select(f => f).ToList<FeedingSchedule>();

                return listFeedingSchedule;
            }
        }
        //Método que obtiene generico de tipo feeiding schedule
        /// <summary>
        /// MÉTODO QUE OBTIENE VARIABLE GENERICA PARA LLENAR COMBOBOX
        /// </summary>
        /// <returns></returns>
        public List<object> getDynamic() {
            //Lista de tipo generico
            List<object> feeding = new List<object>();
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // Same id/schedule pairs as getFeedingSchedule, but typed as object for generic
                // combo box binding.
                feeding = aedc.FeedingSchedule.Select(f => new eGenericEntity
                {
                    id = f.FeedingScheduleID,
                    value = f.Schedule
                })

                                           .ToList<object>();
            }
            return feeding;
        }

        /// <summary>
        /// Typed variant of getDynamic, for callers that need the id and value members directly.
        /// </summary>
        public List<eGenericEntity> getFeedingSchedule() {
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                var listFeedingSchedule = aedc.FeedingSchedule.Select(f => new eGenericEntity()
                { 
                     id = f.FeedingScheduleID,
                     value = f.Schedule
                }).ToList();

                return listFeedingSchedule;
            }
        
        }

        /// <summary>
        /// Inserta un feeding schedule
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public bool insert(FeedingSchedule f) {
            
            // SubmitChanges writes the row; any database failure propagates as an exception, so
            // true is the only value this method returns.
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                //Inserta el horario de alimentación
                aedc.FeedingSchedule.InsertOnSubmit(f);
                //actualiza los cambios
                aedc.SubmitChanges();

                return true;
            }
        }

    }
}
