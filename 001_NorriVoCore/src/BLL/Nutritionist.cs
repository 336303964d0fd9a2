/*
 * Maps numeric section IDs of the nutrition consultation to data for the IMedicalModule contract,
 * in three ways. getField returns the options a section offers, either from a per-section BLL's
 * getDynamic call or from entries built inline. getHistorical reads a section's past values out of
 * a caller-supplied DataSet whose table positions are fixed: most scalar fields go through
 * getHistoricalField on table 0, and list-like sections go through private readers with a Past
 * suffix on tables 1 to 20. getDefaultValue computes a prefilled value for two sections from
 * EntradasUsuarioBll. Every reader turns rows into eGenericEntity objects through getGenericEntity
 * or getGenericEntity4, and each treats an empty isEditable as false.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Has no fields. Every method builds its result from its arguments and from BLL instances it
    /// creates itself, so one instance can serve any number of calls in any order.
    /// </summary>
    public class Nutritionist : IMedicalModule
    {
        /// <summary>
        /// Obtiene un list object de todas las categorias dinamicas sobre la que se conforma la seccion que se indique por parametro
        /// </summary>
        /// <param name="sectionID">ID de la categoria por la que inicia todo.</param>
        ///  <param name="cdgimnasio">Gimnasio actual</param>
        /// <returns>Lista de object con todas las categorias dinamicas</returns>
        public List<object> getField(int sectionID, int cdgimnasio)
        {
            // Starts empty, so an unmatched sectionID yields an empty list rather than null. Most
            // cases discard this instance and return the list the BLL produced, while cases 354
            // and 444 fill this instance directly.
            List<object> list = new List<object>();

            // Many IDs handled here (468, 469, 470, 352, 354, 370 to 372, 430, 434, 438, 444, 445,
            // 596 and 668) are also cases in getHistorical, which returns that section's past
            // values instead of its options.
            switch (sectionID)
            {
                case 468: //Tipo de consulta
                    // Each delegated case creates its own BLL instance and calls getDynamic with
                    // no arguments. Only the 371 case passes the gym code.
                    TypeConsultationBll typeConsultationBll = new TypeConsultationBll();
                    list = typeConsultationBll.getDynamic();
                    break;
                case 469: //Motivo de la consulta
                    ConsultationPurposeBll consultationPurposeBll = new ConsultationPurposeBll();
                    list = consultationPurposeBll.getDynamic();
                    break;
                case 470: //Causa Externa
                    ExternalCauseBll externalCauseBll = new ExternalCauseBll();
                    list = externalCauseBll.getDynamic();
                    break;
                case 352: //Envio a ...
                    ModuleMedicalModuleBll moduleMedicalModuleBll = new ModuleMedicalModuleBll();
                    list = moduleMedicalModuleBll.getDynamic();
                    break;
                case 354: //Tipo de Paciente
                    // The two patient types are built here rather than loaded. id 1 is added
                    // before id 2, so the list reads Activo then Atleta, even though Atleta is
                    // created first.
                    eGenericEntity patientType1 = new eGenericEntity();
                    patientType1.id = 2;
                    patientType1.value = "Atleta"; // Vaue 2
                    eGenericEntity patientType2 = new eGenericEntity();
                    patientType2.id = 1;
                    patientType2.value = "Activo"; // Value 1
                    list.Add(patientType2);
                    list.Add(patientType1);
                    break;

                case 430: //Cadera y zona lumbar
                    BackRiskBll backRiskBll = new BackRiskBll();
                    list = backRiskBll.getDynamic();
                    break;
                case 434: //Cadera y zona lumbar
                    LowerHipKineticRiskBll lowerHipKineticRiskBll = new LowerHipKineticRiskBll();
                    list = lowerHipKineticRiskBll.getDynamic();
                    break;
                case 438: //Cadera y zona lumbar
                    SuperiorHipKineticRiskBll superiorHipKineticRiskBll = new SuperiorHipKineticRiskBll();
                    list = superiorHipKineticRiskBll.getDynamic();
                    break;
                case 370: //SOMATOTIPO
                    SomatotipoBll somatotipoBll = new SomatotipoBll();
                    list = somatotipoBll.getDynamic();
                    break;
                case 371: //FLEXIBILIDAD 
                    // The only case that uses cdgimnasio. It passes the gym code to both the
                    // constructor and getDynamic, so the options are requested for the current
                    // gym.
                    GruposMuscularesBll gruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                    list = gruposMuscularesBll.getDynamic(cdgimnasio);
                    break;
                case 372: //Joint
                    JointBll jointBll = new JointBll();
                    list = jointBll.getDynamic();
                    break;

                case 445:
                    BodySegmentBll bodySegmentBll = new BodySegmentBll();
                    list = bodySegmentBll.getDynamic();
                    break;

                case 444: //acLegs
                        //cdcategoriadinamica = 60

                        eGenericEntity acLegsPositive = new eGenericEntity();
                        // A fixed three-option set, added in id order 1, 2, 3. Its history in
                        // getHistorical comes from the testAdams and testAdamsObservation columns
                        // of table 0, not from these entries.
                        acLegsPositive.id = 1;
                        acLegsPositive.value = "Positivo";

                        eGenericEntity acLegsNegative = new eGenericEntity();
                        acLegsNegative.id = 2;
                        acLegsNegative.value = "Negativo";

                        eGenericEntity acLegsObservatons = new eGenericEntity();
                        acLegsObservatons.id = 3;
                        acLegsObservatons.value = "Observación";

                        list.Add(acLegsPositive);
                        list.Add(acLegsNegative);
                        list.Add(acLegsObservatons);

                        break;

                case 596:
                    EvaluationBySystemBll evaluationBySystemBll = new EvaluationBySystemBll();
                    list = evaluationBySystemBll.getDynamic();
                    break;

                case 668:
                    BoneStructureBLL boneStructureBLL = new BoneStructureBLL();
                    list = boneStructureBLL.getDynamic();
                    // A placeholder with id 0 is inserted at index 0 of the list getDynamic
                    // returned, so the loaded options shift to start at index 1. Insert is called
                    // on that returned list directly, so getDynamic must hand back a non-null
                    // list. This is the only case that prepends a placeholder.
                    eGenericEntity defaultitem = new eGenericEntity();
                    defaultitem.id = 0;
                    defaultitem.value = "Seleccione";
                    list.Insert(0, defaultitem);
                    break;

            }
            // For delegated cases this is the BLL's own list object, returned without a copy.
            return list;
        }
        /// <summary>
        /// Obtiene un list object de todas las categorias dinamicas sobre las que se conforma el historico
        /// </summary>
        /// <param name="ds">DataSet con las tablas del historico</param>
        /// <param name="sectionID">ID de la categoria por la que inicia todo.</param>
        /// <returns>Lista de object con todas las categorias dinamicas</returns>
        public List<object> getHistorical(DataSet ds, int sectionID)
        {
            // An unmatched sectionID, or a matched one whose table has no rows, gives an empty
            // list.
            List<object> list = new List<object>();

            // Every case reads a fixed table position in ds, so the DataSet must arrive with its
            // tables in this order: scalar fields and test columns in 0, diagnostics in 1,
            // objectives in 2, background lists in 3 to 6, exercise lists in 7 and 8, documents in
            // 9, risks in 10 to 12, flexibility, AMA, body segments, evaluation by system,
            // medicines, supplements and feeding schedule in 13 to 19, and referrals in 20.
            switch (sectionID)
            {
                case 468: //Tipo de consulta
                    // Scalar history: each row of table 0 yields one entry, with the named column
                    // as its value and numberAppointment as its id. Table 0 must therefore contain
                    // every column named in these calls; a missing one throws ArgumentException
                    // only when its case runs.
                    list = getHistoricalField(ds, 0, "consultationType", "numberAppointment");
                    break;
                case 469: //Motivo de la consulta
                    list = getHistoricalField(ds, 0, "consultationPurpose", "numberAppointment");
                    break;
                case 470: //Causa Externa
                    list = getHistoricalField(ds, 0, "externalCause", "numberAppointment");
                    break;
                case 499: //Diagnósticos
                    // Diagnostics come from table 1 and read every column: id, value, valueAux,
                    // valueAux1, key, isEditable and valueAux3.
                    list = getDiagnosticPast(ds);
                    break;
                case 339: //Diagnóstico médico Enfermedades actual y de Complemento
                    list = getHistoricalField(ds, 0, "currentDiseaseComplementaryExam", "numberAppointment");
                    break;
                case 589://Resultado de Enfermedades actual
                    list = getHistoricalField(ds, 0, "examResult", "numberAppointment");
                    break;
                case 590: //Observaciones de Diagnósticos enfermedades actual 
                    list = getHistoricalField(ds, 0, "observationsDiagnosticDiseases", "numberAppointment");
                    break;
                case 340: //Tratamiento terapéutico 
                    list = getHistoricalField(ds, 0, "numberSession", "numberAppointment");
                    break;
                case 333: //Objetivos
                    // Objectives come from table 2. Only id, value, key, isEditable and valueAux3
                    // are read, so the two auxiliary values stay empty.
                    list = getObjetivePast(ds);
                    break;
                case 341: //medicamentoscdcategoriadinamica 64
                    // Cases 341 to 344 share getBackgroundPast and differ only by table, 3 to 6 in
                    // case order. All four tables need the same column set.
                    list = getBackgroundPast(ds, 3);
                    break;
                case 342: //Covid 19cdcategoriadinamica 65
                    list = getBackgroundPast(ds, 4);
                    break;
                case 343: //Cirugíacdcategoriadinamica 66
                    list = getBackgroundPast(ds, 5);
                    break;
                case 344: //Odontologíacdcategoriadinamica 67
                    list = getBackgroundPast(ds, 6);
                    break;
                case 345: //Fumador Yes cheacked cdcategoriadinamica = 68
                    list = getHistoricalField(ds, 0, "smoker", "numberAppointment");
                    break;
                case 507: //Frecuencia semanal fumador --> (Duplicada con 368)
                    list = getHistoricalField(ds, 0, "smokerFrequency", "numberAppointment");
                    break;
                case 346://Consumo de licor Yes cheacked (Cambiar a No) (MedicalHistory)
                    list = getHistoricalField(ds, 0, "drinker", "numberAppointment");
                    break;
                case 508://Frecuencia cdcategoriadinamica = 69
                    list = getHistoricalField(ds, 0, "frequencyDrinker", "numberAppointment");
                    break;
                case 349://Horas de entrenamiento semanal Num textBox  (MedicalHistory)cdcategoriadinamica = 11
                    list = getHistoricalField(ds, 0, "trainingHour", "numberAppointment");
                    break;
                case 350://Tiempo dedicado al día (Minutos) (MedicalHistory)cdcategoriadinamica = 12
                    list = getHistoricalField(ds, 0, "dailyTime", "numberAppointment");
                    break;
                case 351://Número de sesiones positivascdcategoriadinamica = 13
                    list = getHistoricalField(ds, 0, "positiveSession", "numberAppointment");
                    break;
                case 377://No Consume alimentoscdcategoriadinamica = 70
                    list = getHistoricalField(ds, 0, "nonPreferredFoods", "numberAppointment");
                    break;
                case 378://Comidas favoritascdcategoriadinamica = 16
                    list = getHistoricalField(ds, 0, "favoriteFood", "numberAppointment");
                    break;
                case 379://Se despierta a la(s) time (MedicalHistory) cdcategoriadinamica = 4
                    list = getHistoricalField(ds, 0, "wakeUp", "numberAppointment");
                    break;
                case 380://Se acuesta a la(s) time (MedicalHistory) cdcategoriadinamica = 5
                    list = getHistoricalField(ds, 0, "sleep", "numberAppointment");
                    break;
                case 381://Número de horas de sueño
                    list = getHistoricalField(ds, 0, "hours", "numberAppointment");
                    break;
                case 352://Envio a ...
                    // Referral history reads table 20, the highest position used. A DataSet with
                    // fewer than 21 tables makes this case throw, while the table-0 cases still
                    // work.
                    list = getReferredToPast(ds, 20);
                    break;
                case 353://Dias para la proxima cita
                    list = getHistoricalField(ds, 0, "nextAppointmentDays", "numberAppointment");
                    break;
                case 354://Tipo de Paciente
                    list = getHistoricalField(ds, 0, "patientType", "numberAppointment");
                    break;
                case 355://Peso actual 
                    list = getHistoricalField(ds, 0, "actualWeight", "numberAppointment");
                    break;
                case 356://Estatura actual
                    list = getHistoricalField(ds, 0, "actualHeight", "numberAppointment");
                    break;
                case 361://Relacion actual Faulkner
                    list = getHistoricalField(ds, 0, "faulkner", "numberAppointment");
                    break;
                case 362://Relacion Indice 
                    list = getHistoricalField(ds, 0, "adiposityIndex", "numberAppointment");
                    break;

                case 370: //Somatotipo
                    list = getHistoricalField(ds, 0, "somatotype", "numberAppointment");
                    break;

                case 371: //FLEXIBILIDAD
                    // Flexibility (13), AMA (14), medicines (17), supplements (18) and feeding
                    // schedule (19) each have their own reader. The readers differ in which of
                    // valueAux1, key and valueAux3 they read, so a column missing from one table
                    // breaks only its own case.
                    list = getFlexibilityPast(ds, 13);
                    break;

                case 372: //ARTICULACIÓN MUSCULAR ACTIVA (AMA)
                    list = getAMAPast(ds, 14);
                    break;

                case 375: //Medicamentos
                    list = getMedicinePast(ds, 17);
                    break;

                case 376: //Suplemento nutricional
                    list = getNutritionalSupplementPast(ds, 18);
                    break;

                case 382: //Horario de alimentación
                    list = getFeedingSchedulePast(ds, 19);
                    break;

                case 383: //FC
                    list = getHistoricalField(ds, 0, "heartRate", "numberAppointment");
                    break;

                case 384: //PD
                    list = getHistoricalField(ds, 0, "diastolicBloodPressure", "numberAppointment");
                    break;

                case 385: //PS
                    list = getHistoricalField(ds, 0, "systolicBloodPressure", "numberAppointment");
                    break;

                case 386: //T
                    list = getHistoricalField(ds, 0, "temperature", "numberAppointment");
                    break;

                case 387: //PAM
                    list = getHistoricalField(ds, 0, "meanArterialPressure", "numberAppointment");
                    break;

                case 388: //Clasificación según AHA e ISH
                    list = getHistoricalField(ds, 0, "classificationAHA", "numberAppointment");
                    break;

                case 389: //DP
                    list = getHistoricalField(ds, 0, "doubleProduct", "numberAppointment");
                    break;

                case 390: //% grasa
                    list = getHistoricalField(ds, 0, "goalFatPercentage", "numberAppointment");
                    break;

                case 391: //Meta días semanales de entrenamiento
                    list = getHistoricalField(ds, 0, "goalWeeklyTrainingDays", "numberAppointment");
                    break;

                case 392: //Meta minutos diarios de entrenamiento
                    list = getHistoricalField(ds, 0, "goalWeeklyTrainingMinutes", "numberAppointment");
                    break;

                case 393: //Metas
                    list = getHistoricalField(ds, 0, "weightGoal", "numberAppointment");
                    break;

                case 394: //Pliegue subescapular
                    list = getHistoricalField(ds, 0, "subscapularFold", "numberAppointment");
                    break;

                case 395: //Pliegue tricipital
                    list = getHistoricalField(ds, 0, "tricipitalFold", "numberAppointment");
                    break;

                case 396: //Pliegue axilar
                    list = getHistoricalField(ds, 0, "axillaryFold", "numberAppointment");
                    break;

                case 397: // Pliegue bicipital
                    list = getHistoricalField(ds, 0, "bicipitalFold", "numberAppointment");
                    break;

                case 398: //Pliegue pectoral
                    list = getHistoricalField(ds, 0, "breastFold", "numberAppointment");
                    break;

                case 399: // Pliegue abdominal
                    list = getHistoricalField(ds, 0, "abdomenFold", "numberAppointment");
                    break;

                case 400: //Pliegue suprailiaco
                    list = getHistoricalField(ds, 0, "suprailiacFold", "numberAppointment");
                    break;

                case 401: //Pliegue suprailíaco medio
                    list = getHistoricalField(ds, 0, "middleSuprailiacFold", "numberAppointment");
                    break;

                case 402: //Pliegue suprailiaco lateral
                    list = getHistoricalField(ds, 0, "lateralSuprailiacFold", "numberAppointment");
                    break;

                case 403: //Pliegue supraespinal
                    list = getHistoricalField(ds, 0, "supraspinalFold", "numberAppointment");
                    break;

                case 404: //Pliegue ileocrestal
                    list = getHistoricalField(ds, 0, "ileocrestalFold", "numberAppointment");
                    break;

                case 405: //Pliegue del musloduplicada con 428
                    list = getHistoricalField(ds, 0, "thighFold", "numberAppointment");
                    break;

                case 406: //Pliegue de piernaduplicada con 429
                    list = getHistoricalField(ds, 0, "legFold", "numberAppointment");
                    break;

                case 407: //Perímetro del brazo relajado
                    list = getHistoricalField(ds, 0, "perimeterRelaxedArm", "numberAppointment");
                    break;

                case 408: // Perímetro del brazo contraído
                    list = getHistoricalField(ds, 0, "perimeterTenseArm", "numberAppointment");
                    break;

                case 409: //Perímetro torácico
                    list = getHistoricalField(ds, 0, "toraxPerimeter", "numberAppointment");
                    break;

                case 410: // Perímetro abdominal
                    list = getHistoricalField(ds, 0, "abdomenPerimeter", "numberAppointment");
                    break;

                case 411: //Perímetro de cintura
                    list = getHistoricalField(ds, 0, "waistPerimeter", "numberAppointment");
                    break;

                case 412: // Perímetro de cadera
                    list = getHistoricalField(ds, 0, "hipPerimeter", "numberAppointment");
                    break;

                case 413: // Perímetro del muslo
                    list = getHistoricalField(ds, 0, "perimeterUpperThigh", "numberAppointment");
                    break;

                case 414: //Perimetro de muslo medio
                    list = getHistoricalField(ds, 0, "middleThighPerimeter", "numberAppointment");
                    break;

                case 415: // Perímetro de pierna
                    list = getHistoricalField(ds, 0, "legPerimeter", "numberAppointment");
                    break;

                case 416: //% grasa de Durnin y Womersley
                    list = getHistoricalField(ds, 0, "fatPercentageDurninAndWomersley", "numberAppointment");
                    break;

                case 417: //Densidad corporal de Durnin y Womersley
                    list = getHistoricalField(ds, 0, "bodyDensityDurninAndWomersley", "numberAppointment");
                    break;

                case 418: //Clasificaci?n seg?n Yuhasz    
                    list = getHistoricalField(ds, 0, "yuhasz", "numberAppointment");
                    break;

                case 419: //kgs peso graso Yuhasz 
                    list = getHistoricalField(ds, 0, "fattyWeightYuhasz", "numberAppointment");
                    break;

                case 420: //kgs peso magro Yuhasz
                    list = getHistoricalField(ds, 0, "magroWeightYuhasz", "numberAppointment");
                    break;

                case 421: // % grasa Yuhasz 
                    list = getHistoricalField(ds, 0, "fatPercentageYuhasz", "numberAppointment");
                    break;

                case 422: //% grasa Jackson & Pollock 
                    list = getHistoricalField(ds, 0, "fatPercentageJacksonAndPollock", "numberAppointment");
                    break;

                case 423: // Densidad corporal Jackson & Pollock 
                    list = getHistoricalField(ds, 0, "bodyDensityJacksonAndPollock", "numberAppointment");
                    break;

                case 424: //Peso proporcional 
                    list = getHistoricalField(ds, 0, "proportionalWeight", "numberAppointment");
                    break;

                case 425: // % masa muscular 
                    list = getHistoricalField(ds, 0, "muscleMassPercentage", "numberAppointment");
                    break;

                case 426: // Relación Cadera/Cintura 
                    list = getHistoricalField(ds, 0, "hipWaistRelationship", "numberAppointment");
                    break;

                case 427: // IMC 
                    list = getHistoricalField(ds, 0, "IMC", "numberAppointment");
                    break;

                case 428: // % grasa visceral
                    list = getHistoricalField(ds, 0, "visceralFatPercentage", "numberAppointment");
                    break;

                case 429: // KcalBasal 
                    list = getHistoricalField(ds, 0, "KBasalCalories", "numberAppointment");
                    break;

                case 430: // Cadera y zona lumbar 
                    // The three risk sections map to tables 10, 11 and 12 in case order. Their
                    // totals and recommendations are separate scalar columns of table 0 (cases 432
                    // to 441).
                    list = getRiskPast(ds, 10);
                    break;

                case 434: // Cadera y zona lumbar 
                    list = getRiskPast(ds, 11);
                    break;

                case 438: // Cadera y zona lumbar 
                    list = getRiskPast(ds, 12);
                    break;

                case 432: //totalScoreBackRisk --> Historico Total --> (Duplicada con 440,436)
                    list = getHistoricalField(ds, 0, "totalScoreBackRisk", "numberAppointment");
                    break;

                case 433: //recommendationBackRisk --> Historico Recomendaciones por riesgo de cadera y zona lumbar --> Tiene recomendación en Cbx, Se supone que aún no es dinamico. 
                    list = getHistoricalField(ds, 0, "recommendationBackRisk", "numberAppointment");
                    break;

                case 436: //totalScoreLowerRisk --> Historico Total  --> (Duplicada con 440,432)
                    list = getHistoricalField(ds, 0, "totalScoreLowerRisk", "numberAppointment");
                    break;

                case 437: //recommendationLowerRisk --> Historico Recomendaciones por riesgo de cadera y zona lumbar --> Tiene recomendación en Cbx, Se supone que aún no es dinamico.
                    list = getHistoricalField(ds, 0, "recommendationLowerRisk", "numberAppointment");
                    break;

                case 440: //totalScoreHighRisk --> Historico Total  --> (Duplicada con 432, 436)
                    list = getHistoricalField(ds, 0, "totalScoreHighRisk", "numberAppointment");
                    break;

                case 441: //recommendationHighRisk --> Historico Recomendaciones por riesgo de cadera y zona lumbar --> Tiene recomendación en Cbx, Se supone que aún no es dinamico.
                    list = getHistoricalField(ds, 0, "recommendationHighRisk", "numberAppointment");
                    break;

                case 444: // cd category = 60 accLegs
                    // Cases 444 and 447 to 450 also read table 0. Each entry pairs a result column
                    // (value) with its Observation column (valueAux), and uses numberAppointment
                    // as the id.
                    list = getTestAdamsPast(ds, 0, "numberAppointment");
                    break;

                case 445:
                    // Body segments come from table 15, whose rows supply every entity field,
                    // including valueAux1.
                    list = getBodySegmentPast(ds, 15);
                    break;

                case 447: // cd category = 80 abdominal Test
                    list = getAbdominalStrengthPast(ds, 0, "numberAppointment");
                    break;

                case 448: // cd category = 62 coreRating
                    list = getCoreRatingPast(ds, 0, "numberAppointment");
                    break;

                case 449: // cd category = 74 BasicSquatPast
                    list = getBasicSquatPast(ds, 0, "numberAppointment");
                    break;

                case 450: // cd category = 73 DeepSquatPast
                    list = getDeepSquatPast(ds, 0, "numberAppointment");
                    break;

                case 454://Documentos
                    // Documents come from table 9. getFilePast turns their binary key column into
                    // Base64 text.
                    list = getFilePast(ds, 9);
                    break;

                case 591://Recomendaciones de Diagnósticos enfermedades actual
                    list = getHistoricalField(ds, 0, "recommendationsDiagnosticDiseases", "numberAppointment");
                    break;

                case 592://Evolución de las Lesiones
                    list = getHistoricalField(ds, 0, "valorationDiagnostic", "numberAppointment");
                    break;

                case 593://Evolución de Lesiones
                    list = getHistoricalField(ds, 0, "evolution", "numberAppointment");
                    break;

                case 594://Lesión positiva
                    list = getHistoricalField(ds, 0, "positiveInjury", "numberAppointment");
                    break;


                case 597://Recomendaciones de Evaluación de los sistemas
                    list = getHistoricalField(ds, 0, "recommendationEvaluationBySystem", "numberAppointment");
                    break;

                case 600://Frecuencia de los dias de la semana

                    list = getHistoricalField(ds, 0, "daysOfWeek", "numberAppointment");
                    break;

                case 601://Rango de la semana

                    list = getHistoricalField(ds, 0, "range", "numberAppointment");
                    break;

                case 602://Adecuada

                    list = getHistoricalField(ds, 0, "suitable", "numberAppointment");
                    break;

                case 603://Actividad cardiovascular disponible
                    // Cardiovascular activity and strength work share getExercisePast and differ
                    // only by table, 7 and 8.
                    list = getExercisePast(ds, 7);
                    break;

                case 604://Trabajo del fuerza
                    list = getExercisePast(ds, 8);
                    break;

                case 596://EvaluationBySystemPast
                    // Evaluation by system reads table 16. The same ID 596 lists its options
                    // through EvaluationBySystemBll in getField.
                    list = getEvaluationBySystemPast(ds, 16);
                    break;

                case 608://Observaciones Motivo de la consulta
                    list = getHistoricalField(ds, 0, "consultationPurposeObservation", "numberAppointment");
                    break;

                case 640://Número de asistencias 
                    list = getHistoricalField(ds, 0, "trainingFrequencyAssistance", "numberAppointment");
                    break;
                case 641://Número de minutos
                    list = getHistoricalField(ds, 0, "trainingFrequencyTime", "numberAppointment");
                    break;

                case 643://Cardio
                    list = getHistoricalField(ds, 0, "additionalTrainingActivitiesCardio", "numberAppointment");
                    break;
                case 644://Pesas
                    list = getHistoricalField(ds, 0, "additionalTrainingActivitiesWeight", "numberAppointment");
                    break;
                case 645://Clases grupales
                    list = getHistoricalField(ds, 0, "additionalTrainingActivitiesGroupClasses", "numberAppointment");
                    break;
                case 646://Otro
                    list = getHistoricalField(ds, 0, "additionalTrainingActivitiesOther", "numberAppointment");
                    break;

                case 647://Sedentario
                    list = getHistoricalField(ds, 0, "sedentary", "numberAppointment");
                    break;
                case 648://Porque Sedentario
                    list = getHistoricalField(ds, 0, "becauseSedentary", "numberAppointment");
                    break;

                case 668://Estructura Ósea
                    list = getHistoricalField(ds, 0, "boneStructureDescription", "numberAppointment");
                    break;
                case 669://Observacion de Estructura Ósea
                    list = getHistoricalField(ds, 0, "boneStructureObservation", "numberAppointment");
                    break;

                case 670://Siente Dolor
                    list = getHistoricalField(ds, 0, "feelPain", "numberAppointment");
                    break;
                case 671://Siente Dolor Constante
                    list = getHistoricalField(ds, 0, "feelPainConstant", "numberAppointment");
                    break;

                case 672: //Localizacion del dolor 
                    list = getHistoricalField(ds, 0, "painLocation", "numberAppointment");
                    break;

                case 676://Otro
                    list = getHistoricalField(ds, 0, "observationOther", "numberAppointment");
                    break;
            }
            return list;
        }
        /// <summary>
        /// Metodo para obtener la informacion del historico respeto a la categoria dinamica cargada y la lista llena o vac?a de opciones respetadas
        /// </summary>
        /// <param name="ds">DataSet con las tablas del historico</param>
        /// <param name="numberTable">Numero de la tabla dentro del DataSet del historico</param>
        /// <param name="keyField">La clave o columna del DataTable en la cual se encuentra la informacion publica</param>
        /// <param name="keyConsulationID">Columna del DataTable en el cual se identifica la consulta a la debe corresponder la informacion</param>
        /// <returns>Lista con la informacion respectiva del historico y del valor cargado</returns>
        public List<object> getHistoricalField(DataSet ds, int numberTable, string keyField, string keyConsulationID)
        {
            // Builds one entry per row of the chosen table, in row order. Each entry gets an id, a
            // value and an editable flag; the other eGenericEntity fields stay at their defaults.
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            // Throws if ds has no table at numberTable. The table must contain keyField,
            // keyConsulationID and isEditable, since all three are read for every row.
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // The id is parsed from its text, so a null or non-numeric appointment number
                // throws FormatException. keyField goes through ToString, so DBNull becomes an
                // empty string. An empty isEditable text, which covers DBNull, counts as false;
                // any other text must parse as True or False in any casing. Example:
                // numberAppointment 3, heartRate 68 and a null isEditable give id 3, value "68",
                // isEditable false.
                dynamic entity = getGenericEntity(System.Convert.ToInt32(r[keyConsulationID].ToString()), r[keyField].ToString(),
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()));
                list.Add(entity);

            }
            return list;
        }

        private eGenericEntity getGenericEntity(int id, string value, bool isEditable)
        {
            // Sets only id, value and isEditable. It is called only from getHistoricalField, so
            // scalar history entries carry no key or auxiliary values.
            eGenericEntity entity = new eGenericEntity();
            entity.id = id;
            entity.value = value;
            entity.isEditable = isEditable;
            return entity;
        }

        private eGenericEntity getGenericEntity4(int id, string value, string valueAux, string valueAux1, string key, bool isEditable, string valueAux3)
        {
            // key comes before isEditable and valueAux3 comes last, and every caller passes them
            // positionally, so adding or reordering a parameter means updating every call. Each
            // string argument that is null becomes an empty string, so these five string fields
            // are never null on entries built here.
            eGenericEntity entity = new eGenericEntity();
            entity.id = id;
            entity.value = value == null ? "" : value;
            entity.valueAux = valueAux == null ? "" : valueAux;
            entity.valueAux1 = valueAux1 == null ? "" : valueAux1;
            entity.valueAux3 = valueAux3 == null ? "" : valueAux3;
            entity.key = key == null ? "" : key;
            entity.isEditable = isEditable;
            return entity;
        }

        private List<object> getDiagnosticPast(DataSet ds)
        {
            // Reads table 1 directly. Unlike getHistoricalField, the id comes from an id column
            // rather than from numberAppointment.
            List<object> list = new List<object>();

            foreach (DataRow r in ds.Tables[1].Rows)
            {
                // Only this reader, getBodySegmentPast and getMedicinePast fill every field that
                // getGenericEntity4 sets. A DBNull id throws FormatException when parsed.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(),
                                                   r["valueAux"].ToString(), r["valueAux1"].ToString(), r["key"].ToString(),
                                                   System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                                ? "false"
                                                                                : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);

            }
            return list;
        }

        private List<object> getObjetivePast(DataSet ds)
        {
            List<object> list = new List<object>();
            // valueAux and valueAux1 are passed as empty strings, so table 2 needs neither column.
            foreach (DataRow r in ds.Tables[2].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), "", "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);

            }
            return list;
        }

        private List<object> getBackgroundPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // tableID is supplied by getHistorical as 3 to 6. Entries get id, value, key and
            // valueAux3, while both auxiliary values stay empty.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), "", "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getExercisePast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads the same columns as getBackgroundPast plus valueAux. It is used for tables 7
            // and 8.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getFilePast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                // The key column is cast straight to byte[], so it must hold binary data in every
                // row; a DBNull there throws InvalidCastException. The bytes become Base64 text
                // for the string key field. For example, the bytes 01 02 03 become "AQID".
                var key =System.Convert.ToBase64String((Byte[])r["key"]);
                // valueAux3 is fixed to empty, so document entries never carry it even if the
                // table has such a column.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", key, System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), "");
                list.Add(entity);
            }
            return list;
        }

        private List<object> getRiskPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads id, value, valueAux and key. valueAux1 and valueAux3 stay empty, so tables 10
            // to 12 need neither column.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), "");
                list.Add(entity);
            }
            return list;
        }

        private List<object> getFlexibilityPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // No key is read, so flexibility entries always have an empty key. valueAux and
            // valueAux3 are kept.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", "", System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getAMAPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads the same column set as getExercisePast: id, value, valueAux, key, isEditable
            // and valueAux3.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getTestAdamsPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            // The five test readers, from here to getDeepSquatPast, share one shape. Each reads
            // table 0 rows, takes the id from the keyConsulationID column, the value from a result
            // column and valueAux from its observation column, and leaves key, valueAux1 and
            // valueAux3 empty.
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // Example: a row with numberAppointment 2, testAdams "Negativo" and a null
                // testAdamsObservation yields id 2, value "Negativo", valueAux "" and isEditable
                // false if that column is empty too.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r[keyConsulationID].ToString()), r["testAdams"].ToString(),
                                             r["testAdamsObservation"].ToString(), "", "",
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()), "");
                list.Add(entity);

            }
            return list;
        }

        private List<object> getAbdominalStrengthPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // A missing abdominalStrength or abdominalStrengthObservation column in table 0
                // throws ArgumentException for case 447 only.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r[keyConsulationID].ToString()), r["abdominalStrength"].ToString(),
                                             r["abdominalStrengthObservation"].ToString(), "", "",
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()), "");
                list.Add(entity);

            }
            return list;
        }

        private List<object> getCoreRatingPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // Table 0 feeds both the scalar fields and these tests. The coreRating columns
                // must therefore sit in the same table as every scalar column getHistorical reads.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r[keyConsulationID].ToString()), r["coreRating"].ToString(),
                                             r["coreRatingObservation"].ToString(), "", "",
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()), "");
                list.Add(entity);

            }
            return list;
        }

        private List<object> getBasicSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // Called by case 449 with table 0 and numberAppointment, matching the other test
                // readers.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r[keyConsulationID].ToString()), r["basicSquat"].ToString(),
                                             r["basicSquatObservation"].ToString(), "", "",
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()), "");
                list.Add(entity);

            }
            return list;
        }

        private List<object> getDeepSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> list = new List<object>();
            DataTable t = new DataTable();
            t = ds.Tables[numberTable];

            foreach (DataRow r in t.Rows)
            {
                // Called by case 450. In this class, every test reader is called with numberTable
                // 0 and keyConsulationID "numberAppointment".
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r[keyConsulationID].ToString()), r["deepSquat"].ToString(),
                                             r["deepSquatObservation"].ToString(), "", "",
                                             System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty
                                                                          ? "false"
                                                                          : r["isEditable"].ToString()), "");
                list.Add(entity);

            }
            return list;
        }

        private List<object> getBodySegmentPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads table 15 with every column, like getDiagnosticPast. For the same section 445,
            // getField loads the options from BodySegmentBll.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), r["valueAux1"].ToString(), r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }


        private List<object> getMedicinePast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads the same full column set as getBodySegmentPast, from table 17.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), r["valueAux1"].ToString(), r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getNutritionalSupplementPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads table 18 with key and valueAux3. valueAux1 stays empty.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", r["key"].ToString(), System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getFeedingSchedulePast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads table 19 without key or valueAux1, so schedule entries keep both empty.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), "", "", System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        private List<object> getEvaluationBySystemPast(DataSet ds, int tableID)
        {
            List<object> list = new List<object>();
            // Reads table 16 and keeps valueAux1 but not key, the reverse of
            // getNutritionalSupplementPast.
            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), r["valueAux"].ToString(), r["valueAux1"].ToString(), "", System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }


        /// <summary>
        /// Obtiene los valores predefinidos cuando a este se le da clic, segun el popup se la consulta --> De la info de las consultas
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="sectionID"> Sera el identificador ya sea del canvas o del canvas con las categoria dinamica (Ej 492 Y 594)</param>
        /// <returns></returns>
        public object getDefaultValue(string clientID, int cdgimnasio, int sectionID)
        {
            // The instance created here is replaced in every branch. Unmatched sections return
            // null, unlike getField and getHistorical, which return empty lists, so callers of
            // this method get null rather than an empty entity.
            eGenericEntity defaultValue = new eGenericEntity();
            switch (sectionID)
            {
                // Sections 610 and 611 appear in no other switch of this class. Each builds a
                // fresh EntradasUsuarioBll for the gym and asks it for a figure computed from
                // cdgimnasio and clientID.
                case 610://Número de asistencias en la semana
                    defaultValue = getTrainingFrequencyAssistance(clientID, cdgimnasio);
                    break;

                case 611://Número de minutos en la semanas
                    defaultValue = getTrainingFrequencyTime(clientID, cdgimnasio);
                    break;

                default:
                    defaultValue = null;
                    break;
            }
            return defaultValue;
        }

        #region GetDefaultValue Nutricionista

        private eGenericEntity getTrainingFrequencyAssistance(string clientID, int cdgimnasio)
        {
            // Only value is set, from calculaDiasSemana. id and the other fields keep their
            // defaults, so value is the only meaningful field in the result.
            eGenericEntity defaultValue = new eGenericEntity();
            // cdgimnasio goes to both the constructor and the calculation call.
            EntradasUsuarioBll dl = new EntradasUsuarioBll(cdgimnasio);
            defaultValue.value = dl.calculaDiasSemana(cdgimnasio, clientID);
            return defaultValue;
        }

        private eGenericEntity getTrainingFrequencyTime(string clientID, int cdgimnasio)
        {
            // Mirrors getTrainingFrequencyAssistance but calls calculaMinutosSemana. A new
            // EntradasUsuarioBll is created per call, so the two defaults share no instance.
            eGenericEntity defaultValue = new eGenericEntity();
            EntradasUsuarioBll dl = new EntradasUsuarioBll(cdgimnasio);
            defaultValue.value = dl.calculaMinutosSemana(cdgimnasio, clientID);
            return defaultValue;
        }

        /// <summary>
        /// Obtiene los datos del pasado del modulo de enviar a ...
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableID"></param>
        /// <returns></returns>
        private List<object> getReferredToPast(DataSet ds, int tableID)
        {
            // Reads table 20, the last position getHistorical uses. Only id, value, isEditable and
            // valueAux3 are taken, so valueAux, valueAux1 and key stay empty.
            List<object> list = new List<object>();

            foreach (DataRow r in ds.Tables[tableID].Rows)
            {
                // As in the other readers, the id is parsed from its text, so a null id throws
                // FormatException. The option list for the same section 352 comes from
                // ModuleMedicalModuleBll in getField.
                dynamic entity = getGenericEntity4(System.Convert.ToInt32(r["id"].ToString()), r["value"].ToString(), "", "", "",
                    System.Convert.ToBoolean(r["isEditable"].ToString() == string.Empty ? "false" : r["isEditable"].ToString()), r["valueAux3"].ToString());
                list.Add(entity);
            }
            return list;
        }

        #endregion
    }
}
