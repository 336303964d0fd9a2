/*
 * Saves a doctor's consultation detail. The detail is one wide row of measurements, habits and
 * findings, keyed by consultation ID. Around it sit child lists such as diagnostics, objectives,
 * histories, exercises, files, risk items, joints, medicines and referrals.
 * insertMedicalConsultationDetail opens a context for the gym code and loads or creates the row
 * through GetMedicalConsultationDetailDoctor, passing that same context. It copies the incoming
 * model onto the row, submits it, may mark the client as suitable, and then calls each child
 * insert method in a fixed order. Most child methods delete the consultation's existing rows and
 * insert the new list, so a save replaces child data instead of merging; the three risk methods do
 * this only when their model is present.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

#endregion

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Has no fields. Work goes through contexts and business objects created inside each call,
    /// except GetMedicalConsultationDetailDoctor, which uses the context its caller passes in.
    /// </summary>
    public class MedicalConsultationDetailDoctorBll
    {
        /// <summary>
        /// Looks up the detail by consultation ID rather than by its own key, in a context created
        /// without a gym code. Returns null when the consultation has no detail yet. If several
        /// rows share the ID, FirstOrDefault returns whichever the query yields first.
        /// </summary>
        public MedicalConsultationDetailDoctor get(int id)
        {
            using (var _Database = new AbstractEntityDataContext())
            {
                return _Database.MedicalConsultationDetailDoctor.FirstOrDefault(m => m.MedicalConsultationID == id);
            }
        }

        /// <summary>
        /// Creates or updates the detail for c.medicalConsultationID and then rewrites its child
        /// lists. The row is submitted before any child method runs. So if updateClient or a child
        /// method throws, the detail fields stay saved, while that child and every later one in the
        /// sequence is left unwritten. cdgimnasio selects the context here and, with
        /// professionalName, is also passed to the two exercise lists.
        /// </summary>
        public void insertMedicalConsultationDetail(eMedicalModuleDoctor c, string professionalName, string clientID,
            int cdgimnasio)
        {
            // The gym code picks the context. The same context must both load and save the row,
            // which is why it is handed to the lookup below.
            using (var _Database = new AbstractEntityDataContext(cdgimnasio))
            {
                // Records whether the row had to be created. Only a new entity needs
                // InsertOnSubmit; an existing one loaded from this context is written by change
                // tracking on SubmitChanges.
                bool isNew = false;
                var entity =
                    GetMedicalConsultationDetailDoctor(c.medicalConsultationID, _Database);
                if (entity == null)
                {
                    isNew = true;
                    entity =
                        new MedicalConsultationDetailDoctor();
                }

                // The model uses 0 to mean nothing was selected in these four lookups, and they
                // are turned into null so 0 is never stored as a reference. Example:
                // consultationPurposeID 3 is saved as 3, while 0 is saved as null.
                int? consultationpurposeID = null, externalcauseID = null, somatotype = null, typeConsultationID = null;

                if (c.consultationPurposeID != 0)
                    consultationpurposeID = c.consultationPurposeID;

                if (c.externalCauseID != 0)
                    externalcauseID = c.externalCauseID;

                if (c.somatotypeID != 0)
                    somatotype = c.somatotypeID;

                if (c.consultationTypeID != 0)
                    typeConsultationID = c.consultationTypeID;

                entity.AbdomenFold = c.abdomenFold == null ? (double?)null : Convert.ToDouble(c.abdomenFold);
                entity.AbdomenPerimeter = c.abdomenPerimeter == null ? (double?)null : Convert.ToDouble(c.abdomenPerimeter);
                // Fields assigned directly, like this one, are copied as they are without
                // conversion or null handling.
                entity.AbdominalStrength = c.abdominalStrength;
                entity.AbdominalStrengthObservation = c.abdominalStrengthObservation;
                entity.ActualHeight = c.actualHeight;
                entity.ActualWeight = c.actualWeight == null ? (double?)null : Convert.ToDouble(c.actualWeight);
                entity.AdiposityIndex = c.adiposityIndex == null ? (double?)null : Convert.ToDouble(c.adiposityIndex);
                entity.AxillaryFold = c.axillaryFold == null ? (double?)null : Convert.ToDouble(c.axillaryFold);
                entity.BasicSquat = c.basicSquat;
                entity.BasicSquatObservation = c.basicSquatObservation;
                entity.BicipitalFold = c.bicipitalFold == null ? (double?)null : Convert.ToDouble(c.bicipitalFold);
                entity.BodyDensityDurninAndWomersley = c.bodyDensityDurninAndWomersley == null ? (double?)null : Convert.ToDouble(c.bodyDensityDurninAndWomersley);
                entity.BodyDensityJacksonAndPollock = c.bodyDensityJacksonAndPollock == null ? (double?)null : Convert.ToDouble(c.bodyDensityJacksonAndPollock);
                entity.BreastFold = c.breastFold == null ? (double?)null : Convert.ToDouble(c.breastFold);
                entity.ClassificationAHA = c.classificationAHA;
                // The lookup IDs go through the zero-to-null variables prepared above, not
                // straight from the model.
                entity.ConsultationPurposeID = consultationpurposeID;
                entity.CoreRating = c.coreRating;
                entity.CoreRatingObservation = c.coreRatingObservation;
                entity.CurrentDisease = c.currentDisease;
                entity.DailyTimeTraining = c.dailyTimeTraining;
                entity.DeepSquat = c.deepSquat;
                entity.DeepSquatObservation = c.deepSquatObservation;
                entity.DiagnosticObservations = c.diagnosticObservations;
                entity.DiagnosticRecommendations = c.diagnosticRecommendations;
                entity.DiastolicBloodPressure = c.diastolicBloodPressure == null ? (double?)null : Convert.ToDouble(c.diastolicBloodPressure);
                entity.DoubleProduct = c.doubleProduct == null ? (double?)null : Convert.ToDouble(c.doubleProduct);
                entity.Drinker = c.drinker;
                entity.EvaluationBySystemsRecommendations = c.evaluationBySystemsRecommendations;
                entity.Evolution = c.evolution;
                entity.ExamResults = c.examResult;
                entity.ExternalCauseID = externalcauseID;
                entity.FatPercentageDurninAndWomersley = c.fatPercentageDurninAndWomersley == null ? (double?)null : Convert.ToDouble(c.fatPercentageDurninAndWomersley);
                entity.FatPercentageJacksonAndPollock = c.fatPercentageJacksonAndPollock == null ? (double?)null : Convert.ToDouble(c.fatPercentageJacksonAndPollock);
                entity.FatPercentageYuhasz = c.fatPercentageYuhasz == null ? (double?)null : Convert.ToDouble(c.fatPercentageYuhasz);
                entity.FattyWeightYuhasz = c.fattyWeightYuhasz == null ? (double?)null : Convert.ToDouble(c.fattyWeightYuhasz);
                entity.Faulkner = c.faulkner == null ? (double?)null : Convert.ToDouble(c.faulkner);
                entity.FavoriteFood = c.favoriteFood;
                entity.FrequencyDrinker = c.frequencyDrinker;
                entity.GoalFatPercentage = c.goalFatPercentage == null ? (double?)null : Convert.ToDouble(c.goalFatPercentage);
                entity.GoalWeeklyTrainingDays = c.goalWeeklyTrainingDays;
                entity.GoalWeeklyTrainingMinutes = c.goalWeeklyTrainingMinutes;
                entity.HeartRate = c.heartRate == null ? (double?)null : Convert.ToDouble(c.heartRate);
                entity.HipPerimeter = c.hipPerimeter == null ? (double?)null : Convert.ToDouble(c.hipPerimeter);
                entity.HipWaistRelationship = c.hipWaistRelationship == null ? (double?)null : Convert.ToDouble(c.hipWaistRelationship);
                entity.Hours = c.hours;
                entity.HourTraining = c.trainingHour;
                entity.IleocrestalFold = c.ileocrestalFold == null ? (double?)null : Convert.ToDouble(c.ileocrestalFold);
                entity.IMC = c.IMC == null ? (double?)null : Convert.ToDouble(c.IMC);
                entity.KBasalCalories = c.KBasalCalories == null ? (double?)null : Convert.ToDouble(c.KBasalCalories);
                entity.LateralSuprailiacFold = c.lateralSuprailiacFold == null ? (double?)null : Convert.ToDouble(c.lateralSuprailiacFold);
                entity.LegFold = c.legFold == null ? (double?)null : Convert.ToDouble(c.legFold);
                entity.LegPerimeter = c.legPerimeter == null ? (double?)null : Convert.ToDouble(c.legPerimeter);
                entity.MagroWeightYuhasz = c.magroWeightYuhasz == null ? (double?)null : Convert.ToDouble(c.magroWeightYuhasz);
                entity.MeanArterialPressure = c.meanArterialPressure == null ? (double?)null : Convert.ToDouble(c.meanArterialPressure);
                // Setting the consultation ID links a newly created row to its consultation. On an
                // existing row it rewrites the same value the lookup matched.
                entity.MedicalConsultationID = c.medicalConsultationID;
                entity.MiddleSuprailiacFold = c.middleSuprailiacFold == null ? (double?)null : Convert.ToDouble(c.middleSuprailiacFold);
                entity.MiddleThighPerimeter = c.middleThighPerimeter == null ? (double?)null : Convert.ToDouble(c.middleThighPerimeter);
                entity.MuscleMassPercentage = c.muscleMassPercentage == null ? (double?)null : Convert.ToDouble(c.muscleMassPercentage);
                entity.NextAppointmentDays = c.nextAppointmentDays;
                entity.NonPreferredFoods = c.nonPreferredFoods;
                entity.NumberSession = c.numberSession;
                entity.PatientType = c.patientType;
                entity.PerimeterRelaxedArm = c.perimeterRelaxedArm == null ? (double?)null : Convert.ToDouble(c.perimeterRelaxedArm);
                entity.PerimeterTenseArm = c.perimeterTenseArm == null ? (double?)null : Convert.ToDouble(c.perimeterTenseArm);
                entity.PerimeterUpperThigh = c.perimeterUpperThigh == null ? (double?)null : Convert.ToDouble(c.perimeterUpperThigh);
                entity.PositiveInjury = c.positiveInjury;
                entity.PositiveSession = c.positiveSession;
                entity.ProportionalWeight = c.proportionalWeight == null ? (double?)null : Convert.ToDouble(c.proportionalWeight);
                // The three risk recommendations come from nested objects that may be absent. A
                // missing risk model stores a null recommendation instead of throwing on the
                // member access.
                entity.RecommendationBackRisk = c.backRisk == null ? null : c.backRisk.recommendation;
                entity.RecommendationHipRiskHigherKinetics = c.hipRiskHigherKinetics == null ? null : c.hipRiskHigherKinetics.recommendation;
                entity.RecommendationLowerKineticHipRisk = c.lowerKineticHipRisk == null ? null : c.lowerKineticHipRisk.recommendation;
                entity.Sleep = c.sleep;
                entity.Smoker = c.smoker;
                entity.SmokerFrequency = c.smokerFrequency;
                entity.SomatotypeID = somatotype;
                entity.SubscapularFold = c.subscapularFold == null ? (double?)null : Convert.ToDouble(c.subscapularFold);
                entity.Suitable = c.suitable;
                entity.SuprailiacFold = c.suprailiacFold == null ? (double?)null : Convert.ToDouble(c.suprailiacFold);
                entity.SupraspinalFold = c.supraspinalFold == null ? (double?)null : Convert.ToDouble(c.supraspinalFold);
                entity.SystolicBloodPressure = c.systolicBloodPressure == null ? (double?)null : Convert.ToDouble(c.systolicBloodPressure);
                entity.Temperature = c.temperature == null ? (double?)null : Convert.ToDouble(c.temperature);
                entity.TestAdams = c.testAdams;
                entity.TestAdamsObservation = c.testAdamsObservation;
                // The model's thighFold value is stored in the ThighCrush column.
                entity.ThighCrush = c.thighFold == null ? (double?)null : Convert.ToDouble(c.thighFold);
                entity.ToraxPerimeter = c.toraxPerimeter == null ? (double?)null : Convert.ToDouble(c.toraxPerimeter);
                // Both the risk object and its totalScore must be present for a total to be
                // stored; if either is null the column becomes null. Example: a backRisk with
                // totalScore 7 stores 7.0, and a null backRisk stores null.
                entity.TotalScoreBackRisk = c.backRisk != null && c.backRisk.totalScore != null ? Convert.ToDouble(c.backRisk.totalScore) : (double?)null;
                entity.TotalScoreHipRiskHigherKinetics = c.hipRiskHigherKinetics != null && c.hipRiskHigherKinetics.totalScore != null ? Convert.ToDouble(c.hipRiskHigherKinetics.totalScore) : (double?)null;
                entity.TotalScoreLowerKineticHipRisk = c.lowerKineticHipRisk != null && c.lowerKineticHipRisk.totalScore != null ? Convert.ToDouble(c.lowerKineticHipRisk.totalScore) : (double?)null;
                entity.TrainingDaysForWeek = c.trainingDaysForWeek;
                entity.TrainingRange = c.trainingRange;
                entity.TricipitalFold = c.tricipitalFold == null ? (double?)null : Convert.ToDouble(c.tricipitalFold);
                entity.TypeConsultationID = typeConsultationID;
                entity.Valoration = c.valoration;
                entity.VisceralFatPercentage = c.visceralFatPercentage == null ? (double?)null : Convert.ToDouble(c.visceralFatPercentage);
                entity.WaistPerimeter = c.waistPerimeter == null ? (double?)null : Convert.ToDouble(c.waistPerimeter);
                entity.WakeUp = c.wakeUp;
                entity.WeightGoal = c.weightGoal == null ? (double?)null : Convert.ToDouble(c.weightGoal);
                entity.Yuhasz = c.yuhasz == null ? (double?)null : Convert.ToDouble(c.yuhasz);
                entity.ConsultationPurposeObservation = c.consultationPurposeObservation;

                // The training, sedentary, bone structure and pain fields that follow are copied
                // directly from the model, including the bone structure ID, which is not passed
                // through the zero-to-null step.
                entity.TrainingFrequencyAssistance = c.trainingFrequencyAssistance;
                entity.TrainingFrequencyTime = c.trainingFrequencyTime;
                entity.AdditionalTrainingActivitiesCardio = c.additionalTrainingActivitiesCardio;
                entity.AdditionalTrainingActivitiesWeight = c.additionalTrainingActivitiesWeight;
                entity.AdditionalTrainingActivitiesGroupClasses = c.additionalTrainingActivitiesGroupClasses;
                entity.AdditionalTrainingActivitiesOther = c.additionalTrainingActivitiesOther;
                entity.Sedentary = c.sedentary;
                entity.BecauseSedentary = c.becauseSedentary;
                entity.BoneStructureID = c.boneStructureID;
                entity.BoneStructureObservation = c.boneStructureObservation;
                entity.FeelPain = c.feelPain;
                entity.FeelPainConstant = c.feelPainConstant;
                entity.PainLocation = c.painLocation;
                entity.ObservationOther = c.observationOther;
                // New rows are queued with InsertOnSubmit before submitting. An existing row needs
                // only SubmitChanges because its assignments were tracked by the context.
                if (isNew)
                {
                    _Database.MedicalConsultationDetailDoctor.InsertOnSubmit(entity);
                    _Database.SubmitChanges();
                }
                else
                {
                    _Database.SubmitChanges();
                }

                // Only a suitable value of true is pushed to the client record. False or null
                // leaves the client's stored flag as it was.
                if (c.suitable != null)
                    if (Convert.ToBoolean(c.suitable))
                    {
                        updateClient(c.medicalConsultationID, Convert.ToBoolean(c.suitable));
                    }

                // The child lists are written in this fixed order, each by its own business object
                // and after the detail row is saved. An exception in one ends the save there. A
                // null list for any method other than the three risk methods makes that method's
                // foreach throw.
                insertDiagnostics(c.diagnostics, c.medicalConsultationID);
                insertObjetives(c.objetives, c.medicalConsultationID);
                insertPersonalHistory(c.personalHistory, c.medicalConsultationID);
                insertFamilyBackground(c.familyBackground, c.medicalConsultationID);
                insertSportsBackground(c.sportsBackground, c.medicalConsultationID);
                insertOccupationalHistory(c.occupationalHistory, c.medicalConsultationID);
                // The exercise lists also receive the gym code and the professional's name, which
                // are stamped on every row they create.
                insertRecommendedExercises(c.recommendedExercises, clientID, c.medicalConsultationID, cdgimnasio,
                    professionalName);
                insertContraindicatedExercises(c.contraindicatedExercises, clientID, c.medicalConsultationID,
                    cdgimnasio, professionalName);
                insertFiles(c.files, c.medicalConsultationID);
                // The risk models were already read above for totals and recommendations. Here
                // their individual item rows are replaced, and a null model leaves the old items
                // in place.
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
                // Referrals are the last step. Once this returns without an exception, the row and
                // all lists reflect the model.
                insertReferredTo(c.referredTo, c.medicalConsultationID);
            }
        }

        /// <summary>
        /// Finds the clinic history that owns the consultation, then updates that client's suitable
        /// flag. The gym code used for the client update comes from the history, not from the
        /// caller's cdgimnasio.
        /// </summary>
        private void updateClient(int medicalConsultationID, bool value)
        {
            eClinicHistory ehc = new eClinicHistory();
            ClinicHistoryBll chb = new ClinicHistoryBll();

            ehc = chb.getByConsultation(medicalConsultationID);

            // Without a history there is no client to update, so the save stops with an exception
            // naming the consultation. The detail row has already been submitted at this point,
            // and no child list has been written.
            if (ehc == null)
            {
                throw new Exception("No se encontro la historia clinica de la consulta:" + medicalConsultationID);
            }


            new ClientesBll(ehc.cdgimnasio).UpdateSuitableCliente(ehc.clientID, ehc.cdgimnasio, value);
        }

        /// <summary>
        /// Inserts a ready-made entity in a context created without a gym code. It does not check
        /// whether a row already exists for the same consultation. Any failure is rethrown as a
        /// plain Exception whose text includes the inner message.
        /// </summary>
        public void insert(MedicalConsultationDetailDoctor c)
        {
            try
            {
                using (AbstractEntityDataContext Db = new AbstractEntityDataContext())
                {
                    Db.MedicalConsultationDetailDoctor.InsertOnSubmit(c);
                    Db.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar detalle " + ex.Message +
                                    " public bool insert(MedicalConsultationDetailDoctor c)");
            }
        }

        /// <summary>
        /// Replaces the consultation's diagnostics. Existing rows are deleted first, then one row
        /// is inserted per item with its diagnostic ID, type and primary flag. An empty list clears
        /// all diagnostics. A null list also clears them, because the delete runs before the
        /// foreach throws.
        /// </summary>
        public void insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)
        {
            try
            {
                // One business object serves both the delete and every insert for this
                // consultation.
                ConsultationDiagnosticBll cdb = new ConsultationDiagnosticBll();
                cdb.delete(medicalConsultationID);
                foreach (eDiagnostic d in diagnostics)
                {
                    ConsultationDiagnostic diag = new ConsultationDiagnostic();
                    diag.DiagnosticID = d.diagnosticID;
                    diag.DiagnosticTypeID = d.diagnosticTypeID;
                    diag.MedicalConsultationID = medicalConsultationID;
                    diag.Primal = d.isPrimal;
                    cdb.insert(diag);
                }
            }
            catch (Exception ex)
            {

                // Each child method catches any exception, including those from the child business
                // objects. It rethrows a new Exception combining a description, the inner message
                // and a method signature text, so callers cannot tell failures apart by exception
                // type.
                throw new Exception("Ocurrió un error al guardar los diagnosticos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Objectives follow the same delete-then-insert replacement, storing each master ID with
        /// its observation. Duplicate master IDs in the list are passed to insert once each.
        /// </summary>
        public void insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)
        {
            try
            {
                ConsultationObjetiveBll cdb = new ConsultationObjetiveBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericMaster d in objetives)
                {
                    ConsultationObjetive obj = new ConsultationObjetive();
                    obj.ObjetiveID = d.masterID;
                    obj.MedicalConsultationID = medicalConsultationID;
                    obj.Observation = d.observation;
                    cdb.insert(obj);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Personal history items are replaced the same way, each row taking the item's master ID
        /// and observation.
        /// </summary>
        public void insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationPersonalHistoryBll cphb = new ConsultationPersonalHistoryBll();
                cphb.delete(medicalConsultationID);
                foreach (eGenericMaster g in personalHistories)
                {
                    ConsultationPersonalHistory cph = new ConsultationPersonalHistory();
                    cph.PersonalHistoryID = g.masterID;
                    cph.MedicalConsultationID = medicalConsultationID;
                    cph.Observation = g.observation;
                    cphb.insert(cph);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes personales " + ex.Message +
                                    " insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Family background items use the same replacement and mapping as personal history.
        /// </summary>
        public void insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationFamilyBackgroundBll cphb = new ConsultationFamilyBackgroundBll();
                cphb.delete(medicalConsultationID);
                foreach (eGenericMaster g in familyBackgrounds)
                {
                    ConsultationFamilyBackground cph = new ConsultationFamilyBackground();
                    cph.FamilyBackgroundID = g.masterID;
                    cph.MedicalConsultationID = medicalConsultationID;
                    cph.Observation = g.observation;
                    cphb.insert(cph);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes familiares " + ex.Message +
                                    " public bool insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Sports background items use the same replacement and mapping as personal history.
        /// </summary>
        public void insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationSportsBackgroundBll cphb = new ConsultationSportsBackgroundBll();
                cphb.delete(medicalConsultationID);
                foreach (eGenericMaster g in sportsBackgrounds)
                {
                    ConsultationSportsBackground cph = new ConsultationSportsBackground();
                    cph.SportsBackgroundID = g.masterID;
                    cph.MedicalConsultationID = medicalConsultationID;
                    cph.Observation = g.observation;
                    cphb.insert(cph);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes " + ex.Message +
                                    " public bool insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Occupational history items use the same replacement and mapping as personal history.
        /// </summary>
        public void insertOccupationalHistory(List<eGenericMaster> occupationalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationOccupationalHistoryBll cdb = new ConsultationOccupationalHistoryBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericMaster d in occupationalHistories)
                {
                    ConsultationOccupationalHistory occu = new ConsultationOccupationalHistory();
                    occu.OccupationalHistoryID = d.masterID;
                    occu.MedicalConsultationID = medicalConsultationID;
                    occu.Observation = d.observation;
                    cdb.insert(occu);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces the consultation's recommended exercises through a business object built for
        /// the given gym. Each row records the exercise ID, the note, the gym code, the
        /// professional's name as creator and a creation time. That time is read from the local
        /// clock separately for every row.
        /// </summary>
        public void insertRecommendedExercises(List<eGenericMaster> recommendedExercises, string clientID,
            int medicalConsultationID, int cdgimnasio, string professionalName)
        {
            try
            {
                EjerciciosRecomendadosBll recommendedExerciseBll = new EjerciciosRecomendadosBll(cdgimnasio);
                // The delete runs before the loop, so a null list removes the existing exercises
                // and then throws.
                recommendedExerciseBll.delete(medicalConsultationID);
                foreach (eGenericMaster c in recommendedExercises)
                {
                    tblEjerciciosRecomendados rec = new tblEjerciciosRecomendados();
                    rec.intFkConsulta = medicalConsultationID;
                    rec.intFkEjercicio = c.masterID;
                    rec.strNota = c.observation;
                    rec.intEmpresa = cdgimnasio;
                    rec.strUsuarioCreacion = professionalName;
                    rec.datFechaCreacion = DateTime.Now;
                    recommendedExerciseBll.insert(rec);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Contraindicated exercises mirror the recommended ones: the same gym-specific business
        /// object, delete-first order and creator and time fields.
        /// </summary>
        public void insertContraindicatedExercises(List<eGenericMaster> contraindicatedExercises, string clientID,
            int medicalConsultationID, int cdgimnasio, string professionalName)
        {
            try
            {
                EjerciciosContraindicadosBll contraindicatedExercisesBll =
                    new EjerciciosContraindicadosBll(cdgimnasio);
                contraindicatedExercisesBll.delete(medicalConsultationID);
                foreach (eGenericMaster c in contraindicatedExercises)
                {
                    tblEjerciciosContraindicados con = new tblEjerciciosContraindicados();
                    con.intFkConsulta = medicalConsultationID;
                    con.intFkEjercicio = c.masterID;
                    con.strNota = c.observation;
                    con.intEmpresa = cdgimnasio;
                    con.strUsuarioCreacion = professionalName;
                    con.datFechaCreacion = DateTime.Now;
                    contraindicatedExercisesBll.insert(con);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces attached files. valueAux1 must hold Base64 text, which is decoded to bytes and
        /// also written back into the caller's item as valueAux2 before storing. Invalid Base64
        /// raises FormatException and a null valueAux1 raises ArgumentNullException, both
        /// rewrapped. Files earlier in the list are inserted by then; the rest are not.
        /// </summary>
        public void insertFiles(List<eGenericEntity> files, int medicalConsultationID)
        {
            try
            {
                ConsultationFileBll cdb = new ConsultationFileBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in files)
                {
                    d.valueAux2 = Convert.FromBase64String(d.valueAux1);
                    ConsultationFile pla = new ConsultationFile();
                    pla.MedicalConsultationID = medicalConsultationID;
                    // valueAux supplies the stored file name and key its type; the decoded bytes
                    // become the file content.
                    pla.Name = d.valueAux;
                    pla.File = d.valueAux2;
                    pla.Type = d.key;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Unlike the list methods, a null risk model is skipped entirely: old item rows are
        /// neither deleted nor replaced. When present, each item's id selects the risk entry and
        /// its string value becomes a nullable integer.
        /// </summary>
        public void insertBackRisk(eRisk backRisks, int medicalConsultationID)
        {
            try
            {
                if (backRisks != null)
                {
                    ConsultationBackRiskBll cdb = new ConsultationBackRiskBll();
                    cdb.delete(medicalConsultationID);
                    foreach (eGenericEntity d in backRisks.risks)
                    {
                        // An empty string stores null, "4" stores 4, and text that is not an
                        // integer throws FormatException. A null value passes the empty-string
                        // check and Convert.ToInt32 turns it into 0, so null and empty text end up
                        // stored differently.
                        int? value = null;
                        if (d.value != "")
                        {
                            value = Convert.ToInt32(d.value);
                        }
                        ConsultationBackRisk pla = new ConsultationBackRisk();
                        pla.BackRiskID = d.id;
                        pla.Value = value;
                        pla.MedicalConsultationID = medicalConsultationID;
                        cdb.insert(pla);
                    }
                }

            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Same null skip, delete-first order and value conversion as the back risk, applied to the
        /// lower kinetic hip risk items.
        /// </summary>
        public void insertLowerKineticHipRisk(eRisk lowerKineticHipRisks, int medicalConsultationID)
        {
            try
            {
                if (lowerKineticHipRisks != null)
                {
                    ConsultationLowerKineticHipRiskBll cdb = new ConsultationLowerKineticHipRiskBll();
                    cdb.delete(medicalConsultationID);

                    foreach (eGenericEntity d in lowerKineticHipRisks.risks)
                    {
                        int? value = null;
                        if (d.value != "")
                        {
                            value = Convert.ToInt32(d.value);
                        }
                        ConsultationLowerKineticHipRisk pla = new ConsultationLowerKineticHipRisk();
                        pla.LowerKineticHipRiskID = d.id;
                        pla.Value = value;
                        pla.MedicalConsultationID = medicalConsultationID;
                        cdb.insert(pla);
                    }
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Same null skip and value conversion again, applied to the higher kinetics hip risk
        /// items.
        /// </summary>
        public void insertHipRiskHigherKinetics(eRisk hipRiskHigherKinetics, int medicalConsultationID)
        {
            try
            {
                if (hipRiskHigherKinetics != null)
                {
                    ConsultationHipRiskHigherKineticsBll cdb = new ConsultationHipRiskHigherKineticsBll();
                    cdb.delete(medicalConsultationID);

                    foreach (eGenericEntity d in hipRiskHigherKinetics.risks)
                    {
                        int? value = null;
                        if (d.value != "")
                        {
                            value = Convert.ToInt32(d.value);
                        }
                        ConsultationHipRiskHigherKinetics pla = new ConsultationHipRiskHigherKinetics();
                        pla.MedicalConsultationID = medicalConsultationID;
                        pla.HipRiskHigherKineticsID = d.id;
                        pla.Value = value;
                        cdb.insert(pla);
                    }
                }

            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces flexibility rows. Each item's id is the muscle group, and valueAux is converted
        /// to the retraction ID, so it must hold integer text or the conversion throws and the
        /// remaining items are not written.
        /// </summary>
        public void insertFlexibility(List<eGenericEntity> flexibilities, int medicalConsultationID)
        {
            try
            {
                ConsultationFlexibilityBll cdb = new ConsultationFlexibilityBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in flexibilities)
                {
                    ConsultationFlexibility pla = new ConsultationFlexibility();
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.MuscleGroupID = d.id;
                    pla.RetractionID = Convert.ToInt32(d.valueAux);
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces joint rows keyed by each item's id, storing valueAux as the observation. value
        /// is read with Convert.ToBoolean: "true" or "false" in any letter case gives that value,
        /// null gives false, and any other text throws FormatException.
        /// </summary>
        public void insertAMA(List<eGenericEntity> joints, int medicalConsultationID)
        {
            try
            {
                ConsultationAMABll cdb = new ConsultationAMABll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in joints)
                {
                    ConsultationAMA pla = new ConsultationAMA();
                    pla.JointID = d.id;
                    pla.Limitation = Convert.ToBoolean(d.value);
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.Observation = d.valueAux;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces body segment rows for each segment ID, mapping key, value and valueAux to
        /// PreviousView, RearView and SideView in that order.
        /// </summary>
        public void insertBodySegment(List<eGenericEntity> bodySegments, int medicalConsultationID)
        {
            try
            {
                ConsultationBodySegmentBll cdb = new ConsultationBodySegmentBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in bodySegments)
                {
                    ConsultationBodySegment pla = new ConsultationBodySegment();
                    pla.BodySegmentID = d.id;
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.PreviousView = d.key;
                    pla.RearView = d.value;
                    pla.SideView = d.valueAux;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces medicine rows for each medicine ID, with consumption time from key, dose from
        /// value and purpose from valueAux.
        /// </summary>
        public void insertMedicine(List<eGenericEntity> medicines, int medicalConsultationID)
        {
            try
            {
                ConsultationMedicineBll cdb = new ConsultationMedicineBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in medicines)
                {
                    ConsultationMedicine pla = new ConsultationMedicine();
                    pla.MedicineID = d.id;
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.ConsumptionTime = d.key;
                    pla.Dose = d.value;
                    pla.Purpose = d.valueAux;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message +
                                    " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces nutritional supplement rows. It is like medicines but has no purpose column, so
        /// valueAux is not used.
        /// </summary>
        public void insertNutritionalSupplement(List<eGenericEntity> nutritionalSupplements, int medicalConsultationID)
        {
            try
            {
                ConsultationNutritionalSupplementBll cdb = new ConsultationNutritionalSupplementBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in nutritionalSupplements)
                {
                    ConsultationNutritionalSupplement pla = new ConsultationNutritionalSupplement();
                    pla.NutritionalSupplementID = d.id;
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.ConsumptionTime = d.key;
                    pla.Dose = d.value;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message +
                                    " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces feeding schedule rows, storing key as the foods for each schedule ID.
        /// </summary>
        public void insertFeedingSchedule(List<eGenericEntity> feedingSchedules, int medicalConsultationID)
        {
            try
            {
                ConsultationFeedingScheduleBll cdb = new ConsultationFeedingScheduleBll();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in feedingSchedules)
                {
                    ConsultationFeedingSchedule pla = new ConsultationFeedingSchedule();
                    pla.FeedingScheduleID = d.id;
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.Foods = d.key;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message +
                                    " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Replaces the system-by-system evaluation. A null valueAux1 is stored as a null
        /// commentary, and value follows the same boolean rules as the joint rows.
        /// </summary>
        public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)
        {
            try
            {
                ConsultationEvaluationBySystemBll cdb = new ConsultationEvaluationBySystemBll();
                // The old rows are deleted before the loop, so a null list clears them and then
                // throws.
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in evaluationBySystems)
                {
                    ConsultationEvaluationBySystem pla = new ConsultationEvaluationBySystem();
                    pla.EvaluationBySystemID = d.id;
                    pla.MedicalConsultationID = medicalConsultationID;
                    pla.State = Convert.ToBoolean(d.value);
                    pla.Commentary = d.valueAux1 != null ? d.valueAux1.ToString() : null;
                    cdb.insert(pla);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar la evaluacion por sistemas " + ex.Message +
                                    " public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)");
            }

        }

        /// <summary>
        /// Takes the caller's context so the entity it returns can be changed and submitted through
        /// that same context. Returns null when the consultation has no detail, which is what sends
        /// a save down the insert branch.
        /// </summary>
        public MedicalConsultationDetailDoctor GetMedicalConsultationDetailDoctor(int MedicalConsultationID,
            AbstractEntityDataContext db)
        {
            return
                db.MedicalConsultationDetailDoctor.FirstOrDefault(x => x.MedicalConsultationID == MedicalConsultationID);
        }

        /// <summary>
        /// Replaces the consultation's referral specialities. Each item contributes only its id,
        /// and an empty list removes every referral.
        /// </summary>
        public void insertReferredTo(List<eGenericEntity> specialities, int medicalConsultationID)
        {
            try
            {
                ConsultationReferredBLL cdb = new ConsultationReferredBLL();
                cdb.delete(medicalConsultationID);
                foreach (eGenericEntity d in specialities)
                {
                    ConsultationReferred referredTo = new ConsultationReferred();
                    referredTo.ReferredToID = d.id;
                    referredTo.MedicalConsultationID = medicalConsultationID;
                    cdb.insert(referredTo);
                }
            }
            catch (Exception ex)
            {

                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message +
                                    " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }

        }
    }
}
