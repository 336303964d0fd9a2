/*
 * Saves a physiotherapist's consultation detail together with all of its child lists, and reads
 * that detail back by consultation ID. insertMedicalConsultationDetail is the main path: it loads
 * or creates the one detail row for the consultation, copies the incoming form values onto it,
 * submits it, may mark the client as suitable, and then hands each child list to its own insertX
 * method. Each list-based insertX calls its table's Bll delete with the consultation ID and then
 * inserts one new row per incoming item. The consultation ID is the only key shared by these
 * methods, and errors inside them are rethrown as a plain Exception whose message includes the
 * inner message text.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no fields, so an instance carries no data between calls; each method builds its own
    /// data context or Bll objects and disposes or drops them before returning.
    /// </summary>
    public class MedicalConsultationDetailPhysiotherapistBll
    {
        /// <summary>
        /// Returns the first detail row whose MedicalConsultationID equals id, or null when no row
        /// matches. It opens a context with the parameterless constructor, whereas
        /// insertMedicalConsultationDetail passes cdgimnasio. The context is disposed before the
        /// entity reaches the caller, so the caller gets a detached object.
        /// </summary>
        public NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist get(int id) {
            using (AbstractEntityDataContext abstractEntityDataContext = new AbstractEntityDataContext()) {
                // FirstOrDefault with no ordering: if more than one row shared the ID, which one
                // comes back is not fixed by this query.
                return abstractEntityDataContext.MedicalConsultationDetailPhysiotherapist.Where(m => m.MedicalConsultationID == id).FirstOrDefault();
            }
        }
        
        /// <summary>
        /// Upserts the detail row for c.medicalConsultationID and then rewrites the consultation's
        /// child tables. The lookup and the save share one context built for cdgimnasio. That
        /// shared context is what lets an existing row be updated just by assigning its properties
        /// and calling SubmitChanges. cdgimnasio and professionalName are also passed on to the two
        /// exercise lists, which stamp them on every row they create.
        /// </summary>
        public void insertMedicalConsultationDetail(eMedicalModulePhysiotherapist c, string professionalName, string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext abstractEntityDataContext = new AbstractEntityDataContext(cdgimnasio)) 
            {
                bool isNew = false;
                // The lookup has to go through this same context rather than through get, so that
                // the returned entity is tracked here and the property assignments below are
                // written on SubmitChanges.
                NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist medicalConsultationDetailPhysiotherapist = GetMedicalConsultationDetailPhysiotherapist(c.medicalConsultationID, abstractEntityDataContext);
                if (medicalConsultationDetailPhysiotherapist == null)
                {
  
                    // isNew records that nothing was found. Only a freshly created object needs
                    // InsertOnSubmit later, because a fetched object is already tracked by the
                    // context.
                    isNew = true;
                    medicalConsultationDetailPhysiotherapist = new NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist();
                }
                // The form sends 0 when a lookup value was not chosen. These nullable copies turn
                // 0 into null, so the foreign-key columns hold no ID rather than an ID of 0. For
                // example, consultationPurposeID 0 is stored as null, while 4 is stored as 4.
                int? consultationPurposeID = null;
                int? externalCauseID = null;
                int? medicalAreaID = null;
                int? somatotypeID = null;
                int? consultationTypeID = null;
                if (c.consultationPurposeID != 0) consultationPurposeID = c.consultationPurposeID;
                if (c.externalCauseID != 0) externalCauseID = c.externalCauseID;                
                if (c.somatotypeID != 0) somatotypeID = c.somatotypeID;
                if (c.consultationTypeID != 0) consultationTypeID = c.consultationTypeID;
                medicalConsultationDetailPhysiotherapist.AbdomenFold = c.abdomenFold == null ? null : (double?)Convert.ToDouble(c.abdomenFold);
                medicalConsultationDetailPhysiotherapist.AbdomenPerimeter = c.abdomenPerimeter == null ? null : (double?)Convert.ToDouble(c.abdomenPerimeter);
                medicalConsultationDetailPhysiotherapist.AbdominalStrength = c.abdominalStrength;
                medicalConsultationDetailPhysiotherapist.AbdominalStrengthObservation = c.abdominalStrengthObservation;
                medicalConsultationDetailPhysiotherapist.ActualHeight = c.actualHeight;
                medicalConsultationDetailPhysiotherapist.ActualWeight = c.actualWeight == null ? null : (double?)Convert.ToDouble(c.actualWeight);
                medicalConsultationDetailPhysiotherapist.AdiposityIndex = c.adiposityIndex == null ? null : (double?)Convert.ToDouble(c.adiposityIndex);
                medicalConsultationDetailPhysiotherapist.AxillaryFold = c.axillaryFold == null ? null : (double?)Convert.ToDouble(c.axillaryFold);
                medicalConsultationDetailPhysiotherapist.BasicSquat = c.basicSquat;
                medicalConsultationDetailPhysiotherapist.BasicSquatObservation = c.basicSquatObservation;
                medicalConsultationDetailPhysiotherapist.BicipitalFold = c.bicipitalFold == null ? null : (double?)Convert.ToDouble(c.bicipitalFold); ;
                medicalConsultationDetailPhysiotherapist.BodyDensityDurninAndWomersley = c.bodyDensityDurninAndWomersley == null ? null : (double?)Convert.ToDouble(c.bodyDensityDurninAndWomersley);
                medicalConsultationDetailPhysiotherapist.BodyDensityJacksonAndPollock = c.bodyDensityJacksonAndPollock == null ? null : (double?)Convert.ToDouble(c.bodyDensityJacksonAndPollock);
                medicalConsultationDetailPhysiotherapist.BreastFold = c.breastFold == null ? null : (double?)Convert.ToDouble(c.breastFold);
                medicalConsultationDetailPhysiotherapist.ClassificationAHA = c.classificationAHA;
                medicalConsultationDetailPhysiotherapist.ConsultationPurposeID = consultationPurposeID;
                medicalConsultationDetailPhysiotherapist.CoreRating = c.coreRating;
                medicalConsultationDetailPhysiotherapist.CoreRatingObservation = c.coreRatingObservation;
                medicalConsultationDetailPhysiotherapist.CurrentDisease = c.currentDisease;
                medicalConsultationDetailPhysiotherapist.DailyTimeTraining = c.dailyTimeTraining;
                medicalConsultationDetailPhysiotherapist.DeepSquat = c.deepSquat;
                medicalConsultationDetailPhysiotherapist.DeepSquatObservation = c.deepSquatObservation;
                medicalConsultationDetailPhysiotherapist.DiagnosticObservations = c.diagnosticObservations;
                medicalConsultationDetailPhysiotherapist.DiagnosticRecommendations = c.diagnosticRecommendations;
                medicalConsultationDetailPhysiotherapist.DiastolicBloodPressure = c.diastolicBloodPressure == null ? null : (double?)Convert.ToDouble(c.diastolicBloodPressure);
                medicalConsultationDetailPhysiotherapist.DoubleProduct = c.doubleProduct == null ? null : (double?)Convert.ToDouble(c.doubleProduct);
                medicalConsultationDetailPhysiotherapist.Drinker = c.drinker;
                medicalConsultationDetailPhysiotherapist.EvaluationBySystemsRecommendations = c.evaluationBySystemsRecommendations;
                medicalConsultationDetailPhysiotherapist.Evolution = c.evolution;
                medicalConsultationDetailPhysiotherapist.ExamResults = c.examResult;
                medicalConsultationDetailPhysiotherapist.ExternalCauseID = externalCauseID;
                medicalConsultationDetailPhysiotherapist.FatPercentageDurninAndWomersley = c.fatPercentageDurninAndWomersley == null ? null : (double?)Convert.ToDouble(c.fatPercentageDurninAndWomersley);
                medicalConsultationDetailPhysiotherapist.FatPercentageJacksonAndPollock = c.fatPercentageJacksonAndPollock == null ? null : (double?)Convert.ToDouble(c.fatPercentageJacksonAndPollock);
                medicalConsultationDetailPhysiotherapist.FatPercentageYuhasz = c.fatPercentageYuhasz == null ? null : (double?)Convert.ToDouble(c.fatPercentageYuhasz);
                medicalConsultationDetailPhysiotherapist.FattyWeightYuhasz = c.fattyWeightYuhasz == null ? null : (double?)Convert.ToDouble(c.fattyWeightYuhasz);
                medicalConsultationDetailPhysiotherapist.Faulkner = c.faulkner == null ? null : (double?)Convert.ToDouble(c.faulkner);
                medicalConsultationDetailPhysiotherapist.FavoriteFood = c.favoriteFood;
                medicalConsultationDetailPhysiotherapist.FrequencyDrinker = c.frequencyDrinker;
                medicalConsultationDetailPhysiotherapist.GoalFatPercentage = c.goalFatPercentage == null ? null : (double?)Convert.ToDouble(c.goalFatPercentage);
                medicalConsultationDetailPhysiotherapist.GoalWeeklyTrainingDays = c.goalWeeklyTrainingDays;
                medicalConsultationDetailPhysiotherapist.GoalWeeklyTrainingMinutes = c.goalWeeklyTrainingMinutes;
                medicalConsultationDetailPhysiotherapist.HeartRate = c.heartRate == null ? null : (double?)Convert.ToDouble(c.heartRate);
                medicalConsultationDetailPhysiotherapist.HipPerimeter = c.hipPerimeter == null ? null : (double?)Convert.ToDouble(c.hipPerimeter);
                medicalConsultationDetailPhysiotherapist.HipWaistRelationship = c.hipWaistRelationship == null ? null : (double?)Convert.ToDouble(c.hipWaistRelationship);
                medicalConsultationDetailPhysiotherapist.Hours = c.hours;
                medicalConsultationDetailPhysiotherapist.HourTraining = c.trainingHour;
                medicalConsultationDetailPhysiotherapist.IleocrestalFold = c.ileocrestalFold == null ? null : (double?)Convert.ToDouble(c.ileocrestalFold);
                medicalConsultationDetailPhysiotherapist.IMC = c.IMC == null ? null : (double?)Convert.ToDouble(c.IMC);
                medicalConsultationDetailPhysiotherapist.KBasalCalories = c.KBasalCalories == null ? null : (double?)Convert.ToDouble(c.KBasalCalories);
                medicalConsultationDetailPhysiotherapist.LateralSuprailiacFold = c.lateralSuprailiacFold == null ? null : (double?)Convert.ToDouble(c.lateralSuprailiacFold);
                medicalConsultationDetailPhysiotherapist.LegFold = c.legFold == null ? null : (double?)Convert.ToDouble(c.legFold);
                medicalConsultationDetailPhysiotherapist.LegPerimeter = c.legPerimeter == null ? null : (double?)Convert.ToDouble(c.legPerimeter);
                medicalConsultationDetailPhysiotherapist.MagroWeightYuhasz = c.magroWeightYuhasz == null ? null : (double?)Convert.ToDouble(c.magroWeightYuhasz);
                medicalConsultationDetailPhysiotherapist.MeanArterialPressure = c.meanArterialPressure == null ? null : (double?)Convert.ToDouble(c.meanArterialPressure);
                // The key is written on every save. For a fetched row it already equals this
                // value, and for a new row this is what links the row to its consultation.
                medicalConsultationDetailPhysiotherapist.MedicalConsultationID = c.medicalConsultationID;
                medicalConsultationDetailPhysiotherapist.MiddleSuprailiacFold = c.middleSuprailiacFold == null ? null : (double?)Convert.ToDouble(c.middleSuprailiacFold);
                medicalConsultationDetailPhysiotherapist.MiddleThighPerimeter = c.middleThighPerimeter == null ? null : (double?)Convert.ToDouble(c.middleThighPerimeter);
                medicalConsultationDetailPhysiotherapist.MuscleMassPercentage = c.muscleMassPercentage == null ? null : (double?)Convert.ToDouble(c.muscleMassPercentage);
                medicalConsultationDetailPhysiotherapist.NextAppointmentDays = c.nextAppointmentDays;
                medicalConsultationDetailPhysiotherapist.NonPreferredFoods = c.nonPreferredFoods;
                medicalConsultationDetailPhysiotherapist.NumberSession = c.numberSession;
                medicalConsultationDetailPhysiotherapist.PatientType = c.patientType;
                medicalConsultationDetailPhysiotherapist.PerimeterRelaxedArm = c.perimeterRelaxedArm == null ? null : (double?)Convert.ToDouble(c.perimeterRelaxedArm);
                medicalConsultationDetailPhysiotherapist.PerimeterTenseArm = c.perimeterTenseArm == null ? null : (double?)Convert.ToDouble(c.perimeterTenseArm);
                medicalConsultationDetailPhysiotherapist.PerimeterUpperThigh = c.perimeterUpperThigh == null ? null : (double?)Convert.ToDouble(c.perimeterUpperThigh);
                medicalConsultationDetailPhysiotherapist.PositiveInjury = c.positiveInjury;
                medicalConsultationDetailPhysiotherapist.PositiveSession = c.positiveSession;
                medicalConsultationDetailPhysiotherapist.ProportionalWeight = c.proportionalWeight == null ? null : (double?)Convert.ToDouble(c.proportionalWeight);
                // The three risk objects are optional. When c.backRisk is null, both this
                // recommendation and the matching total score further down are stored as null.
                // Otherwise the recommendation text is copied and totalScore is converted to
                // double.
                medicalConsultationDetailPhysiotherapist.RecommendationBackRisk = c.backRisk == null ? null : c.backRisk.recommendation;
                medicalConsultationDetailPhysiotherapist.RecommendationHipRiskHigherKinetics = c.hipRiskHigherKinetics == null ? null : c.hipRiskHigherKinetics.recommendation;
                medicalConsultationDetailPhysiotherapist.RecommendationLowerKineticHipRisk = c.lowerKineticHipRisk == null ? null : c.lowerKineticHipRisk.recommendation;
                medicalConsultationDetailPhysiotherapist.ReferredTo = medicalAreaID;
                medicalConsultationDetailPhysiotherapist.Sleep = c.sleep;
                medicalConsultationDetailPhysiotherapist.Smoker = c.smoker;
                medicalConsultationDetailPhysiotherapist.SmokerFrequency = c.smokerFrequency;
                medicalConsultationDetailPhysiotherapist.SomatotypeID = somatotypeID;
                medicalConsultationDetailPhysiotherapist.SubscapularFold = c.subscapularFold == null ? null : (double?)Convert.ToDouble(c.subscapularFold);
                medicalConsultationDetailPhysiotherapist.Suitable = c.suitable;
             
                medicalConsultationDetailPhysiotherapist.SuprailiacFold = c.suprailiacFold == null ? null : (double?)Convert.ToDouble(c.suprailiacFold);
                medicalConsultationDetailPhysiotherapist.SupraspinalFold = c.supraspinalFold == null ? null : (double?)Convert.ToDouble(c.supraspinalFold);
                medicalConsultationDetailPhysiotherapist.SystolicBloodPressure = c.systolicBloodPressure == null ? null : (double?)Convert.ToDouble(c.systolicBloodPressure);
                medicalConsultationDetailPhysiotherapist.Temperature = c.temperature == null ? null : (double?)Convert.ToDouble(c.temperature);
                medicalConsultationDetailPhysiotherapist.TestAdams = c.testAdams;
                medicalConsultationDetailPhysiotherapist.TestAdamsObservation = c.testAdamsObservation;
                medicalConsultationDetailPhysiotherapist.ThighCrush = c.thighFold == null ? null : (double?)Convert.ToDouble(c.thighFold);
                medicalConsultationDetailPhysiotherapist.ToraxPerimeter = c.toraxPerimeter == null ? null : (double?)Convert.ToDouble(c.toraxPerimeter);
                // Worked example: a backRisk with totalScore 7 stores 7.0, and a null backRisk
                // stores null without reading totalScore. The null test comes first, so a missing
                // risk object is never dereferenced.
                medicalConsultationDetailPhysiotherapist.TotalScoreBackRisk = c.backRisk == null ? null : (double?)Convert.ToDouble(c.backRisk.totalScore);
                medicalConsultationDetailPhysiotherapist.TotalScoreHipRiskHigherKinetics = c.hipRiskHigherKinetics == null ? null : (double?)Convert.ToDouble(c.hipRiskHigherKinetics.totalScore);
                medicalConsultationDetailPhysiotherapist.TotalScoreLowerKineticHipRisk = c.lowerKineticHipRisk == null ? null : (double?)Convert.ToDouble(c.lowerKineticHipRisk.totalScore);
                medicalConsultationDetailPhysiotherapist.TrainingDaysForWeek = c.trainingDaysForWeek;
                medicalConsultationDetailPhysiotherapist.TrainingRange = c.trainingRange;
                medicalConsultationDetailPhysiotherapist.TricipitalFold = c.tricipitalFold == null ? null : (double?)Convert.ToDouble(c.tricipitalFold);
                medicalConsultationDetailPhysiotherapist.TypeConsultationID = consultationTypeID;

                medicalConsultationDetailPhysiotherapist.Valoration = c.valoration;
                medicalConsultationDetailPhysiotherapist.VisceralFatPercentage = c.visceralFatPercentage == null ? null : (double?)Convert.ToDouble(c.visceralFatPercentage);
                medicalConsultationDetailPhysiotherapist.WaistPerimeter = c.waistPerimeter == null ? null : (double?)Convert.ToDouble(c.waistPerimeter);
                medicalConsultationDetailPhysiotherapist.WakeUp = c.wakeUp;
                medicalConsultationDetailPhysiotherapist.WeightGoal = c.weightGoal == null ? null : (double?)Convert.ToDouble(c.weightGoal);
                medicalConsultationDetailPhysiotherapist.Yuhasz = c.yuhasz == null ? null : (double?)Convert.ToDouble(c.yuhasz);
                medicalConsultationDetailPhysiotherapist.ConsultationPurposeObservation = c.consultationPurposeObservation;
                medicalConsultationDetailPhysiotherapist.TrainingFrequencyAssistance = c.trainingFrequencyAssistance;
                medicalConsultationDetailPhysiotherapist.TrainingFrequencyTime = c.trainingFrequencyTime;
                medicalConsultationDetailPhysiotherapist.AdditionalTrainingActivitiesCardio = c.additionalTrainingActivitiesCardio;
                medicalConsultationDetailPhysiotherapist.AdditionalTrainingActivitiesWeight = c.additionalTrainingActivitiesWeight;
                medicalConsultationDetailPhysiotherapist.AdditionalTrainingActivitiesGroupClasses = c.additionalTrainingActivitiesGroupClasses;
                medicalConsultationDetailPhysiotherapist.AdditionalTrainingActivitiesOther = c.additionalTrainingActivitiesOther;
                medicalConsultationDetailPhysiotherapist.Sedentary = c.sedentary;
                medicalConsultationDetailPhysiotherapist.BecauseSedentary = c.becauseSedentary;
                medicalConsultationDetailPhysiotherapist.BoneStructureID = c.boneStructureID;
                medicalConsultationDetailPhysiotherapist.BoneStructureObservation = c.boneStructureObservation;
                medicalConsultationDetailPhysiotherapist.FeelPain = c.feelPain;
                medicalConsultationDetailPhysiotherapist.FeelPainConstant = c.feelPainConstant;
                medicalConsultationDetailPhysiotherapist.PainLocation = c.painLocation;
                medicalConsultationDetailPhysiotherapist.ObservationOther = c.observationOther;
                
                // A new row is queued with InsertOnSubmit before SubmitChanges. A fetched row
                // needs only SubmitChanges, because the context already tracks its changed
                // properties. Both branches submit exactly once, so the detail row is written
                // before any child list is touched.
                if (isNew)
                {
                    abstractEntityDataContext.MedicalConsultationDetailPhysiotherapist.InsertOnSubmit(medicalConsultationDetailPhysiotherapist);  
                    abstractEntityDataContext.SubmitChanges();
                }
                else
                {
                    abstractEntityDataContext.SubmitChanges();
                }

                
                // Only a true suitable flag reaches updateClient. A null flag skips the call, and
                // so does false because the condition fails. The value passed on is therefore
                // always true, so this path can mark a client suitable but never clears the mark.
                if (c.suitable != null && Convert.ToBoolean(c.suitable))
                {
                    updateClient(c.medicalConsultationID , Convert.ToBoolean(c.suitable));
                }

                // The child lists are saved one after another in this order, each by its own
                // method and Bll, after the detail row has already been submitted. An exception
                // from any of them leaves this method at once, and the calls after it do not run.
                // The submitted detail row is not rolled back by this code.
                insertDiagnostics(c.diagnostics, c.medicalConsultationID);
                insertObjetives(c.objetives, c.medicalConsultationID);
                insertPersonalHistory(c.personalHistory, c.medicalConsultationID);
                insertFamilyBackground(c.familyBackground, c.medicalConsultationID);
                insertSportsBackground(c.sportsBackground, c.medicalConsultationID);
                insertOccupationalHistory(c.occupationalHistory, c.medicalConsultationID);
                insertRecommendedExercises(c.recommendedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertContraindicatedExercises(c.contraindicatedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertFiles(c.files, c.medicalConsultationID);
                // The three risk methods take the whole eRisk object rather than a list. When that
                // object is null, each one skips both its delete and its inserts, so the
                // consultation's stored risk rows are left as they were.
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
                insertRecommendedExercises(c.recommendedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertContraindicatedExercises(c.contraindicatedExercises, clientID, c.medicalConsultationID, cdgimnasio, professionalName);
                insertReferredTo(c.referredTo, c.medicalConsultationID);
            }
        }

        /// <summary>
        /// Finds the clinic history that belongs to the consultation and sets the suitable flag on
        /// that history's client. The gym ID passed to ClientesBll comes from the clinic history,
        /// not from the caller's cdgimnasio. A missing history throws. Because this runs after
        /// SubmitChanges, the detail row is already saved when that happens, and none of the child
        /// lists are written.
        /// </summary>
        private void updateClient(int medicalConsultationID, bool value)
        {
            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();
            clinicHistory = clinicHistoryBll.getByConsultation(medicalConsultationID);
            if (clinicHistory == null)
            {
                // The message carries the consultation ID, so the failing consultation can be
                // identified from the error text alone.
                throw new Exception("No se encontro la historia clinica de la consulta:" + medicalConsultationID);
            }
            ClientesBll client = new ClientesBll(clinicHistory.cdgimnasio);
            client.UpdateSuitableCliente(clinicHistory.clientID,clinicHistory.cdgimnasio, value);
        }
        /// <summary>
        /// Inserts a ready-made entity as a new row using the parameterless context. There is no
        /// existence check, so every call queues an insert. A database error such as a key conflict
        /// surfaces as the wrapped Exception below.
        /// </summary>
        public void insert(NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist c)
        {
            try
            {

                using (AbstractEntityDataContext abstractEntityDataContext = new AbstractEntityDataContext())
                {


                    abstractEntityDataContext.MedicalConsultationDetailPhysiotherapist.InsertOnSubmit(c);
                    abstractEntityDataContext.SubmitChanges();


                }

            }
            catch (Exception ex)
            {
                // Only ex.Message is carried over. The new Exception is built without an inner
                // exception, so the original exception type and stack trace do not reach the
                // caller. The other insertX methods follow the same pattern.
                throw new Exception("Ocurrió un error al guardar detalle " + ex.Message + " public void insert(MedicalConsultationDetailDoctor c)");
            }
        }



        /// <summary>
        /// Writes the consultation's diagnoses. The Bll's delete runs for the consultation first,
        /// then one row is inserted per item with its diagnosis ID, diagnosis type and primary
        /// flag. A null list throws in the foreach after delete has already run, and that surfaces
        /// as the wrapped Exception.
        /// </summary>
        public void insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)
        {
            try
            {
                ConsultationDiagnosticBll consultationDiagnosticBll = new ConsultationDiagnosticBll();
                // delete runs before the loop, so it has already taken effect when a null list or
                // a failing item throws inside the loop.
                consultationDiagnosticBll.delete(medicalConsultationID);
                // An empty list runs delete and then inserts nothing.
                foreach (eDiagnostic diagnostic in diagnostics)
                {
                    NorriVo.Core.DAL.ConsultationDiagnostic consultationDiagnostic = new NorriVo.Core.DAL.ConsultationDiagnostic();
                    consultationDiagnostic.DiagnosticID = diagnostic.diagnosticID;
                    consultationDiagnostic.DiagnosticTypeID = diagnostic.diagnosticTypeID;
                    consultationDiagnostic.MedicalConsultationID = medicalConsultationID;
                    consultationDiagnostic.Primal = diagnostic.isPrimal;
                    consultationDiagnosticBll.insert(consultationDiagnostic);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los diagnosticos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the consultation's objectives. masterID becomes ObjetiveID, and the free-text
        /// observation of each item is kept on its own row. As in the other list methods, delete
        /// for the consultation runs first, and a null list throws after it.
        /// </summary>
        public void insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)
        {
            try
            {
                ConsultationObjetiveBll consultationObjetiveBll = new ConsultationObjetiveBll();
                consultationObjetiveBll.delete(medicalConsultationID);
                foreach (eGenericMaster objetive in objetives)
                {
                    NorriVo.Core.DAL.ConsultationObjetive consultationObjetive = new NorriVo.Core.DAL.ConsultationObjetive();
                    consultationObjetive.ObjetiveID = objetive.masterID;
                    consultationObjetive.MedicalConsultationID = medicalConsultationID;
                    consultationObjetive.Observation = objetive.observation;
                    consultationObjetiveBll.insert(consultationObjetive);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the personal history entries. Each eGenericMaster maps masterID to
        /// PersonalHistoryID and keeps its observation. delete runs for the consultation before the
        /// loop.
        /// </summary>
        public void insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationPersonalHistoryBll consultationPersonalHistoryBll = new ConsultationPersonalHistoryBll();
                consultationPersonalHistoryBll.delete(medicalConsultationID);
                foreach (eGenericMaster personalHistory in personalHistories)
                {
                    NorriVo.Core.DAL.ConsultationPersonalHistory consultationPersonalHistory = new NorriVo.Core.DAL.ConsultationPersonalHistory();
                    consultationPersonalHistory.PersonalHistoryID = personalHistory.masterID;
                    consultationPersonalHistory.MedicalConsultationID = medicalConsultationID;
                    consultationPersonalHistory.Observation = personalHistory.observation;
                    consultationPersonalHistoryBll.insert(consultationPersonalHistory);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes personales " + ex.Message + " insertPersonalHistory(List<eGenericMaster> personalHistories, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the family background entries with the same shape: masterID to
        /// FamilyBackgroundID, observation copied, and delete for the consultation before the loop.
        /// </summary>
        public void insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationFamilyBackgroundBll consultationFamilyBackgroundBll = new ConsultationFamilyBackgroundBll();
                consultationFamilyBackgroundBll.delete(medicalConsultationID);
                foreach (eGenericMaster familyBackground in familyBackgrounds)
                {
                    NorriVo.Core.DAL.ConsultationFamilyBackground consultationFamilyBackground = new NorriVo.Core.DAL.ConsultationFamilyBackground();
                    consultationFamilyBackground.FamilyBackgroundID = familyBackground.masterID;
                    consultationFamilyBackground.MedicalConsultationID = medicalConsultationID;
                    consultationFamilyBackground.Observation = familyBackground.observation;
                    consultationFamilyBackgroundBll.insert(consultationFamilyBackground);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes familiares " + ex.Message + " public bool insertFamilyBackground(List<eGenericMaster> familyBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the sports background entries: masterID to SportsBackgroundID with its
        /// observation, after delete runs for the consultation.
        /// </summary>
        public void insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)
        {
            try
            {
                ConsultationSportsBackgroundBll consultationSportsBackgroundBll = new ConsultationSportsBackgroundBll();
                consultationSportsBackgroundBll.delete(medicalConsultationID);
                foreach (eGenericMaster sportBackground in sportsBackgrounds)
                {
                    NorriVo.Core.DAL.ConsultationSportsBackground consultationSportsBackground = new NorriVo.Core.DAL.ConsultationSportsBackground();
                    consultationSportsBackground.SportsBackgroundID = sportBackground.masterID;
                    consultationSportsBackground.MedicalConsultationID = medicalConsultationID;
                    consultationSportsBackground.Observation = sportBackground.observation;
                    consultationSportsBackgroundBll.insert(consultationSportsBackground);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los antecedentes " + ex.Message + " public bool insertSportsBackground(List<eGenericMaster> sportsBackgrounds, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the occupational history entries: masterID to OccupationalHistoryID with its
        /// observation, after delete runs for the consultation.
        /// </summary>
        public void insertOccupationalHistory(List<eGenericMaster> occupationalHistories, int medicalConsultationID)
        {
            try
            {
                ConsultationOccupationalHistoryBll consultationOccupationalHistoryBll = new ConsultationOccupationalHistoryBll();
                consultationOccupationalHistoryBll.delete(medicalConsultationID);
                foreach (eGenericMaster occupationalHistory in occupationalHistories)
                {
                    NorriVo.Core.DAL.ConsultationOccupationalHistory consultationOccupationalHistory = new NorriVo.Core.DAL.ConsultationOccupationalHistory();
                    consultationOccupationalHistory.OccupationalHistoryID = occupationalHistory.masterID;
                    consultationOccupationalHistory.MedicalConsultationID = medicalConsultationID;
                    consultationOccupationalHistory.Observation = occupationalHistory.observation;
                    consultationOccupationalHistoryBll.insert(consultationOccupationalHistory);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the recommended exercises. Unlike the Consultation* Blls, this Bll is built with
        /// cdgimnasio, and each row also stores that gym ID in intEmpresa. Each row also records
        /// professionalName as its creating user and a creation time. masterID is the exercise ID
        /// and observation becomes the note.
        /// </summary>
        public void insertRecommendedExercises(List<eGenericMaster> recommendedExercises, string clientID, int medicalConsultationID, int cdgimnasio, string professionalName)
        {
            try
            {
                EjerciciosRecomendadosBll ejerciciosRecomendadosBll = new EjerciciosRecomendadosBll(cdgimnasio);
                ejerciciosRecomendadosBll.delete(medicalConsultationID);

                foreach (eGenericMaster item in recommendedExercises)
                {
                        NorriVo.Core.DAL.tblEjerciciosRecomendados consultationExercise = new NorriVo.Core.DAL.tblEjerciciosRecomendados();
                        consultationExercise.intFkConsulta = medicalConsultationID;
                        consultationExercise.intFkEjercicio = item.masterID;
                        consultationExercise.strNota = item.observation;
                        consultationExercise.intEmpresa = cdgimnasio;
                        consultationExercise.strUsuarioCreacion = professionalName;
                        // DateTime.Now is read once per item, so rows from one call can carry
                        // slightly different times. It is local server time, not UTC.
                        consultationExercise.datFechaCreacion = DateTime.Now;
                        ejerciciosRecomendadosBll.insert(consultationExercise);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the contraindicated exercises into their own table, with the same mapping as the
        /// recommended ones: consultation ID, exercise ID from masterID, note from observation, gym
        /// ID, creating user and a local creation time per row.
        /// </summary>
        public void insertContraindicatedExercises(List<eGenericMaster> contraindicatedExercises, string clientID, int medicalConsultationID, int cdgimnasio, string professionalName)
        {
            try
            {
                EjerciciosContraindicadosBll ejerciciosContraindicadosBll = new EjerciciosContraindicadosBll(cdgimnasio);
                ejerciciosContraindicadosBll.delete(medicalConsultationID);

                foreach (eGenericMaster item in contraindicatedExercises)
                {
                        NorriVo.Core.DAL.tblEjerciciosContraindicados consultationExercise = new NorriVo.Core.DAL.tblEjerciciosContraindicados();
                        consultationExercise.intFkConsulta = medicalConsultationID;
                        consultationExercise.intFkEjercicio = item.masterID;
                        consultationExercise.strNota = item.observation;
                        consultationExercise.intEmpresa = cdgimnasio;
                        consultationExercise.strUsuarioCreacion = professionalName;
                        consultationExercise.datFechaCreacion = DateTime.Now;
                        ejerciciosContraindicadosBll.insert(consultationExercise);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the attached files. For each item, key becomes the file type, valueAux becomes
        /// the name, and valueAux1 holds the content as base64 text. delete runs for the
        /// consultation before any file is decoded, so a bad file fails after that step.
        /// </summary>
        public void insertFiles(List<eGenericEntity> files, int medicalConsultationID)
        {
            try
            {
                ConsultationFileBll consultationFileBll = new ConsultationFileBll();
                consultationFileBll.delete(medicalConsultationID);

                foreach (eGenericEntity file in files)
                {

                    // Decodes the base64 text into bytes and keeps them in the input item's
                    // valueAux2, so the caller's list is changed as a side effect. A null
                    // valueAux1 throws ArgumentNullException, and malformed text throws
                    // FormatException; both are wrapped below. For example, a four-character
                    // string with no padding decodes to three bytes.
                    file.valueAux2 = Convert.FromBase64String(file.valueAux1);
                    NorriVo.Core.DAL.ConsultationFile consultationFile = new NorriVo.Core.DAL.ConsultationFile();
                    consultationFile.MedicalConsultationID = medicalConsultationID;
                    consultationFile.Name = file.valueAux;
                    consultationFile.File = file.valueAux2;
                    consultationFile.Type = file.key;
                    consultationFileBll.insert(consultationFile);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the back-risk answers from backRisks.risks, one row per answer keyed by its id. A
        /// null eRisk skips the method entirely, including delete. A non-null eRisk whose risks
        /// list is null throws after delete.
        /// </summary>
        public void insertBackRisk(eRisk backRisks, int medicalConsultationID)
        {
            try
            {
                if (backRisks != null)
                {
                    ConsultationBackRiskBll consultationBackRiskBll = new ConsultationBackRiskBll();
                    consultationBackRiskBll.delete(medicalConsultationID);
                    foreach (eGenericEntity backRisk in backRisks.risks)
                    {
                        int? value;
                        // Only the exact empty string maps to null. Examples: "" stores null, "3"
                        // stores 3, and a null value is not equal to "", so it goes to
                        // Convert.ToInt32, which returns 0 for null. Text such as "x" throws
                        // FormatException.
                        if (backRisk.value == "")
                        {
                            value = null;
                        }
                        else
                        {
                            value = Convert.ToInt32(backRisk.value);
                        }

                        NorriVo.Core.DAL.ConsultationBackRisk consultationBackRisk = new NorriVo.Core.DAL.ConsultationBackRisk();
                        consultationBackRisk.BackRiskID = backRisk.id;
                        consultationBackRisk.Value = value;
                        consultationBackRisk.MedicalConsultationID = medicalConsultationID;
                        consultationBackRiskBll.insert(consultationBackRisk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the lower-kinetic hip-risk answers with the same rules as the back risk. A null
        /// eRisk does nothing, and each answer's id and parsed value are stored per consultation.
        /// </summary>
        public void insertLowerKineticHipRisk(eRisk lowerKineticHipRisks, int medicalConsultationID)
        {
            try
            {
                if (lowerKineticHipRisks != null)
                {
                    ConsultationLowerKineticHipRiskBll consultationLowerKineticHipRiskBll = new ConsultationLowerKineticHipRiskBll();
                    consultationLowerKineticHipRiskBll.delete(medicalConsultationID);
                    foreach (eGenericEntity lowerKineticHipRisk in lowerKineticHipRisks.risks)
                    {
                        int? value;
                        // Same parsing as the back risk: "" becomes null, null becomes 0 through
                        // Convert.ToInt32, and digits are parsed, so "5" becomes 5.
                        if (lowerKineticHipRisk.value == "")
                        {
                            value = null;
                        }
                        else
                        {
                            value = Convert.ToInt32(lowerKineticHipRisk.value);
                        }

                        NorriVo.Core.DAL.ConsultationLowerKineticHipRisk consultationLowerKineticHipRisk = new NorriVo.Core.DAL.ConsultationLowerKineticHipRisk();
                        consultationLowerKineticHipRisk.LowerKineticHipRiskID = lowerKineticHipRisk.id;
                        consultationLowerKineticHipRisk.Value = value;
                        consultationLowerKineticHipRisk.MedicalConsultationID = medicalConsultationID;
                        consultationLowerKineticHipRiskBll.insert(consultationLowerKineticHipRisk);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the higher-kinetics hip-risk answers. The early return on null gives the same
        /// effect as the wrapping if-block in the two methods above: nothing is deleted and nothing
        /// is inserted.
        /// </summary>
        public void insertHipRiskHigherKinetics(eRisk hipRiskHigherKinetics, int medicalConsultationID)
        {
            try
            {
                if (hipRiskHigherKinetics == null)
                {
                    return;
                }
                ConsultationHipRiskHigherKineticsBll consultationHipRiskHigherKineticsBll = new ConsultationHipRiskHigherKineticsBll();
                consultationHipRiskHigherKineticsBll.delete(medicalConsultationID);
                foreach (eGenericEntity hipRisk in hipRiskHigherKinetics.risks)
                {
                    int? value;

                    // "" stores null, "2" stores 2, and a null value stores 0, because
                    // Convert.ToInt32 returns 0 for null.
                    if (hipRisk.value == "")
                    {
                        value = null;
                    }
                    else
                    {
                        value = Convert.ToInt32(hipRisk.value);
                    }

                    NorriVo.Core.DAL.ConsultationHipRiskHigherKinetics consultationHipRiskHigherKinetics = new NorriVo.Core.DAL.ConsultationHipRiskHigherKinetics();
                    consultationHipRiskHigherKinetics.MedicalConsultationID = medicalConsultationID;
                    consultationHipRiskHigherKinetics.HipRiskHigherKineticsID = hipRisk.id;
                    consultationHipRiskHigherKinetics.Value = value;
                    consultationHipRiskHigherKineticsBll.insert(consultationHipRiskHigherKinetics);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the flexibility findings. id becomes the muscle group, and valueAux is converted
        /// with Convert.ToInt32 into the retraction ID, so "2" stores 2. A value that does not
        /// parse as a number throws, and that aborts the rest of the list.
        /// </summary>
        public void insertFlexibility(List<eGenericEntity> flexibilities, int medicalConsultationID)
        {
            try
            {
                ConsultationFlexibilityBll consultationFlexibilityBll = new ConsultationFlexibilityBll();
                consultationFlexibilityBll.delete(medicalConsultationID);
                foreach (eGenericEntity flexibility in flexibilities)
                {
                    NorriVo.Core.DAL.ConsultationFlexibility consultationFlexibility = new NorriVo.Core.DAL.ConsultationFlexibility();
                    consultationFlexibility.MedicalConsultationID = medicalConsultationID;
                    consultationFlexibility.MuscleGroupID = flexibility.id;
                    consultationFlexibility.RetractionID = Convert.ToInt32(flexibility.valueAux);
                    consultationFlexibilityBll.insert(consultationFlexibility);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the joint limitations. id becomes JointID and valueAux becomes the observation.
        /// value is turned into the Limitation flag by Convert.ToBoolean.
        /// </summary>
        public void insertAMA(List<eGenericEntity> joints, int medicalConsultationID)
        {
            try
            {
                ConsultationAMABll consultationAMABll = new ConsultationAMABll();
                consultationAMABll.delete(medicalConsultationID);
                foreach (eGenericEntity joint in joints)
                {
                    NorriVo.Core.DAL.ConsultationAMA consultationAMA = new NorriVo.Core.DAL.ConsultationAMA();
                    consultationAMA.JointID = joint.id;
                    // Convert.ToBoolean accepts "true" or "false" in any letter case and returns
                    // false for null. Text such as "1" or "yes" throws FormatException.
                    consultationAMA.Limitation = Convert.ToBoolean(joint.value);
                    consultationAMA.MedicalConsultationID = medicalConsultationID;
                    consultationAMA.Observation = joint.valueAux;
                    consultationAMABll.insert(consultationAMA);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the posture findings per body segment. key becomes PreviousView, value becomes
        /// RearView and valueAux becomes SideView, all stored as given without parsing.
        /// </summary>
        public void insertBodySegment(List<eGenericEntity> bodySegments, int medicalConsultationID)
        {
            try
            {
                ConsultationBodySegmentBll consultationBodySegmentBll = new ConsultationBodySegmentBll();
                consultationBodySegmentBll.delete(medicalConsultationID);
                foreach (eGenericEntity bodySegment in bodySegments)
                {
                    NorriVo.Core.DAL.ConsultationBodySegment consultationBodySegment = new NorriVo.Core.DAL.ConsultationBodySegment();
                    consultationBodySegment.BodySegmentID = bodySegment.id;
                    consultationBodySegment.MedicalConsultationID = medicalConsultationID;
                    consultationBodySegment.PreviousView = bodySegment.key;
                    consultationBodySegment.RearView = bodySegment.value;
                    consultationBodySegment.SideView = bodySegment.valueAux;
                    consultationBodySegmentBll.insert(consultationBodySegment);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " public bool insertDiagnostics(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        } 

        /// <summary>
        /// Writes the medicines. id becomes MedicineID, key the consumption time, value the dose
        /// and valueAux the purpose. delete runs for the consultation first.
        /// </summary>
        public void insertMedicine(List<eGenericEntity> medicines, int medicalConsultationID)
        {
            try
            {
                ConsultationMedicineBll consultationMedicineBll = new ConsultationMedicineBll();
                consultationMedicineBll.delete(medicalConsultationID);

                foreach (eGenericEntity medicine in medicines)
                {
                    NorriVo.Core.DAL.ConsultationMedicine consultationMedicine = new NorriVo.Core.DAL.ConsultationMedicine();
                    consultationMedicine.MedicineID = medicine.id;
                    consultationMedicine.MedicalConsultationID = medicalConsultationID;
                    consultationMedicine.ConsumptionTime = medicine.key;
                    consultationMedicine.Dose = medicine.value;
                    consultationMedicine.Purpose = medicine.valueAux;
                    consultationMedicineBll.insert(consultationMedicine);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the nutritional supplements. It maps like medicines but has no purpose column: id
        /// to NutritionalSupplementID, key to consumption time, value to dose.
        /// </summary>
        public void insertNutritionalSupplement(List<eGenericEntity> nutritionalSupplements, int medicalConsultationID)
        {
            try
            {
                ConsultationNutritionalSupplementBll consultationNutritionalSupplementBll = new ConsultationNutritionalSupplementBll();
                consultationNutritionalSupplementBll.delete(medicalConsultationID);
                foreach (eGenericEntity nutritionalSupplement in nutritionalSupplements)
                {
                    NorriVo.Core.DAL.ConsultationNutritionalSupplement consultationNutritionalSupplement = new NorriVo.Core.DAL.ConsultationNutritionalSupplement();
                    consultationNutritionalSupplement.NutritionalSupplementID = nutritionalSupplement.id;
                    consultationNutritionalSupplement.MedicalConsultationID = medicalConsultationID;
                    consultationNutritionalSupplement.ConsumptionTime = nutritionalSupplement.key;
                    consultationNutritionalSupplement.Dose = nutritionalSupplement.value;
                    consultationNutritionalSupplementBll.insert(consultationNutritionalSupplement);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }

        /// <summary>
        /// Writes the feeding schedule. Each item's id becomes FeedingScheduleID and its key
        /// becomes the foods text. The loop variable's name is shared with the supplement method,
        /// but it holds feeding schedule entries.
        /// </summary>
        public void insertFeedingSchedule(List<eGenericEntity> feedingSchedules, int medicalConsultationID)
        {
            try
            {
                ConsultationFeedingScheduleBll consultationFeedingScheduleBll = new ConsultationFeedingScheduleBll();
                consultationFeedingScheduleBll.delete(medicalConsultationID);
                foreach (eGenericEntity nutritionalSupplement in feedingSchedules)
                {
                    NorriVo.Core.DAL.ConsultationFeedingSchedule consultationFeedingSchedule = new NorriVo.Core.DAL.ConsultationFeedingSchedule();
                    consultationFeedingSchedule.FeedingScheduleID = nutritionalSupplement.id;
                    consultationFeedingSchedule.MedicalConsultationID = medicalConsultationID;
                    consultationFeedingSchedule.Foods = nutritionalSupplement.key;
                    consultationFeedingScheduleBll.insert(consultationFeedingSchedule);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los medicamnetos " + ex.Message + " public bool insertMedicine(List<eDiagnostic> diagnostics, int medicalConsultationID)");
            }
        }       

        /// <summary>
        /// State is parsed from value as a boolean. Commentary calls ToString on valueAux1, and a
        /// null valueAux1 is stored as null.
        /// </summary>
        public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)
        {
            try
            {
                ConsultationEvaluationBySystemBll consultationEvaluationBySystemBll = new ConsultationEvaluationBySystemBll();
                consultationEvaluationBySystemBll.delete(medicalConsultationID);

                foreach (eGenericEntity item in evaluationBySystems)
                {
                    NorriVo.Core.DAL.ConsultationEvaluationBySystem consultationEvaluationBySystem = new NorriVo.Core.DAL.ConsultationEvaluationBySystem();
                    consultationEvaluationBySystem.EvaluationBySystemID = item.id;
                    consultationEvaluationBySystem.MedicalConsultationID = medicalConsultationID;
                    // Convert.ToBoolean maps null to false and rejects text other than "true" or
                    // "false" with a FormatException.
                    consultationEvaluationBySystem.State = Convert.ToBoolean(item.value);
                    consultationEvaluationBySystem.Commentary = item.valueAux1 != null ? item.valueAux1.ToString() : null;
                    consultationEvaluationBySystemBll.insert(consultationEvaluationBySystem);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar la evaluacion por sistemas " + ex.Message + " public void insertEvaluationBySystem(List<eGenericEntity> evaluationBySystems, int medicalConsultationID)");
            }
        }
    
        /// <summary>
        /// Takes the caller's context instead of opening one. The returned entity is then tracked
        /// by that context, so its changes are saved by that same context's SubmitChanges. Returns
        /// null when the consultation has no detail row.
        /// </summary>
        public NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist GetMedicalConsultationDetailPhysiotherapist(int MedicalConsultationID, AbstractEntityDataContext db)
        {
            return db.MedicalConsultationDetailPhysiotherapist.Where(x => x.MedicalConsultationID == MedicalConsultationID).FirstOrDefault();
        }

        /// <summary>
        /// Writes the referrals. Only each item's id is used, as ReferredToID, with one row per
        /// item after delete has run for the consultation. An empty list leaves only the effect of
        /// delete.
        /// </summary>
        public void insertReferredTo(List<eGenericEntity> specialities, int medicalConsultationID)
        {
            try
            {
                ConsultationReferredBLL consultationReferredBLL = new ConsultationReferredBLL();
                consultationReferredBLL.delete(medicalConsultationID);
                foreach (eGenericEntity speciality in specialities)
                {
                    NorriVo.Core.DAL.ConsultationReferred consultationSpecialty = new NorriVo.Core.DAL.ConsultationReferred();
                    consultationSpecialty.ReferredToID = speciality.id;
                    consultationSpecialty.MedicalConsultationID = medicalConsultationID;
                    consultationReferredBLL.insert(consultationSpecialty);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al guardar los objetivos " + ex.Message + " insertObjetives(List<eGenericMaster> objetives, int medicalConsultationID)");
            }
        }


    }
}
