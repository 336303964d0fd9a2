/*
 * Stores, reads and emails a client's feeding plans. A plan is a tree of diet days, then feeding
 * session details, then either food or menu details, with recommendation and objective rows
 * attached to the plan. Saving goes through InsertCompleteFeedingPlanBySession: it validates with
 * ValidateToInsert, inserts the plan row, then walks the tree and writes each child with its
 * parent's new key, collecting error text instead of stopping. Reading goes the other way: a plan
 * row is found, then private loaders each open their own data context to pull the days, sessions,
 * details, recommendations and objectives. SendPDFHistorical turns supplied HTML into a PDF and
 * mails it, with a body filled by buildBodyFeedingPlan.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Helpers;
using System.Security;
using System.Security.Cryptography;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Business layer for feeding plans. An instance holds only a gym id, and that id only decides
    /// how instanciaOBJCn builds its context; most loaders and the objective insert build their own
    /// context from an explicit gym id argument.
    /// </summary>
    public class FeedingPlanBLL
    {

        #region Propiedades
        /// <summary>
        /// Variable que almacena el ID del gimnasio
        /// </summary>
        private int _cdgimnasio = 0;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor que inicializa la variable cdgimnasio
        /// </summary>
        /// <param name="gymId">Id gimnasio</param>
        public FeedingPlanBLL(int gymId)
        {
            // Zero is reserved: instanciaOBJCn treats it as no gym and uses the context's
            // parameterless constructor, so passing 0 here behaves like the parameterless
            // constructor below.
            _cdgimnasio = gymId;
        }

        /// <summary>
        /// Leaves the gym id at zero, so contexts from instanciaOBJCn use the parameterless
        /// AbstractEntityDataContext constructor. The save path creates such an instance for
        /// objectives, whose insert opens its own gym-specific context anyway.
        /// </summary>
        public FeedingPlanBLL()
        {
            _cdgimnasio = 0;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Método que permite crear una instancia de DataContext
        /// </summary>
        /// <returns></returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Chooses the context constructor from the stored gym id: 0 gives the parameterless
            // context, and any other value, negatives included, goes to the gym-specific one.
            // Callers own the returned context and dispose of it through using blocks.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Método que se encarga de validar los datos enviados para registrar un nuevo plan de alimentación
        /// </summary>
        /// <param name="data">Datos para guardar</param>
        /// <param name="profesional">Datos sobre el profesional</param>
        /// <returns>Correcto o error</returns>
        public string ValidateToInsert(eFeedingPlan data, eProfesionalInformation profesional)
        {
            // Validation accumulates: each failing check appends its own sentence, ending in a
            // space or a period, and the caller treats only an empty string as success. Any
            // exception, such as a null dietDays or a null detail list inside a session, is
            // rethrown to the caller rather than turned into a message.
            try
            {
                string result = "";

                // The branch id is taken from the professional object, not from the plan, so a
                // plan with complete data still fails when IdSucursal is 0.
                if (profesional.IdSucursal == 0) result += "No se recibio el id de la sucursal. ";

                if (string.IsNullOrEmpty(data.client_identifi)) result += "No se recibio la identificación del cliente. ";
                // The gym code read here from the plan data is also the gym under which every
                // child row is saved later.
                if (data.cdgimnasio == 0) result += "No se recibio código de gimnasio. ";
                if (data.FK_nutritionGuideId == 0) result += "Código de tipo de paciente nutricional no recibido. ";
                // With no days, nothing deeper is checked. With days, each one is checked in
                // order. A day whose description is empty gets only its own message, and its
                // sessions are not inspected.
                if (data.dietDays.Count == 0) result += "No se recibieron días de la dieta. ";
                else
                {
                    // countDay, countFeedingSession and the inner counters are 1-based positions
                    // used only in messages, and each inner counter restarts for every parent. For
                    // example, a zero session id in the third session of the second day gives a
                    // message ending in 'número: 3 del día número: 2 .'
                    int countDay = 1;
                    foreach (eDietDay itemDay in data.dietDays)
                    {
                        if (string.IsNullOrEmpty(itemDay.description)) result += "Número de día no recibido en el día ubicado en la posición: " + countDay + ". ";
                        else
                        {
                            int countFeedingSession = 1;
                            foreach (eFeedingSessionDetail itemFeedingSeDet in itemDay.feedingSessionsDetails)
                            {
                                // A missing session id does not stop the check of that session's
                                // details, so both problems can be reported for the same session.
                                if (itemFeedingSeDet.FK_feedingSessionId == 0)
                                {
                                    result += "Código de sesión de alimentación no recibido en el detalle de sesión de alimentación número: " + countFeedingSession + " del día número: " + countDay + " .";
                                }
                                // The plan-level bit_perFoods flag decides which child list is
                                // validated: food details when true, menu details when false. The
                                // other list is not read, so it can hold entries with zero ids
                                // without producing any message.
                                if (data.bit_perFoods)
                                {
                                    int countFoodDietDet = 1;
                                    foreach (eFoodDetailDiet item in itemFeedingSeDet.foodDetailDiets)
                                    {
                                        if (item.FK_foodDetailId == 0)
                                        {
                                            result += "Código de detalle de alimento no recibido en el detalle de alimento de la dieta número: " + countFoodDietDet + " del la sesión número: " + countFeedingSession + " del día número: " + countDay + " .";
                                        }
                                        countFoodDietDet++;
                                    }
                                }
                                else
                                {
                                    int countMenuDietDet = 1;
                                    foreach (eMenuDetailDiet item in itemFeedingSeDet.menuDetailDiets)
                                    {
                                        if (item.FK_menuId == 0)
                                        {
                                            result += "Código de menú no recibido en el detalle de menú de la dieta número: " + countMenuDietDet + " del la sesión número: " + countFeedingSession + " del día número: " + countDay + " .";
                                        }
                                        countMenuDietDet++;
                                    }
                                }
                                countFeedingSession++;
                            }
                        }

                        countDay++;
                    }
                }

                // An empty string means every required field was present. The caller compares
                // against exactly "".
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Método que se encarga de insertar un registro de plan de alimentación en la base da datos
        /// </summary>
        /// <param name="data">Datos sobre el detalle del plan</param>
        /// <param name="profesional">Datos sobre el profesional</param>
        /// <returns>Objeto de tipo plan de alimentación bd</returns>
        public gim_feedingPlan insertFeedingPlan(eFeedingPlan data, eProfesionalInformation profesional)
        {
            // Copies the plan's own fields from the request and the author, branch, specialty and
            // consultation fields from the professional. creationDate is taken from the server
            // clock at insert time, so any creationDate on the request is not used.
            gim_feedingPlan feedingPlanToInsert = new gim_feedingPlan();
            feedingPlanToInsert.FK_nutritionGuideId = data.FK_nutritionGuideId;
            feedingPlanToInsert.cdgimnasio = data.cdgimnasio;
            feedingPlanToInsert.bitPerDay = data.bit_perDay;
            feedingPlanToInsert.bitPerFoods = data.bit_perFoods;
            feedingPlanToInsert.Description = data.description;
            feedingPlanToInsert.client_identifi = data.client_identifi;
            feedingPlanToInsert.user_identifi = profesional.IdentificacionUsuario;
            feedingPlanToInsert.user_name = profesional.NombreUsuario;
            feedingPlanToInsert.especiality_id = profesional.Especialityid;
            feedingPlanToInsert.especiality_name = profesional.Especiality;
            feedingPlanToInsert.branch_id = profesional.IdSucursal;
            feedingPlanToInsert.creationDate = DateTime.Now;
            feedingPlanToInsert.weight = data.weight;
            feedingPlanToInsert.goalWeight = data.goalWeight;
            feedingPlanToInsert.IMC = data.IMC;
            feedingPlanToInsert.fatDurnin = data.fatDurnin;
            feedingPlanToInsert.fatYuhasz = data.fatYuhasz;
            feedingPlanToInsert.fatJackson = data.fatJackson;
            feedingPlanToInsert.fat = data.fat;
            feedingPlanToInsert.goalFat = data.goalFat;
            feedingPlanToInsert.historicalHTML = data.historicalHTML;
            feedingPlanToInsert.nutritionalGuide = data.nutritionalGuide;
            // MedicalConsultationID comes from the professional object.
            // InsertCompleteFeedingPlanBySession fills it from the client's last consultation
            // before calling here, when such a consultation exists.
            feedingPlanToInsert.MedicalConsultationID = profesional.MedicalConsultationId;
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Database errors raised by SubmitChanges propagate to the caller. The caller
                // reads PK_feedingPlanId from the returned entity after this submit to link every
                // child row.
                context.gim_feedingPlan.InsertOnSubmit(feedingPlanToInsert);
                context.SubmitChanges();
                // The returned object is the entity that was just submitted, not a copy reloaded
                // from the database.
                return feedingPlanToInsert;
            }
        }


        /// <summary>
        /// Método que se encarga de eliminar un plan de alimentación
        /// </summary>
        /// <param name="pk_feedingPlanId">Id plan de alimentación</param>
        /// <returns></returns>
        public bool DeleteFeedingPlan(int pk_feedingPlanId)
        {
            // Returns false when no plan has that key and true after the delete is submitted. Only
            // the plan row is removed by this method; it deletes no child rows itself.
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                gim_feedingPlan feedingPlanToUpdate = context.gim_feedingPlan.FirstOrDefault(fp => fp.PK_feedingPlanId == pk_feedingPlanId);
                if (feedingPlanToUpdate != null)
                {
                    // Deleting by entity means the row is loaded first, so the delete takes one
                    // query and one submit.
                    context.gim_feedingPlan.DeleteOnSubmit(feedingPlanToUpdate);
                    context.SubmitChanges();
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Saves a whole plan tree and reports the outcome as text. It returns 'Success' when
        /// nothing failed; the validation messages when validation fails, in which case nothing is
        /// written; or the accumulated save errors otherwise. Apart from a failed day, which
        /// removes the plan, partial failures leave already saved rows in place, so a message other
        /// than 'Success' does not mean the plan is absent.
        /// </summary>
        public string InsertCompleteFeedingPlanBySession(eFeedingPlan feedingPlanToSave, eProfesionalInformation profesional)
        {
            MedicalConsultationBll objMedicalConsultationBll = new MedicalConsultationBll();
            // The client's latest consultation for this gym is attached before validation by
            // overwriting MedicalConsultationId on the caller's professional object. When none is
            // found, whatever value the caller set stays.
            eMedicalConsultation medicalConsult = objMedicalConsultationBll.getLastConsultationByClient(feedingPlanToSave.client_identifi, feedingPlanToSave.cdgimnasio);
            if (medicalConsult != null)
                profesional.MedicalConsultationId = medicalConsult.medicalConsultationID;
            // :: SE VALIDA QUE SE HAYAN ENVIADO TODOS LOS DATOS REQUERIDOS ::
            string message = ValidateToInsert(feedingPlanToSave, profesional);

            // Any validation text skips all database work and is returned unchanged.
            if (message == "")
            {
                // :: SE GUARDA EL PLAN ::
                gim_feedingPlan feedingPlanInserted = insertFeedingPlan(feedingPlanToSave, profesional);

                // A missing or zero key means the insert gave no usable id for the children, so
                // the method stops with a generic reload message and writes no child rows.
                if (feedingPlanInserted != null && feedingPlanInserted.PK_feedingPlanId != 0)
                {
                    DietDaysBLL objDietDaysBLL = new DietDaysBLL();
                    // One DietDaysBLL serves all days, sessions and details, and each of its
                    // inserts is told the gym taken from the plan data.
                    foreach (eDietDay itemDay in feedingPlanToSave.dietDays)
                    {
                        // Days with no session details are skipped silently: no day row is written
                        // and no message is added, even though validation accepted them.
                        if (itemDay.feedingSessionsDetails.Count > 0)
                        {
                            // :: SE GUARDA EL DÍA ::
                            itemDay.FK_feedingPlanId = feedingPlanInserted.PK_feedingPlanId;
                            // The day carries the plan key assigned just above. Because keys are
                            // written into the request objects, the caller's eFeedingPlan tree
                            // comes back holding the new foreign keys.
                            gim_dietDay dietDayInserted = objDietDaysBLL.InsertDietDay(itemDay, feedingPlanToSave.cdgimnasio);

                            if (dietDayInserted != null && dietDayInserted.PK_dietDayId != 0)
                            {
                                foreach (eFeedingSessionDetail itemFeedingSD in itemDay.feedingSessionsDetails)
                                {
                                    // A session detail is written only when it has at least one
                                    // food or menu entry, counted across both lists, but the
                                    // insert below uses only the list chosen by bit_perFoods. For
                                    // example, with bit_perFoods true and only menu entries, the
                                    // session row is saved with no details under it.
                                    if (itemFeedingSD.foodDetailDiets.Count > 0 || itemFeedingSD.menuDetailDiets.Count > 0)
                                    {
                                        // :: SE GUARDA LA SESIÓN DE ALIMENTACIÓN ::
                                        itemFeedingSD.FK_dietDayId = dietDayInserted.PK_dietDayId;
                                        gim_feedingSessionDetail feedingSDInserted = objDietDaysBLL.InsertFeedingSessionDetail(itemFeedingSD, feedingPlanToSave.cdgimnasio);

                                        // If a session detail fails to save, a message is added
                                        // and its entries are skipped, but the loop moves on to
                                        // the next session and the plan is kept.
                                        if (feedingSDInserted != null && feedingSDInserted.PK_feedingSessionDetailId != 0)
                                        {
                                            if (feedingPlanToSave.bit_perFoods)
                                            {
                                                foreach (eFoodDetailDiet itemFoodDetailD in itemFeedingSD.foodDetailDiets)
                                                {
                                                    // :: SE GUARDA EL DETALLE ALIMENTO ::
                                                    itemFoodDetailD.FK_feedingSessionDetailId = feedingSDInserted.PK_feedingSessionDetailId;
                                                    gim_foodDetailDiet foodDetailInserted = objDietDaysBLL.InsertFoodDetailDiet(itemFoodDetailD, feedingPlanToSave.cdgimnasio);

                                                    // A food detail counts as saved on any non-null
                                                    // result, while a menu detail below also needs a
                                                    // nonzero key. Each failure adds one message and the
                                                    // loop continues with the next entry.
                                                    if (foodDetailInserted != null) { /* :: SE GUARDO CORRECTAMENTE :: */ }
                                                    else message += "Hubo un error al guardar los detalles de un alimento.";
                                                }
                                            }
                                            else
                                            {
                                                foreach (eMenuDetailDiet itemMenuDetail in itemFeedingSD.menuDetailDiets)
                                                {
                                                    // :: SE GUARDA EL DETALLE MENÚ ::
                                                    itemMenuDetail.FK_feedingSessionDetailId = feedingSDInserted.PK_feedingSessionDetailId;
                                                    gim_menuDetailDiet menuDetailInserted = objDietDaysBLL.InsertMenuDetailDiet(itemMenuDetail, feedingPlanToSave.cdgimnasio);

                                                    if (menuDetailInserted != null && menuDetailInserted.PK_menuDetailDietId != 0) { /* :: SE GUARDO CORRECTAMENTE :: */ }
                                                    else message += "Hubo un error al guardar los detalles de un menú.";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            message += "Hubo un error al guardar alguna sesión de alimentación.";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When a day fails to save, the plan already inserted is deleted.
                                // Nothing more is saved after that, and the message is returned.
                                bool deleted = DeleteFeedingPlan(feedingPlanInserted.PK_feedingPlanId);
                                // This assignment replaces the message instead of appending to it,
                                // so any earlier error text is lost. If the delete itself fails,
                                // the day error is appended instead.
                                if (deleted) message = "Hubo un error al guardar los días de la dieta, por ende no se guardó dicha.";
                                else message += "Hubo un error al guardar los días de la dieta.";
                                return message;
                            }
                        }
                    }

                    #region Recomendaciones
                    // Recommendations and objectives are written only after all days are
                    // processed, and each one gets the plan key. Their failures add text but undo
                    // nothing.
                    if (feedingPlanToSave.nutritionRecomendations.Count > 0)
                    {
                        NutritionRecomendationsBLL objNutRecomendationBLL = new NutritionRecomendationsBLL();
                        foreach (eNutritionRecomendationDetail itemNutritonRecomend in feedingPlanToSave.nutritionRecomendations)
                        {
                            itemNutritonRecomend.FK_feedingPlanId = feedingPlanInserted.PK_feedingPlanId;
                            gim_nutritionRecomendationDetail nutritionRecomendationDetail = objNutRecomendationBLL.InsertNutritionRecomendationDetail(itemNutritonRecomend, feedingPlanToSave.cdgimnasio);

                            if (nutritionRecomendationDetail != null) { /* :: SE GUARDO CORRECTAMENTE :: */ }
                            else message += "Hubo un error al guardar los detalles de una recomendación.";
                        }
                    }
                    #endregion

                    #region Objetivos
                    if (feedingPlanToSave.objetives.Count > 0)
                    {
                        // A parameterless instance is enough here because the private objective
                        // insert builds its context from the cdgimnasio argument, not from the
                        // instance's gym id.
                        FeedingPlanBLL objFeedingPlanBLL = new FeedingPlanBLL();
                        foreach (string itemObjetive in feedingPlanToSave.objetives)
                        {

                            gim_objetivesFeedingPlanDetail nutritionRecomendationDetail = objFeedingPlanBLL.InsertNutritionRecomendationDetail(itemObjetive, feedingPlanInserted.PK_feedingPlanId, feedingPlanToSave.cdgimnasio);

                            if (nutritionRecomendationDetail != null) { /* :: SE GUARDO CORRECTAMENTE :: */ }
                            else message += "Hubo un error al guardar los detalles de una recomendación.";

                        }
                    }
                    #endregion
                }
                else
                {
                    return "Ocurrio un error al guardar el plan. Recargue la página y vuelva a intentar ";
                }

                // This point is reached only after the plan was saved. Any accumulated text means
                // some children failed, while the plan and the children that did save remain in
                // the database.
                if (!String.IsNullOrEmpty(message)) return message;
                else return "Success";
            }
            else
            {
                return message;
            }
        }


        /// <summary>
        /// Loads one plan matched on client identification and consultation id only, with no gym
        /// filter and no ordering, so when several plans share that pair the database decides which
        /// one comes back. Returns null when nothing matches. The child loaders each open their own
        /// context with the plan's gym id and issue one query for the days, one per day for its
        /// sessions, and more per session and per menu entry.
        /// </summary>
        public eFeedingPlan GetPlanByConsultationAndClient(int consultationId, string cliendId, eFilterPerformField filterPerformField = null)
        {
            gim_feedingPlan itemFeedingPlan = new gim_feedingPlan();
            eFeedingPlan feedingPlanReturn = new eFeedingPlan();


            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                itemFeedingPlan = context.gim_feedingPlan.FirstOrDefault(f => f.client_identifi == cliendId && f.MedicalConsultationID == consultationId);
                if (itemFeedingPlan != null)
                {
                    feedingPlanReturn.PK_feedingPlanId = itemFeedingPlan.PK_feedingPlanId;
                    feedingPlanReturn.FK_nutritionGuideId = itemFeedingPlan.FK_nutritionGuideId;
                    feedingPlanReturn.bit_perDay = itemFeedingPlan.bitPerDay;
                    feedingPlanReturn.bit_perFoods = itemFeedingPlan.bitPerFoods;
                    feedingPlanReturn.cdgimnasio = itemFeedingPlan.cdgimnasio;
                    feedingPlanReturn.description = itemFeedingPlan.Description;
                    feedingPlanReturn.client_identifi = itemFeedingPlan.client_identifi;
                    feedingPlanReturn.user_name = itemFeedingPlan.user_name;
                    feedingPlanReturn.branch_id = itemFeedingPlan.branch_id;
                    feedingPlanReturn.speciallity_id = itemFeedingPlan.especiality_id;
                    feedingPlanReturn.speciallityName = itemFeedingPlan.especiality_name;
                    feedingPlanReturn.creationDate = itemFeedingPlan.creationDate;
                    feedingPlanReturn.weight = itemFeedingPlan.weight;
                    feedingPlanReturn.goalWeight = itemFeedingPlan.goalWeight;
                    feedingPlanReturn.IMC = itemFeedingPlan.IMC;
                    feedingPlanReturn.fatDurnin = itemFeedingPlan.fatDurnin;
                    feedingPlanReturn.fatYuhasz = itemFeedingPlan.fatYuhasz;
                    feedingPlanReturn.fatJackson = itemFeedingPlan.fatJackson;
                    feedingPlanReturn.fat = itemFeedingPlan.fat;
                    feedingPlanReturn.goalFat = itemFeedingPlan.goalFat;
                    feedingPlanReturn.historicalHTML = itemFeedingPlan.historicalHTML;
                    feedingPlanReturn.nutritionalGuide = itemFeedingPlan.nutritionalGuide;
                    // counterDays is always set to 1 on load, whatever the number of days in the
                    // plan.
                    feedingPlanReturn.counterDays = 1;
                    // bitPerFoods is passed down so each session loads either its food details or
                    // its menu details, matching the list used when the plan was saved.
                    feedingPlanReturn.dietDays = getAllDietDays(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio, itemFeedingPlan.bitPerFoods);
                    feedingPlanReturn.nutritionRecomendations = getNutritionRecomendationsDetail(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio);
                    feedingPlanReturn.objetives = getObjetivesFeedingPlan(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio);
                    // creationDateString stays unset when the date is null. Otherwise it holds the
                    // two-digit day, the full month name in the current culture and the four-digit
                    // year.
                    if (itemFeedingPlan.creationDate.HasValue) feedingPlanReturn.creationDateString = itemFeedingPlan.creationDate.Value.ToString("dd MMMM yyyy");
                    NutritionGuideBLL objNutriBll = new NutritionGuideBLL();
                    // The guide's name and description fall back to empty strings when no guide is
                    // found for the stored id and gym.
                    gim_nutritionGuide feedingNutrition = objNutriBll.GetById(itemFeedingPlan.FK_nutritionGuideId, itemFeedingPlan.cdgimnasio);
                    feedingPlanReturn.nutritionGuideName = feedingNutrition != null ? feedingNutrition.Name : String.Empty;
                    feedingPlanReturn.nutritionGuideDescription = feedingNutrition != null ? feedingNutrition.Description : String.Empty;

                    // Perform fields are loaded only when a filter is supplied, and the filter's
                    // sectionName is overwritten on the caller's object before the lookup.
                    if (filterPerformField != null)
                    {
                        PerformFieldBLL perfFieldBLL = new PerformFieldBLL();
                        filterPerformField.sectionName = "Plan de alimentación";
                        feedingPlanReturn.performFields = perfFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    }


                    return feedingPlanReturn;

                }
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// Builds the same projection as GetPlanByConsultationAndClient, but picks the client's
        /// plan in the given gym with the latest creationDate, and never loads perform fields.
        /// Returns null when the client has no plan in that gym.
        /// </summary>
        public eFeedingPlan GetLastFeedingPlan(int cdgimnasio, string clientId)
        {
            gim_feedingPlan itemFeedingPlan = new gim_feedingPlan();
            eFeedingPlan feedingPlanReturn = new eFeedingPlan();


            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                itemFeedingPlan = context.gim_feedingPlan.Where(f => f.client_identifi == clientId && f.cdgimnasio == cdgimnasio).OrderByDescending(fp=>fp.creationDate).FirstOrDefault();
                if (itemFeedingPlan != null)
                {
                    feedingPlanReturn.PK_feedingPlanId = itemFeedingPlan.PK_feedingPlanId;
                    feedingPlanReturn.FK_nutritionGuideId = itemFeedingPlan.FK_nutritionGuideId;
                    feedingPlanReturn.bit_perDay = itemFeedingPlan.bitPerDay;
                    feedingPlanReturn.bit_perFoods = itemFeedingPlan.bitPerFoods;
                    feedingPlanReturn.cdgimnasio = itemFeedingPlan.cdgimnasio;
                    feedingPlanReturn.description = itemFeedingPlan.Description;
                    feedingPlanReturn.client_identifi = itemFeedingPlan.client_identifi;
                    feedingPlanReturn.user_name = itemFeedingPlan.user_name;
                    feedingPlanReturn.branch_id = itemFeedingPlan.branch_id;
                    feedingPlanReturn.speciallity_id = itemFeedingPlan.especiality_id;
                    feedingPlanReturn.speciallityName = itemFeedingPlan.especiality_name;
                    feedingPlanReturn.creationDate = itemFeedingPlan.creationDate;
                    feedingPlanReturn.weight = itemFeedingPlan.weight;
                    feedingPlanReturn.goalWeight = itemFeedingPlan.goalWeight;
                    feedingPlanReturn.IMC = itemFeedingPlan.IMC;
                    feedingPlanReturn.fatDurnin = itemFeedingPlan.fatDurnin;
                    feedingPlanReturn.fatYuhasz = itemFeedingPlan.fatYuhasz;
                    feedingPlanReturn.fatJackson = itemFeedingPlan.fatJackson;
                    feedingPlanReturn.fat = itemFeedingPlan.fat;
                    feedingPlanReturn.goalFat = itemFeedingPlan.goalFat;
                    feedingPlanReturn.historicalHTML = itemFeedingPlan.historicalHTML;
                    feedingPlanReturn.nutritionalGuide = itemFeedingPlan.nutritionalGuide;
                    feedingPlanReturn.counterDays = 1;
                    feedingPlanReturn.dietDays = getAllDietDays(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio, itemFeedingPlan.bitPerFoods);
                    feedingPlanReturn.nutritionRecomendations = getNutritionRecomendationsDetail(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio);
                    feedingPlanReturn.objetives = getObjetivesFeedingPlan(itemFeedingPlan.PK_feedingPlanId, itemFeedingPlan.cdgimnasio);
                    if (itemFeedingPlan.creationDate.HasValue) feedingPlanReturn.creationDateString = itemFeedingPlan.creationDate.Value.ToString("dd MMMM yyyy");
                    NutritionGuideBLL objNutriBll = new NutritionGuideBLL();
                    gim_nutritionGuide feedingNutrition = objNutriBll.GetById(itemFeedingPlan.FK_nutritionGuideId, itemFeedingPlan.cdgimnasio);
                    feedingPlanReturn.nutritionGuideName = feedingNutrition != null ? feedingNutrition.Name : String.Empty;
                    feedingPlanReturn.nutritionGuideDescription = feedingNutrition != null ? feedingNutrition.Description : String.Empty;


                    return feedingPlanReturn;

                }
                else
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// Writes one objective row: the text becomes Description, and the row is tied to the plan
        /// key and the gym. It always opens a context for the given gym id, whatever the instance
        /// holds, and returns the submitted entity; database errors propagate to the caller.
        /// </summary>
        private gim_objetivesFeedingPlanDetail InsertNutritionRecomendationDetail(string itemObjetive, int pK_feedingPlanId, int cdgimnasio)
        {
            gim_objetivesFeedingPlanDetail feedingNutritionToSave = new gim_objetivesFeedingPlanDetail();
            feedingNutritionToSave.FK_feedingPlanId = pK_feedingPlanId;
            feedingNutritionToSave.Description = itemObjetive;
            feedingNutritionToSave.cdgimnasio = cdgimnasio;

            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                context.gim_objetivesFeedingPlanDetail.InsertOnSubmit(feedingNutritionToSave);
                context.SubmitChanges();
                return feedingNutritionToSave;
            }
        }

        /// <summary>
        /// Returns every plan of the client in the gym as eFeedingPlan objects typed as object, in
        /// whatever order the database gives. Unlike the single-plan readers, it leaves the
        /// nutrition guide name and description unset.
        /// </summary>
        public List<object> getAllFeedingPlansByClientAndGym(string cliendId, int cdgimnasio)
        {
            List<gim_feedingPlan> feedingPlansToSearch = new List<gim_feedingPlan>();
            List<object> feedingPlansToReturn = new List<object>();

            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                feedingPlansToSearch =
                context.gim_feedingPlan.Where(f => f.client_identifi == cliendId && f.cdgimnasio == cdgimnasio)
                .ToList();

                // Each plan triggers its own tree of child queries, so the total work grows with
                // the number of plans, days and sessions.
                foreach (gim_feedingPlan itemFeedingPlan in feedingPlansToSearch)
                {
                    eFeedingPlan feedingPlanReturn = new eFeedingPlan();
                    feedingPlanReturn.PK_feedingPlanId = itemFeedingPlan.PK_feedingPlanId;
                    feedingPlanReturn.FK_nutritionGuideId = itemFeedingPlan.FK_nutritionGuideId;
                    feedingPlanReturn.bit_perDay = itemFeedingPlan.bitPerDay;
                    feedingPlanReturn.bit_perFoods = itemFeedingPlan.bitPerFoods;
                    feedingPlanReturn.cdgimnasio = itemFeedingPlan.cdgimnasio;
                    feedingPlanReturn.description = itemFeedingPlan.Description;
                    feedingPlanReturn.client_identifi = itemFeedingPlan.client_identifi;
                    feedingPlanReturn.user_name = itemFeedingPlan.user_name;
                    feedingPlanReturn.branch_id = itemFeedingPlan.branch_id;
                    feedingPlanReturn.speciallity_id = itemFeedingPlan.especiality_id;
                    feedingPlanReturn.speciallityName = itemFeedingPlan.especiality_name;
                    feedingPlanReturn.creationDate = itemFeedingPlan.creationDate;
                    feedingPlanReturn.weight = itemFeedingPlan.weight;
                    feedingPlanReturn.goalWeight = itemFeedingPlan.goalWeight;
                    feedingPlanReturn.IMC = itemFeedingPlan.IMC;
                    feedingPlanReturn.fatDurnin = itemFeedingPlan.fatDurnin;
                    feedingPlanReturn.fatYuhasz = itemFeedingPlan.fatYuhasz;
                    feedingPlanReturn.fatJackson = itemFeedingPlan.fatJackson;
                    feedingPlanReturn.fat = itemFeedingPlan.fat;
                    feedingPlanReturn.goalFat = itemFeedingPlan.goalFat;
                    feedingPlanReturn.historicalHTML = itemFeedingPlan.historicalHTML;
                    feedingPlanReturn.nutritionalGuide = itemFeedingPlan.nutritionalGuide;
                    feedingPlanReturn.counterDays = 1;
                    feedingPlanReturn.dietDays = getAllDietDays(itemFeedingPlan.PK_feedingPlanId, cdgimnasio, itemFeedingPlan.bitPerFoods);
                    feedingPlanReturn.nutritionRecomendations = getNutritionRecomendationsDetail(itemFeedingPlan.PK_feedingPlanId, cdgimnasio);
                    feedingPlanReturn.objetives = getObjetivesFeedingPlan(itemFeedingPlan.PK_feedingPlanId, cdgimnasio);
                    if (itemFeedingPlan.creationDate.HasValue) feedingPlanReturn.creationDateString = itemFeedingPlan.creationDate.Value.ToString("dd MMMM yyyy");
                    feedingPlansToReturn.Add(feedingPlanReturn);
                }
                return feedingPlansToReturn;
            }

        }

        /// <summary>
        /// Loads the days of one plan and gym, each with its session details. Days are sorted by
        /// Description as text, so descriptions '10' and '2' come out with '10' first.
        /// </summary>
        private List<eDietDay> getAllDietDays(int feedingPlanId, int cdgimnasio, bool perFoods)
        {
            List<eDietDay> dietDaysToReturn = new List<eDietDay>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_dietDay> daysToSearch = new List<gim_dietDay>();
                daysToSearch =
                 context.gim_dietDay.Where(dd => dd.FK_feedingPlanId == feedingPlanId && dd.cdgimnasio == cdgimnasio)
                 .OrderBy(dd => dd.Description).ToList();

                List<gim_dietDay> orderedDays = new List<gim_dietDay>();
                foreach (gim_dietDay itemDay in daysToSearch)
                {
                    for (int i = orderedDays.Count; i < daysToSearch.Count; i++)
                    {
                        orderedDays.Add(null);
                    }
                    
                    eDietDay dayToReturn = new eDietDay();
                    dayToReturn.PK_dietDayId = itemDay.PK_dietDayId;
                    dayToReturn.FK_feedingPlanId = itemDay.FK_feedingPlanId;
                    dayToReturn.description = itemDay.Description;
                    dayToReturn.cdgimnasio = itemDay.cdgimnasio;

                    // perFoods is passed on unchanged, and each day's sessions are read through a
                    // new context opened in getAllFeedingSessionsDetail.
                    dayToReturn.feedingSessionsDetails = getAllFeedingSessionsDetail(itemDay.PK_dietDayId, cdgimnasio, perFoods);

                    dietDaysToReturn.Add(dayToReturn);
                }

                return dietDaysToReturn;

            }
        }

        /// <summary>
        /// Loads a day's session details sorted by their Description. Each session's display name
        /// is resolved from gim_feedingSessions by key alone, without a gym filter, and the
        /// description stays unset when that row is missing.
        /// </summary>
        private List<eFeedingSessionDetail> getAllFeedingSessionsDetail(int dietDayId, int cdgimnasio, bool perFoods)
        {
            List<eFeedingSessionDetail> feedingSDToReturn = new List<eFeedingSessionDetail>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_feedingSessionDetail> feedingSDToSearch = new List<gim_feedingSessionDetail>();
                feedingSDToSearch =
                    context.gim_feedingSessionDetail.Where(fsd => fsd.FK_dietDayId == dietDayId && fsd.cdgimnasio == cdgimnasio)
                    .OrderBy(fsd => fsd.Description).ToList();

                foreach (gim_feedingSessionDetail itemFeedinfSdet in feedingSDToSearch)
                {
                    eFeedingSessionDetail feedingSessionToReturn = new eFeedingSessionDetail();

                    feedingSessionToReturn.PK_feedingSessionDetailId = itemFeedinfSdet.PK_feedingSessionDetailId;
                    feedingSessionToReturn.FK_dietDayId = itemFeedinfSdet.FK_dietDayId;
                    feedingSessionToReturn.FK_feedingSessionId = itemFeedinfSdet.FK_feedingSessionsId;
                    feedingSessionToReturn.cdgimnasio = itemFeedinfSdet.cdgimnasio;

                    /// :: Se busca el nombre de la sesión ::
                    gim_feedingSessions feedingSessionFound = context.gim_feedingSessions.FirstOrDefault(fs => fs.PK_Numero == itemFeedinfSdet.FK_feedingSessionsId);
                    if (feedingSessionFound != null) feedingSessionToReturn.description = feedingSessionFound.Descripcion;


                    // Only one detail list is filled, chosen by the plan's flag. The other list is
                    // not assigned here, so callers should read the list that matches
                    // bit_perFoods.
                    if (perFoods)
                    {
                        feedingSessionToReturn.foodDetailDiets = getAllFoodDetailDiets(itemFeedinfSdet.PK_feedingSessionDetailId, cdgimnasio);
                    }
                    else
                    {
                        feedingSessionToReturn.menuDetailDiets = getAllMenuDetailDiets(itemFeedinfSdet.PK_feedingSessionDetailId, cdgimnasio);
                    }

                    feedingSDToReturn.Add(feedingSessionToReturn);
                }

                return feedingSDToReturn;
            }
        }

        /// <summary>
        /// Maps the food detail rows of one session detail, filtered by that key only. No food name
        /// is looked up, so callers get only FK_foodDetailId for each entry.
        /// </summary>
        private List<eFoodDetailDiet> getAllFoodDetailDiets(int feedingSessionDetailId, int cdgimnasio)
        {
            List<gim_foodDetailDiet> foodDetDietToSearch = new List<gim_foodDetailDiet>();
            List<eFoodDetailDiet> foodDetailFound = new List<eFoodDetailDiet>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                foodDetDietToSearch =
                    context.gim_foodDetailDiet.Where(fdd => fdd.FK_feedingSessionDetailId == feedingSessionDetailId).ToList();

                foreach (gim_foodDetailDiet item in foodDetDietToSearch)
                {
                    eFoodDetailDiet foodDetailToReturn = new eFoodDetailDiet();
                    foodDetailToReturn.PK_foodDetailDietId = item.PK_foodDetailDietId;
                    foodDetailToReturn.FK_feedingSessionDetailId = item.FK_feedingSessionDetailId;
                    foodDetailToReturn.FK_foodDetailId = item.FK_foodDetailId;
                    foodDetailToReturn.cdgimnasio = item.cdgimnasio;

                    foodDetailFound.Add(foodDetailToReturn);
                }

                return foodDetailFound;
            }
        }

        /// <summary>
        /// Maps the menu rows of one session detail and fills each description with the menu's name
        /// from gim_nutritionMenus, looked up by key. A missing menu leaves the description unset,
        /// and each entry costs one extra query.
        /// </summary>
        private List<eMenuDetailDiet> getAllMenuDetailDiets(int feedingSessionDetailId, int cdgimnasio)
        {
            List<eMenuDetailDiet> menuDetailDietToReturn = new List<eMenuDetailDiet>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_menuDetailDiet> menuDetailDietFound =
                    context.gim_menuDetailDiet.Where(mdd => mdd.FK_feedingSessionDetailId == feedingSessionDetailId).ToList();

                foreach (gim_menuDetailDiet itemMenuDetDiet in menuDetailDietFound)
                {
                    eMenuDetailDiet itemMenuDetDietToAdd = new eMenuDetailDiet();
                    itemMenuDetDietToAdd.PK_menuDetailDietId = itemMenuDetDiet.PK_menuDetailDietId;
                    itemMenuDetDietToAdd.FK_feedingSessionDetailId = itemMenuDetDiet.FK_feedingSessionDetailId;
                    itemMenuDetDietToAdd.FK_menuId = itemMenuDetDiet.FK_menuId;
                    itemMenuDetDietToAdd.cdgimnasio = itemMenuDetDiet.cdgimnasio;

                    gim_nutritionMenus menuFound = context.gim_nutritionMenus.FirstOrDefault(gn => gn.PK_menuId == itemMenuDetDiet.FK_menuId);
                    if (menuFound != null) itemMenuDetDietToAdd.description = menuFound.name;

                    menuDetailDietToReturn.Add(itemMenuDetDietToAdd);
                }

                return menuDetailDietToReturn;

            }
        }

        /// <summary>
        /// Lists the recommendations linked to a plan. The link rows are filtered by plan key only,
        /// while the catalog row that supplies the description must also match the gym. When no
        /// catalog row matches, the entry is still returned, only without a description.
        /// </summary>
        private List<eNutritionRecomendationDetail> getNutritionRecomendationsDetail(int feedingPlanId, int cdgimnasio)
        {
            List<eNutritionRecomendationDetail> nutritionRecomendationsToReturn = new List<eNutritionRecomendationDetail>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_nutritionRecomendationDetail> nutritionRecomendationsFound =
                    context.gim_nutritionRecomendationDetail.Where(nrd => nrd.FK_feedingPlanId == feedingPlanId).ToList();
                foreach (gim_nutritionRecomendationDetail itemNutriRecomend in nutritionRecomendationsFound)
                {
                    eNutritionRecomendationDetail itemRecomendToReturn = new eNutritionRecomendationDetail();
                    itemRecomendToReturn.PK_nutritionRecomendationDetailId = itemNutriRecomend.PK_nutritionRecomendationDetailId;
                    itemRecomendToReturn.FK_nutritionRecomendationId = itemNutriRecomend.FK_nutritionRecomendationId;
                    itemRecomendToReturn.cdgimnasio = itemNutriRecomend.cdgimnasio;

                    gim_nutritionRecomendations nutritionRecomendationFound = context.gim_nutritionRecomendations
                                .FirstOrDefault(nr => nr.PK_Numero == itemNutriRecomend.FK_nutritionRecomendationId && nr.cdgimnasio == cdgimnasio);

                    if (nutritionRecomendationFound != null)
                        itemRecomendToReturn.description = nutritionRecomendationFound.Descripcion;

                    nutritionRecomendationsToReturn.Add(itemRecomendToReturn);
                }

                return nutritionRecomendationsToReturn;
            }
        }

        /// <summary>
        /// Returns the objective texts for the plan and gym in database order, or an empty list
        /// when there are none.
        /// </summary>
        private List<string> getObjetivesFeedingPlan(int feedingPlanId, int cdgimnasio)
        {
            List<string> objetivesOfFeedingPlan = new List<string>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_objetivesFeedingPlanDetail> objetivesDetail =
                    context.gim_objetivesFeedingPlanDetail.Where(ofp => ofp.FK_feedingPlanId == feedingPlanId && ofp.cdgimnasio == cdgimnasio).ToList();

                foreach (gim_objetivesFeedingPlanDetail itemOfFeedingPlan in objetivesDetail)
                {
                    objetivesOfFeedingPlan.Add(itemOfFeedingPlan.Description);
                }

                return objetivesOfFeedingPlan;
            }
        }

        /// <summary>
        /// Mails the plan as a PDF to the client's stored email address. The client is looked up
        /// first, the optional guide HTML is prepended, the address is checked, and only then is
        /// the PDF rendered and the body built. Returns 'Success' or 'Error' from the mail call's
        /// result, while a client without an email raises an exception instead.
        /// </summary>
        public string SendPDFHistorical(string client_identifi, int cdgimnasio, string html, string userName, string gymName, string branchName, int nutritionGuideId)
        {

            ConvertHTMLToPDF objConvHtmlPdf = new ConvertHTMLToPDF();
            FormatoCorreoBll objBLLFormat = new FormatoCorreoBll();
            ClientesBll objClienteBll = new ClientesBll();
            ClientInfo clientInfo = objClienteBll.GetClientInfoByIdentify(client_identifi, cdgimnasio);

            // A guide id of 0 or less sends the HTML unchanged. With a positive id, the guide
            // section goes before the plan content, or nothing is added when the guide is not
            // found.
            if (nutritionGuideId > 0)
            {
                string HTMLNutritionGuide = GetNutritionGuideHTML(nutritionGuideId, cdgimnasio);
                html = HTMLNutritionGuide + html;
            }

            // The lookup result is used directly, so a client must exist for the given
            // identification and gym.
            String clientNames = clientInfo.Name;
            String clientEmail = clientInfo.Email;

            if (String.IsNullOrEmpty(clientEmail)) throw new Exception("No se encontro correo electrónico para este cliente");

            byte[] pdfToSend = objConvHtmlPdf.ConverToPDF(html);
            // The date parts are not zero-padded: month 3 and day 7 give a name ending in
            // '-3-7.pdf'.
            string filename = "Plan_De_Alimentación_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".pdf";
            // The body starts from the gym's stored template named 'Plan de alimentación'. When
            // that template is empty or whitespace, buildBodyFeedingPlan uses its own built-in
            // template.
            string bodyUnformated = objBLLFormat.GetCuerpoFormato("Plan de alimentación", cdgimnasio);
            string bodyFormated = buildBodyFeedingPlan(bodyUnformated, cdgimnasio, clientNames, userName, branchName, gymName);
            SendMail objSendMail = new SendMail();
            // The mail goes from the gym identified by cdgimnasio to the client's address, with
            // the PDF bytes attached under the file name built above.
            bool sendingResult = objSendMail.SendMailFromGym(cdgimnasio, clientEmail, "Plan de alimentación", bodyFormated, pdfToSend, filename);
            if (sendingResult)
                return "Success";
            else
                return "Error";
        }

        /// <summary>
        /// Builds an HTML fragment: a heading with the guide's name, a paragraph with its
        /// description, then a heading for each food type followed by one paragraph per food.
        /// Returns an empty string when no guide is found, so the caller's HTML stays as it was.
        /// </summary>
        private string GetNutritionGuideHTML(int nutritionGuideId, int cdgimnasio)
        {
            string HTMLNutritionGuide = string.Empty;
            NutritionGuideBLL nutritionGuideObjBll = new NutritionGuideBLL();
            eNutritionGuideSave nutritionGuide = nutritionGuideObjBll.getNutritionGuideById(nutritionGuideId, cdgimnasio);
            if (nutritionGuide != null)
            {
                HTMLNutritionGuide = "<h2>GUÍA DE NUTRICIÓN: " + nutritionGuide.name + "</h2>";
                HTMLNutritionGuide += "<p style='font-size: 20px'>" + nutritionGuide.description + "</p>";
                foreach (eFoodTypeDetail itemFood in nutritionGuide.foodTypeDetail)
                {
                    HTMLNutritionGuide += "<h3>" + itemFood.foodTypeName + "</h3>";
                    foreach (eFoodDetail itemFoodDetail in itemFood.foodDetail)
                    {
                        // Each food line has the form name - portions portion type - units
                        // measurement, for example 'Rice - 2 cup - 100 grams'.
                        HTMLNutritionGuide += "<p>" + itemFoodDetail.foodName + " - " + itemFoodDetail.portionNumber + " " + itemFoodDetail.portionTypeName + " - " + itemFoodDetail.unitNumber + " " + itemFoodDetail.foodMeasurementName + "</p>";
                    }
                    HTMLNutritionGuide += "<br>";
                }
                HTMLNutritionGuide += "<br><br>";
            }

            return HTMLNutritionGuide;
        }

        /// <summary>
        /// Fills four ##...## placeholders with trimmed values. Each placeholder is replaced in
        /// three spellings: as written, all lowercase and all uppercase, so other mixes of case
        /// stay in the text. For example, '##nombrecliente##' and '##NOMBRECLIENTE##' are replaced,
        /// but '##Nombrecliente##' is not. The gym id argument takes no part in the result.
        /// </summary>
        public string buildBodyFeedingPlan(string body, int cdgimansio,string clientName = "Usuario", string userName = "", string branchName = "", string gymName = "")
        {
            try
            {
                // A body that is empty or only whitespace is replaced by the built-in greeting
                // template, which is then filled in the same way.
                if (body.Trim() != string.Empty)
                {
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##NombreProfesional##", userName.Trim()).Replace("##NombreProfesional##".ToLower(), userName.Trim()).Replace("##NombreProfesional##".ToUpper(), userName.Trim());
                    body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    body = body.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                    return body;
                }
                else
                {
                    // The built-in template contains all four placeholders, so every argument
                    // appears in the default message.
                    body = "<div><h3>Saludos señor ##NombreCliente##,</h3><h4>El profesional ##NombreProfesional##, ha creado un plan de alimentación para usted</h4><h4>Muchas gracias</h4><h4> Atte: ##NombreGimnasio##, Sucursal: ##NombreSucursal##</h4></div>";
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##NombreProfesional##", userName.Trim()).Replace("##NombreProfesional##".ToLower(), userName.Trim()).Replace("##NombreProfesional##".ToUpper(), userName.Trim());
                    body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    body = body.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                    return body;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a null body or a null name passed on purpose, gives an
                // empty string. The default argument values apply only when an argument is left
                // out.
                return "";
            }
        }

        /// <summary>
        /// A lighter form of GetLastFeedingPlan: it makes the same latest-by-creationDate choice,
        /// but fills only header fields, recommendations and the guide name. Days, objectives,
        /// measurements and the guide description are left out, and everything is read through the
        /// single context from instanciaOBJCn.
        /// </summary>
        public eFeedingPlan GetLastFeedingPlanAPI(int cdgimnasio, string clientId)
        {
            gim_feedingPlan itemFeedingPlan = new gim_feedingPlan();
            eFeedingPlan feedingPlanReturn = new eFeedingPlan();


            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                itemFeedingPlan = context.gim_feedingPlan.Where(f => f.client_identifi == clientId && f.cdgimnasio == cdgimnasio).OrderByDescending(fp => fp.creationDate).FirstOrDefault();
                if (itemFeedingPlan != null)
                {
                    feedingPlanReturn.PK_feedingPlanId = itemFeedingPlan.PK_feedingPlanId;
                    feedingPlanReturn.FK_nutritionGuideId = itemFeedingPlan.FK_nutritionGuideId;
                    feedingPlanReturn.cdgimnasio = itemFeedingPlan.cdgimnasio;
                    feedingPlanReturn.description = itemFeedingPlan.Description;
                    feedingPlanReturn.client_identifi = itemFeedingPlan.client_identifi;
                    feedingPlanReturn.branch_id = itemFeedingPlan.branch_id;
                    feedingPlanReturn.speciallity_id = itemFeedingPlan.especiality_id;
                    feedingPlanReturn.speciallityName = itemFeedingPlan.especiality_name;
                    feedingPlanReturn.creationDate = itemFeedingPlan.creationDate;
                    feedingPlanReturn.historicalHTML = itemFeedingPlan.historicalHTML;
                    // :: CARGAR LAS REOMENDACIONES NUTRICIONALES ::
                    List<eNutritionRecomendationDetail> recomendations = new List<eNutritionRecomendationDetail>();
                    // This repeats the lookup done by getNutritionRecomendationsDetail, but inline
                    // on this context instead of opening a new one.
                    List<gim_nutritionRecomendationDetail> nutritionRecomendationsFound =
                        context.gim_nutritionRecomendationDetail.Where(nrd => nrd.FK_feedingPlanId == itemFeedingPlan.PK_feedingPlanId).ToList();
                    foreach (gim_nutritionRecomendationDetail itemNutriRecomend in nutritionRecomendationsFound)
                    {
                        eNutritionRecomendationDetail itemRecomendToReturn = new eNutritionRecomendationDetail();
                        itemRecomendToReturn.PK_nutritionRecomendationDetailId = itemNutriRecomend.PK_nutritionRecomendationDetailId;
                        itemRecomendToReturn.FK_nutritionRecomendationId = itemNutriRecomend.FK_nutritionRecomendationId;
                        itemRecomendToReturn.cdgimnasio = itemNutriRecomend.cdgimnasio;

                        gim_nutritionRecomendations nutritionRecomendationFound = context.gim_nutritionRecomendations
                                    .FirstOrDefault(nr => nr.PK_Numero == itemNutriRecomend.FK_nutritionRecomendationId && nr.cdgimnasio == cdgimnasio);

                        if (nutritionRecomendationFound != null)
                            itemRecomendToReturn.description = nutritionRecomendationFound.Descripcion;

                        recomendations.Add(itemRecomendToReturn);
                    }
                    feedingPlanReturn.nutritionRecomendations = recomendations;
                    if (itemFeedingPlan.creationDate.HasValue) feedingPlanReturn.creationDateString = itemFeedingPlan.creationDate.Value.ToString("dd MMMM yyyy");
                    gim_nutritionGuide feedingNutrition = context.gim_nutritionGuide.Where(ng => ng.PK_nutritionGuideId == itemFeedingPlan.FK_nutritionGuideId && ng.cdgimnasio == _cdgimnasio).FirstOrDefault();
                    feedingPlanReturn.nutritionGuideName = feedingNutrition != null ? feedingNutrition.Name : String.Empty;


                    return feedingPlanReturn;

                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
    }
}
