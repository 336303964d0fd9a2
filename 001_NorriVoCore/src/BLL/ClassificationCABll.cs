/*
 * Manages the additional-payment classifications of a gym: listing, single lookup, drop-down data,
 * insert and update. As in the other business classes, the context comes from a factory that
 * depends on whether a gym code was given to the constructor. Insert and Update serialize the row
 * to JSON and log the change through MovementsBll.InsertMovement, which receives the table name,
 * the display name, the movement type and the before and after snapshots.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ClassificationCABll
    {
        private int _cdgimnasio = 0;

        public ClassificationCABll(int cdgimnasio){
            _cdgimnasio = cdgimnasio; }

        public ClassificationCABll() { _cdgimnasio = 0; }

        /// <summary>
        /// A gym code of 0 selects the default context, and any other value builds a context for
        /// that gym.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0) { return new AbstractEntityDataContext(); }
            else { return new AbstractEntityDataContext(_cdgimnasio); }
        }

        public List<ClassificationAditionalPayment> listclassifications(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {                 
                // The list comes back in whatever order the database returns it, because no
                // ordering is applied.
                return db.ClassificationAditionalPayment.Where(c => c.cdgimnasio == cdgimnasio).ToList();    
            }
        }
        public ClassificationAditionalPayment GetClassification(int idClasification, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {       
                // Returns null unless both the id and the gym match.
                return db.ClassificationAditionalPayment.FirstOrDefault(p => p.IdClassification == idClasification && p.cdgimnasio == cdgimnasio);
            }          
        }
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Each entry pairs the name with the id converted to text. Distinct runs on these
                // projected pairs, and because ids differ it removes only rows that match in both
                // fields.
                return db.ClassificationAditionalPayment
                    .Where(c => c.cdgimnasio == cdgimnasio)
                    .Select(c => new DropDownInfoEntityString { Description = c.NomClassification, Value = c.IdClassification.ToString()})
                    .Distinct()
                    .ToList();
            }
        }
        public void Insert(ClassificationAditionalPayment classification)
        {
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    // The row is saved before the movement is logged, so a failure while logging
                    // still leaves the new classification stored.
                    db.ClassificationAditionalPayment.InsertOnSubmit(classification);
                    db.SubmitChanges();

                    MovementsBll objMovimientosBll = new MovementsBll(classification.cdgimnasio);
                    var dbLoginModify = objMovimientosBll.GetSessionEmployee().IdentificacionUsuario ?? "";

                    //Json here
                    ConvertEntityToJSON<ClassificationAditionalPayment> convertIntToJSON = new ConvertEntityToJSON<ClassificationAditionalPayment>();
                                       
                    string jsonBefore = string.Empty;
                    // An insert has no previous state, so the before snapshot is empty and the
                    // after snapshot is the saved entity.
                    string jsonAfter = convertIntToJSON.GetJSONFromEntity(classification);

                    objMovimientosBll.InsertMovement("ClassificationAditionalPayment", "Clasificación cobros adicionales", "I", classification.cdgimnasio, jsonBefore, jsonAfter);
                   
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }            
        }
        public void Update(ClassificationAditionalPayment classification)
        {
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    ClassificationAditionalPayment list = new ClassificationAditionalPayment();

                    // The lookup requires both the id and the gym to match. Assigning cdgimnasio
                    // below therefore writes back the same value it was matched on.
                    list = db.ClassificationAditionalPayment.FirstOrDefault(p => p.IdClassification == classification.IdClassification 
                    && p.cdgimnasio == classification.cdgimnasio);

                    if (list == null)
                        throw new Exception("No se encontró la clasificación a modificar.");

                    //Instancia de movimientobll
                    MovementsBll objMovimientosBll = new MovementsBll(classification.cdgimnasio);

                    //Json here
                    ConvertEntityToJSON<ClassificationAditionalPayment> convertIntToJSON = new ConvertEntityToJSON<ClassificationAditionalPayment>();
                    // The before snapshot is serialized while the tracked row still holds its
                    // stored values. Taking it after the assignments would log the new values as
                    // the old ones.
                    var jsonBefore = convertIntToJSON.GetJSONFromEntity(list);

                    list.NomClassification = classification.NomClassification;
                    list.cdgimnasio = classification.cdgimnasio;
                    db.SubmitChanges();

                    // The after snapshot and the movement are produced only once SubmitChanges has
                    // succeeded. The movement is tagged "U" for the same table as inserts.
                    var jsonAfter = convertIntToJSON.GetJSONFromEntity(list);                    
                    objMovimientosBll.InsertMovement("ClassificationAditionalPayment", "Clasificación cobros adicionales", "U", classification.cdgimnasio, jsonBefore, jsonAfter);                    
                    
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }           
        }
    }
}
