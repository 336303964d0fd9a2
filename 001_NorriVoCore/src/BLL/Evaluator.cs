using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Clase Evaluator
    /// </summary>
    public class Evaluator : IMedicalModule
    {
        /// <summary>
        /// Permite obtener los campos configurados en las secciones de evaluacion
        /// </summary>
        /// <param name="sectionID">Indica el tipo de seccion de evaluacion</param>
        /// <returns></returns>
        public List<object> getField(int sectionID, int cdgimnasio) 
        {
            // The list starts empty, and the default case leaves it that way. An unknown sectionID
            // therefore yields an empty list, not null.
            List<object> field = new List<object>();
            switch (sectionID)
            {
                //Tipo Consulta
                case (int)eMedicalModuleTypeEvaluation.TypeConsultation:
                    TypeConsultationBll consultationType = new TypeConsultationBll();
                    // Each catalogue section replaces the empty list with the list its BLL
                    // returns, so order and content come from that BLL.
                    field = consultationType.getDynamic();
                    break;
                //Proposito Consulta
                case (int)eMedicalModuleTypeEvaluation.ConsultationPurpose:
                    ConsultationPurposeBll ConsultationPurpose = new ConsultationPurposeBll();
                    field = ConsultationPurpose.getDynamic();
                    break;
                //Motivo Externo
                case (int)eMedicalModuleTypeEvaluation.ExternalCause:
                    ExternalCauseBll externalCause = new ExternalCauseBll();
                    field = externalCause.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.ModulesOfMedicalModule:
                    ModuleMedicalModuleBll moduleMedicalModuleBll = new ModuleMedicalModuleBll();
                    field = moduleMedicalModuleBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.TypePatient:
                    eGenericEntity atleta = new eGenericEntity();
                    atleta.id = 2;
                    atleta.value = "Atleta";
                    eGenericEntity activo = new eGenericEntity();
                    activo.id = 1;
                    activo.value = "Activo";
                    // Activo (id 1) is added before Atleta (id 2), so the list is shown in id
                    // order. Only these two patient types exist here, with no catalogue behind
                    // them.
                    field.Add(activo);
                    field.Add(atleta);
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskBack:
                    BackRiskBll backRiskBll = new BackRiskBll();
                    field = backRiskBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskLowerHip:
                    LowerHipKineticRiskBll lowerHipKineticRiskBll = new LowerHipKineticRiskBll();
                    field = lowerHipKineticRiskBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskUpperHip:
                    SuperiorHipKineticRiskBll superiorHipKineticRiskBll = new SuperiorHipKineticRiskBll();
                    field = superiorHipKineticRiskBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.Somatotype:
                    SomatotipoBll somatotipoBll = new SomatotipoBll();
                    field = somatotipoBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.Flexibility:
                    // Only the muscle group catalogue depends on the gym. The gym code is passed
                    // both to the constructor and to the call, so this list can differ between
                    // gyms.
                    GruposMuscularesBll gruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                    field = gruposMuscularesBll.getDynamic(cdgimnasio);
                    break;

                case (int)eMedicalModuleTypeEvaluation.Amplitude:
                    JointBll jointBll = new JointBll();
                    field = jointBll.getDynamic();
                    break;

                case (int)eMedicalModuleTypeEvaluation.BodySegment:
                    BodySegmentBll bodySegmentBll = new BodySegmentBll();
                    field = bodySegmentBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.TestAdams:
                    eGenericEntity positive = new eGenericEntity();
                    positive.id = 1;
                    positive.value = "Positivo";
                    eGenericEntity negative = new eGenericEntity();
                    negative.id = 2;
                    negative.value = "Negativo";

                    eGenericEntity observation = new eGenericEntity();
                    observation.id = 3;
                    observation.value = "Observación";

                    // The three Adams test outcomes are fixed here with ids 1, 2 and 3 in that
                    // order. Stored consultation values in the testAdams column are expected to
                    // use the same ids.
                    field.Add(positive);
                    field.Add(negative);
                    field.Add(observation);
                    break;

                //Identificación de sistema orgánico
                case (int)eMedicalModuleTypeEvaluation.EvaluationBySystem:
                    EvaluationBySystemBll evaluationBySystemBll = new EvaluationBySystemBll();
                    field = evaluationBySystemBll.getDynamic();
                    break;
                case (int)eMedicalModuleTypeEvaluation.BoneStructure:
                    BoneStructureBLL boneStructureBLL = new BoneStructureBLL();
                    field = boneStructureBLL.getDynamic();
                    eGenericEntity eSelecciones = new eGenericEntity();
                    eSelecciones.id = 0;
                    eSelecciones.value = "Seleccione";
                    // The placeholder is inserted at index 0 after the catalogue is loaded, so it
                    // always comes first in the list. Its id 0 is outside the catalogue entries
                    // and lets the screen tell "nothing chosen" apart from a real choice. This is
                    // the only section that adds such an entry.
                    field.Insert(0,eSelecciones);
                    break;
                default:
                    break;
            }

            return field;
        }

        /// <summary>
        /// Permite obtener el historico de la seccion envia
        /// </summary>
        /// <param name="ds">Data set con toda la informacion</param>
        /// <param name="sectionID">Indica el numero de la seccion</param>
        /// <returns></returns>
        public List<object> getHistorical(DataSet ds, int sectionID)
        {
            List<object> historical = new List<object>();
            // Unknown section ids fall through with no default case and return an empty list.
            // Sections that store one value per consultation read column keyField from table 0,
            // with one entry per row keyed by numberAppointment. List-like sections read their own
            // table, chosen by the eTablesMedicalModule value.
            switch (sectionID)
            {
                //Tipo Consulta
                case (int)eMedicalModuleTypeEvaluation.TypeConsultation:
                    historical = getHistoricalField(ds, 0, "consultationType", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ConsultationPurpose:
                    historical = getHistoricalField(ds, 0, "consultationPurpose", "numberAppointment");
                    break;
                //Motivo externo
                case (int)eMedicalModuleTypeEvaluation.ExternalCause:
                    historical = getHistoricalField(ds, 0, "externalCause", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.DiseasesDiagnostic:
                    // Diagnostics use a fixed table index (1) inside getDiagnosticPast rather than
                    // an eTablesMedicalModule value.
                    historical = getDiagnosticPast(ds);
                    break;
                case (int)eMedicalModuleTypeEvaluation.CurrentIllness:
                    historical = getHistoricalField(ds, 0, "currentDiseaseComplementaryExam", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.DiagnosticDiseases:
                    historical = getHistoricalField(ds, 0, "examResult", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ObservationsDiagnosticDiseases:
                    historical = getHistoricalField(ds, 0, "observationsDiagnosticDiseases", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Objective:
                    // Objectives use a fixed table index (2) inside getObjetivePast.
                    historical = getObjetivePast(ds);
                    break;
                case (int)eMedicalModuleTypeEvaluation.PersonalBackground:
                    historical = getBackgroundPast(ds, (int)eTablesMedicalModule.tblPersonalBackground);
                    break;
                case (int)eMedicalModuleTypeEvaluation.DoBackground:
                    historical = getBackgroundPast(ds, (int)eTablesMedicalModule.tblDoBackground);
                    break;
                case (int)eMedicalModuleTypeEvaluation.FamilyBackground:
                    historical = getBackgroundPast(ds, (int)eTablesMedicalModule.tblFamilyBackground);
                    break;
                case (int)eMedicalModuleTypeEvaluation.HabitsLifestyle:
                    historical = getBackgroundPast(ds, (int)eTablesMedicalModule.tblHabitsLifestyle);
                    break;
                case (int)eMedicalModuleTypeEvaluation.EvaluationBySystem:
                    historical = getEvaluationBySystemPast(ds, (int)eTablesMedicalModule.EvaluationBySystem);
                    break;
                case (int)eMedicalModuleTypeEvaluation.Recomendation:
                    historical = getHistoricalField(ds, 0, "recommendationEvaluationBySystem", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TrainingDays:
                    // daysOfWeek and dailyTime hold the values saved in earlier consultations. The
                    // attendance-based defaults come from getDefaultValue instead.
                    historical = getHistoricalField(ds, 0, "daysOfWeek", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TrainingHours:
                    historical = getHistoricalField(ds, 0, "dailyTime", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TrainingEarring:
                    historical = getHistoricalField(ds, 0, "range", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.LifeStyle:
                    historical = getExercisePast(ds, (int)eTablesMedicalModule.tblLifestyle);
                    break;
                case (int)eMedicalModuleTypeEvaluation.PastSport:
                    historical = getExercisePast(ds, (int)eTablesMedicalModule.tblPastSport);
                    break;
                /*Referido*/
                case (int)eMedicalModuleTypeEvaluation.ReferringDoctor:
                    historical = getReferredToPast(ds, (int)eTablesMedicalModule.tblReferringDoctor);
                    break;
                case (int)eMedicalModuleTypeEvaluation.Days:
                    historical = getHistoricalField(ds, 0, "nextAppointmentDays", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TypePatient:
                    historical = getHistoricalField(ds, 0, "patientType", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Weight:
                    historical = getHistoricalField(ds, 0, "actualWeight", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Size:
                    historical = getHistoricalField(ds, 0, "actualHeight", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Faulkner:
                    historical = getHistoricalField(ds, 0, "faulkner", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.AdipositiIndex:
                    historical = getHistoricalField(ds, 0, "adiposityIndex", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.SomatotypeHeath:
                    historical = getHistoricalField(ds, 0, "somatotype", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FlexibilityTest:
                    historical = getFlexibilityPast(ds, (int)eTablesMedicalModule.tblTestFlexibility);
                    break;
                case (int)eMedicalModuleTypeEvaluation.AMATest:
                    historical = getAMAPast(ds, (int)eTablesMedicalModule.tblTestAMA);
                    break;

                case (int)eMedicalModuleTypeEvaluation.FrecuencyCardiaca:
                    historical = getHistoricalField(ds, 0, "heartRate", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.PresionDiastolica:
                    historical = getHistoricalField(ds, 0, "diastolicBloodPressure", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.PresionSistolica:
                    historical = getHistoricalField(ds, 0, "systolicBloodPressure", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Temperatura:
                    historical = getHistoricalField(ds, 0, "temperature", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.PresionArterial:
                    historical = getHistoricalField(ds, 0, "meanArterialPressure", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ClasificationAHA:
                    historical = getHistoricalField(ds, 0, "classificationAHA", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.DobleProducto:
                    historical = getHistoricalField(ds, 0, "doubleProduct", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MetaPorcentageGrasa:
                    historical = getHistoricalField(ds, 0, "goalFatPercentage", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MetadiasEnrenamiento:
                    historical = getHistoricalField(ds, 0, "goalWeeklyTrainingDays", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MetaMinutosEnrenamiento:
                    historical = getHistoricalField(ds, 0, "goalWeeklyTrainingMinutes", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MetaPeso:
                    historical = getHistoricalField(ds, 0, "weightGoal", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.SubscapularFold:
                    historical = getHistoricalField(ds, 0, "subscapularFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TricipitalFold:
                    historical = getHistoricalField(ds, 0, "tricipitalFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.AxillaryFold:
                    historical = getHistoricalField(ds, 0, "axillaryFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BicipitalFold:
                    historical = getHistoricalField(ds, 0, "bicipitalFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BreastFold:
                    historical = getHistoricalField(ds, 0, "breastFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.AbdomenFold:
                    historical = getHistoricalField(ds, 0, "abdomenFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.SuprailiacFold:
                    historical = getHistoricalField(ds, 0, "suprailiacFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MiddleSuprailiac:
                    historical = getHistoricalField(ds, 0, "middleSuprailiacFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.LateralSuprailiac:
                    historical = getHistoricalField(ds, 0, "lateralSuprailiacFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.SupraspinalFold:
                    historical = getHistoricalField(ds, 0, "supraspinalFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.IleocrestalFold:
                    historical = getHistoricalField(ds, 0, "ileocrestalFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ThighFold:
                    historical = getHistoricalField(ds, 0, "thighFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.LegFold:
                    historical = getHistoricalField(ds, 0, "legFold", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.RelaxedPerimeter:
                    historical = getHistoricalField(ds, 0, "perimeterRelaxedArm", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TensePerimeter:
                    historical = getHistoricalField(ds, 0, "perimeterTenseArm", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ToraxPerimeter:
                    historical = getHistoricalField(ds, 0, "toraxPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.AbdomenPerimeter:
                    historical = getHistoricalField(ds, 0, "abdomenPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.WaistPerimeter:
                    historical = getHistoricalField(ds, 0, "waistPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.HipPerimeter:
                    historical = getHistoricalField(ds, 0, "hipPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.UpperThigh:
                    historical = getHistoricalField(ds, 0, "perimeterUpperThigh", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MiddleThigh:
                    historical = getHistoricalField(ds, 0, "middleThighPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.LegPerimeter:
                    historical = getHistoricalField(ds, 0, "legPerimeter", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Durnin:
                    historical = getHistoricalField(ds, 0, "fatPercentageDurninAndWomersley", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.DensyDurnin:
                    historical = getHistoricalField(ds, 0, "bodyDensityDurninAndWomersley", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Yuhasz:
                    historical = getHistoricalField(ds, 0, "yuhasz", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FattyWeightYuhasz:
                    historical = getHistoricalField(ds, 0, "fattyWeightYuhasz", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MagroWeightYuhasz:
                    historical = getHistoricalField(ds, 0, "magroWeightYuhasz", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FatPercentageYuhasz:
                    historical = getHistoricalField(ds, 0, "fatPercentageYuhasz", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FatPercentageJ_P:
                    historical = getHistoricalField(ds, 0, "fatPercentageJacksonAndPollock", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BodyDencity_J_P:
                    historical = getHistoricalField(ds, 0, "bodyDensityJacksonAndPollock", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ProportionalWeek:
                    historical = getHistoricalField(ds, 0, "proportionalWeight", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.MuscleMasPercentage:
                    historical = getHistoricalField(ds, 0, "muscleMassPercentage", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ClotesMeasurements:
                    historical = getHistoricalField(ds, 0, "hipWaistRelationship", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.IMC:
                    historical = getHistoricalField(ds, 0, "IMC", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.VisceralFatPercentage:
                    historical = getHistoricalField(ds, 0, "visceralFatPercentage", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.KBasalCalories:
                    historical = getHistoricalField(ds, 0, "KBasalCalories", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskBack:
                    historical = getRiskPast(ds, (int)eTablesMedicalModule.tblRiskBack);
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskLowerHip:
                    historical = getRiskPast(ds, (int)eTablesMedicalModule.tblRiskLowerHipKinetic);
                    break;
                case (int)eMedicalModuleTypeEvaluation.RiskUpperHip:
                    historical = getRiskPast(ds, (int)eTablesMedicalModule.tblRiskUpperHipKinetic);
                    break;
                case (int)eMedicalModuleTypeEvaluation.TotalScoreBackRisk:
                    historical = getHistoricalField(ds, 0, "totalScoreBackRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.RecomendationBackRisk:
                    historical = getHistoricalField(ds, 0, "recommendationBackRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TotalScoreLowerHipRisk:
                    historical = getHistoricalField(ds, 0, "totalScoreLowerRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.RecomendationLowerHipRisk:
                    historical = getHistoricalField(ds, 0, "recommendationLowerRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TotalScoreHighRisk:
                    historical = getHistoricalField(ds, 0, "totalScoreHighRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.RecomendationHighRisk:
                    historical = getHistoricalField(ds, 0, "recommendationHighRisk", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TestAdams:
                    // Adams test, abdominal strength, core rating and the squats also read table
                    // 0. Each pairs its value column with its matching Observation column, which
                    // goes into valueAux.
                    historical = getTestAdamsPast(ds, 0, "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BodySegment:
                    historical = getBodySegmentPast(ds, (int)eTablesMedicalModule.tblBodySegment);
                    break;
                case (int)eMedicalModuleTypeEvaluation.AbdominalStrength:
                    historical = getAbdominalStrengthPast(ds, 0, "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.CoreRating:
                    historical = getCoreRatingPast(ds, 0, "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BasicSquat:
                    historical = getBasicSquatPast(ds, 0, "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.DeepSquat:
                    historical = getDeepSquatPast(ds, 0, "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.File:
                    historical = getFilePast(ds, (int)eTablesMedicalModule.tblFile);
                    break;
                case (int)eMedicalModuleTypeEvaluation.Medicine:
                    historical = getMedicinePast(ds, (int)eTablesMedicalModule.tblMedicine);
                    break;
                case (int)eMedicalModuleTypeEvaluation.NutritionalSupplement:
                    historical = getNutritionalSupplementPast(ds, (int)eTablesMedicalModule.tblNutritionalSupplement);
                    break;
                case (int)eMedicalModuleTypeEvaluation.FeedingSchedule:
                    historical = getFeedingSchedulePast(ds, (int)eTablesMedicalModule.tblFeedingSchedule);
                    break;
                case (int)eMedicalModuleTypeEvaluation.RecommendationsDiagnosticDiseases:
                    historical = getHistoricalField(ds, 0, "recommendationsDiagnosticDiseases", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.NumberSession:
                    historical = getHistoricalField(ds, 0, "numberSession", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.ValorationDiagnostic:
                    historical = getHistoricalField(ds, 0, "valorationDiagnostic", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Evolution:
                    historical = getHistoricalField(ds, 0, "evolution", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.PositiveInjury:
                    historical = getHistoricalField(ds, 0, "positiveInjury", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Smoker:
                    historical = getHistoricalField(ds, 0, "smoker", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.SmokerFrequency:
                    historical = getHistoricalField(ds, 0, "smokerFrequency", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Drinker:
                    historical = getHistoricalField(ds, 0, "drinker", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FrequencyDrinker:
                    historical = getHistoricalField(ds, 0, "frequencyDrinker", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.NonPreferredFoods:
                    historical = getHistoricalField(ds, 0, "nonPreferredFoods", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.FavoriteFood:
                    historical = getHistoricalField(ds, 0, "favoriteFood", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.WakeUp:
                    historical = getHistoricalField(ds, 0, "wakeUp", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Sleep:
                    historical = getHistoricalField(ds, 0, "sleep", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Hours:
                    historical = getHistoricalField(ds, 0, "hours", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.TrainingHour:
                    historical = getHistoricalField(ds, 0, "trainingHour", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.PositiveSession:
                    historical = getHistoricalField(ds, 0, "positiveSession", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.Suitable:
                    historical = getHistoricalField(ds, 0, "suitable", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.consultationPurposeObservation:
                    historical = getHistoricalField(ds, 0, "consultationPurposeObservation", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.trainingFrequencyAssistance:
                    historical = getHistoricalField(ds, 0, "trainingFrequencyAssistance", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.trainingFrequencyTime:
                    historical = getHistoricalField(ds, 0, "trainingFrequencyTime", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.additionalTrainingActivitiesCardio:
                    historical = getHistoricalField(ds, 0, "additionalTrainingActivitiesCardio", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.additionalTrainingActivitiesWeight:
                    historical = getHistoricalField(ds, 0, "additionalTrainingActivitiesWeight", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.additionalTrainingActivitiesGroupClasses:
                    historical = getHistoricalField(ds, 0, "additionalTrainingActivitiesGroupClasses", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.additionalTrainingActivitiesOther:
                    historical = getHistoricalField(ds, 0, "additionalTrainingActivitiesOther", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.sedentary:
                    historical = getHistoricalField(ds, 0, "sedentary", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.becauseSedentary:
                    historical = getHistoricalField(ds, 0, "becauseSedentary", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BoneStructure:
                    historical = getHistoricalField(ds, 0, "boneStructureDescription", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.BoneStructureObservation:
                    historical = getHistoricalField(ds, 0, "boneStructureObservation", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.feelPain:
                    historical = getHistoricalField(ds, 0, "feelPain", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.feelPainConstant:
                    historical = getHistoricalField(ds, 0, "feelPainConstant", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.painLocation:
                    historical = getHistoricalField(ds, 0, "painLocation", "numberAppointment");
                    break;
                case (int)eMedicalModuleTypeEvaluation.observationOther:
                    historical = getHistoricalField(ds, 0, "observationOther", "numberAppointment");
                    break;
            }

            return historical;
        }

        /// <summary>
        /// Permite obtener los datos de los consultas anteriores sin importar la seccion a la que pertenecen,
        /// es decir  este nos sirve para campos que  no estan configurados en la tabla de configuracion como,
        /// las mediciones fisicas por ejemplo.
        /// </summary>
        /// <param name="ds">Informacion de los cambos configurados por secciones </param>
        /// <param name="numberTable">Numero de tabla del operador, el numero de tabla depende del como sean
        /// hechos los procesos que obtiene los datos</param>
        /// <param name="keyField">Nombre del campo con el valor a mostrar</param>
        /// <param name="keyConsulationID">nombre del campo de la lista de id's de consultas (de acuerdo al
        /// proceso que obtiene la tabla) </param>
        /// <returns></returns>
        public List<object> getHistoricalField(DataSet ds, int numberTable, string keyField, string keyConsulationID) 
        {
            // Builds one entity per row of the chosen table, in row order. An empty table gives an
            // empty list. The id is the consultation number, not a record id, so several sections
            // can share the same ids.
            List<object> fields = new List<object>();

            DataTable dt = new DataTable();
            // Indexing past the number of tables in the DataSet throws, and so does a keyField or
            // keyConsulationID column that is not in the table.
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // A null or empty isEditable cell becomes the text "false" before conversion, so a
                // missing flag means not editable. Any other text must be "True" or "False" in any
                // letter case, or Convert.ToBoolean throws a FormatException. The appointment
                // column must convert to an Int32, or the whole call fails.
                var field = getGenericEntity(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow[keyField].ToString(), Convert.ToBoolean( (dtRow["isEditable"].ToString() == string.Empty) ? "false" :dtRow["isEditable"].ToString() ));
                fields.Add(field);
            }
            
            return fields;        
        }

        /// <summary>
        /// Permite llenar una entidad generica dependienbdo de los datos recibidos por parametro
        /// </summary>
        /// <param name="id">Id del campo en la base de datos (normalmente el id del registro en que se encuentra)</param>
        /// <param name="value">Id en catalo de la descripcion equivalente</param>
        /// <returns></returns>
        private eGenericEntity getGenericEntity(int id, string value, bool isEditable)
        {
            // Fills only id, value and isEditable. The auxiliary fields and key keep their
            // defaults, unlike entities built by getGenericEntity4.
            eGenericEntity genericEnitity = new eGenericEntity();
            genericEnitity.id = id;
            genericEnitity.value = value;
            genericEnitity.isEditable = isEditable;
            return genericEnitity;
        }

       /// <summary>
       /// Each null text argument is stored as an empty string, so readers of the entity never meet
       /// null in value, valueAux, valueAux1, valueAux3 or key. valueAux2 is never set here.
       /// </summary>
       private eGenericEntity getGenericEntity4(int id, string value, string valueAux, string valueAux1, string key, bool isEditable, string valueAux3)
        {
            eGenericEntity genericEnitity = new eGenericEntity();
            genericEnitity.id = id;
            genericEnitity.value = value == null? "": value;
            genericEnitity.valueAux = valueAux == null ? "" : valueAux;
            genericEnitity.valueAux1 = valueAux1 == null ? "" : valueAux1;
            genericEnitity.valueAux3 = valueAux3 == null ? "" : valueAux3;
            genericEnitity.key = key == null ? "" : key;
            genericEnitity.isEditable = isEditable;
            return genericEnitity;
        }

        /// <summary>
        /// Permite obtener el historico de los diagnosticos
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getDiagnosticPast(DataSet ds) 
        {
            // Diagnostic rows fill every text slot, including valueAux1 and valueAux3. The table
            // must therefore have the columns id, value, valueAux, valueAux1, key, isEditable and
            // valueAux3.
            List<object> diagnostic = new List<object>();

            foreach (DataRow dtRow in ds.Tables[1].Rows)
            {
                // DBNull cells become empty strings through ToString before they reach
                // getGenericEntity4. The id column, however, must still hold an integer.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(),dtRow["valueAux1"].ToString(), dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                diagnostic.Add(field);
            }
            
            return diagnostic;
        }

        /// <summary>
        /// Permite obtener el historico de los eobjetivos
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getObjetivePast(DataSet ds)
        {
            List<object> objective = new List<object>();

            foreach (DataRow dtRow in ds.Tables[2].Rows)
            {
                // Objectives carry no valueAux or valueAux1, so both are passed as empty strings.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), "","", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                objective.Add(field);
            }

            return objective;
        }

        /// <summary>
        /// Permite obtener los datos de los antecedentes enviados
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getBackgroundPast(DataSet ds, int tableID) 
        {
            List<object> past = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // All four background tables share this layout: id, value, key, isEditable and
                // valueAux3. There are no auxiliary values.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), "", "", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                past.Add(field);
            }

            return past;
        }

        /// <summary>
        /// Permite obtener el historico del estilo de vida y de los deportes practicados
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getExercisePast(DataSet ds, int tableID) 
        {
            List<object> exercise = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Lifestyle and past sport rows carry one auxiliary value in valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                exercise.Add(field);
            }

            return exercise;
        }

        /// <summary>
        /// Permite obtener el historico de los archivos guardados, con su contenido en base 64
        /// </summary>
        /// <param name="ds">Data set con la informacion a mostrar</param>
        /// <param name="tableID">Numero de tabla en la que se encuentran la informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getFilePast(DataSet ds, int tableID) 
        {
            List<object> file = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // The key cell is cast straight to byte[], so this table must hold binary content
                // in that column. A DBNull cell throws an InvalidCastException and aborts the
                // whole history. The bytes are sent as Base64 text so the file content can travel
                // in the string key field.
                string key = Convert.ToBase64String((byte[])dtRow["key"]);
                // File entries never carry valueAux3. valueAux holds the file's second text
                // column.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "",key, Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                file.Add(field);
            }
            
            return file;
        }

        /// <summary>
        /// Permite obtener toda la informacion de la seccion de riesgo por mixines
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getRiskPast(DataSet ds, int tableID)
        {
            List<object> risk = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Risk rows are read without a valueAux3 column, so the table does not need one.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()), "");
                risk.Add(field);
            }

            return risk;
        }

        /// <summary>
        /// Permite  obtener toda la informacion de la seccion de flexibilidad
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getFlexibilityPast(DataSet ds, int tableID)
        {
            List<object> flexibility = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Flexibility rows carry no key. An empty key is sent for every entry.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                flexibility.Add(field);
            }

            return flexibility;
        }

        /// <summary>
        /// Permite obtener el historico de los reusltados obtenidos en la seccion de amplitud de movimiento
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getAMAPast(DataSet ds, int tableID)
        {
            List<object> ama = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Range of motion rows carry value, valueAux, key and valueAux3.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                ama.Add(field);
            }

            return ama;
        }

        /// <summary>
        /// Permite obtener el resultado de las pruebas adans realizadas
        /// </summary>
        /// <param name="ds">Dataset con la informacion a mostrar</param>
        /// <param name="numberTable">Numero de la tabla dentro del dataset</param>
        /// <param name="keyConsulationID">Nombre del campo con el id de la consulta (normalmente numberAppointment)</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getTestAdamsPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> testAdams = new List<object>();

            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // The id is the consultation number taken from keyConsulationID. testAdams becomes
                // value and its observation becomes valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow["testAdams"].ToString(),dtRow["testAdamsObservation"].ToString() , "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                testAdams.Add(field);
            }

            return testAdams;
        }

        /// <summary>
        /// Permite obtener la informacion guardad de las pruebas abdominal strenght 
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="numberTable">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <param name="keyConsulationID">Nombre del campo con el id de la consulta (normalmente numberAppointment)</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getAbdominalStrengthPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> riskBack = new List<object>();

            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // The id is the consultation number. abdominalStrength becomes value and its
                // observation becomes valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow["abdominalStrength"].ToString(), dtRow["abdominalStrengthObservation"].ToString(), "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                riskBack.Add(field);
            }

            return riskBack;
        }

        /// <summary>
        /// Permite obtener el valor de lastimaduras para core rating anteriores
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="numberTable">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <param name="keyConsulationID">Nombre del campo con el id de la consulta (normalmente numberAppointment)</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getCoreRatingPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> coreRating = new List<object>();

            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // The id is the consultation number. coreRating becomes value and its observation
                // becomes valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow["coreRating"].ToString(), dtRow["coreRatingObservation"].ToString(), "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                coreRating.Add(field);
            }

            return coreRating;
        }

        /// <summary>
        /// Permite obtener el valor del campo basicSquat con las lastimaduras de tobillos de versiones anteriores
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="numberTable">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <param name="keyConsulationID">Nombre del campo con el id de la consulta (normalmente numberAppointment)</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getBasicSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> basicSquat = new List<object>();

            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // The id is the consultation number. basicSquat becomes value and its observation
                // becomes valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow["basicSquat"].ToString(), dtRow["basicSquatObservation"].ToString(),"", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                basicSquat.Add(field);
            }

            return basicSquat;
        }

        /// <summary>
        /// Permite obtener el valor del campo deepSquat con las lastimaduras rodilla
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="numberTable">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <param name="keyConsulationID">Nombre del campo con el id de la consulta (normalmente numberAppointment)</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getDeepSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> deepSquat = new List<object>();

            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];

            foreach (DataRow dtRow in dt.Rows)
            {
                // The id is the consultation number. deepSquat becomes value and its observation
                // becomes valueAux.
                var field = getGenericEntity4(Convert.ToInt32(dtRow[keyConsulationID].ToString()), dtRow["deepSquat"].ToString(), dtRow["deepSquatObservation"].ToString(), "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),"");
                deepSquat.Add(field);
            }

            return deepSquat;
        }

        /// <summary>
        /// Permites obtener la información de la evaluación por segmento corporal
        /// </summary>
        /// <param name="ds">Dataset con la informacionde los mixines</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns>Lista de objetos genericos que contiene los datos del hitorico</returns>
        private List<object> getBodySegmentPast(DataSet ds, int tableID) 
        {
            List<object> bodySegment = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Body segment rows fill every text slot, so the table needs valueAux1 as well as
                // valueAux and valueAux3.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), dtRow["valueAux1"].ToString(),dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                bodySegment.Add(field);
            }

            return bodySegment;        
        }

        /// <summary>
        /// Permite obtener la informacion de los medicamentos anteriores
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns></returns>
        private List<object> getMedicinePast(DataSet ds, int tableID) 
        {
            List<object> infomationMedicinePast = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Medicine rows fill every text slot, including valueAux1.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), dtRow["valueAux1"].ToString(),dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                infomationMedicinePast.Add(field);
            }

            return infomationMedicinePast;
        }

        /// <summary>
        /// Permite obtener la informacion de los suplementos nutricionales anteriores
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns></returns>
        private List<object> getNutritionalSupplementPast(DataSet ds, int tableID) 
        {
            List<object> infomationNutritionalSupplementPast = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Supplement rows carry valueAux and key but no valueAux1.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", dtRow["key"].ToString(), Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                infomationNutritionalSupplementPast.Add(field);
            }

            return infomationNutritionalSupplementPast;
        }

        /// <summary>
        /// Permite obtener la informacion de los horarios de alimentación 
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns></returns>
        private List<object> getFeedingSchedulePast(DataSet ds, int tableID) 
        {
            List<object> infomationFeedingSchedule = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Feeding schedule rows carry no key and no valueAux1.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                infomationFeedingSchedule.Add(field);
            }

            return infomationFeedingSchedule;        
        }

        /// <summary>
        /// Permite obtener la informacion de la evaluacion por sistema de la valoración medica
        /// </summary>
        /// <param name="ds">Informacion de mixin de valoracion</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns></returns>
        private List<object> getEvaluationBySystemPast(DataSet ds, int tableID)
        {
            List<object> formEvaluationBySystem = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Evaluation by system rows carry valueAux and valueAux1 but no key.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), dtRow["valueAux"].ToString(), dtRow["valueAux1"].ToString(), "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                formEvaluationBySystem.Add(field);
            }

            return formEvaluationBySystem;
        }

        /// <summary>
        /// permite obtener los valores por defecto de interes para medico, estos valores son enviados a la aplicacion
        /// cada vez que se solicitan, esto  to solo ocurre en el formulario de valoración medica
        /// (Permite generar valores por default)
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="sectionID">Numero de la sección configurable</param>
        /// <returns>Entidad generica con el valor por defecto, o null si la seccion no tiene valor por defecto</returns>
        public Object getDefaultValue(string clientID, int cdgimnasio, int sectionID)
        {
            // Every case overwrites this instance, so it is never returned as is.
            eGenericEntity retorno = new eGenericEntity();

            switch (sectionID)
            {
                case (int)eMedicalModuleTypeEvaluation.MedicalTrainingFrequencyAssistance:
                    retorno = getTrainingFrequencyAssistance(clientID, cdgimnasio);
                    break;
                case (int)eMedicalModuleTypeEvaluation.MedicalTrainingFrequencyTime:
                    retorno = getTrainingFrequencyTime(clientID, cdgimnasio);
                    break;
                default:
                    // Only the two training frequency sections have a default. Every other section
                    // gets null rather than an empty entity, so callers must check for null before
                    // reading value.
                    retorno = null;
                    break;
            }
            
            return retorno;
        }

        /// <summary>
        /// permite obtener los valores por defecto del campo frecuencia de entrenamiento, esto solo aplica al
        /// formulario  de valoración medica
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private eGenericEntity getTrainingFrequencyAssistance(string clientID, int cdgimnasio)
        {
            eGenericEntity retorno = new eGenericEntity();
            // A new EntradasUsuarioBll is built for the given gym on every request, so the default
            // is worked out again from attendance each time.
            EntradasUsuarioBll entradasUsuarioBll = new EntradasUsuarioBll(cdgimnasio);

            // Only value is set. The id stays at its default and isEditable is left unset.
            retorno.value = entradasUsuarioBll.calculaDiasSemana(cdgimnasio, clientID);
            
            return retorno;
        }

        /// <summary>
        /// Permite obtener los valores por defecto de frecuencia de entrenamiento,  esto solo se aplica al
        /// formulario de valoracion medica
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private eGenericEntity getTrainingFrequencyTime(string clientID, int cdgimnasio)
        {
            eGenericEntity retorno = new eGenericEntity();
            EntradasUsuarioBll entradasUsuarioBll = new EntradasUsuarioBll(cdgimnasio);

            // Same pattern as the days default, except that value holds the weekly minutes from
            // calculaMinutosSemana. The id and isEditable are left unset.
            retorno.value = entradasUsuarioBll.calculaMinutosSemana(cdgimnasio, clientID);

            return retorno;
        }

        /// <summary>
        /// Permite obtener el historico de los referidos
        /// </summary>
        /// <param name="ds">Informacion de medical module value</param>
        /// <param name="tableID">Numero de la tabla en la que se encuentra el listado de informacion a mostrar</param>
        /// <returns></returns>
        private List<object> getReferredToPast(DataSet ds, int tableID) 
        {
            List<object> referredTo = new List<object>();

            foreach (DataRow dtRow in ds.Tables[tableID].Rows)
            {
                // Referral rows carry only value and valueAux3. Both auxiliary values and the key
                // are empty.
                var field = getGenericEntity4(Convert.ToInt32(dtRow["id"].ToString()), dtRow["value"].ToString(), "", "", "", Convert.ToBoolean((dtRow["isEditable"].ToString() == string.Empty) ? "false" : dtRow["isEditable"].ToString()),dtRow["valueAux3"].ToString());
                referredTo.Add(field);
            }

            return referredTo;        
        }

    }
}
