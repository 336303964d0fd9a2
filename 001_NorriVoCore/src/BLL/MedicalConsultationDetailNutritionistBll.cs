/*
 * Saves and reads the nutritionist's detail record for a medical consultation, along with the many
 * lists attached to that consultation. insertMedicalConsultationDetail is the main path. It finds
 * or creates the detail row through GetMedicalConsultationDetailNutritionist on its own data
 * context, copies every field from the incoming eMedicalModuleNutritionist, and submits. It may
 * then update the client's suitable flag through updateClient, and finally calls each list method
 * in a fixed order. Each list method deletes the rows held for the consultation ID and inserts one
 * row per item through its own Bll, outside the detail's data context. get and insert read and
 * write the detail entity on their own.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no fields. Each method opens its own data context or Bll objects, so an instance
    /// carries no state from one call to the next.
    /// </summary>
    public class MedicalConsultationDetailNutritionistBll
    {

        /// <summary>
        /// Returns the first detail row whose MedicalConsultationID equals id, or null when there
        /// is none, as FirstOrDefault gives. The id is a consultation ID, not the detail's own key.
        /// The context is built with no arguments, while the save path passes cdgimnasio.
        /// </summary>
        public MedicalConsultationDetailNutritionist get(int id)
        {
            // The context is disposed when the method returns, so the returned entity is no longer
            // tracked by it, and later edits to it are not written by this context.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.MedicalConsultationDetailNutritionist.FirstOrDefault(m => m.MedicalConsultationID == id);
            }
        }

        /// <summary>
        /// Upserts the detail for c.medicalConsultationID, then replaces every list belonging to
        /// that consultation. The detail row is submitted first, so if updateClient or any list
        /// method throws, the detail stays saved and the lists already handled stay replaced.
        /// cdgimnasio selects this data context and the exercise Blls. professionalName is written
        /// as the creator of each exercise row.
        /// </summary>
        public void insertMedicalConsultationDetail(eMedicalModuleNutritionist c, String professionalName, String clientID, int cdgimnasio)
        {
            // Lookup and save share this one context. The entity found by
            // GetMedicalConsultationDetailNutritionist is therefore tracked here, and plain
            // property assignments on it become an update when SubmitChanges runs.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // newDetail records whether the entity must be queued for insert. A found row
                // needs only SubmitChanges, because the context already tracks it.
                bool newDetail = false;
                MedicalConsultationDetailNutritionist detail = GetMedicalConsultationDetailNutritionist(c.medicalConsultationID, db);

                if (detail == null)
                {
                    newDetail = true;
                    detail = new MedicalConsultationDetailNutritionist();
                }

                // Zero in these lookup IDs means nothing was chosen, and it is stored as null so
                // the column holds no value rather than 0. Example: consultationPurposeID 0 gives
                // null, and 4 gives 4.
                int? consultationPurposeID = null;
                int? externalCauseID = null;
                int? referredToID = null;
                int? somatotypeID = null;
                int? typeconsultationID = null;

                if (c.consultationPurposeID != 0) consultationPurposeID = c.consultationPurposeID;
                if (c.externalCauseID != 0) externalCauseID = c.externalCauseID;
                if (c.somatotypeID != 0) somatotypeID = c.somatotypeID;
                if (c.consultationTypeID != 0) typeconsultationID = c.consultationTypeID;

                detail.AbdomenFold = c.abdomenFold == null ? null : (double?)Convert.ToDouble(c.abdomenFold);
                detail.AbdomenPerimeter = c.abdomenPerimeter == null ? null : (double?)Convert.ToDouble(c.abdomenPerimeter);
                // Fields without the null check are copied with no conversion, so null and any
                // other value pass straight onto the entity.
                detail.AbdominalStrength = c.abdominalStrength;
                detail.AbdominalStrengthObservation = c.abdominalStrengthObservation;
                detail.ActualHeight = c.actualHeight;
                detail.ActualWeight = c.actualWeight == null ? null : (double?)Convert.ToDouble(c.actualWeight);
                detail.AdiposityIndex = c.adiposityIndex == null ? null : (double?)Convert.ToDouble(c.adiposityIndex);
                detail.AxillaryFold = c.axillaryFold == null ? null : (double?)Convert.ToDouble(c.axillaryFold);
                detail.BasicSquat = c.basicSquat;
                detail.BasicSquatObservation = c.basicSquatObservation;
                detail.BicipitalFold = c.bicipitalFold == null ? null : (double?)Convert.ToDouble(c.bicipitalFold);
                detail.BodyDensityDurninAndWomersley = c.bodyDensityDurninAndWomersley == null ? null : (double?)Convert.ToDouble(c.bodyDensityDurninAndWomersley);
                detail.BodyDensityJacksonAndPollock = c.bodyDensityJacksonAndPollock == null ? null : (double?)Convert.ToDouble(c.bodyDensityJacksonAndPollock);
                detail.BreastFold = c.breastFold == null ? null : (double?)Convert.ToDouble(c.breastFold);
                detail.ClassificationAHA = c.classificationAHA;
                detail.ConsultationPurposeID = consultationPurposeID;
                detail.CoreRating = c.coreRating;
                detail.CoreRatingObservation = c.coreRatingObservation;
                detail.CurrentDisease = c.currentDisease;
                detail.DailyTimeTraining = c.dailyTimeTraining;
                detail.DeepSquat = c.deepSquat;
                detail.DeepSquatObservation = c.deepSquatObservation;
                detail.DiagnosticObservations = c.diagnosticObservations;
                detail.DiagnosticRecommendations = c.diagnosticRecommendations;
                detail.DiastolicBloodPressure = c.diastolicBloodPressure == null ? null : (double?)Convert.ToDouble(c.diastolicBloodPressure);
                detail.DoubleProduct = c.doubleProduct == null ? null : (double?)Convert.ToDouble(c.doubleProduct);
                detail.Drinker = c.drinker;
                detail.EvaluationBySystemsRecommendations = c.evaluationBySystemsRecommendations;
                detail.Evolution = c.evolution;
                detail.ExamResults = c.examResult;
                detail.ExternalCauseID = externalCauseID;
                detail.FatPercentageDurninAndWomersley = c.fatPercentageDurninAndWomersley == null ? null : (double?)Convert.ToDouble(c.fatPercentageDurninAndWomersley);
                detail.FatPercentageJacksonAndPollock = c.fatPercentageJacksonAndPollock == null ? null : (double?)Convert.ToDouble(c.fatPercentageJacksonAndPollock);
                detail.FatPercentageYuhasz = c.fatPercentageYuhasz == null ? null : (double?)Convert.ToDouble(c.fatPercentageYuhasz);
                detail.FattyWeightYuhasz = c.fattyWeightYuhasz == null ? null : (double?)Convert.ToDouble(c.fattyWeightYuhasz);
                detail.Faulkner = c.faulkner == null ? null : (double?)Convert.ToDouble(c.faulkner);
                detail.FavoriteFood = c.favoriteFood;
                detail.FrequencyDrinker = c.frequencyDrinker;
                detail.GoalFatPercentage = c.goalFatPercentage == null ? null : (double?)Convert.ToDouble(c.goalFatPercentage);
                detail.GoalWeeklyTrainingDays = c.goalWeeklyTrainingDays;
                detail.GoalWeeklyTrainingMinutes = c.goalWeeklyTrainingMinutes;
                detail.HeartRate = c.heartRate == null ? null : (double?)Convert.ToDouble(c.heartRate);
                detail.HipPerimeter = c.hipPerimeter == null ? null : (double?)Convert.ToDouble(c.hipPerimeter);
                detail.HipWaistRelationship = c.hipWaistRelationship == null ? null : (double?)Convert.ToDouble(c.hipWaistRelationship);
                detail.Hours = c.hours;
                detail.HourTraining = c.trainingHour;
                detail.IleocrestalFold = c.ileocrestalFold == null ? null : (double?)Convert.ToDouble(c.ileocrestalFold);
                detail.IMC = c.IMC == null ? null : (double?)Convert.ToDouble(c.IMC);
                detail.KBasalCalories = c.KBasalCalories == null ? null : (double?)Convert.ToDouble(c.KBasalCalories);
                detail.LateralSuprailiacFold = c.lateralSuprailiacFold == null ? null : (double?)Convert.ToDouble(c.lateralSuprailiacFold);
                detail.LegFold = c.legFold == null ? null : (double?)Convert.ToDouble(c.legFold);
                detail.LegPerimeter = c.legPerimeter == null ? null : (double?)Convert.ToDouble(c.legPerimeter);
                detail.MagroWeightYuhasz = c.magroWeightYuhasz == null ? null : (double?)Convert.ToDouble(c.magroWeightYuhasz);
                detail.MeanArterialPressure = c.meanArterialPressure == null ? null : (double?)Convert.ToDouble(c.meanArterialPressure);
                // MedicalConsultationID is set even on an existing row. There it already holds the
                // same value, because the row was found by it.
                detail.MedicalConsultationID = c.medicalConsultationID;
                detail.MiddleSuprailiacFold = c.middleSuprailiacFold == null ? null : (double?)Convert.ToDouble(c.middleSuprailiacFold);
                detail.MiddleThighPerimeter = c.middleThighPerimeter == null ? null : (double?)Convert.ToDouble(c.middleThighPerimeter);
                detail.MuscleMassPercentage = c.muscleMassPercentage == null ? null : (double?)Convert.ToDouble(c.muscleMassPercentage);
                detail.NextAppointmentDays = c.nextAppointmentDays;
                detail.NonPreferredFoods = c.nonPreferredFoods;
                detail.NumberSession = c.numberSession;
                detail.PatientType = c.patientType;
                detail.PerimeterRelaxedArm = c.perimeterRelaxedArm == null ? null : (double?)Convert.ToDouble(c.perimeterRelaxedArm);
                detail.PerimeterTenseArm = c.perimeterTenseArm == null ? null : (double?)Convert.ToDouble(c.perimeterTenseArm);
                detail.PerimeterUpperThigh = c.perimeterUpperThigh == null ? null : (double?)Convert.ToDouble(c.perimeterUpperThigh);
                detail.PositiveInjury = c.positiveInjury;
                detail.PositiveSession = c.positiveSession;
                detail.ProportionalWeight = c.proportionalWeight == null ? null : (double?)Convert.ToDouble(c.proportionalWeight);
                // The three recommendation fields and the three total-score fields read from
                // nested eRisk objects. A null eRisk gives null for its fields, and the same eRisk
                // objects are passed to their risk methods after the save.
                detail.RecommendationBackRisk = c.backRisk == null ? null : c.backRisk.recommendation;
                detail.RecommendationHipRiskHigherKinetics = c.hipRiskHigherKinetics == null ? null : c.hipRiskHigherKinetics.recommendation;
                detail.RecommendationLowerKineticHipRisk = c.lowerKineticHipRisk == null ? null : c.lowerKineticHipRisk.recommendation;
                detail.ReferredTo = referredToID;
                detail.Sleep = c.sleep;
                detail.Smoker = c.smoker;
                detail.SmokerFrequency = c.smokerFrequency;
                detail.SomatotypeID = somatotypeID;
                detail.SubscapularFold = c.subscapularFold == null ? null : (double?)Convert.ToDouble(c.subscapularFold);
                detail.Suitable = c.suitable;
                detail.SuprailiacFold = c.suprailiacFold == null ? null : (double?)Convert.ToDouble(c.suprailiacFold);
                detail.SupraspinalFold = c.supraspinalFold == null ? null : (double?)Convert.ToDouble(c.supraspinalFold);
                detail.SystolicBloodPressure = c.systolicBloodPressure == null ? null : (double?)Convert.ToDouble(c.systolicBloodPressure);
                detail.Temperature = c.temperature == null ? null : (double?)Convert.ToDouble(c.temperature);
                detail.TestAdams = c.testAdams;
                detail.TestAdamsObservation = c.testAdamsObservation;
                detail.ThighCrush = c.thighFold == null ? null : (double?)Convert.ToDouble(c.thighFold);
                detail.ToraxPerimeter = c.toraxPerimeter == null ? null : (double?)Convert.ToDouble(c.toraxPerimeter);
                // Two null checks apply: a missing backRisk and a backRisk with no totalScore both
                // give null. Example: backRisk.totalScore 18 gives 18.0. The two lines below use
                // the same shape for the hip risks.
                detail.TotalScoreBackRisk = c.backRisk == null ? null : (c.backRisk.totalScore == null ? null : (double?)Convert.ToDouble(c.backRisk.totalScore));
                detail.TotalScoreHipRiskHigherKinetics = c.hipRiskHigherKinetics == null ? null : (c.hipRiskHigherKinetics.totalScore == null ? null : (double?)Convert.ToDouble(c.hipRiskHigherKinetics.totalScore));
                detail.TotalScoreLowerKineticHipRisk = c.lowerKineticHipRisk == null ? null : (c.lowerKineticHipRisk.totalScore == null ? null : (double?)Convert.ToDouble(c.lowerKineticHipRisk.totalScore));                
                detail.TrainingDaysForWeek = c.trainingDaysForWeek;
                detail.TrainingRange = c.trainingRange;
                detail.TricipitalFold = c.tricipitalFold == null ? null : (double?)Convert.ToDouble(c.tricipitalFold);
                detail.TypeConsultationID = typeconsultationID;
                detail.Valoration = c.valoration;
                detail.VisceralFatPercentage = c.visceralFatPercentage == null ? null : (double?)Convert.ToDouble(c.visceralFatPercentage);
                detail.WaistPerimeter = c.waistPerimeter == null ? null : (double?)Convert.ToDouble(c.waistPerimeter);
                detail.WakeUp = c.wakeUp;
                detail.WeightGoal = c.weightGoal == null ? null : (double?)Convert.ToDouble(c.weightGoal);
                detail.Yuhasz = c.yuhasz == null ? null : (double?)Convert.ToDouble(c.yuhasz);
                detail.ConsultationPurposeObservation = c.consultationPurposeObservation;
                detail.TrainingFrequencyAssistance = c.trainingFrequencyAssistance;
                detail.TrainingFrequencyTime = c.trainingFrequencyTime;
                detail.AdditionalTrainingActivitiesCardio = c.additionalTrainingActivitiesCardio;
                detail.AdditionalTrainingActivitiesWeight = c.additionalTrainingActivitiesWeight;
                detail.AdditionalTrainingActivitiesGroupClasses = c.additionalTrainingActivitiesGroupClasses;
                detail.AdditionalTrainingActivitiesOther = c.additionalTrainingActivitiesOther;
                detail.Sedentary = c.sedentary;
                detail.BecauseSedentary = c.becauseSedentary;
                detail.BoneStructureID = c.boneStructureID;
                detail.BoneStructureObservation = c.boneStructureObservation;
                detail.FeelPain = c.feelPain;
                detail.FeelPainConstant = c.feelPainConstant;
                detail.PainLocation = c.painLocation;
                detail.ObservationOther = c.observationOther;
                // Only a new entity is queued with InsertOnSubmit. SubmitChanges runs in both
                // branches and writes either the insert or the tracked updates.
                if (newDetail)
                {
                    db.MedicalConsultationDetailNutritionist.InsertOnSubmit(detail);
                    db.SubmitChanges();
                }
                else
                {
                    db.SubmitChanges();
                }

                // The client is updated only when suitable is present and converts to true. A
                // false or null suitable leaves the client's flag as it is, so this path sets the
                // flag only to true.
                if (c.suitable != null && Convert.ToBoolean(c.suitable))
                {
                    // updateClient throws when no clinic history exists for the consultation. At
                    // that point the detail is already submitted and no list has been replaced.
                    updateClient(c.medicalConsultationID, Convert.ToBoolean(c.suitable));
                }

                // The list methods run in this order, each with its own Bll and its own
                // delete-then-insert, and none uses the context above. An exception from one stops
                // all the ones after it.
                insertDiagnostics(c.diagnostics, c.medicalConsultationID);
                insertObjetives(c.objetives, c.medicalConsultationID);
                insertPersonalHistory(c.personalHistory, c.medicalConsultationID);
                insertFamilyBackground(c.familyBackground, c.medicalConsultationID);
                insertSportsBackground(c.sportsBackground, c.medicalConsultationID);
                insertOccupationalHistory(c.occupationalHistory, c.medicalConsultationID);
                // Only the two exercise methods receive cdgimnasio and professionalName, and they
                // write both on each row they insert.
                insertRecommendedExercises(c.recommendedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertContraindicatedExercises(c.contraindicatedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertFiles(c.files, c.medicalConsultationID);
                // The three risk methods skip all work when their eRisk is null, so earlier risk
                // rows stay in place. The list methods instead delete their rows even when given
                // an empty list.
                insertBackRisk(c.backRisk, c.medicalConsultationID);
                insertLowerKineticHipRisk(c.lowerKineticHipRisk, c.medicalConsultationID);
                insertHipRiskHigherKinetics(c.hipRiskHigherKinetics, c.medicalConsultationID);
                insertFlexibility(c.flexibility, c.medicalConsultationID);
                insertAMA(c.AMA, c.medicalConsultationID);
                insertBodySegment(c.bodySegment, c.medicalConsultationID);
                insertEvaluationBySystem(c.evaluationBySystems, c.medicalConsultationID);
                insertMedicine(c.medicine, c.medicalConsultationID);
                insertNutritionalSupplement(c.nutritionalSupplement, c.medicalConsultationID);
                insertFeedingSchedule(c.feedingSchedule, c.medicalConsultationID);
                insertReferredTo(c.referredTo, c.medicalConsultationID);
            }
        }

        /// <summary>
        /// Finds the clinic history for the consultation to learn the client and the gym code, then
        /// sets the client's suitable flag to value through ClientesBll. The gym code comes from
        /// the clinic history, not from the cdgimnasio given to insertMedicalConsultationDetail.
        /// </summary>
        private void updateClient(int medicalConsultationID, bool value)
        {
            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll ClinicHistoryBll = new ClinicHistoryBll();
            clinicHistory = ClinicHistoryBll.getByConsultation(medicalConsultationID);
            // A missing history throws with the consultation ID in its message, and no client is
            // changed.
            if (clinicHistory == null)
            {
                throw new Exception("No se encontro la historia clinica de la consulta:" + medicalConsultationID);
            }

            ClientesBll ClientesBll = new ClientesBll(clinicHistory.cdgimnasio);
            ClientesBll.UpdateSuitableCliente(clinicHistory.clientID, clinicHistory.cdgimnasio,value);
        }

        /// <summary>
        /// Queues the given entity and submits it on a context built with no arguments. It does not
        /// look for an existing row for the same consultation, so unlike
        /// insertMedicalConsultationDetail it only adds and never updates.
        /// </summary>
        public void insert(MedicalConsultationDetailNutritionist c)
        {
            try
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    db.MedicalConsultationDetailNutritionist.InsertOnSubmit(c);
                    db.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                // The new Exception carries only ex.Message as text, not the original exception
                // object, so the inner stack trace does not reach the caller.
                throw new Exception("Ocurrió un error al guardar detalle " + ex.Message + " public bool insert(MedicalConsultationDetailDoctor c)");
            }
        }

        /// <summary>
        /// Replaces the consultation's diagnostics. delete clears what is stored for
        /// medicalConsultationID, then each eDiagnostic becomes one ConsultationDiagnostic insert.
        /// An empty list leaves the consultation with no diagnostics.
        /// </summary>
        public void insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)
        {
            try
            {
                ConsultationDiagnosticBll ConsultationDiagnosticBll = new ConsultationDiagnosticBll();
                // Deletion comes first so that saving the same consultation again does not add a
                // second copy of each diagnostic. Each insert is its own call, so a failure
                // partway through keeps the rows inserted before it.
                ConsultationDiagnosticBll.delete(medicalConsultationID);

                // A null list gets past the delete and then throws at foreach, and the catch
                // rewraps that. By then delete has run and no new rows are added.
                foreach (var d in diagnostics)
                {
                    ConsultationDiagnostic Diagnostic = new ConsultationDiagnostic();
                    Diagnostic.DiagnosticID = d.diagnosticID;
                    Diagnostic.DiagnosticTypeID = d.diagnosticTypeID;
                    Diagnostic.MedicalConsultationID = medicalConsultationID;
                    // Primal copies isPrimal per item. The loop does not filter repeats, so each
                    // list item becomes one insert call.
                    Diagnostic.Primal = d.isPrimal;

                    ConsultationDiagnosticBll.insert(Diagnostic);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los diagnosticos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Same replace pattern for objectives: each eGenericMaster gives its masterID as
        /// ObjetiveID and its observation text, tied to the consultation.
        /// </summary>
        public void insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)
        {
            try
            {
                ConsultationObjetiveBll ConsultationObjetiveBll = new ConsultationObjetiveBll();
                ConsultationObjetiveBll.delete(medicalConsultationID);

                foreach (var o in objetives)
                {
                    ConsultationObjetive Objetive = new ConsultationObjetive();
                    Objetive.ObjetiveID = o.masterID;
                    Objetive.MedicalConsultationID = medicalConsultationID;
                    Objetive.Observation = o.observation;

                    ConsultationObjetiveBll.insert(Objetive);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces personal history entries the same way. masterID picks the history item, and
        /// observation keeps the free text for it.
        /// </summary>
        public void insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationPersonalHistoryBll ConsultationPersonalHistoryBll = new ConsultationPersonalHistoryBll();
                ConsultationPersonalHistoryBll.delete(medicalConsultationID);

                foreach (var o in personalHistories)
                {
                    ConsultationPersonalHistory PersonalHistory = new ConsultationPersonalHistory();
                    PersonalHistory.PersonalHistoryID = o.masterID;
                    PersonalHistory.MedicalConsultationID = medicalConsultationID;
                    PersonalHistory.Observation = o.observation;

                    ConsultationPersonalHistoryBll.insert(PersonalHistory);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes personales " + ex.Message + " insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces family background entries. The delete runs before the loop, so an empty list
        /// clears them and a null list clears them and then throws.
        /// </summary>
        public void insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationFamilyBackgroundBll ConsultationFamilyBackgroundBll = new ConsultationFamilyBackgroundBll();
                ConsultationFamilyBackgroundBll.delete(medicalConsultationID);

                foreach (var o in familyBackgrounds)
                {
                    ConsultationFamilyBackground FamilyBackground = new ConsultationFamilyBackground();
                    FamilyBackground.FamilyBackgroundID = o.masterID;
                    FamilyBackground.MedicalConsultationID = medicalConsultationID;
                    FamilyBackground.Observation = o.observation;

                    ConsultationFamilyBackgroundBll.insert(FamilyBackground);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes familiares " + ex.Message + " public bool insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces sports background entries. Each masterID and observation pair becomes one row
        /// for the consultation.
        /// </summary>
        public void insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationSportsBackgroundBll ConsultationSportsBackgroundBll = new ConsultationSportsBackgroundBll();
                ConsultationSportsBackgroundBll.delete(medicalConsultationID);

                foreach (var o in sportsBackgrounds)
                {
                    ConsultationSportsBackground SportsBackground = new ConsultationSportsBackground();
                    SportsBackground.SportsBackgroundID = o.masterID;
                    SportsBackground.MedicalConsultationID = medicalConsultationID;
                    SportsBackground.Observation = o.observation;

                    ConsultationSportsBackgroundBll.insert(SportsBackground);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes " + ex.Message + " public bool insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces occupational history entries. Like the other eGenericMaster lists, it reads
        /// only masterID and observation from each item.
        /// </summary>
        public void insertOccupationalHistory(List<eGenericMaster> occupationalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationOccupationalHistoryBll ConsultationOccupationalHistoryBll = new ConsultationOccupationalHistoryBll();
                ConsultationOccupationalHistoryBll.delete(medicalConsultationID);

                foreach (var o in occupationalHistories)
                {
                    ConsultationOccupationalHistory OccupationalHistory = new ConsultationOccupationalHistory();
                    OccupationalHistory.OccupationalHistoryID = o.masterID;
                    OccupationalHistory.MedicalConsultationID = medicalConsultationID;
                    OccupationalHistory.Observation = o.observation;

                    ConsultationOccupationalHistoryBll.insert(OccupationalHistory);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the recommended exercises through a Bll built for cdgimnasio. Each row records
        /// the consultation, the exercise masterID, the note, company cdgimnasio, creator
        /// professionalName and the local time. DateTime.Now is read again for each row, so rows
        /// from one save can carry slightly different times.
        /// </summary>
        public void insertRecommendedExercises(List<eGenericMaster> recommendedExercises, String clientID, int medicalConsultationID, int cdgimnasio, String professionalName)
        {
            try
            {
                EjerciciosRecomendadosBll ejerciciosRecomendadosBll = new EjerciciosRecomendadosBll(cdgimnasio);
                // delete takes only the consultation ID, so every recommended exercise of this
                // consultation is removed before the new list is written.
                ejerciciosRecomendadosBll.delete(medicalConsultationID);

                foreach (var e in recommendedExercises)
                {
                    tblEjerciciosRecomendados RecommendedExercise = new tblEjerciciosRecomendados();
                    RecommendedExercise.intFkConsulta = medicalConsultationID;
                    RecommendedExercise.intFkEjercicio = e.masterID;
                    RecommendedExercise.strNota = e.observation;
                    RecommendedExercise.intEmpresa = cdgimnasio;
                    RecommendedExercise.strUsuarioCreacion = professionalName;
                    RecommendedExercise.datFechaCreacion = DateTime.Now;

                    ejerciciosRecomendadosBll.insert(RecommendedExercise);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Handles contraindicated exercises the same way as insertRecommendedExercises: same
        /// fields, a Bll built for cdgimnasio, and the same delete-first order. The rows are
        /// tblEjerciciosContraindicados, even though the local variable keeps the
        /// RecommendedExercise name.
        /// </summary>
        public void insertContraindicatedExercises(List<eGenericMaster> contraindicatedExercises, String clientID, int medicalConsultationID, int cdgimnasio, String professionalName)
        {
            try
            {
                EjerciciosContraindicadosBll ejerciciosContraindicadosBll = new EjerciciosContraindicadosBll(cdgimnasio);
                ejerciciosContraindicadosBll.delete(medicalConsultationID);

                foreach (var c in contraindicatedExercises)
                {
                    tblEjerciciosContraindicados RecommendedExercise = new tblEjerciciosContraindicados();
                    RecommendedExercise.intFkConsulta = medicalConsultationID;
                    RecommendedExercise.intFkEjercicio = c.masterID;
                    RecommendedExercise.strNota = c.observation;
                    RecommendedExercise.intEmpresa = cdgimnasio;
                    RecommendedExercise.strUsuarioCreacion = professionalName;
                    RecommendedExercise.datFechaCreacion = DateTime.Now;

                    ejerciciosContraindicadosBll.insert(RecommendedExercise);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the consultation's files. Each item carries the file name in valueAux, its type
        /// in key and its content as Base64 text in valueAux1.
        /// </summary>
        public void insertFiles(List<eGenericEntity> files, int medicalConsultationID)
        {
            try
            {
                ConsultationFileBll ConsultationFileBll = new ConsultationFileBll();
                ConsultationFileBll.delete(medicalConsultationID);

                foreach (var o in files)
                {
                    // Decodes the Base64 text into bytes and stores them back on the incoming
                    // item, so the caller's list changes too. Text that is not valid Base64 throws
                    // FormatException, and a null valueAux1 throws ArgumentNullException. In both
                    // cases the catch rewraps the error after delete has already run.
                    o.valueAux2 = Convert.FromBase64String(o.valueAux1);

                    ConsultationFile File = new ConsultationFile();
                    File.MedicalConsultationID = medicalConsultationID;
                    File.Name = o.valueAux;
                    // The cast gives the System.Data.Linq.Binary value that the File property
                    // takes.
                    File.File = (System.Data.Linq.Binary)o.valueAux2;
                    File.Type = o.key;

                    ConsultationFileBll.insert(File);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the back-risk answers only when backRisks is not null. A null argument skips
        /// the delete too, so rows saved earlier remain. Each entry in risks becomes one row
        /// holding its id and parsed value.
        /// </summary>
        public void insertBackRisk(eRisk backRisks, int medicalConsultationID)
        {
            try
            {
                if (backRisks != null)
                {
                    ConsultationBackRiskBll ConsultationBackRiskBll = new ConsultationBackRiskBll();
                    ConsultationBackRiskBll.delete(medicalConsultationID);

                    foreach (var o in backRisks.risks)
                    {
                        // An empty string means no answer and is stored as null, and other text
                        // goes through Convert.ToInt32. Examples: "3" gives 3, "" gives null, and
                        // a null value gives 0 because Convert.ToInt32 returns 0 for null. "2.5"
                        // or any other non-integer text throws FormatException.
                        int? value = o.value == "" ? null : (int?)Convert.ToInt32(o.value);
                        ConsultationBackRisk BackRisk = new ConsultationBackRisk();
                        BackRisk.BackRiskID = o.id;
                        BackRisk.Value = value;
                        BackRisk.MedicalConsultationID = medicalConsultationID;

                        ConsultationBackRiskBll.insert(BackRisk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Same handling as insertBackRisk for the lower-kinetic hip risk answers. That includes
        /// the empty-string-to-null rule and skipping everything when the argument is null.
        /// </summary>
        public void insertLowerKineticHipRisk(eRisk lowerKineticHipRisks, int medicalConsultationID)
        {
            try
            {
                if (lowerKineticHipRisks != null)
                {
                    ConsultationLowerKineticHipRiskBll ConsultationLowerKineticHipRiskBll = new ConsultationLowerKineticHipRiskBll();
                    ConsultationLowerKineticHipRiskBll.delete(medicalConsultationID);

                    foreach (var o in lowerKineticHipRisks.risks)
                    {
                        int? value = o.value == "" ? null : (int?)Convert.ToInt32(o.value);
                        ConsultationLowerKineticHipRisk LowerKineticHipRisk = new ConsultationLowerKineticHipRisk();
                        LowerKineticHipRisk.LowerKineticHipRiskID = o.id;
                        LowerKineticHipRisk.Value = value;
                        LowerKineticHipRisk.MedicalConsultationID = medicalConsultationID;

                        ConsultationLowerKineticHipRiskBll.insert(LowerKineticHipRisk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Third risk set with the same rules. The eRisk passed in is the object whose
        /// recommendation and totalScore were copied onto the detail row before the save.
        /// </summary>
        public void insertHipRiskHigherKinetics(eRisk hipRiskHigherKinetics, int medicalConsultationID)
        {
            try
            {
                if (hipRiskHigherKinetics != null)
                {
                    ConsultationHipRiskHigherKineticsBll ConsultationHipRiskHigherKineticsBll = new ConsultationHipRiskHigherKineticsBll();
                    ConsultationHipRiskHigherKineticsBll.delete(medicalConsultationID);

                    foreach (var o in hipRiskHigherKinetics.risks)
                    {
                        int? value = o.value == "" ? null : (int?)Convert.ToInt32(o.value);
                        ConsultationHipRiskHigherKinetics HipRiskHigherKinetics = new ConsultationHipRiskHigherKinetics();
                        HipRiskHigherKinetics.MedicalConsultationID = medicalConsultationID;
                        HipRiskHigherKinetics.HipRiskHigherKineticsID = o.id;
                        HipRiskHigherKinetics.Value = value;

                        ConsultationHipRiskHigherKineticsBll.insert(HipRiskHigherKinetics);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces flexibility rows. Each item's id becomes the muscle group, and valueAux holds
        /// the retraction ID as text.
        /// </summary>
        public void insertFlexibility(List<eGenericEntity> flexibilities, int medicalConsultationID)
        {
            try
            {
                ConsultationFlexibilityBll ConsultationFlexibilityBll = new ConsultationFlexibilityBll();
                ConsultationFlexibilityBll.delete(medicalConsultationID);

                foreach (var o in flexibilities)
                {
                    ConsultationFlexibility Flexibility = new ConsultationFlexibility();
                    Flexibility.MedicalConsultationID = medicalConsultationID;
                    Flexibility.MuscleGroupID = o.id;
                    // Convert.ToInt32 turns "2" into 2 and a null into 0. Text that is not an
                    // integer throws, and the catch rewraps it.
                    Flexibility.RetractionID = Convert.ToInt32(o.valueAux);

                    ConsultationFlexibilityBll.insert(Flexibility);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the joint-limitation rows. id is the joint, value is the limitation flag and
        /// valueAux is the observation.
        /// </summary>
        public void insertAMA(List<eGenericEntity> joints, int medicalConsultationID)
        {
            try
            {
                ConsultationAMABll ConsultationAMABll = new ConsultationAMABll();
                ConsultationAMABll.delete(medicalConsultationID);

                foreach (var o in joints)
                {
                    ConsultationAMA AMA = new ConsultationAMA();
                    AMA.JointID = o.id;
                    // Convert.ToBoolean maps a null value to false. As text it accepts only true
                    // or false, in any letter case, so "1" or "yes" throws and the catch rewraps
                    // it.
                    AMA.Limitation = Convert.ToBoolean(o.value);
                    AMA.MedicalConsultationID = medicalConsultationID;
                    AMA.Observation = o.valueAux;

                    ConsultationAMABll.insert(AMA);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces body-segment rows, with the three views read from the item's generic slots. key
        /// is the previous view, value the rear view and valueAux the side view, so the sender must
        /// fill them in that order.
        /// </summary>
        public void insertBodySegment(List<eGenericEntity> bodySegments, int medicalConsultationID)
        {
            try
            {
                ConsultationBodySegmentBll ConsultationBodySegmentBll = new ConsultationBodySegmentBll();
                ConsultationBodySegmentBll.delete(medicalConsultationID);

                foreach (var o in bodySegments)
                {
                    ConsultationBodySegment BodySegment = new ConsultationBodySegment();
                    BodySegment.BodySegmentID = o.id;
                    BodySegment.MedicalConsultationID = medicalConsultationID;
                    BodySegment.PreviousView = o.key;
                    BodySegment.RearView = o.value;
                    BodySegment.SideView = o.valueAux;

                    ConsultationBodySegmentBll.insert(BodySegment);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces medicine rows. o.id is the medicine, key the consumption time, value the dose
        /// and valueAux the purpose.
        /// </summary>
        public void insertMedicine(List<eGenericEntity> medicines, int medicalConsultationID)
        {
            try
            {
                ConsultationMedicineBll ConsultationMedicineBll = new ConsultationMedicineBll();
                ConsultationMedicineBll.delete(medicalConsultationID);

                foreach (var o in medicines)
                {
                    ConsultationMedicine Medicine = new ConsultationMedicine();
                    Medicine.MedicineID = o.id;
                    Medicine.MedicalConsultationID = medicalConsultationID;
                    Medicine.ConsumptionTime = o.key;
                    Medicine.Dose = o.value;
                    Medicine.Purpose = o.valueAux;

                    ConsultationMedicineBll.insert(Medicine);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Same shape as insertMedicine but without a purpose, so valueAux is not read for
        /// supplements.
        /// </summary>
        public void insertNutritionalSupplement(List<eGenericEntity> nutritionalSupplements, int medicalConsultationID)
        {
            try
            {
                ConsultationNutritionalSupplementBll ConsultationNutritionalSupplementBll = new ConsultationNutritionalSupplementBll();
                ConsultationNutritionalSupplementBll.delete(medicalConsultationID);

                foreach (var o in nutritionalSupplements)
                {
                    ConsultationNutritionalSupplement NutritionalSupplement = new ConsultationNutritionalSupplement();
                    NutritionalSupplement.NutritionalSupplementID = o.id;
                    NutritionalSupplement.MedicalConsultationID = medicalConsultationID;
                    NutritionalSupplement.ConsumptionTime = o.key;
                    NutritionalSupplement.Dose = o.value;

                    ConsultationNutritionalSupplementBll.insert(NutritionalSupplement);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces feeding-schedule rows. id becomes FeedingScheduleID and key holds the foods
        /// text, while value and valueAux are not read.
        /// </summary>
        public void insertFeedingSchedule(List<eGenericEntity> feedingSchedules, int medicalConsultationID)
        {
            try
            {
                ConsultationFeedingScheduleBll ConsultationFeedingScheduleBll = new ConsultationFeedingScheduleBll();
                ConsultationFeedingScheduleBll.delete(medicalConsultationID);

                foreach (var f in feedingSchedules)
                {
                    ConsultationFeedingSchedule FeedingSchedule = new ConsultationFeedingSchedule();
                    FeedingSchedule.FeedingScheduleID = f.id;
                    FeedingSchedule.MedicalConsultationID = medicalConsultationID;
                    FeedingSchedule.Foods = f.key;

                    ConsultationFeedingScheduleBll.insert(FeedingSchedule);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the system-by-system evaluation. value must convert to a boolean state.
        /// valueAux1 is turned to text with ToString, and a null there is stored as null.
        /// </summary>
        public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)
        {
            try
            {
                ConsultationEvaluationBySystemBll ConsultationEvaluationBySystemBll = new ConsultationEvaluationBySystemBll();
                // As in the other list methods, the stored evaluations are deleted before any row
                // is built. If Convert.ToBoolean fails on one item, the consultation is left
                // holding only the items inserted before it.
                ConsultationEvaluationBySystemBll.delete(medicalConsultationID);

                foreach (var e in evaluationBySystems)
                {
                    ConsultationEvaluationBySystem EvaluationBySystem = new ConsultationEvaluationBySystem();
                    EvaluationBySystem.EvaluationBySystemID = e.id;
                    EvaluationBySystem.MedicalConsultationID = medicalConsultationID;
                    EvaluationBySystem.State = Convert.ToBoolean(e.value);
                    EvaluationBySystem.Commentary = e.valueAux1 != null ? e.valueAux1.ToString() : null;

                    ConsultationEvaluationBySystemBll.insert(EvaluationBySystem);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar la evaluacion por sistemas " + ex.Message + " public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Replaces the specialities the patient is referred to. Only each item's id is stored, as
        /// ReferredToID, one row per item.
        /// </summary>
        public void insertReferredTo(List<eGenericEntity> specialities, int medicalConsultationID)
        {
            try
            {
                ConsultationReferredBLL ConsultationReferredBLL = new ConsultationReferredBLL();
                ConsultationReferredBLL.delete(medicalConsultationID);

                foreach (var o in specialities)
                {
                    ConsultationReferred Referred = new ConsultationReferred();
                    Referred.ReferredToID = o.id;
                    Referred.MedicalConsultationID = medicalConsultationID;

                    ConsultationReferredBLL.insert(Referred);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Looks up the detail by consultation ID on the caller's context and returns null when
        /// there is none. Because the caller's context tracks the returned entity, edits to it are
        /// written by that caller's next SubmitChanges. insertMedicalConsultationDetail relies on
        /// this to update in place.
        /// </summary>
        public MedicalConsultationDetailNutritionist GetMedicalConsultationDetailNutritionist(int MedicalConsultationID, AbstractEntityDataContext db)
        {
            return db.MedicalConsultationDetailNutritionist.FirstOrDefault(x => x.MedicalConsultationID == MedicalConsultationID);
        }
    }
}
