/*
 * Reads, validates, creates, updates and deletes nutrition guides for a gym, working over LINQ to
 * SQL tables through AbstractEntityDataContext. Each public method opens its own short-lived
 * context, runs its queries and materializes results before the context is disposed, so nothing
 * stays attached between calls. The gym id passed to the constructor is kept in _cdgimnasio and
 * decides how instanciaOBJCn builds each context and how widely DeleteNutritionGuide may match.
 * Callers validate an eNutritionGuideSave with ValidateToInsert or ValidateData, treating an empty
 * string as valid, before calling insertNutritionGuide or updateNutritionGuide;
 * getNutritionGuideById rebuilds that same save shape with its food-type and food rows for
 * editing.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class NutritionGuideBLL
    {
        /// <summary>
        /// Gym id for this instance; 0 means none was given, which makes instanciaOBJCn use the
        /// parameterless context and lets DeleteNutritionGuide match a guide of any gym.
        /// </summary>
        private int _cdgimnasio = 0;

        public NutritionGuideBLL(int gymId) 
        {
            _cdgimnasio = gymId;
        }
        public NutritionGuideBLL() 
        {
            _cdgimnasio = 0;
        }

        #region CRUDs

        //GET: Method to get all nutrition guides
        public List<eNutritionGuide> getNutritionGuides(int cdgimnasio)
        {
            // The query runs at ToList inside this using block; returning the unexecuted query
            // would leave it tied to a context already disposed.
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                // Inner join on patient type, so a guide whose FK_nutritionPatienTypeId has no
                // matching gim_nutritionPatientTypes row is left out of the list.
                var res = from guide in database.gim_nutritionGuide
                          join pt in database.gim_nutritionPatientTypes on guide.FK_nutritionPatienTypeId equals pt.PK_Numero
                          where guide.cdgimnasio == cdgimnasio
                          select new eNutritionGuide
                          {
                              nutritionGuideId = guide.PK_nutritionGuideId,
                              name = guide.Name,
                              description = guide.Description,
                              nutritionPatientTypeId = guide.FK_nutritionPatienTypeId,
                              nutritionPatientTypeDesc = pt.Descripcion,
                              state = guide.state
                              
                          };
                return res.ToList();
            }
        }

        //POST: Method to validate eNutritionGuideSave object with no Id'S
        public string ValidateToInsert(eNutritionGuideSave data)
        {
            try
            {
                string message = "";
                // Each failed check appends a Spanish sentence, so one call reports every problem
                // at once and an empty result means the data passed.
                if (data.cdgimnasio == 0) message += "No se recibio código de gimnasio. ";
                if (data.FK_nutritionPatientTypeId == 0) message += "Código de tipo de paciente nutricional incorrecto. ";
                if (String.IsNullOrEmpty(data.name)) message += "No se recibió el nombre del plan nutricional. ";
                //Validate FoodDetail
                if (data.foodTypeDetail.Count == 0) { message += "No se recibieron tipos de alimentos, ni alimentos dentro del plan. "; }
                else
                {
                    // One-based position counters used only to tell the user which item failed.
                    int numFood = 1;
                    foreach (eFoodTypeDetail foodTypeDetail in data.foodTypeDetail)
                    {
                        // When a food type has no id its foods are not checked at all, but numFood
                        // still advances so later positions stay correct.
                        if (foodTypeDetail.FK_foodTypeId == 0) { message += "Código de tipo de alimento no recibido en el tipo de alimento número: " + numFood + " ."; }
                        else
                        {
                            int numfoodDetail = 1;
                            // Example: on the second food type, a third food with FK_foodId 0 adds
                            // "...alimento número: 3 del tipo de alimento número: 2 ." The three
                            // id checks are independent, so one food can add up to three messages.
                            foreach (eFoodDetail foodDetail in foodTypeDetail.foodDetail)
                            {
                                if (foodDetail.FK_foodId == 0)
                                {
                                    message += "Código de alimento no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                if (foodDetail.FK_foodMeasurementId == 0)
                                {
                                    message += "Código de unidad de medida no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                if (foodDetail.FK_portionTypeId == 0)
                                {
                                    message += "Código de tipo de porción no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                numfoodDetail++;
                            }
                        }
                        numFood++;
                    }
                }
                return message;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //POST: Method to validate eNutritionGuideSave object with any Id's
        public string ValidateData(eNutritionGuideSave data)
        {
            try
            {
                string message = "";
                // For an existing guide (isNew false) a guide id is also required; for a new one
                // the id is expected to be 0 and is not checked.
                if (!data.isNew && data.PK_nutritionGuideId == 0) message += "Código de tipo de plan nutricional no recibido. ";
                if (data.cdgimnasio == 0) message += "No se recibio código de gimnasio. ";
                if (data.FK_nutritionPatientTypeId == 0) message += "Código de tipo de paciente nutricional incorrecto. ";
                if (String.IsNullOrEmpty(data.name)) message += "No se recibió el nombre del plan nutricional. ";
                //Validate FoodDetail
                if (data.foodTypeDetail.Count == 0) { message += "No se recibieron tipos de alimentos, ni alimentos dentro del plan. "; }
                else
                {
                    int numFood = 1;
                    foreach (eFoodTypeDetail foodTypeDetail in data.foodTypeDetail)
                    {
                        // Unlike ValidateToInsert, this check does not gate the food loop below,
                        // because the else is attached to the plan-id check on the next line.
                        if (foodTypeDetail.FK_foodTypeId == 0) { message += "Código de tipo de alimento no recibido en el tipo de alimento número: " + numFood + " ."; }
                        // The food rows of a type are checked whenever this condition is false:
                        // always for new guides, and for existing guides only when the type
                        // carries a plan id.
                        if (!data.isNew && foodTypeDetail.FK_nutritionalPlanId == 0) { message += "Código plan de nutrición no recibido en el tipo de alimento número: " + numFood + " ."; }
                        else
                        {
                            int numfoodDetail = 1;
                            foreach (eFoodDetail foodDetail in foodTypeDetail.foodDetail)
                            {
                                if (foodDetail.FK_foodId == 0)
                                {
                                    message += "Código de alimento no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                if (foodDetail.FK_foodMeasurementId == 0)
                                {
                                    message += "Código de unidad de medida no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                if (foodDetail.FK_portionTypeId == 0)
                                {
                                    message += "Código de tipo de porción no recibido en el alimento número: " + numfoodDetail + " del tipo de alimento número: " + numFood + " .";
                                }
                                numfoodDetail++;
                            }
                        }
                        numFood++;
                    }
                }
                return message;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //POST: Save a gim_nutritionGuide registry
        public gim_nutritionGuide insertNutritionGuide(eNutritionGuideSave data)
        {
            // Only the guide header is copied; the food-type and food rows in data are not written
            // by this method.
            gim_nutritionGuide nGuide = new gim_nutritionGuide();
            nGuide.FK_nutritionPatienTypeId = data.FK_nutritionPatientTypeId;
            nGuide.cdgimnasio = data.cdgimnasio;
            nGuide.Name = data.name;
            nGuide.Description = data.description;
            nGuide.state = data.state;
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                database.gim_nutritionGuide.InsertOnSubmit(nGuide);
                // SubmitChanges inserts the row before the entity is returned to the caller.
                database.SubmitChanges();
                return nGuide;
            }
        }

        //POST: Update a gim_nutritionGuide registry
        public gim_nutritionGuide updateNutritionGuide(eNutritionGuideSave data)
        {
            //Search guide
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                // Matching on both id and gym means a guide of another gym is reported as not
                // found, which also makes the cdgimnasio assignment below rewrite the same value.
                var guide = database.gim_nutritionGuide.FirstOrDefault(n => n.PK_nutritionGuideId == data.PK_nutritionGuideId && n.cdgimnasio == data.cdgimnasio);
                if (guide != null)
                {
                    guide.FK_nutritionPatienTypeId = data.FK_nutritionPatientTypeId;
                    guide.cdgimnasio = data.cdgimnasio;
                    guide.Name = data.name;
                    guide.Description = data.description;
                    guide.state = data.state;
                    // Only header fields change; existing food-type and food rows of the guide are
                    // left as they are.
                    database.SubmitChanges();
                    return guide;
                }
                else
                {
                    throw new Exception("No se encontró la guía a actualizar. ");
                }
            }
        }

        //GET: Get DropDowninfo by nutritionPatientTypeId
        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio, int nutritionPatientTypeId)
        {
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                // Rows are ordered by the Description column while the label shown is Name;
                // Distinct removes rows with the same label and id pair.
                return database.gim_nutritionGuide.Where(fm => fm.cdgimnasio == cdgimnasio && fm.FK_nutritionPatienTypeId == nutritionPatientTypeId).OrderBy(fm => fm.Description).Select(fm => new DropDownInfoEntity
                {
                    Description = fm.Name,
                    Value = fm.PK_nutritionGuideId
                }).Distinct().ToList();
            }
        }

        //GET: Get gim_nutritionGuide by id
        public eNutritionGuideSave getNutritionGuideById(int id, int cdgimnasio)
        {
            // These start values are placeholders; each is replaced by the query results below
            // before use.
            gim_nutritionGuide nGuide = new gim_nutritionGuide();
            eNutritionGuideSave res = new eNutritionGuideSave();
            List<gim_foodTypeDetail> foodTypeDetail = new List<gim_foodTypeDetail>();
            List<eFoodTypeDetail> eFoodTypeDetailList = new List<eFoodTypeDetail>();
            List<gim_foodDetail> foodDetail = new List<gim_foodDetail>();
            List<eFoodDetail> efoodDetail = new List<eFoodDetail>();
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                // Lookup requires the gym to match, so an id from another gym ends in the "plan
                // not found" exception.
                nGuide = database.gim_nutritionGuide.FirstOrDefault(n => n.PK_nutritionGuideId == id && n.cdgimnasio == cdgimnasio);
                
                if (nGuide != null)
                {
                    res.PK_nutritionGuideId = nGuide.PK_nutritionGuideId;
                    res.cdgimnasio = nGuide.cdgimnasio;
                    res.FK_nutritionPatientTypeId = nGuide.FK_nutritionPatienTypeId;
                    res.isNew = false;
                    res.name = nGuide.Name;
                    res.state = nGuide.state;
                    res.description = nGuide.Description;
                    // Lookup names default to empty strings so a missing reference row leaves a
                    // blank name instead of null.
                    res.nutritionPatienTypeName = String.Empty;
                    var nutritionPatienType = database.gim_nutritionPatientTypes.FirstOrDefault(p => p.PK_Numero == nGuide.FK_nutritionPatienTypeId);
                    if (nutritionPatienType != null) res.nutritionPatienTypeName = nutritionPatienType.Descripcion;

                    //Search food type detail
                    foodTypeDetail = database.gim_foodTypeDetail.Where(f => f.FK_nutritionGuideId == nGuide.PK_nutritionGuideId && f.cdgimnasio == cdgimnasio).OrderBy(f => f.foodTypeOrder).ToList();
                    if (foodTypeDetail != null && foodTypeDetail.Count > 0)
                    {
                        res.foodTypeDetail = new List<eFoodTypeDetail>();
                        foreach (gim_foodTypeDetail item in foodTypeDetail)
                        {
                            eFoodTypeDetail foodType = new eFoodTypeDetail();
                            foodType.PK_foodTypeDetailId = item.PK_foodTypeDetailId;
                            foodType.FK_nutritionalPlanId = item.FK_nutritionGuideId;
                            foodType.FK_foodTypeId = item.FK_foodTypeId;
                            foodType.foodTypeName = String.Empty;
                            foodType.description = item.description;
                            foodType.order = item.foodTypeOrder;
                            // Each food type and each food triggers its own extra lookups, so a
                            // guide with N food types and M foods runs roughly 2N + 3M further
                            // queries.
                            var foodTypeInfo = database.gim_foodTypes.FirstOrDefault(f => f.PK_Numero == item.FK_foodTypeId);
                            if (foodTypeInfo != null) foodType.foodTypeName = foodTypeInfo.Descripcion;

                            foodDetail = new List<gim_foodDetail>();
                            // Foods of a type are read in foodOrder and filtered by gym as well as
                            // by their food-type detail id.
                            foodDetail = database.gim_foodDetail.Where(f => f.FK_foodTypeDetailId == item.PK_foodTypeDetailId && f.cdgimnasio == cdgimnasio).OrderBy(f => f.foodOrder).ToList();
                            if (foodDetail != null && foodDetail.Count > 0)
                            {
                                foodType.foodDetail = new List<eFoodDetail>();
                                // Each food's name, measurement name and portion name are resolved
                                // one by one; any that are not found stay empty.
                                foreach (gim_foodDetail itemFood in foodDetail)
                                {
                                    eFoodDetail foodDet = new eFoodDetail();
                                    foodDet.PK_foodDetailId = itemFood.PK_foodDetailId;
                                    foodDet.FK_foodTypeDetailId = itemFood.FK_foodTypeDetailId;
                                    foodDet.FK_foodId = itemFood.FK_foodId;
                                    foodDet.foodName = String.Empty;
                                    foodDet.FK_foodMeasurementId = itemFood.FK_foodMeasurementId;
                                    foodDet.foodMeasurementName = String.Empty;
                                    foodDet.FK_portionTypeId = itemFood.FK_portionTypeId;
                                    foodDet.portionTypeName = String.Empty;
                                    foodDet.order = itemFood.foodOrder;
                                    foodDet.unitNumber = itemFood.unitNumber;
                                    foodDet.portionNumber = itemFood.portionNumber;
                                    var foodSearch = database.gim_foods.FirstOrDefault(fd => fd.PK_foodId == itemFood.FK_foodId);
                                    if (foodSearch != null) foodDet.foodName = foodSearch.Description;
                                    var foodMeasurementSearch = database.gim_foodMeasurements.FirstOrDefault(fms => fms.PK_Numero == itemFood.FK_foodMeasurementId);
                                    if (foodMeasurementSearch != null) foodDet.foodMeasurementName = foodMeasurementSearch.Descripcion;
                                    var portionSearch = database.gim_portionTypes.FirstOrDefault(fd => fd.PK_Numero == itemFood.FK_portionTypeId);
                                    if (portionSearch != null) foodDet.portionTypeName = portionSearch.Descripcion;
                                    foodType.foodDetail.Add(foodDet);
                                }
                                // The food type is added only inside this block, so a food type
                                // with no food rows is left out of the result.
                                res.foodTypeDetail.Add(foodType);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontraron detalles de tipos de alimentos en el plan solicitado");
                    }
                }
                else
                {
                    // Both exceptions leave the method before the feeding sessions are read, so a
                    // returned object always has a guide header and at least one food type.
                    throw new Exception("No se pudo encontrar el plan solicitado");
                }
                //get feding sessions by cdgimnasio
                var feddingSessions = database.gim_feedingSessions.Where(fs => fs.cdgimnasio == cdgimnasio && fs.bit_state == true).ToList();

                var resFS = new List<DropDownInfoEntity>();
                foreach (var fs in feddingSessions)
                {
                    DropDownInfoEntity feddingSession = new DropDownInfoEntity
                    {
                        Value = fs.PK_Numero,
                        Description = fs.Descripcion
                    };
                    resFS.Add(feddingSession);
                }
                // The list is assigned even when the gym has no active sessions, so the caller
                // receives an empty list in that case.
                res.feedingSessions = resFS;
                return res;
            }
        }

        //DELETE: delete a nutrition_guide
        public bool DeleteNutritionGuide(int pK_nutritionGuideId)
        {
            using (AbstractEntityDataContext database = this.instanciaOBJCn())
            {
                // Copied into a local so the query lambda captures a plain value; with 0 the gym
                // condition is true for every row and only the id decides.
                int gymId = _cdgimnasio;
                gim_nutritionGuide nutritionGuide = database.gim_nutritionGuide.FirstOrDefault(n => n.PK_nutritionGuideId == pK_nutritionGuideId && (gymId == 0 || n.cdgimnasio == gymId));
                if (nutritionGuide != null)
                {
                    // Only the guide row is marked for deletion here; whether its food-type and
                    // food rows are removed depends on the database and mapping.
                    database.gim_nutritionGuide.DeleteOnSubmit(nutritionGuide);
                    database.SubmitChanges();
                    return true;
                }
                // False means no guide with that id exists for the instance's gym, or for any gym
                // when the instance has none.
                return false;
            }
        }
        /// <summary>
        /// The _cdgimnasio parameter hides the field of the same name, so the gym filter uses the
        /// argument and never the instance value.
        /// </summary>
        public gim_nutritionGuide GetById(int nutritionId, int _cdgimnasio)
        {
            // Uses the parameterless context directly rather than instanciaOBJCn, so the instance
            // gym id does not change which context is opened.
            using (AbstractEntityDataContext database = new AbstractEntityDataContext())
            {
                // Returns null when no guide matches both the id and the gym given.
                var guide = database.gim_nutritionGuide.FirstOrDefault(ng => ng.PK_nutritionGuideId == nutritionId && ng.cdgimnasio == _cdgimnasio);
                return guide;
            }
        }
        #endregion
       
        #region Utils
        /// <summary>
        /// Gives every method except GetById its context: a gym id of 0 uses the parameterless
        /// constructor, any other value is passed to the gym-id constructor.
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
