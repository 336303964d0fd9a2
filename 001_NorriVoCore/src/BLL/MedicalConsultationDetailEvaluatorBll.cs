/*
 * Stores and reads the evaluator detail of a medical consultation, one
 * MedicalConsultationDetailEvaluator row per consultation ID. insertMedicalConsultationDetail
 * copies an eMedicalModuleEvaluator onto that row, inserting it when none exists and otherwise
 * saving the tracked one, then may push the suitable flag to the client found through the clinic
 * history. It then hands each child list to a helper that deletes the consultation's rows of one
 * kind and inserts the incoming items through its own Bll object. Helpers wrap any failure in a
 * new Exception. The detail row is submitted first, so a later failure leaves it saved.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;



namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls; every method opens its own data
    /// context or creates its own Bll objects.
    /// </summary>
    public class MedicalConsultationDetailEvaluatorBll
    {        
        /// <summary>
        /// Looks up by consultation ID, not by a row key. It returns the first detail row whose
        /// MedicalConsultationID equals id, or null when none matches. It opens the context with
        /// the parameterless constructor, unlike the save path, which passes the gym code.
        /// </summary>
        public MedicalConsultationDetailEvaluator get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.MedicalConsultationDetailEvaluator.Where(m => m.MedicalConsultationID == id).FirstOrDefault();
            }
        }
       
        /// <summary>
        /// Upserts the detail row for medicalConsultation.medicalConsultationID and then replaces
        /// every child list of that consultation. cdgimnasio selects the data context and, with
        /// professionalName, is stamped onto the recommended and contraindicated exercise rows.
        /// Exceptions from updateClient or from a helper reach the caller after the detail row has
        /// already been submitted.
        /// </summary>
        public void insertMedicalConsultationDetail(eMedicalModuleEvaluator medicalConsultation,
            string professionalName, string clientID, int cdgimnasio)
        {
            // The entity fetched on the next lines belongs to this context, and that is what lets
            // the update branch save with SubmitChanges alone.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                bool create = false;
                // This db is passed in on purpose: an entity read through another context would
                // not be tracked here, and changes made to it would not be written by this
                // context's SubmitChanges.
                MedicalConsultationDetailEvaluator medicalCon = GetMedicalConsultationDetailEvaluator(medicalConsultation.medicalConsultationID, db);
                // No existing row means a fresh entity, and create records that it still has to be
                // queued with InsertOnSubmit.
                if (medicalCon == null)
                {
                    create = true;
                    medicalCon = new MedicalConsultationDetailEvaluator();

                }

                // These four IDs use 0 to mean no selection. A 0 becomes null in the row, and any
                // other value is kept. Example: consultationPurposeID 0 gives
                // ConsultationPurposeID null, and 5 gives 5.
                int? consultationPurposeID = null;
                int? externalCauseID = null;
                int? somatotypeID = null;
                int? typeConsultationID = null;
                int? referredTo = null;

                if (medicalConsultation.consultationPurposeID != 0)
                    consultationPurposeID = medicalConsultation.consultationPurposeID;

                if (medicalConsultation.externalCauseID != 0)
                    externalCauseID = medicalConsultation.externalCauseID;

                if (medicalConsultation.somatotypeID != 0)
                    somatotypeID = medicalConsultation.somatotypeID;

                if (medicalConsultation.consultationTypeID != 0)
                    typeConsultationID = medicalConsultation.consultationTypeID;

                medicalCon.AbdomenFold = medicalConsultation.abdomenFold != null ? Convert.ToDouble(medicalConsultation.abdomenFold) : (double?)null;
                medicalCon.AbdomenPerimeter = medicalConsultation.abdomenPerimeter != null ? Convert.ToDouble(medicalConsultation.abdomenPerimeter) : (double?)null;
                // Scores, observations and text fields like this one are copied as given, with no
                // null or zero handling.
                medicalCon.AbdominalStrength = medicalConsultation.abdominalStrength;
                medicalCon.AbdominalStrengthObservation = medicalConsultation.abdominalStrengthObservation;
                medicalCon.ActualHeight = medicalConsultation.actualHeight;
                medicalCon.ActualWeight = medicalConsultation.actualWeight != null ? Convert.ToDouble(medicalConsultation.actualWeight) : (double?)null;
                medicalCon.AdiposityIndex = medicalConsultation.adiposityIndex != null ? Convert.ToDouble(medicalConsultation.adiposityIndex) : (double?)null;
                medicalCon.AxillaryFold = medicalConsultation.axillaryFold != null ? Convert.ToDouble(medicalConsultation.axillaryFold) : (double?)null;
                medicalCon.BasicSquat = medicalConsultation.basicSquat;
                medicalCon.BasicSquatObservation = medicalConsultation.basicSquatObservation;
                medicalCon.BicipitalFold = medicalConsultation.bicipitalFold != null ? Convert.ToDouble(medicalConsultation.bicipitalFold) : (double?)null;
                medicalCon.BodyDensityDurninAndWomersley = medicalConsultation.bodyDensityDurninAndWomersley != null ? Convert.ToDouble(medicalConsultation.bodyDensityDurninAndWomersley) : (double?)null;
                medicalCon.BodyDensityJacksonAndPollock = medicalConsultation.bodyDensityJacksonAndPollock != null ? Convert.ToDouble(medicalConsultation.bodyDensityJacksonAndPollock) : (double?)null;
                medicalCon.BreastFold = medicalConsultation.breastFold != null ? Convert.ToDouble(medicalConsultation.breastFold) : (double?)null;
                medicalCon.ClassificationAHA = medicalConsultation.classificationAHA;
                medicalCon.ConsultationPurposeID = consultationPurposeID;
                medicalCon.CoreRating = medicalConsultation.coreRating;
                medicalCon.CoreRatingObservation = medicalConsultation.coreRatingObservation;
                medicalCon.CurrentDisease = medicalConsultation.currentDisease;
                medicalCon.DailyTimeTraining = medicalConsultation.dailyTimeTraining;
                medicalCon.DeepSquat = medicalConsultation.deepSquat;
                medicalCon.DeepSquatObservation = medicalConsultation.deepSquatObservation;
                medicalCon.DiagnosticObservations = medicalConsultation.diagnosticObservations;
                medicalCon.DiagnosticRecommendations = medicalConsultation.diagnosticRecommendations;
                medicalCon.DiastolicBloodPressure = medicalConsultation.diastolicBloodPressure != null ? Convert.ToDouble(medicalConsultation.diastolicBloodPressure) : (double?)null;
                medicalCon.DoubleProduct = medicalConsultation.doubleProduct != null ? Convert.ToDouble(medicalConsultation.doubleProduct) : (double?)null;
                medicalCon.Drinker = medicalConsultation.drinker;
                medicalCon.EvaluationBySystemsRecommendations = medicalConsultation.evaluationBySystemsRecommendations;
                medicalCon.Evolution = medicalConsultation.evolution;
                medicalCon.ExamResults = medicalConsultation.examResult;
                medicalCon.ExternalCauseID = externalCauseID;
                medicalCon.FatPercentageDurninAndWomersley = medicalConsultation.fatPercentageDurninAndWomersley != null ? Convert.ToDouble(medicalConsultation.fatPercentageDurninAndWomersley) : (double?)null;
                medicalCon.FatPercentageJacksonAndPollock = medicalConsultation.fatPercentageJacksonAndPollock != null ? Convert.ToDouble(medicalConsultation.fatPercentageJacksonAndPollock) : (double?)null;
                medicalCon.FatPercentageYuhasz = medicalConsultation.fatPercentageYuhasz != null ? Convert.ToDouble(medicalConsultation.fatPercentageYuhasz) : (double?)null;
                medicalCon.FattyWeightYuhasz = medicalConsultation.fattyWeightYuhasz != null ? Convert.ToDouble(medicalConsultation.fattyWeightYuhasz) : (double?)null;
                medicalCon.Faulkner = medicalConsultation.faulkner != null ? Convert.ToDouble(medicalConsultation.faulkner) : (double?)null;
                medicalCon.FavoriteFood = medicalConsultation.favoriteFood;
                medicalCon.FrequencyDrinker = medicalConsultation.frequencyDrinker;
                medicalCon.GoalFatPercentage = medicalConsultation.goalFatPercentage != null ? Convert.ToDouble(medicalConsultation.goalFatPercentage) : (double?)null;
                medicalCon.GoalWeeklyTrainingDays = medicalConsultation.goalWeeklyTrainingDays;
                medicalCon.GoalWeeklyTrainingMinutes = medicalConsultation.goalWeeklyTrainingMinutes;
                medicalCon.HeartRate = medicalConsultation.heartRate != null ? Convert.ToDouble(medicalConsultation.heartRate) : (double?)null;
                medicalCon.HipPerimeter = medicalConsultation.hipPerimeter != null ? Convert.ToDouble(medicalConsultation.hipPerimeter) : (double?)null;
                medicalCon.HipWaistRelationship = medicalConsultation.hipWaistRelationship != null ? Convert.ToDouble(medicalConsultation.hipWaistRelationship) : (double?)null;
                medicalCon.Hours = medicalConsultation.hours;
                // HourTraining takes trainingHour; the input and the row name this value
                // differently.
                medicalCon.HourTraining = medicalConsultation.trainingHour;
                medicalCon.IleocrestalFold = medicalConsultation.ileocrestalFold != null ? Convert.ToDouble(medicalConsultation.ileocrestalFold) : (double?)null;
                medicalCon.IMC = medicalConsultation.IMC != null ? Convert.ToDouble(medicalConsultation.IMC) : (double?)null;
                medicalCon.KBasalCalories = medicalConsultation.KBasalCalories != null ? Convert.ToDouble(medicalConsultation.KBasalCalories) : (double?)null;
                medicalCon.LateralSuprailiacFold = medicalConsultation.lateralSuprailiacFold != null ? Convert.ToDouble(medicalConsultation.lateralSuprailiacFold) : (double?)null;
                medicalCon.LegFold = medicalConsultation.legFold != null ? Convert.ToDouble(medicalConsultation.legFold) : (double?)null;
                medicalCon.LegPerimeter = medicalConsultation.legPerimeter != null ? Convert.ToDouble(medicalConsultation.legPerimeter) : (double?)null;
                medicalCon.MagroWeightYuhasz = medicalConsultation.magroWeightYuhasz != null ? Convert.ToDouble(medicalConsultation.magroWeightYuhasz) : (double?)null;
                medicalCon.MeanArterialPressure = medicalConsultation.meanArterialPressure != null ? Convert.ToDouble(medicalConsultation.meanArterialPressure) : (double?)null;
                // For a new row this sets the link to the consultation. For an existing row it
                // rewrites the same value the row was found by.
                medicalCon.MedicalConsultationID = medicalConsultation.medicalConsultationID;
                medicalCon.MiddleSuprailiacFold = medicalConsultation.middleSuprailiacFold != null ? Convert.ToDouble(medicalConsultation.middleSuprailiacFold) : (double?)null;
                medicalCon.MiddleThighPerimeter = medicalConsultation.middleThighPerimeter != null ? Convert.ToDouble(medicalConsultation.middleThighPerimeter) : (double?)null;
                medicalCon.MuscleMassPercentage = medicalConsultation.muscleMassPercentage != null ? Convert.ToDouble(medicalConsultation.muscleMassPercentage) : (double?)null;
                medicalCon.NextAppointmentDays = medicalConsultation.nextAppointmentDays;
                medicalCon.NonPreferredFoods = medicalConsultation.nonPreferredFoods;
                medicalCon.NumberSession = medicalConsultation.numberSession;
                medicalCon.PatientType = medicalConsultation.patientType;
                medicalCon.PerimeterRelaxedArm = medicalConsultation.perimeterRelaxedArm != null ? Convert.ToDouble(medicalConsultation.perimeterRelaxedArm) : (double?)null;
                medicalCon.PerimeterTenseArm = medicalConsultation.perimeterTenseArm != null ? Convert.ToDouble(medicalConsultation.perimeterTenseArm) : (double?)null;
                medicalCon.PerimeterUpperThigh = medicalConsultation.perimeterUpperThigh != null ? Convert.ToDouble(medicalConsultation.perimeterUpperThigh) : (double?)null;
                medicalCon.PositiveInjury = medicalConsultation.positiveInjury;
                medicalCon.PositiveSession = medicalConsultation.positiveSession;
                medicalCon.ProportionalWeight = medicalConsultation.proportionalWeight != null ? Convert.ToDouble(medicalConsultation.proportionalWeight) : (double?)null;


                // The three Recommendation fields read the recommendation of the matching risk
                // object. Each is null when that risk object is absent.
                medicalCon.RecommendationBackRisk = medicalConsultation.backRisk != null ? medicalConsultation.backRisk.recommendation : null;
                medicalCon.RecommendationHipRiskHigherKinetics = medicalConsultation.hipRiskHigherKinetics != null ? medicalConsultation.hipRiskHigherKinetics.recommendation : null;
                medicalCon.RecommendationLowerKineticHipRisk = medicalConsultation.lowerKineticHipRisk != null ? medicalConsultation.lowerKineticHipRisk.recommendation : null;
                medicalCon.ReferredTo = referredTo;
                medicalCon.Sleep = medicalConsultation.sleep;
                medicalCon.Smoker = medicalConsultation.smoker;
                medicalCon.SmokerFrequency = medicalConsultation.smokerFrequency;
                medicalCon.SomatotypeID = somatotypeID;
                medicalCon.SubscapularFold = medicalConsultation.subscapularFold != null ? Convert.ToDouble(medicalConsultation.subscapularFold) : (double?)null;
                medicalCon.Suitable = medicalConsultation.suitable;
                medicalCon.SuprailiacFold = medicalConsultation.suprailiacFold != null ? Convert.ToDouble(medicalConsultation.suprailiacFold) : (double?)null;
                medicalCon.SupraspinalFold = medicalConsultation.supraspinalFold != null ? Convert.ToDouble(medicalConsultation.supraspinalFold) : (double?)null;
                medicalCon.SystolicBloodPressure = medicalConsultation.systolicBloodPressure != null ? Convert.ToDouble(medicalConsultation.systolicBloodPressure) : (double?)null;
                medicalCon.Temperature = medicalConsultation.temperature != null ? Convert.ToDouble(medicalConsultation.temperature) : (double?)null;
                medicalCon.TestAdams = medicalConsultation.testAdams;
                medicalCon.TestAdamsObservation = medicalConsultation.testAdamsObservation;
                // ThighCrush is filled from thighFold.
                medicalCon.ThighCrush = medicalConsultation.thighFold != null ? Convert.ToDouble(medicalConsultation.thighFold) : (double?)null;
                medicalCon.ToraxPerimeter = medicalConsultation.toraxPerimeter != null ? Convert.ToDouble(medicalConsultation.toraxPerimeter) : (double?)null;
                // Two null checks are nested. No risk object gives null, a risk object without
                // totalScore gives null, and a totalScore of 7 gives 7.0. The two hip risk totals
                // below follow the same rule.
                medicalCon.TotalScoreBackRisk = medicalConsultation.backRisk != null ? medicalConsultation.backRisk.totalScore != null ? Convert.ToDouble(medicalConsultation.backRisk.totalScore) : (double?)null : (double?)null;
                medicalCon.TotalScoreHipRiskHigherKinetics = medicalConsultation.hipRiskHigherKinetics != null ? medicalConsultation.hipRiskHigherKinetics.totalScore != null ? Convert.ToDouble(medicalConsultation.hipRiskHigherKinetics.totalScore) : (double?)null : (double?)null;
                medicalCon.TotalScoreLowerKineticHipRisk = medicalConsultation.lowerKineticHipRisk != null ? medicalConsultation.lowerKineticHipRisk.totalScore != null ? Convert.ToDouble(medicalConsultation.lowerKineticHipRisk.totalScore) : (double?)null : (double?)null;
                medicalCon.TrainingDaysForWeek = medicalConsultation.trainingDaysForWeek;
                medicalCon.TrainingRange = medicalConsultation.trainingRange;
                medicalCon.TricipitalFold = medicalConsultation.tricipitalFold != null ? Convert.ToDouble(medicalConsultation.tricipitalFold) : (double?)null;
                medicalCon.TypeConsultationID = typeConsultationID;
                medicalCon.Valoration = medicalConsultation.valoration;
                medicalCon.VisceralFatPercentage = medicalConsultation.visceralFatPercentage != null ? Convert.ToDouble(medicalConsultation.visceralFatPercentage) : (double?)null;
                medicalCon.WaistPerimeter = medicalConsultation.waistPerimeter != null ? Convert.ToDouble(medicalConsultation.waistPerimeter) : (double?)null;
                medicalCon.WakeUp = medicalConsultation.wakeUp;
                medicalCon.WeightGoal = medicalConsultation.weightGoal != null ? Convert.ToDouble(medicalConsultation.weightGoal) : (double?)null;
                medicalCon.Yuhasz = medicalConsultation.yuhasz != null ? Convert.ToDouble(medicalConsultation.yuhasz) : (double?)null;
                // The remaining fields, including training, sedentary, bone structure and pain,
                // are copied straight from the input.
                medicalCon.ConsultationPurposeObservation = medicalConsultation.consultationPurposeObservation;

                medicalCon.TrainingFrequencyAssistance = medicalConsultation.trainingFrequencyAssistance;
                medicalCon.TrainingFrequencyTime = medicalConsultation.trainingFrequencyTime;
                medicalCon.AdditionalTrainingActivitiesCardio = medicalConsultation.additionalTrainingActivitiesCardio;
                medicalCon.AdditionalTrainingActivitiesWeight = medicalConsultation.additionalTrainingActivitiesWeight;
                medicalCon.AdditionalTrainingActivitiesGroupClasses = medicalConsultation.additionalTrainingActivitiesGroupClasses;
                medicalCon.AdditionalTrainingActivitiesOther = medicalConsultation.additionalTrainingActivitiesOther;
                medicalCon.Sedentary = medicalConsultation.sedentary;
                medicalCon.BecauseSedentary = medicalConsultation.becauseSedentary;
                // BoneStructureID skips the 0-to-null step used for the four IDs above, so a 0 is
                // stored as given.
                medicalCon.BoneStructureID = medicalConsultation.boneStructureID;
                medicalCon.BoneStructureObservation = medicalConsultation.boneStructureObservation;
                medicalCon.FeelPain = medicalConsultation.feelPain;
                medicalCon.FeelPainConstant = medicalConsultation.feelPainConstant;
                medicalCon.PainLocation = medicalConsultation.painLocation;
                medicalCon.ObservationOther = medicalConsultation.observationOther;



                // Only a new entity is queued with InsertOnSubmit. An existing one is already
                // tracked, so SubmitChanges alone writes its changed columns. Both branches submit
                // before any child list is touched.
                if (create)
                {
                    db.MedicalConsultationDetailEvaluator.InsertOnSubmit(medicalCon);
                    db.SubmitChanges();
                }
                else
                {
                    db.SubmitChanges();
                }

                // The client is updated only when suitable has a value; a null leaves the client's
                // flag unchanged. Inside this branch the left side of && is already true, so the
                // value passed is Convert.ToBoolean(suitable).
                if (medicalConsultation.suitable != null)
                {
                    // updateClient throws when the consultation has no clinic history. At that
                    // point the detail row is saved and no child list has been replaced yet.
                    updateClient(medicalConsultation.medicalConsultationID,
                        Convert.ToBoolean(medicalConsultation.suitable != null && Convert.ToBoolean(medicalConsultation.suitable)));
                }


                // Each helper below deletes the consultation's rows of one kind and inserts the
                // incoming ones, so an empty list clears that kind. A null list behaves
                // differently by helper. The list helpers run the delete and then fail in foreach.
                // The back risk and lower kinetic hip risk helpers skip both steps when given
                // null.
                insertDiagnostics(medicalConsultation.diagnostics, medicalConsultation.medicalConsultationID);
                insertObjetives(medicalConsultation.objetives, medicalConsultation.medicalConsultationID);
                insertPersonalHistory(medicalConsultation.personalHistory, medicalConsultation.medicalConsultationID);
                insertFamilyBackground(medicalConsultation.familyBackground, medicalConsultation.medicalConsultationID);
                insertSportsBackground(medicalConsultation.sportsBackground, medicalConsultation.medicalConsultationID);
                insertOccupationalHistory(medicalConsultation.occupationalHistory, medicalConsultation.medicalConsultationID);
                // The two exercise helpers also receive the gym code and professionalName, which
                // they write onto each row they create.
                insertRecommendedExercises(medicalConsultation.recommendedExercises, clientID, medicalConsultation.medicalConsultationID, cdgimnasio, professionalName);
                insertContraindicatedExercises(medicalConsultation.contraindicatedExercises, clientID, medicalConsultation.medicalConsultationID, cdgimnasio, professionalName);
                // Files arrive base64-encoded and are decoded inside insertFiles.
                insertFiles(medicalConsultation.files, medicalConsultation.medicalConsultationID);
                insertBackRisk(medicalConsultation.backRisk, medicalConsultation.medicalConsultationID);
                insertLowerKineticHipRisk(medicalConsultation.lowerKineticHipRisk, medicalConsultation.medicalConsultationID);
                insertHipRiskHigherKinetics(medicalConsultation.hipRiskHigherKinetics, medicalConsultation.medicalConsultationID);
                insertFlexibility(medicalConsultation.flexibility, medicalConsultation.medicalConsultationID);
                insertAMA(medicalConsultation.AMA, medicalConsultation.medicalConsultationID);
                insertBodySegment(medicalConsultation.bodySegment, medicalConsultation.medicalConsultationID);
                insertEvaluationBySystem(medicalConsultation.evaluationBySystems, medicalConsultation.medicalConsultationID);
                insertMedicine(medicalConsultation.medicine, medicalConsultation.medicalConsultationID);
                insertNutritionalSupplement(medicalConsultation.nutritionalSupplement, medicalConsultation.medicalConsultationID);
                insertFeedingSchedule(medicalConsultation.feedingSchedule, medicalConsultation.medicalConsultationID);

                // Referral specialities are saved as rows of their own by this last call.
                insertReferredTo(medicalConsultation.referredTo, medicalConsultation.medicalConsultationID);
            }


        }

        /// <summary>
        /// Pushes the suitable flag to the client that owns the consultation. The consultation ID
        /// is resolved to a clinic history, which supplies both the client ID and the gym code. The
        /// update therefore targets the gym recorded on the history, not the cdgimnasio given to
        /// insertMedicalConsultationDetail.
        /// </summary>
        private void updateClient(int medicalConsultationID, bool value)
        {
            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();
            // Everything below depends on this lookup; a null result stops the method with an
            // exception that carries the consultation ID.
            clinicHistory = clinicHistoryBll.getByConsultation(medicalConsultationID);
            if (clinicHistory == null)
            {
                throw new Exception("No se encontro la historia clinica de la consulta:" + medicalConsultationID);
            }

            // The client Bll is built for the history's gym, and the same gym code is passed again
            // to UpdateSuitableCliente.
            ClientesBll bll = new ClientesBll(clinicHistory.cdgimnasio);

            bll.UpdateSuitableCliente(clinicHistory.clientID, clinicHistory.cdgimnasio, value);
        }

        /// <summary>
        /// Inserts an already built detail entity as it stands, using the parameterless context.
        /// None of the field mapping or child-list handling of insertMedicalConsultationDetail
        /// applies, and nothing here checks for an existing row of the same consultation.
        /// </summary>
        public void insert(MedicalConsultationDetailEvaluator entity)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                db.MedicalConsultationDetailEvaluator.InsertOnSubmit(entity);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Replaces the consultation's diagnostics. Existing rows for medicalConsultationID are
        /// deleted first, then one row is inserted per item, keeping the diagnostic ID, its type ID
        /// and isPrimal as Primal. Nothing here checks how many items are primal.
        /// </summary>
        public void insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)
        {
            try
            {
                ConsultationDiagnosticBll consultationDiagnostic = new ConsultationDiagnosticBll();
                // The delete runs once, before any insert, so any failure in the loop below
                // happens after the old rows were deleted.
                consultationDiagnostic.delete(medicalConsultationID);


                // A null diagnostics list throws here, after the delete, and is reported through
                // the catch below.
                foreach (eDiagnostic diagnostic in diagnostics)
                {
                    var consultDiagnostic = new ConsultationDiagnostic()
                    {
                        DiagnosticID = diagnostic.diagnosticID,
                        DiagnosticTypeID = diagnostic.diagnosticTypeID,
                        MedicalConsultationID = medicalConsultationID,
                        Primal = diagnostic.isPrimal
                    };
                    // Each item is inserted by its own call. Items inserted before a failing one
                    // are not undone by this method.
                    consultationDiagnostic.insert(consultDiagnostic);

                }

            }
            catch (Exception ex)
            {
                // Every failure, whether from delete or insert, is rethrown as a plain Exception
                // whose message joins a Spanish prefix with the original message. The original
                // exception is not attached as InnerException, so callers see only its text.
                throw new Exception("Ocurrió un error al guardar los diagnosticos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces the consultation's objectives, mapping masterID to ObjetiveID and keeping
        /// observation. It uses the same delete-then-insert order and error wrapping as
        /// insertDiagnostics.
        /// </summary>
        public void insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)
        {

            try
            {
                ConsultationObjetiveBll consultObj = new ConsultationObjetiveBll();
                consultObj.delete(medicalConsultationID);

                foreach (eGenericMaster objetive in objetives)
                {
                    var consultObjetive = new ConsultationObjetive()
                    {
                        ObjetiveID = objetive.masterID,
                        MedicalConsultationID = medicalConsultationID,
                        Observation = objetive.observation
                    };
                    consultObj.insert(consultObjetive);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }



        }
        /// <summary>
        /// Replaces personal history rows, mapping masterID to PersonalHistoryID and keeping
        /// observation. The delete comes first, then one insert per item.
        /// </summary>
        public void insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)
        {

            try
            {
                ConsultationPersonalHistoryBll consultPersonalHistory = new ConsultationPersonalHistoryBll();
                consultPersonalHistory.delete(medicalConsultationID);

                foreach (eGenericMaster personalHistory in personalHistories)
                {
                    var personalConsultationHistory = new ConsultationPersonalHistory()
                    {
                        PersonalHistoryID = personalHistory.masterID,
                        MedicalConsultationID = medicalConsultationID,
                        Observation = personalHistory.observation
                    };
                    consultPersonalHistory.insert(personalConsultationHistory);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes personales " + ex.Message + " insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)");
            }



        }
        /// <summary>
        /// Replaces family background rows, with masterID as FamilyBackgroundID plus observation. A
        /// null list throws after the delete.
        /// </summary>
        public void insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)
        {

            try
            {
                ConsultationFamilyBackgroundBll consultFamilyBackground = new ConsultationFamilyBackgroundBll();
                consultFamilyBackground.delete(medicalConsultationID);

                foreach (eGenericMaster familyBackground in familyBackgrounds)
                {
                    var consultFamilyBack = new ConsultationFamilyBackground()
                    {
                        FamilyBackgroundID = familyBackground.masterID,
                        MedicalConsultationID = medicalConsultationID,
                        Observation = familyBackground.observation
                    };
                    consultFamilyBackground.insert(consultFamilyBack);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes familiares " + ex.Message + " public bool insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)");
            }



        }
        /// <summary>
        /// Replaces sports background rows, with masterID as SportsBackgroundID plus observation,
        /// in the same delete-then-insert order.
        /// </summary>
        public void insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)
        {

            try
            {
                ConsultationSportsBackgroundBll consultSportsBackground = new ConsultationSportsBackgroundBll();
                consultSportsBackground.delete(medicalConsultationID);

                foreach (eGenericMaster sportsBackground in sportsBackgrounds)
                {
                    var consultSportsBack = new ConsultationSportsBackground()
                    {
                        SportsBackgroundID = sportsBackground.masterID,
                        MedicalConsultationID = medicalConsultationID,
                        Observation = sportsBackground.observation
                    };
                    consultSportsBackground.insert(consultSportsBack);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes " + ex.Message + " public bool insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)");
            }



        }
        /// <summary>
        /// Replaces occupational history rows, with masterID as OccupationalHistoryID plus
        /// observation.
        /// </summary>
        public void insertOccupationalHistory(List<eGenericMaster> occupationalHistories, int medicalConsultationID)
        {

            try
            {
                ConsultationOccupationalHistoryBll consultOccupationalHistory = new ConsultationOccupationalHistoryBll();
                consultOccupationalHistory.delete(medicalConsultationID);

                foreach (eGenericMaster occupationalHistory in occupationalHistories)
                {
                    var consultOccupationalHist = new ConsultationOccupationalHistory()
                    {
                        OccupationalHistoryID = occupationalHistory.masterID,
                        MedicalConsultationID = medicalConsultationID,
                        Observation = occupationalHistory.observation
                    };
                    consultOccupationalHistory.insert(consultOccupationalHist);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }



        }
        /// <summary>
        /// Replaces the consultation's recommended exercises. Unlike the generic list helpers, the
        /// Bll is built with the gym code, and each row carries the gym code as intEmpresa, the
        /// professional name as creator and a creation time.
        /// </summary>
        public void insertRecommendedExercises(List<eGenericMaster> recommendedExercises, string clientID, int medicalConsultationID, int cdgimnasio, string professionalName)
        {

            try
            {
                EjerciciosRecomendadosBll consultRecommended = new EjerciciosRecomendadosBll(cdgimnasio);
                // The delete is keyed by consultation ID only.
                consultRecommended.delete(medicalConsultationID);

                foreach (eGenericMaster recommendedExercise in recommendedExercises)
                {
                    // masterID goes to intFkEjercicio and observation to strNota. DateTime.Now is
                    // read once per row, so rows from one save can carry slightly different local
                    // times.
                    var consultRecom = new tblEjerciciosRecomendados()
                    {
                        intFkConsulta = medicalConsultationID,
                        intFkEjercicio = recommendedExercise.masterID,
                        strNota = recommendedExercise.observation,
                        intEmpresa = cdgimnasio,
                        strUsuarioCreacion = professionalName,
                        datFechaCreacion = DateTime.Now
                    };
                    consultRecommended.insert(consultRecom);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Works like insertRecommendedExercises but writes to the contraindicated table through
        /// its own Bll. The local variable names are the same as in the recommended version.
        /// </summary>
        public void insertContraindicatedExercises(List<eGenericMaster> contraindicatedExercises, string clientID, int medicalConsultationID, int cdgimnasio, string professionalName)
        {

            try
            {
                EjerciciosContraindicadosBll consultRecommended = new EjerciciosContraindicadosBll(cdgimnasio);
                consultRecommended.delete(medicalConsultationID);

                foreach (eGenericMaster recommendedExercise in contraindicatedExercises)
                {
                    var consultRecom = new tblEjerciciosContraindicados()
                    {
                        intFkConsulta = medicalConsultationID,
                        intFkEjercicio = recommendedExercise.masterID,
                        strNota = recommendedExercise.observation,
                        intEmpresa = cdgimnasio,
                        strUsuarioCreacion = professionalName,
                        datFechaCreacion = DateTime.Now
                    };
                    consultRecommended.insert(consultRecom);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces the consultation's files. Each item carries a name in valueAux, base64 content
        /// in valueAux1 and a type in key.
        /// </summary>
        public void insertFiles(List<eGenericEntity> files, int medicalConsultationID)
        {
            try
            {
                ConsultationFileBll consultationFile = new ConsultationFileBll();
                consultationFile.delete(medicalConsultationID);

                foreach (eGenericEntity file in files)
                {
                    // Convert.FromBase64String throws on null or on text that is not valid base64,
                    // which ends the loop after the delete. The decoded bytes are also written
                    // back to valueAux2 on the caller's entity, so this call changes the input
                    // list.
                    file.valueAux2 = Convert.FromBase64String(file.valueAux1);
                    // The (Binary) cast wraps the decoded bytes in the LINQ to SQL Binary type
                    // that the File column holds.
                    var consultFile = new ConsultationFile()
                    {
                        MedicalConsultationID = medicalConsultationID,
                        Name = file.valueAux,
                        File = (Binary)file.valueAux2,
                        Type = file.key
                    };
                    consultationFile.insert(consultFile);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces back risk answers only when a risk object is given. A null backRisks deletes
        /// nothing, so rows from an earlier save remain. The score and recommendation of the same
        /// object were already stored on the detail row.
        /// </summary>
        public void insertBackRisk(eRisk backRisks, int medicalConsultationID)
        {
            try
            {
                if (backRisks != null)
                {
                    ConsultationBackRiskBll consultationRisk = new ConsultationBackRiskBll();
                    consultationRisk.delete(medicalConsultationID);

                    foreach (eGenericEntity risk in backRisks.risks)
                    {
                        // An empty string means unanswered and becomes null, and "3" becomes 3. A
                        // null string goes through Convert.ToInt32 and becomes 0. Non-numeric text
                        // throws FormatException, which the catch wraps.
                        int? riskValue = risk.value == "" ? (int?)null : Convert.ToInt32(risk.value);

                        var consultRisk = new ConsultationBackRisk()
                        {
                            BackRiskID = risk.id,
                            Value = riskValue,
                            MedicalConsultationID = medicalConsultationID
                        };
                        consultationRisk.insert(consultRisk);


                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Follows the rules of insertBackRisk for the lower kinetic hip risk answers, including
        /// keeping old rows when the risk object is null.
        /// </summary>
        public void insertLowerKineticHipRisk(eRisk lowerKineticHipRisks, int medicalConsultationID)
        {
            try
            {
                if (lowerKineticHipRisks != null)
                {
                    ConsultationLowerKineticHipRiskBll consultationRisk = new ConsultationLowerKineticHipRiskBll();
                    consultationRisk.delete(medicalConsultationID);

                    foreach (eGenericEntity risk in lowerKineticHipRisks.risks)
                    {
                        // Uses the same value rule as the back risk: "" becomes null and numeric
                        // text becomes its integer.
                        int? riskValue = risk.value == "" ? (int?)null : Convert.ToInt32(risk.value);

                        var consultRisk = new ConsultationLowerKineticHipRisk()
                        {
                            LowerKineticHipRiskID = risk.id,
                            Value = riskValue,
                            MedicalConsultationID = medicalConsultationID
                        };
                        consultationRisk.insert(consultRisk);


                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// The order differs from the other two risk helpers. The delete runs before the null
        /// check, so a null hipRiskHigherKinetics clears the existing rows and inserts none.
        /// </summary>
        public void insertHipRiskHigherKinetics(eRisk hipRiskHigherKinetics, int medicalConsultationID)
        {
            try
            {
                ConsultationHipRiskHigherKineticsBll consultationRiskHip = new ConsultationHipRiskHigherKineticsBll();
                consultationRiskHip.delete(medicalConsultationID);

                if (hipRiskHigherKinetics == null)
                    return;

                foreach (eGenericEntity risk in hipRiskHigherKinetics.risks)
                {
                    // The value rule matches the other risk helpers: "" becomes null, "2" becomes
                    // 2, and a null string becomes 0.
                    int? riskValue = risk.value == "" ? (int?)null : Convert.ToInt32(risk.value);

                    var consultRiskHip = new ConsultationHipRiskHigherKinetics()
                    {
                        MedicalConsultationID = medicalConsultationID,
                        HipRiskHigherKineticsID = risk.id,
                        Value = riskValue
                    };
                    consultationRiskHip.insert(consultRiskHip);


                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces flexibility rows. Each item's id is the muscle group, and valueAux, parsed with
        /// Convert.ToInt32, is the retraction ID. Example: valueAux "2" stores RetractionID 2, null
        /// stores 0, and non-numeric text throws and is wrapped.
        /// </summary>
        public void insertFlexibility(List<eGenericEntity> flexibilities, int medicalConsultationID)
        {

            try
            {
                ConsultationFlexibilityBll consultationFlexibility = new ConsultationFlexibilityBll();
                consultationFlexibility.delete(medicalConsultationID);

                foreach (eGenericEntity flexibility in flexibilities)
                {
                    var consultFlexibility = new ConsultationFlexibility()
                    {
                        MedicalConsultationID = medicalConsultationID,
                        MuscleGroupID = flexibility.id,
                        RetractionID = Convert.ToInt32(flexibility.valueAux)
                    };
                    consultationFlexibility.insert(consultFlexibility);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces joint rows. id is the joint, value is parsed into the Limitation flag, and
        /// valueAux is kept as Observation.
        /// </summary>
        public void insertAMA(List<eGenericEntity> joints, int medicalConsultationID)
        {

            try
            {
                ConsultationAMABll consultationAMA = new ConsultationAMABll();
                consultationAMA.delete(medicalConsultationID);

                foreach (eGenericEntity joint in joints)
                {
                    // Convert.ToBoolean accepts "true" or "false" in any letter case. A null value
                    // gives false, and other text throws FormatException.
                    var consultAMA = new ConsultationAMA()
                    {
                        JointID = joint.id,
                        Limitation = Convert.ToBoolean(joint.value),
                        MedicalConsultationID = medicalConsultationID,
                        Observation = joint.valueAux

                    };
                    consultationAMA.insert(consultAMA);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces body segment rows. key becomes PreviousView, value becomes RearView and
        /// valueAux becomes SideView.
        /// </summary>
        public void insertBodySegment(List<eGenericEntity> bodySegments, int medicalConsultationID)
        {

            try
            {
                ConsultationBodySegmentBll consultBody = new ConsultationBodySegmentBll();
                consultBody.delete(medicalConsultationID);

                foreach (eGenericEntity bodySegment in bodySegments)
                {
                    var consultationBody = new ConsultationBodySegment()
                    {
                        BodySegmentID = bodySegment.id,
                        MedicalConsultationID = medicalConsultationID,

                        PreviousView = bodySegment.key,
                        RearView = bodySegment.value,
                        SideView = bodySegment.valueAux
                    };
                    consultBody.insert(consultationBody);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }
        /// <summary>
        /// Replaces medicines. id is the medicine, key the consumption time, value the dose and
        /// valueAux the purpose, all assigned without parsing.
        /// </summary>
        public void insertMedicine(List<eGenericEntity> medicines, int medicalConsultationID)
        {
            try
            {
                ConsultationMedicineBll consultationMedicine = new ConsultationMedicineBll();
                consultationMedicine.delete(medicalConsultationID);

                foreach (eGenericEntity medicine in medicines)
                {
                    var medic = new ConsultationMedicine()
                    {
                        MedicineID = medicine.id,
                        MedicalConsultationID = medicalConsultationID,
                        ConsumptionTime = medicine.key,
                        Dose = medicine.value,
                        Purpose = medicine.valueAux
                    };
                    consultationMedicine.insert(medic);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Uses the same mapping as insertMedicine but has no purpose column: id, key as
        /// consumption time, value as dose.
        /// </summary>
        public void insertNutritionalSupplement(List<eGenericEntity> nutritionalSupplements, int medicalConsultationID)
        {
            try
            {
                ConsultationNutritionalSupplementBll consultationNutritional = new ConsultationNutritionalSupplementBll();
                consultationNutritional.delete(medicalConsultationID);

                foreach (eGenericEntity nutSup in nutritionalSupplements)
                {
                    var nut = new ConsultationNutritionalSupplement()
                    {
                        NutritionalSupplementID = nutSup.id,
                        MedicalConsultationID = medicalConsultationID,
                        ConsumptionTime = nutSup.key,
                        Dose = nutSup.value
                    };
                    consultationNutritional.insert(nut);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces feeding schedule rows. id becomes FeedingScheduleID and key holds the foods
        /// text.
        /// </summary>
        public void insertFeedingSchedule(List<eGenericEntity> feedingSchedules, int medicalConsultationID)
        {
            try
            {
                ConsultationFeedingScheduleBll consultationFeedingSchedule = new ConsultationFeedingScheduleBll();
                consultationFeedingSchedule.delete(medicalConsultationID);

                foreach (eGenericEntity feedingSchedule in feedingSchedules)
                {
                    var feedSchedule = new ConsultationFeedingSchedule()
                    {
                        FeedingScheduleID = feedingSchedule.id,
                        MedicalConsultationID = medicalConsultationID,
                        Foods = feedingSchedule.key
                    };
                    consultationFeedingSchedule.insert(feedSchedule);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }
        /// <summary>
        /// Replaces the evaluation-by-system rows. The state is parsed with Convert.ToBoolean, and
        /// the commentary is taken from valueAux1.ToString(), and a null valueAux1 is stored as null.
        /// </summary>
        public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)
        {

            try
            {
                ConsultationEvaluationBySystemBll consultBB = new ConsultationEvaluationBySystemBll();
                // The delete runs before the loop, as in the other list helpers, so a null list
                // throws after the old rows are gone.
                consultBB.delete(medicalConsultationID);

                foreach (eGenericEntity evaluationBySystem in evaluationBySystems)
                {
                    // Because State goes through Convert.ToBoolean, a null value is stored as
                    // false.
                    var consultationEvaluationBySystem = new ConsultationEvaluationBySystem()
                    {
                        EvaluationBySystemID = evaluationBySystem.id,
                        MedicalConsultationID = medicalConsultationID,
                        State = Convert.ToBoolean(evaluationBySystem.value),
                        Commentary = evaluationBySystem.valueAux1 != null ? evaluationBySystem.valueAux1.ToString() : null
                    };
                    consultBB.insert(consultationEvaluationBySystem);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar la evaluacion por sistemas " + ex.Message + " public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)");
            }


        }
        
        /// <summary>
        /// Finds the detail row through the caller's context, so that context tracks the result and
        /// its SubmitChanges saves later changes. Returns null when no row matches and the first
        /// row the query yields when several do.
        /// </summary>
        public MedicalConsultationDetailEvaluator GetMedicalConsultationDetailEvaluator(int MedicalConsultationID, AbstractEntityDataContext db)
        {

            return db.MedicalConsultationDetailEvaluator.Where(x => x.MedicalConsultationID == MedicalConsultationID).FirstOrDefault();

        }

        /// <summary>
        /// Replaces referral rows. Each item's id becomes ReferredToID and its other fields are
        /// ignored. It uses the same delete-first order and error wrapping as the other list
        /// helpers.
        /// </summary>
        public void insertReferredTo(List<eGenericEntity> specialities, int medicalConsultationID)
        {
            try
            {
                ConsultationReferredBLL consultationEvaluator = new ConsultationReferredBLL();
                consultationEvaluator.delete(medicalConsultationID);

                foreach (eGenericEntity evaluator in specialities)
                {
                    var consultEvaluator = new ConsultationReferred()
                    {
                        ReferredToID = evaluator.id,
                        MedicalConsultationID = medicalConsultationID
                    };
                    consultationEvaluator.insert(consultEvaluator);

                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }
        }
    }
}
