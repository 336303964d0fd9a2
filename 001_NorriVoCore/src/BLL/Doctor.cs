/*
 * Supplies the data behind form sections identified by integer section IDs. getField returns a
 * section's selectable options, mostly from a business-logic class's getDynamic list and in a few
 * cases from entries built inline. getHistorical receives a DataSet of past records the caller has
 * already loaded and, per section, turns the rows of one of its tables into eGenericEntity objects
 * through getHistoricalField or one of the private per-table readers, all of which build entities
 * with getGenericEntity or getGenericEntity4. getDefaultValue computes prefilled values for two
 * sections through EntradasUsuarioBll. The class declares no fields, so no state carries between
 * calls and the methods can be called in any order.
 */
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The section IDs used here must agree across methods: a section that both offers options in
    /// getField and shows history in getHistorical uses the same number in both switches (for
    /// example 459, 40, 92 or 650). Changing an ID in one switch without the other splits that
    /// section's options from its history.
    /// </summary>
    public class Doctor : IMedicalModule
    {
        /// <summary>
        /// Returns the option list for one section, or an empty list when sectionID matches no
        /// case, because lstValores starts empty and no default branch replaces it. The list holds
        /// eGenericEntity objects typed as Object. cdgimnasio is only used by section 41; every
        /// other case ignores it.
        /// </summary>
        public List<Object> getField(int sectionID, int cdgimnasio)
        {
            List<Object> lstValores = new List<Object>();

            // Case order does not matter since each case ends in break; the IDs are not sorted (22
            // and 24 come after 461), so search by value rather than position when adding a
            // section.
            switch (sectionID)
            {
                case 459:

                    TypeConsultationBll tempTypeConsultationBll = new TypeConsultationBll();
                    // The list returned by getDynamic replaces the initial empty list rather than
                    // being appended to it, so the caller gets exactly what that class returned.
                    lstValores = tempTypeConsultationBll.getDynamic();
                    break;

                case 460:
                    ConsultationPurposeBll tempConsultationPurposeBll = new ConsultationPurposeBll();
                    lstValores = tempConsultationPurposeBll.getDynamic();

                    break;

                case 461:
                    ExternalCauseBll tempExternalCauseBll = new ExternalCauseBll();
                    lstValores = tempExternalCauseBll.getDynamic();
                    break;

                case 22:
                    ModuleMedicalModuleBll tempModuleMedicalModuleBll = new ModuleMedicalModuleBll();
                    lstValores = tempModuleMedicalModuleBll.getDynamic();
                    break;

                case 24:
                    // Section 24 has no backing class; its two options are built here. Active (id
                    // 1) is added before Atleta (id 2), so the list comes out in id order even
                    // though the objects are created in the opposite order.
                    eGenericEntity atleta = new eGenericEntity();
                    atleta.id = 2;
                    atleta.value = "Atleta";

                    eGenericEntity active = new eGenericEntity();
                    active.id = 1;
                    active.value = "Activo";

                    lstValores.Add(active);
                    lstValores.Add(atleta);
                    break;

                case 92:
                    BackRiskBll tempBackRiskBll = new BackRiskBll();
                    lstValores = tempBackRiskBll.getDynamic();
                    break;

                case 96:
                    LowerHipKineticRiskBll tempLowerHipKineticRiskBll = new LowerHipKineticRiskBll();
                    lstValores = tempLowerHipKineticRiskBll.getDynamic();
                    break;

                case 100:
                    SuperiorHipKineticRiskBll tempSuperiorHipKineticRiskBll = new SuperiorHipKineticRiskBll();
                    lstValores = tempSuperiorHipKineticRiskBll.getDynamic();
                    break;

                case 40:
                    SomatotipoBll tempSomatotipoBLL = new SomatotipoBll();
                    lstValores = tempSomatotipoBLL.getDynamic();
                    break;


                case 41:
                    // Section 41 is the only case that depends on the gym code: it is passed to
                    // the constructor and again to getDynamic, so its options can differ from one
                    // cdgimnasio to another.
                    GruposMuscularesBll tempGrupoMuscularBLL = new GruposMuscularesBll(cdgimnasio);
                    lstValores = tempGrupoMuscularBLL.getDynamic(cdgimnasio);
                    break;

                case 42:
                    JointBll tempJointBLL = new JointBll();
                    lstValores = tempJointBLL.getDynamic();
                    break;

                case 107:
                    BodySegmentBll tempBodySegmentBLL = new BodySegmentBll();
                    lstValores = tempBodySegmentBLL.getDynamic(); ;
                    break;

                case 106:
                    // Section 106 builds three fixed options with ids 1, 2 and 3, added in that
                    // order. These ids are what a stored choice for this section would refer to,
                    // so renumbering them would change how existing answers read.
                    eGenericEntity test_adam_positivo = new eGenericEntity();
                    test_adam_positivo.id = 1;
                    test_adam_positivo.value = "Positivo";

                    eGenericEntity test_adam_negativo = new eGenericEntity();
                    test_adam_negativo.id = 2;
                    test_adam_negativo.value = "Negativo";

                    eGenericEntity test_adam_observacion = new eGenericEntity();
                    test_adam_observacion.id = 3;
                    test_adam_observacion.value = "Observación";

                    lstValores.Add(test_adam_positivo);
                    lstValores.Add(test_adam_negativo);
                    lstValores.Add(test_adam_observacion);
                    break;

                case 529:
                    EvaluationBySystemBll  temp_EvaluationBySystemBll= new EvaluationBySystemBll();
                    lstValores = temp_EvaluationBySystemBll.getDynamic();
                    break;
                case 650:
                    // After loading the options, a placeholder with id 0 and text "Seleccione" is
                    // inserted at index 0. For example, if getDynamic returns two entries with ids
                    // 1 and 2, the result is ids 0, 1, 2 with the placeholder first. The Insert
                    // changes the list object returned by getDynamic itself.
                    BoneStructureBLL boneStructureBLL = new BoneStructureBLL();
                    lstValores = boneStructureBLL.getDynamic();
                    eGenericEntity valueDefault = new eGenericEntity();
                    valueDefault.id = 0;
                    valueDefault.value = "Seleccione";
                    lstValores.Insert(0, valueDefault);
                    break;
            }
            // A null returned by a getDynamic call would be passed straight through here, since no
            // case checks its result.
            return lstValores;
        }

        /// <summary>
        /// Chooses how to read a section's history out of ds. Most sections read one named column
        /// of table 0, with numberAppointment as the id. Sections with richer records read a fixed
        /// table index through a dedicated reader. An unmatched sectionID returns an empty list.
        /// The DataSet must contain every table index a case asks for: for example section 22 reads
        /// table 20, so ds needs at least 21 tables, and a smaller set makes ds.Tables throw.
        /// </summary>
        public List<Object> getHistorical(DataSet ds, int sectionID)
        {
            List<Object> lstHistorico = new List<Object>();

            // The table indexes used below are 0 for single-column fields, then 1 for diagnostics,
            // 2 for objectives, 3 to 6 for backgrounds, 7 and 8 for exercise limits, 9 for files,
            // 10 to 12 for risks, 13 flexibility, 14 joint ranges, 15 body segments, 16 evaluation
            // by system, 17 medicines, 18 supplements, 19 feeding schedule and 20 referrals. Those
            // readers and table 0 must stay aligned with how the caller fills ds.
            switch (sectionID)
            {
                case 459://consultationType,                
                    // Table 0 holds one row per appointment. Each single-column case names the
                    // column to show as value and uses numberAppointment as id, so table 0 must
                    // also carry an isEditable column. A case whose column is missing from table 0
                    // throws when the row is read.
                    lstHistorico = getHistoricalField(ds, 0, "consultationType", "numberAppointment");
                    break;


                case 460://consultationPurpose,            
                    lstHistorico = getHistoricalField(ds, 0, "consultationPurpose", "numberAppointment");
                    break;


                case 461://externalCause,                  
                    lstHistorico = getHistoricalField(ds, 0, "externalCause", "numberAppointment");
                    break;


                // Table 1 is read with all seven entity fields filled: value, valueAux, valueAux1,
                // key and valueAux3, plus id and isEditable.
                case 10: // Diagnóstico diferencial (Antecedentes)
                    lstHistorico = getDiagnosticPast(ds);
                    break;


                case 11://recommendationsDiagnosticDiseases, 
                    lstHistorico = getHistoricalField(ds, 0, "recommendationsDiagnosticDiseases", "numberAppointment");
                    break;


                case 7://currentDiseaseComplementaryExam,  
                    lstHistorico = getHistoricalField(ds, 0, "currentDiseaseComplementaryExam", "numberAppointment");
                    break;


                case 8://examResult,                       
                    lstHistorico = getHistoricalField(ds, 0, "examResult", "numberAppointment");
                    break;


                case 9://observationsDiagnosticDiseases,    
                    lstHistorico = getHistoricalField(ds, 0, "observationsDiagnosticDiseases", "numberAppointment");
                    break;


                // Table 2 fills only value, key and valueAux3; valueAux and valueAux1 are set to
                // empty strings.
                case 2: // Objetivo principal (Antecedentes)
                    lstHistorico = getObjetivePast(ds);
                    break;


                // Sections 12 to 15 share one reader and differ only in the table index, 3 through
                // 6, so each section needs its own table in that position.
                case 12:// Antecedentes Personales (Antecedentes)
                    lstHistorico = getBackgroundPast(ds, 3);
                    break;


                case 13:// Antecedentes Familiares (Antecedentes)
                    lstHistorico = getBackgroundPast(ds, 4);
                    break;


                case 14: // Intereses (Antecedentes)
                    lstHistorico = getBackgroundPast(ds, 5);
                    break;


                case 15: // Preferencias (Antecedentes)
                    lstHistorico = getBackgroundPast(ds, 6);
                    break;


                case 16://daysOfWeek,                      
                    lstHistorico = getHistoricalField(ds, 0, "daysOfWeek", "numberAppointment");
                    break;


                case 17://dailyTime,                       
                    lstHistorico = getHistoricalField(ds, 0, "dailyTime", "numberAppointment");
                    break;


                case 18://range,                           
                    lstHistorico = getHistoricalField(ds, 0, "range", "numberAppointment");
                    break;


                // Sections 19 and 20 share getExercisePast and read tables 7 and 8 respectively.
                case 19: // Límitaciones (Limitaciones para hacer ejercicio)
                    lstHistorico = getExercisePast(ds, 7);
                    break;

                case 20: // Recomendaciones médicas (Limitaciones para hacer ejercicio)
                    lstHistorico = getExercisePast(ds, 8);
                    break;
                case 21:
                    lstHistorico = getHistoricalField(ds, 0, "suitable", "numberAppointment");

                    break;
                // Section 22 here reads referral rows from table 20, while section 22 in getField
                // loads options from ModuleMedicalModuleBll; both are tied to the same ID.
                case 22:
                    lstHistorico = getReferredToPast(ds, 20);

                    break;
                case 23://nextAppointment,                 
                    lstHistorico = getHistoricalField(ds, 0, "nextAppointmentDays", "numberAppointment");
                    break;


                case 24://patientType,                     
                    lstHistorico = getHistoricalField(ds, 0, "patientType", "numberAppointment");
                    break;


                case 25://actualWeight,                    
                    lstHistorico = getHistoricalField(ds, 0, "actualWeight", "numberAppointment");
                    break;


                case 26://actualHeight,                    
                    lstHistorico = getHistoricalField(ds, 0, "actualHeight", "numberAppointment");
                    break;


                case 31: //Faulkner
                    lstHistorico = getHistoricalField(ds, 0, "faulkner", "numberAppointment");
                    break;

                case 32:
                    lstHistorico = getHistoricalField(ds, 0, "adiposityIndex", "numberAppointment");
                    break;

                // Section 40 stores only the chosen somatotype as a single column in table 0,
                // unlike sections 41 and 42, which read their own tables.
                case 40: // somatotipo
                    lstHistorico = getHistoricalField(ds, 0, "somatotype", "numberAppointment");
                    break;

                // Flexibility rows come from table 13 and are built without a key.
                case 41: // flexibility
                    lstHistorico = getFlexibilityPast(ds, 13);
                    break;

                // Joint-range rows come from table 14 and carry value, valueAux, key and
                // valueAux3.
                case 42: // Rangos articulares
                    lstHistorico = getAMAPast(ds, 14);
                    break;

                case 45: //frecuenciaCardiaca 
                    lstHistorico = getHistoricalField(ds, 0, "heartRate", "numberAppointment");
                    break;


                case 46: // presionArterialDiastolica 
                    lstHistorico = getHistoricalField(ds, 0, "diastolicBloodPressure", "numberAppointment");
                    break;


                case 47: // presionArterialSistolica
                    lstHistorico = getHistoricalField(ds, 0, "systolicBloodPressure", "numberAppointment");
                    break;


                case 48: // temperatureVariable
                    lstHistorico = getHistoricalField(ds, 0, "temperature", "numberAppointment");
                    break;


                case 49: // presionMediaArterial
                    lstHistorico = getHistoricalField(ds, 0, "meanArterialPressure", "numberAppointment");
                    break;


                case 50: // clasificacionAHA
                    lstHistorico = getHistoricalField(ds, 0, "classificationAHA", "numberAppointment");
                    break;


                case 51: // doubleProduct
                    lstHistorico = getHistoricalField(ds, 0, "doubleProduct", "numberAppointment");
                    break;


                case 52: // goalFatPercentage
                    lstHistorico = getHistoricalField(ds, 0, "goalFatPercentage", "numberAppointment");
                    break;


                case 53: // goalWeeklyTrainingDays
                    lstHistorico = getHistoricalField(ds, 0, "goalWeeklyTrainingDays", "numberAppointment");
                    break;


                case 54: // goalWeeklyTrainingMinutes
                    lstHistorico = getHistoricalField(ds, 0, "goalWeeklyTrainingMinutes", "numberAppointment");
                    break;


                case 55: // goalWeight
                    lstHistorico = getHistoricalField(ds, 0, "weightGoal", "numberAppointment");
                    break;


                case 56: // subscapularFold
                    lstHistorico = getHistoricalField(ds, 0, "subscapularFold", "numberAppointment");
                    break;


                case 57: // triceptalFold
                    lstHistorico = getHistoricalField(ds, 0, "tricipitalFold", "numberAppointment");
                    break;


                case 58: // axilaryFold
                    lstHistorico = getHistoricalField(ds, 0, "axillaryFold", "numberAppointment");
                    break;


                case 59: // bicipitalFold
                    lstHistorico = getHistoricalField(ds, 0, "bicipitalFold", "numberAppointment");
                    break;

                case 60: // breastfold
                    lstHistorico = getHistoricalField(ds, 0, "breastFold", "numberAppointment");
                    break;

                case 61: // abdominalFold
                    lstHistorico = getHistoricalField(ds, 0, "abdomenFold", "numberAppointment");
                    break;


                case 62: // suprailiacFold
                    lstHistorico = getHistoricalField(ds, 0, "suprailiacFold", "numberAppointment");
                    break;


                case 63: // middleSuprailiacFold
                    lstHistorico = getHistoricalField(ds, 0, "middleSuprailiacFold", "numberAppointment");
                    break;


                case 64: // lateralSuprailiacFold
                    lstHistorico = getHistoricalField(ds, 0, "lateralSuprailiacFold", "numberAppointment");
                    break;

                case 65: // supraspinalFold
                    lstHistorico = getHistoricalField(ds, 0, "supraspinalFold", "numberAppointment");
                    break;


                case 66: // ilecrestalFold
                    lstHistorico = getHistoricalField(ds, 0, "ileocrestalFold", "numberAppointment");
                    break;


                case 67: // thighFold
                    lstHistorico = getHistoricalField(ds, 0, "thighFold", "numberAppointment");
                    break;


                case 68: // legFold
                    lstHistorico = getHistoricalField(ds, 0, "legFold", "numberAppointment");
                    break;


                case 69: // perimeterRelaxedArm
                    lstHistorico = getHistoricalField(ds, 0, "perimeterRelaxedArm", "numberAppointment");
                    break;


                case 70: // perimeterTenseArm
                    lstHistorico = getHistoricalField(ds, 0, "perimeterTenseArm", "numberAppointment");
                    break;


                case 71: // thoraxPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "toraxPerimeter", "numberAppointment");
                    break;


                case 72: // abdomenPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "abdomenPerimeter", "numberAppointment");
                    break;


                case 73: // waistPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "waistPerimeter", "numberAppointment");
                    break;


                case 74: // hipPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "hipPerimeter", "numberAppointment");
                    break;

                case 75: // perimeterUpperThigh
                    lstHistorico = getHistoricalField(ds, 0, "perimeterUpperThigh", "numberAppointment");
                    break;

                case 76: // middleThighPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "middleThighPerimeter", "numberAppointment");
                    break;


                case 77: // legPerimeter
                    lstHistorico = getHistoricalField(ds, 0, "legPerimeter", "numberAppointment");
                    break;

                case 78: // fatPercentageDurninAndWomersley
                    lstHistorico = getHistoricalField(ds, 0, "fatPercentageDurninAndWomersley", "numberAppointment");
                    break;


                case 79: // bodyDensityDurninAndWomersley
                    lstHistorico = getHistoricalField(ds, 0, "bodyDensityDurninAndWomersley", "numberAppointment");
                    break;

                case 80: // yuhasz
                    lstHistorico = getHistoricalField(ds, 0, "yuhasz", "numberAppointment");
                    break;

                case 81: // fattyWeightYuhasz
                    lstHistorico = getHistoricalField(ds, 0, "fattyWeightYuhasz", "numberAppointment");
                    break;


                case 82: // magroWeightYuhasz
                    lstHistorico = getHistoricalField(ds, 0, "magroWeightYuhasz", "numberAppointment");
                    break;


                case 83: // fatPercentageYuhasz
                    lstHistorico = getHistoricalField(ds, 0, "fatPercentageYuhasz", "numberAppointment");
                    break;


                case 84: // fatPercentageJacksonAndPollock
                    lstHistorico = getHistoricalField(ds, 0, "fatPercentageJacksonAndPollock", "numberAppointment");
                    break;


                case 85: // bodyDensityJacksonAndPollock
                    lstHistorico = getHistoricalField(ds, 0, "bodyDensityJacksonAndPollock", "numberAppointment");
                    break;


                case 86: // proportionalWeight
                    lstHistorico = getHistoricalField(ds, 0, "proportionalWeight", "numberAppointment");
                    break;


                case 87: // muscleMassPercentage
                    lstHistorico = getHistoricalField(ds, 0, "muscleMassPercentage", "numberAppointment");
                    break;


                case 88: // hipWaistRelationship
                    lstHistorico = getHistoricalField(ds, 0, "hipWaistRelationship", "numberAppointment");
                    break;


                case 89: // IMC
                    lstHistorico = getHistoricalField(ds, 0, "IMC", "numberAppointment");
                    break;


                case 90: // visceralFatPercentage
                    lstHistorico = getHistoricalField(ds, 0, "visceralFatPercentage", "numberAppointment");
                    break;


                case 91: // KBasalCalories
                    lstHistorico = getHistoricalField(ds, 0, "KBasalCalories", "numberAppointment");
                    break;


                // Sections 92, 96 and 97/100 read three risk tables (10, 11 and 12) through the
                // same reader. Their total scores and recommendations (94, 95, 98, 99, 102, 103)
                // are separate columns of table 0.
                case 92: // Riesgo de la espalda
                    lstHistorico = getRiskPast(ds, 10);
                    break;


                case 96: // Riesgo en ejercicio de cadera-rodilla
                    lstHistorico = getRiskPast(ds, 11);
                    break;


                // Sections 97 and 100 fall through to the same call, so both show the rows of
                // table 12.
                case 97: // Riesgo en ejercicio de parte superior
                case 100:
                    lstHistorico = getRiskPast(ds, 12);
                    break;


                case 94: // backRiskTotalScore
                    lstHistorico = getHistoricalField(ds, 0, "totalScoreBackRisk", "numberAppointment");
                    break;


                case 95: // backRiskRecommendation
                    lstHistorico = getHistoricalField(ds, 0, "recommendationBackRisk", "numberAppointment");
                    break;


                case 98: // lowerHipKineticRiskTotalScore
                    lstHistorico = getHistoricalField(ds, 0, "totalScoreLowerRisk", "numberAppointment");
                    break;


                case 99: // lowerHipKineticRiskRecommendation
                    lstHistorico = getHistoricalField(ds, 0, "recommendationLowerRisk", "numberAppointment");
                    break;


                case 102: // superiorHipKineticRiskTotalScore
                    lstHistorico = getHistoricalField(ds, 0, "totalScoreHighRisk", "numberAppointment");
                    break;


                case 103: // superiorHipKineticRiskRecommendation
                    lstHistorico = getHistoricalField(ds, 0, "recommendationHighRisk", "numberAppointment");
                    break;


                // Section 106 reads table 0 like the single-column cases, but takes two columns:
                // the result goes to value and its observation column to valueAux.
                case 106: // testAdams
                    lstHistorico = getTestAdamsPast(ds, 0, "numberAppointment");
                    break;

                // Body-segment rows come from table 15 and fill all seven entity fields, like the
                // diagnostic rows.
                case 107: // bodySegmentPastControl
                    lstHistorico = getBodySegmentPast(ds, 15);
                    break;

                // Sections 109 to 112 follow the same pattern as section 106: a result column plus
                // its matching Observation column from table 0, keyed by numberAppointment.
                case 109: // abdominalStrength
                    lstHistorico = getAbdominalStrengthPast(ds, 0, "numberAppointment");
                    break;


                case 110: // coreRating
                    lstHistorico = getCoreRatingPast(ds, 0, "numberAppointment");
                    break;


                case 111: // basicSquat
                    lstHistorico = getBasicSquatPast(ds, 0, "numberAppointment");
                    break;


                case 112: // deepSquat
                    lstHistorico = getDeepSquatPast(ds, 0, "numberAppointment");
                    break;

                // Section 451 reads attachments from table 9, whose key column holds raw bytes
                // that getFilePast turns into Base64 text.
                case 451: // Archivos anexos
                    lstHistorico = getFilePast(ds, 9);
                    break;

                // Sections 516, 517 and 518 read tables 17, 18 and 19. The three readers fill
                // different subsets of fields: medicines use every field, supplements leave
                // valueAux1 empty, and the feeding schedule leaves both valueAux1 and key empty.
                case 516: // Archivo de medicamentos
                    lstHistorico = getMedicinePast(ds, 17);
                    break;


                case 517: // Archivo de complementos nutricionales
                    lstHistorico = getNutritionalSupplementPast(ds, 18);
                    break;


                case 518: // Archivo de Horario alimentación
                    lstHistorico = getFeedingSchedulePast(ds, 19);
                    break;
                //EVALUACION POR SESION

                case 509://numberSession                       
                    // The per-session and general-background sections from here to 621 are plain
                    // table 0 columns. Sections 526 and 527 sit next to the smoker and drinker
                    // columns they relate to, not in numeric order.
                    lstHistorico = getHistoricalField(ds, 0, "numberSession", "numberAppointment");
                    break;
                case 510://valorationDiagnostic                
                    lstHistorico = getHistoricalField(ds, 0, "valorationDiagnostic", "numberAppointment");
                    break;
                case 511://evolution                           
                    lstHistorico = getHistoricalField(ds, 0, "evolution", "numberAppointment");
                    break;
                case 512://positiveInjury                      
                    lstHistorico = getHistoricalField(ds, 0, "positiveInjury", "numberAppointment");
                    break;
                //ANTECEDENTES GENERALES
                case 519://smoker
                    lstHistorico = getHistoricalField(ds, 0, "smoker", "numberAppointment");
                    break;
                case 526:
                    lstHistorico = getHistoricalField(ds, 0, "smokerFrequency", "numberAppointment");
                    break;
                case 520://drinker
                    lstHistorico = getHistoricalField(ds, 0, "drinker", "numberAppointment");
                    break;
                case 527:                    
                    lstHistorico = getHistoricalField(ds, 0, "frequencyDrinker", "numberAppointment");
                    break;
                case 521://nonPreferredFoods
                    lstHistorico = getHistoricalField(ds, 0, "nonPreferredFoods", "numberAppointment");
                    break;
                case 522://favoriteFood
                    lstHistorico = getHistoricalField(ds, 0, "favoriteFood", "numberAppointment");
                    break;
                case 523://wakeUp
                    lstHistorico = getHistoricalField(ds, 0, "wakeUp", "numberAppointment");
                    break;
                case 524://sleep
                    lstHistorico = getHistoricalField(ds, 0, "sleep", "numberAppointment");
                    break;
                case 525://hours
                    lstHistorico = getHistoricalField(ds, 0, "hours", "numberAppointment");
                    break;

                // Section 529 reads table 16, while its recommendation text (530) is a single
                // column of table 0.
                case 529: //Evaluacion por sistema
                    lstHistorico = getEvaluationBySystemPast(ds,16);
                    break;
                case 530: //Recommendation Evaluacion por sistema
                    lstHistorico = getHistoricalField(ds, 0, "recommendationEvaluationBySystem", "numberAppointment");
                    break;

                //ANTECEDENTES ENTRENAMIENTO
                case 531:
                    lstHistorico = getHistoricalField(ds, 0, "trainingHour", "numberAppointment");
                    break;
                case 532:
                    lstHistorico = getHistoricalField(ds, 0, "positiveSession", "numberAppointment");
                    break;

                case 605:
                    lstHistorico = getHistoricalField(ds, 0, "consultationPurposeObservation", "numberAppointment");
                    break;

                case 610:
                    lstHistorico = getHistoricalField(ds, 0, "trainingFrequencyAssistance", "numberAppointment");
                    break;

                case 611:
                    lstHistorico = getHistoricalField(ds, 0, "trainingFrequencyTime", "numberAppointment");
                    break;

                case 613:
                    lstHistorico = getHistoricalField(ds, 0, "additionalTrainingActivitiesCardio", "numberAppointment");
                    break;

                case 614:
                    lstHistorico = getHistoricalField(ds, 0, "additionalTrainingActivitiesWeight", "numberAppointment");
                    break;

                case 615:
                    lstHistorico = getHistoricalField(ds, 0, "additionalTrainingActivitiesGroupClasses", "numberAppointment");
                    break;

                case 616:
                    lstHistorico = getHistoricalField(ds, 0, "additionalTrainingActivitiesOther", "numberAppointment");
                    break;

                case 617:
                    lstHistorico = getHistoricalField(ds, 0, "sedentary", "numberAppointment");
                    break;

                case 618:
                    lstHistorico = getHistoricalField(ds, 0, "becauseSedentary", "numberAppointment");
                    break;

                // Section 650 shows the stored description column from table 0. Its options in
                // getField start with the id 0 placeholder, so an unanswered history entry may
                // reflect that placeholder choice.
                case 650:
                    lstHistorico = getHistoricalField(ds, 0, "boneStructureDescription", "numberAppointment");
                    break;

                case 651:
                    lstHistorico = getHistoricalField(ds, 0, "boneStructureObservation", "numberAppointment");
                    break;

                case 652:
                    lstHistorico = getHistoricalField(ds, 0, "feelPain", "numberAppointment");
                    break;

                case 653:
                    lstHistorico = getHistoricalField(ds, 0, "feelPainConstant", "numberAppointment");
                    break;

                case 654:
                    lstHistorico = getHistoricalField(ds, 0, "painLocation", "numberAppointment");
                    break;

                case 673:
                    lstHistorico = getHistoricalField(ds, 0, "observationOther", "numberAppointment");
                    break;
            }
            // The list is never null: a matched case assigns the reader's new list and an
            // unmatched ID keeps the empty one.
            return lstHistorico;
        }

        /**********
         * Getting historical Generic Entities List
         * ***************/
        public List<Object> getHistoricalField(DataSet ds, int numberTable, string keyField, string keyConsulationID)
        {
            // Turns every row of one table into an eGenericEntity whose id comes from
            // keyConsulationID, whose value is keyField's text and whose isEditable is parsed from
            // the isEditable column. Rows are returned in the table's order, and an empty table
            // gives an empty list.
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            // The DataTable created on the previous line is replaced at once by the DataSet's
            // table, so rows are read straight from ds and nothing is copied.
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                // Worked example: a row with numberAppointment 5, heartRate 72 and an empty
                // isEditable gives id 5, value "72" and isEditable false. If isEditable were
                // "True", it would give true. A DBNull isEditable prints as an empty string and so
                // maps to false. Any other text, such as "1", makes Convert.ToBoolean throw
                // FormatException. An id that is empty or not an integer makes Convert.ToInt32
                // throw, which ends the whole read.
                Object tempObject = this.getGenericEntity(Convert.ToInt32(dr[keyConsulationID].ToString()), dr[keyField].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()));
                lstObject.Add(tempObject);
            }

            // The list holds entities typed as Object, matching the return type of getHistorical.
            return lstObject;
        }

        /// <summary>
        /// Builds the three-field entity used by getHistoricalField. The other eGenericEntity
        /// fields keep whatever defaults that class gives them.
        /// </summary>
        private eGenericEntity getGenericEntity(int id, String value, Boolean isEditable)
        {
            eGenericEntity temp = new eGenericEntity();
            try
            {
                temp.id = id;
                temp.value = value;
                temp.isEditable = isEditable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return temp;
        }
        /// <summary>
        /// Builds the richer entity used by every per-table reader. The parameter order matters
        /// because callers pass fields by position: value, valueAux, valueAux1, key, isEditable and
        /// then valueAux3, with isEditable placed before the last text field.
        /// </summary>
        private eGenericEntity getGenericEntity4(int id, String value, String valueAux, String valueAux1, String key, bool isEditable, String valueAux3)
        {
            eGenericEntity temp = new eGenericEntity();
            try
            {
                temp.id = id;
                // Each text field replaces null with an empty string, so the entity never carries
                // null text. The readers pass DataRow values through ToString, which already
                // yields an empty string for DBNull.
                temp.value = value == null ? "" : value;
                temp.valueAux = valueAux == null ? "" : valueAux;
                temp.valueAux1 = valueAux1 == null ? "" : valueAux1;
                temp.valueAux3 = valueAux3 == null ? "" : valueAux3;
                temp.key = key == null ? "" : key;
                temp.isEditable = isEditable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return temp;
        }

        /// <summary>
        /// Reads table 1, the only reader here with a fixed table index and no tableID parameter
        /// besides getObjetivePast. Every row must have the columns id, value, valueAux, valueAux1,
        /// key, valueAux3 and isEditable, or reading the row throws.
        /// </summary>
        private List<Object> getDiagnosticPast(DataSet ds)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[1];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Reads table 2 and passes empty strings for valueAux and valueAux1, so these rows need
        /// only id, value, key, valueAux3 and isEditable.
        /// </summary>
        private List<Object> getObjetivePast(DataSet ds)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[2];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Reads whichever background table the caller names (3 to 6 from getHistorical) with the
        /// same field layout as the objective rows: value, key and valueAux3.
        /// </summary>
        private List<Object> getBackgroundPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Adds valueAux to the background layout, leaving only valueAux1 empty. Used for tables 7
        /// and 8.
        /// </summary>
        private List<Object> getExercisePast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Reads attachment rows whose key column holds binary content. Each key is Base64-encoded
        /// into the entity's key text so the bytes can travel as a string, while valueAux3 is left
        /// empty.
        /// </summary>
        private List<Object> getFilePast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];
            String tempBase64String = "";

            foreach (DataRow dr in dTable.Rows)
            {
                // The key value is cast straight to byte[], so a DBNull or non-binary key throws
                // InvalidCastException. A zero-length array gives an empty string. The variable is
                // reassigned on every row, so no value leaks between rows.
                tempBase64String = System.Convert.ToBase64String((byte[])dr["key"]);
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", tempBase64String, Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Reads a risk table (10, 11 or 12) with value, valueAux and key, while valueAux1 and
        /// valueAux3 stay empty. The caller chooses the table, so the same layout serves all three
        /// risk sections.
        /// </summary>
        private List<Object> getRiskPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Flexibility rows carry value, valueAux and valueAux3 but no key, so table 13 does not
        /// need a key column.
        /// </summary>
        private List<Object> getFlexibilityPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Joint-range rows fill value, valueAux, key and valueAux3, leaving only valueAux1 empty.
        /// </summary>
        private List<Object> getAMAPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }




        /// <summary>
        /// Like getHistoricalField, it takes the id from keyConsulationID in the given table (0
        /// from getHistorical), but it fills two fixed columns: testAdams becomes value and
        /// testAdamsObservation becomes valueAux. Every row needs both columns plus isEditable.
        /// </summary>
        private List<Object> getTestAdamsPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["testAdams"].ToString(), dr["testAdamsObservation"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Same shape as getTestAdamsPast, reading abdominalStrength and its Observation column
        /// into value and valueAux.
        /// </summary>
        private List<Object> getAbdominalStrengthPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["abdominalStrength"].ToString(), dr["abdominalStrengthObservation"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Same shape as getTestAdamsPast, reading coreRating and coreRatingObservation.
        /// </summary>
        private List<Object> getCoreRatingPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["coreRating"].ToString(), dr["coreRatingObservation"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Same shape as getTestAdamsPast, reading basicSquat and basicSquatObservation.
        /// </summary>
        private List<Object> getBasicSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["basicSquat"].ToString(), dr["basicSquatObservation"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Same shape as getTestAdamsPast, reading deepSquat and deepSquatObservation.
        /// </summary>
        private List<Object> getDeepSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[numberTable];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["deepSquat"].ToString(), dr["deepSquatObservation"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), "");
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Body-segment rows fill all seven fields, the same layout as getDiagnosticPast but from a
        /// caller-chosen table (15).
        /// </summary>
        private List<Object> getBodySegmentPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Medicine rows also fill all seven fields and read table 17 from getHistorical.
        /// </summary>
        private List<Object> getMedicinePast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Supplement rows leave valueAux1 empty and read table 18.
        /// </summary>
        private List<Object> getNutritionalSupplementPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Feeding-schedule rows leave valueAux1 and key empty, so table 19 needs no key column.
        /// </summary>
        private List<Object> getFeedingSchedulePast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }


        ///////
        ///Methods for EvaluationBySystem Modules
        /////
        private List<Object> getEvaluationBySystemPast(DataSet ds, int tableID)
        {
            // Evaluation-by-system rows fill value, valueAux, valueAux1 and valueAux3 but no key,
            // and come from table 16.
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

        /// <summary>
        /// Returns a computed starting value for a section, or null for every section except 610
        /// and 611. Callers must check for null before using the result. The value is calculated
        /// from clientID and cdgimnasio, not from any DataSet, so it can differ from the stored
        /// history of the same sections in getHistorical.
        /// </summary>
        public Object getDefaultValue(string clientID, int cdgimnasio, int sectionID)
        {
            eGenericEntity returnObject = new eGenericEntity();

            switch (sectionID)
            {
                // Section 610 gets its default from the week-days calculation and section 611 from
                // the weekly-minutes calculation. These are the same IDs whose stored values
                // getHistorical reads from the trainingFrequency columns.
                case 610:
                    returnObject = getTrainingFrequencyAssistance(clientID, cdgimnasio);
                    break;

                case 611:
                    returnObject = getTrainingFrequencyTime(clientID, cdgimnasio);
                    break;

                // The entity created at the top of the method is discarded here, so unknown
                // sections return null rather than an empty entity.
                default:
                    returnObject = null;
                    break;
            }
            return returnObject;
        }

        /// <summary>
        /// Only value is set on the returned entity; id and the other fields keep their defaults. A
        /// new EntradasUsuarioBll is made per call with the gym code, and the same code is passed
        /// again to the calculation.
        /// </summary>
        private eGenericEntity getTrainingFrequencyAssistance(string clientID, int cdgimnasio)
        {
            eGenericEntity genericEntityReturn = new eGenericEntity();

            EntradasUsuarioBll tempEntradasUsuarioBll = new EntradasUsuarioBll(cdgimnasio);
            // Whatever calculaDiasSemana returns is stored as the entity's value without further
            // formatting.
            genericEntityReturn.value = tempEntradasUsuarioBll.calculaDiasSemana(cdgimnasio, clientID);

            return genericEntityReturn;
        }

        /// <summary>
        /// Mirrors getTrainingFrequencyAssistance but stores the result of calculaMinutosSemana, so
        /// the two sections differ only in which calculation fills value.
        /// </summary>
        private eGenericEntity getTrainingFrequencyTime(string clientID, int cdgimnasio)
        {
            eGenericEntity genericEntityReturn = new eGenericEntity();

            EntradasUsuarioBll tempEntradasUsuarioBll = new EntradasUsuarioBll(cdgimnasio);
            genericEntityReturn.value = tempEntradasUsuarioBll.calculaMinutosSemana(cdgimnasio, clientID);

            return genericEntityReturn;
        }

        /// <summary>
        /// Referral rows carry only id, value, valueAux3 and isEditable; valueAux, valueAux1 and
        /// key are passed as empty strings. getHistorical reads table 20 for section 22.
        /// </summary>
        private List<Object> getReferredToPast(DataSet ds, int tableID)
        {
            List<Object> lstObject = new List<Object>();
            DataTable dTable = new DataTable();
            dTable = ds.Tables[tableID];

            foreach (DataRow dr in dTable.Rows)
            {
                Object tempObject = this.getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", "", Convert.ToBoolean((dr["isEditable"].ToString() == string.Empty) ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstObject.Add(tempObject);
            }

            return lstObject;
        }

    }
}
