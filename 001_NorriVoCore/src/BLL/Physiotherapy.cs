/*
 * Supplies a physiotherapy module's form data for a numeric section ID in one of three ways.
 * getField returns the options a field offers, either from per-catalogue BLL classes or built
 * inline. getHistorical returns the values saved for that section. getDefaultValue returns a
 * computed starting value. Saved values come from a caller-supplied DataSet: table 0 holds one row
 * per appointment with one column per single-valued field, and tables 1 to 20 each hold the rows
 * of one list-valued section. Every reader turns each DataRow into an eGenericEntity through
 * getGenericEntity or getGenericEntity4 and returns them in row order. A section ID no switch
 * lists yields an empty list, or null from getDefaultValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Implements IMedicalModule with no fields. Every call builds fresh BLL objects and local
    /// lists, so an instance keeps no state between calls and calls may come in any order.
    /// </summary>
    public class Physiotherapy : IMedicalModule
    {
        /// <summary>
        /// Returns the selectable options for one section. cdgimnasio is used only by section 148;
        /// every other branch ignores it.
        /// </summary>
        public List<object> getField(int sectionID, int cdgimnasio)
        {
            // Starting with an empty list means an unmatched section ID returns an empty list, not
            // null. Branches that call getDynamic replace this list with the one the BLL returns,
            // and branches that build options inline add to it.
            List<object> lstData = new List<object>();
            switch (sectionID)
            {
                // For catalogue-backed sections the result is exactly what that BLL's getDynamic
                // returns; this class neither filters nor reorders it. Only section 656 alters the
                // returned list afterwards.
                case 462:
                    {
                        TypeConsultationBll td = new TypeConsultationBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 463:
                    {
                        ConsultationPurposeBll td = new ConsultationPurposeBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 464:
                    {
                        ExternalCauseBll td = new ExternalCauseBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 129:
                    {
                        // Section 129 gets its options from this catalogue here, while
                        // getHistorical reads that same section's saved values from table 20 of
                        // the DataSet.
                        ModuleMedicalModuleBll td = new ModuleMedicalModuleBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 131:
                    {
                        // The two entities are created as id 2 and then id 1, but ga is added
                        // first. The result is therefore {1, "Activo"} followed by {2, "Atleta"}:
                        // the order of the Add calls, not of creation, decides the order of the
                        // options.
                        eGenericEntity gp = new eGenericEntity();
                        gp.id = 2;
                        gp.value = "Atleta";

                        eGenericEntity ga = new eGenericEntity();
                        ga.id = 1;
                        ga.value = "Activo";
                        lstData.Add(ga);
                        lstData.Add(gp);

                        break;
                    }
                case 199:
                    {
                        BackRiskBll td = new BackRiskBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 203:
                    {
                        LowerHipKineticRiskBll td = new LowerHipKineticRiskBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 207:
                    {
                        SuperiorHipKineticRiskBll td = new SuperiorHipKineticRiskBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 148:
                    {
                        // The only catalogue that is scoped by cdgimnasio. The value goes both to
                        // the constructor and to getDynamic, so the list returned depends on it,
                        // unlike the other catalogues here.
                        GruposMuscularesBll td = new GruposMuscularesBll(cdgimnasio);
                        lstData = td.getDynamic(cdgimnasio);
                        break;
                    }
                case 147:
                    {
                        SomatotipoBll td = new SomatotipoBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 149:
                    {
                        JointBll td = new JointBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 214:
                    {
                        BodySegmentBll td = new BodySegmentBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 213:
                    {
                        // Builds three fixed options with ids 1, 2 and 3, added in that order. The
                        // saved value for section 213 is read by getTestAdamsPast, which takes the
                        // testAdams column as its value.
                        eGenericEntity ga = new eGenericEntity();
                        ga.id = 1;
                        ga.value = "Positivo";

                        eGenericEntity gn = new eGenericEntity();
                        gn.id = 2;
                        gn.value = "Negativo";

                        eGenericEntity ge = new eGenericEntity();
                        ge.id = 3;
                        ge.value = "Observación";
                        lstData.Add(ga);
                        lstData.Add(gn);
                        lstData.Add(ge);
                        break;
                    }
                case 551:
                    {
                        EvaluationBySystemBll td = new EvaluationBySystemBll();
                        lstData = td.getDynamic();
                        break;
                    }
                case 656:
                    {
                        BoneStructureBLL td = new BoneStructureBLL();
                        lstData = td.getDynamic();
                        // Inserts a placeholder with id 0 at index 0, so it always comes first and
                        // the catalogue entries shift back by one. For example, three catalogue
                        // rows give a list of four, with the placeholder at index 0 and the former
                        // first row at index 1. The insert changes the list object that getDynamic
                        // returned.
                        eGenericEntity gd = new eGenericEntity();
                        gd.id = 0;
                        gd.value = "Seleccione";
                        lstData.Insert(0, gd);
                        break;
                    }

            }
            return lstData;
        }

        /// <summary>
        /// Returns the saved values of one section from a DataSet the caller already loaded. The
        /// section ID decides both which table is read and which reader turns its rows into
        /// entities. Most sections are single columns of table 0; list-valued sections each read
        /// their own table index. The DataSet must contain every table index a chosen branch reads,
        /// or the Tables indexer throws.
        /// </summary>
        public List<object> getHistorical(DataSet ds, int sectionID)
        {
            List<object> lstData = new List<object>();
            // An unlisted section ID leaves lstData empty, so the caller gets an empty list rather
            // than null. Case order inside the switch has no effect, which is why 548 can sit
            // between 541 and 542.
            switch (sectionID)
            {
                // The common pattern: read the named column of table 0 and use each row's
                // numberAppointment as the entity id. The result has one entry per appointment
                // row, carrying that appointment's value for the field.
                case 462:
                    {
                        lstData = getHistoricalField(ds, 0, "consultationType", "numberAppointment");
                        break;
                    }
                case 463:
                    {
                        lstData = getHistoricalField(ds, 0, "consultationPurpose", "numberAppointment");
                        break;
                    }
                case 464:
                    {
                        lstData = getHistoricalField(ds, 0, "externalCause", "numberAppointment");
                        break;
                    }
                case 121:
                    {
                        // Diagnoses are list-valued and come from table 1, not table 0. They are
                        // the one section whose getDiagnosticPast call takes no table index,
                        // because the index is fixed inside the method.
                        lstData = getDiagnosticPast(ds);
                        break;
                    }
                case 118:
                    {
                        lstData = getHistoricalField(ds, 0, "currentDiseaseComplementaryExam", "numberAppointment");
                        break;
                    }
                case 533:
                    {
                        lstData = getHistoricalField(ds, 0, "examResult", "numberAppointment");
                        break;
                    }
                case 534:
                    {
                        lstData = getHistoricalField(ds, 0, "observationsDiagnosticDiseases", "numberAppointment");
                        break;
                    }
                case 119:
                    {
                        lstData = getHistoricalField(ds, 0, "numberSession", "numberAppointment");
                        break;
                    }
                case 120:
                    {
                        lstData = getHistoricalField(ds, 0, "valorationDiagnostic", "numberAppointment");
                        break;
                    }
                case 122:
                    {
                        lstData = getHistoricalField(ds, 0, "recommendationsDiagnosticDiseases", "numberAppointment");
                        break;
                    }
                case 123:
                    {
                        lstData = getHistoricalField(ds, 0, "evolution", "numberAppointment");
                        break;
                    }
                case 124:
                    {
                        lstData = getHistoricalField(ds, 0, "positiveInjury", "numberAppointment");
                        break;
                    }
                case 114:
                    {
                        // Reads table 2, with the index fixed inside getObjetivePast, like the
                        // diagnostic reader.
                        lstData = getObjetivePast(ds);
                        break;
                    }
                case 125:
                    {
                        // Sections 125 to 128 share one reader and differ only in the table, 3 to
                        // 6. The row-to-entity mapping is therefore the same for all four.
                        lstData = getBackgroundPast(ds, 3);
                        break;
                    }
                case 126:
                    {
                        lstData = getBackgroundPast(ds, 4);
                        break;
                    }
                case 127:
                    {
                        lstData = getBackgroundPast(ds, 5);
                        break;
                    }
                case 128:
                    {
                        lstData = getBackgroundPast(ds, 6);
                        break;
                    }
                case 129:
                    {
                        // The highest table index used here. Calling section 129 needs a DataSet
                        // with at least 21 tables.
                        lstData = getReferredToPast(ds, 20);
                        break;
                    }
                case 130:
                    {
                        lstData = getHistoricalField(ds, 0, "nextAppointmentDays", "numberAppointment");
                        break;
                    }
                case 131:
                    {
                        lstData = getHistoricalField(ds, 0, "patientType", "numberAppointment");
                        break;
                    }
                case 132:
                    {
                        lstData = getHistoricalField(ds, 0, "actualWeight", "numberAppointment");
                        break;
                    }
                case 133:
                    {
                        lstData = getHistoricalField(ds, 0, "actualHeight", "numberAppointment");
                        break;
                    }
                case 138:
                    {
                        lstData = getHistoricalField(ds, 0, "faulkner", "numberAppointment");
                        break;
                    }
                case 139:
                    {
                        lstData = getHistoricalField(ds, 0, "adiposityIndex", "numberAppointment");
                        break;
                    }
                case 147:
                    {
                        lstData = getHistoricalField(ds, 0, "somatotype", "numberAppointment");
                        break;
                    }
                case 148:
                    {
                        // Flexibility rows come from table 13. Their key is always left empty by
                        // getFlexibilityPast, whatever the table contains.
                        lstData = getFlexibilityPast(ds, 13);
                        break;
                    }
                case 149:
                    {
                        // Table 14, mapped with the same fields as the exercise tables.
                        lstData = getAMAPast(ds, 14);
                        break;
                    }
                case 152:
                    {
                        lstData = getHistoricalField(ds, 0, "heartRate", "numberAppointment");
                        break;
                    }
                case 153:
                    {
                        lstData = getHistoricalField(ds, 0, "diastolicBloodPressure", "numberAppointment");
                        break;
                    }
                case 154:
                    {
                        lstData = getHistoricalField(ds, 0, "systolicBloodPressure", "numberAppointment");
                        break;
                    }
                case 155:
                    {
                        lstData = getHistoricalField(ds, 0, "temperature", "numberAppointment");
                        break;
                    }
                case 156:
                    {
                        lstData = getHistoricalField(ds, 0, "meanArterialPressure", "numberAppointment");
                        break;
                    }
                case 157:
                    {
                        lstData = getHistoricalField(ds, 0, "classificationAHA", "numberAppointment");
                        break;
                    }
                case 158:
                    {
                        lstData = getHistoricalField(ds, 0, "doubleProduct", "numberAppointment");
                        break;
                    }
                case 159:
                    {
                        lstData = getHistoricalField(ds, 0, "goalFatPercentage", "numberAppointment");
                        break;
                    }
                case 160:
                    {
                        lstData = getHistoricalField(ds, 0, "goalWeeklyTrainingDays", "numberAppointment");
                        break;
                    }
                case 161:
                    {
                        lstData = getHistoricalField(ds, 0, "goalWeeklyTrainingMinutes", "numberAppointment");
                        break;
                    }
                case 162:
                    {
                        lstData = getHistoricalField(ds, 0, "weightGoal", "numberAppointment");
                        break;
                    }
                case 163:
                    {
                        lstData = getHistoricalField(ds, 0, "subscapularFold", "numberAppointment");
                        break;
                    }
                case 164:
                    {
                        lstData = getHistoricalField(ds, 0, "tricipitalFold", "numberAppointment");
                        break;
                    }
                case 165:
                    {
                        lstData = getHistoricalField(ds, 0, "axillaryFold", "numberAppointment");
                        break;
                    }
                case 166:
                    {
                        lstData = getHistoricalField(ds, 0, "bicipitalFold", "numberAppointment");
                        break;
                    }
                case 167:
                    {
                        lstData = getHistoricalField(ds, 0, "breastFold", "numberAppointment");
                        break;
                    }
                case 168:
                    {
                        lstData = getHistoricalField(ds, 0, "abdomenFold", "numberAppointment");
                        break;
                    }
                case 169:
                    {
                        lstData = getHistoricalField(ds, 0, "suprailiacFold", "numberAppointment");
                        break;
                    }
                case 170:
                    {
                        lstData = getHistoricalField(ds, 0, "middleSuprailiacFold", "numberAppointment");
                        break;
                    }
                case 171:
                    {
                        lstData = getHistoricalField(ds, 0, "lateralSuprailiacFold", "numberAppointment");
                        break;
                    }
                case 172:
                    {
                        lstData = getHistoricalField(ds, 0, "supraspinalFold", "numberAppointment");
                        break;
                    }
                case 173:
                    {
                        lstData = getHistoricalField(ds, 0, "ileocrestalFold", "numberAppointment");
                        break;
                    }
                case 174:
                    {
                        lstData = getHistoricalField(ds, 0, "thighFold", "numberAppointment");
                        break;
                    }
                case 175:
                    {
                        lstData = getHistoricalField(ds, 0, "legFold", "numberAppointment");
                        break;
                    }
                case 176:
                    {
                        lstData = getHistoricalField(ds, 0, "perimeterRelaxedArm", "numberAppointment");
                        break;
                    }
                case 177:
                    {
                        lstData = getHistoricalField(ds, 0, "perimeterTenseArm", "numberAppointment");
                        break;
                    }
                case 178:
                    {
                        lstData = getHistoricalField(ds, 0, "toraxPerimeter", "numberAppointment");
                        break;
                    }
                case 179:
                    {
                        lstData = getHistoricalField(ds, 0, "abdomenPerimeter", "numberAppointment");
                        break;
                    }
                case 180:
                    {
                        lstData = getHistoricalField(ds, 0, "waistPerimeter", "numberAppointment");
                        break;
                    }
                case 181:
                    {
                        lstData = getHistoricalField(ds, 0, "hipPerimeter", "numberAppointment");
                        break;
                    }
                case 182:
                    {
                        lstData = getHistoricalField(ds, 0, "perimeterUpperThigh", "numberAppointment");
                        break;
                    }
                case 183:
                    {
                        lstData = getHistoricalField(ds, 0, "middleThighPerimeter", "numberAppointment");
                        break;
                    }
                case 184:
                    {
                        lstData = getHistoricalField(ds, 0, "legPerimeter", "numberAppointment");
                        break;
                    }
                case 185:
                    {
                        lstData = getHistoricalField(ds, 0, "fatPercentageDurninAndWomersley", "numberAppointment");
                        break;
                    }
                case 186:
                    {
                        lstData = getHistoricalField(ds, 0, "bodyDensityDurninAndWomersley", "numberAppointment");
                        break;
                    }
                case 187:
                    {
                        lstData = getHistoricalField(ds, 0, "yuhasz", "numberAppointment");
                        break;
                    }
                case 188:
                    {
                        lstData = getHistoricalField(ds, 0, "fattyWeightYuhasz", "numberAppointment");
                        break;
                    }
                case 189:
                    {
                        lstData = getHistoricalField(ds, 0, "magroWeightYuhasz", "numberAppointment");
                        break;
                    }
                case 190:
                    {
                        lstData = getHistoricalField(ds, 0, "fatPercentageYuhasz", "numberAppointment");
                        break;
                    }
                case 191:
                    {
                        lstData = getHistoricalField(ds, 0, "fatPercentageJacksonAndPollock", "numberAppointment");
                        break;
                    }
                case 192:
                    {
                        lstData = getHistoricalField(ds, 0, "bodyDensityJacksonAndPollock", "numberAppointment");
                        break;
                    }
                case 193:
                    {
                        lstData = getHistoricalField(ds, 0, "proportionalWeight", "numberAppointment");
                        break;
                    }
                case 194:
                    {
                        lstData = getHistoricalField(ds, 0, "muscleMassPercentage", "numberAppointment");
                        break;
                    }
                case 195:
                    {
                        lstData = getHistoricalField(ds, 0, "hipWaistRelationship", "numberAppointment");
                        break;
                    }
                case 196:
                    {
                        lstData = getHistoricalField(ds, 0, "IMC", "numberAppointment");
                        break;
                    }
                case 197:
                    {
                        lstData = getHistoricalField(ds, 0, "visceralFatPercentage", "numberAppointment");
                        break;
                    }
                case 198:
                    {
                        lstData = getHistoricalField(ds, 0, "KBasalCalories", "numberAppointment");
                        break;
                    }
                case 199:
                    {
                        // Sections 199, 203 and 207 share getRiskPast and read tables 10, 11 and
                        // 12. Their totals and recommendations (201/202, 205/206, 209/210) are
                        // plain table 0 columns read by getHistoricalField.
                        lstData = getRiskPast(ds, 10);
                        break;
                    }
                case 203:
                    {
                        lstData = getRiskPast(ds, 11);
                        break;
                    }
                case 207:
                    {
                        lstData = getRiskPast(ds, 12);
                        break;
                    }
                case 201:
                    {
                        lstData = getHistoricalField(ds, 0, "totalScoreBackRisk", "numberAppointment");
                        break;
                    }
                case 202:
                    {
                        lstData = getHistoricalField(ds, 0, "recommendationBackRisk", "numberAppointment");
                        break;
                    }
                case 205:
                    {
                        lstData = getHistoricalField(ds, 0, "totalScoreLowerRisk", "numberAppointment");
                        break;
                    }
                case 206:
                    {
                        lstData = getHistoricalField(ds, 0, "recommendationLowerRisk", "numberAppointment");
                        break;
                    }
                case 209:
                    {
                        lstData = getHistoricalField(ds, 0, "totalScoreHighRisk", "numberAppointment");
                        break;
                    }
                case 210:
                    {
                        lstData = getHistoricalField(ds, 0, "recommendationHighRisk", "numberAppointment");
                        break;
                    }
                case 213:
                    {
                        // Sections 213 and 216 to 219 read table 0 like the plain fields, but each
                        // takes two columns per appointment: a result and its matching Observation
                        // column, which goes into valueAux.
                        lstData = getTestAdamsPast(ds, 0, "numberAppointment");
                        break;
                    }
                case 214:
                    {
                        // Table 15, read with all five string fields of getGenericEntity4 filled.
                        lstData = getBodySegmentPast(ds, 15);
                        break;
                    }
                case 216:
                    {
                        lstData = getAbdominalStrengthPast(ds, 0, "numberAppointment");
                        break;
                    }
                case 217:
                    {
                        lstData = getCoreRatingPast(ds, 0, "numberAppointment");
                        break;
                    }
                case 218:
                    {
                        lstData = getBasicSquatPast(ds, 0, "numberAppointment");
                        break;
                    }
                case 219:
                    {
                        lstData = getDeepSquatPast(ds, 0, "numberAppointment");
                        break;
                    }
                case 452:
                    {
                        // Table 9 stores key as binary, which getFilePast turns into Base64 text.
                        // That is why this section needs its own reader.
                        lstData = getFilePast(ds, 9);
                        break;
                    }
                case 538:
                    {
                        // Sections 538, 539 and 540 read tables 17, 18 and 19 with different
                        // readers, because each table fills a different set of fields.
                        lstData = getMedicinePast(ds, 17);
                        break;
                    }

                case 539:
                    {
                        lstData = getNutritionalSupplementPast(ds, 18);
                        break;
                    }
                case 540:
                    {
                        lstData = getFeedingSchedulePast(ds, 19);
                        break;
                    }
                case 541:
                    {
                        lstData = getHistoricalField(ds, 0, "smoker", "numberAppointment");
                        break;
                    }
                case 548:
                    {
                        lstData = getHistoricalField(ds, 0, "smokerFrequency", "numberAppointment");
                        break;
                    }
                case 542:
                    {
                        lstData = getHistoricalField(ds, 0, "drinker", "numberAppointment");
                        break;
                    }
                case 549:
                    {
                        lstData = getHistoricalField(ds, 0, "frequencyDrinker", "numberAppointment");
                        break;
                    }
                case 543:
                    {
                        lstData = getHistoricalField(ds, 0, "nonPreferredFoods", "numberAppointment");
                        break;
                    }
                case 544:
                    {
                        lstData = getHistoricalField(ds, 0, "favoriteFood", "numberAppointment");
                        break;
                    }
                case 545:
                    {
                        lstData = getHistoricalField(ds, 0, "wakeUp", "numberAppointment");
                        break;
                    }
                case 546:
                    {
                        lstData = getHistoricalField(ds, 0, "sleep", "numberAppointment");
                        break;
                    }
                case 547:
                    {
                        lstData = getHistoricalField(ds, 0, "hours", "numberAppointment");
                        break;
                    }
                case 552:
                    {
                        lstData = getHistoricalField(ds, 0, "recommendationEvaluationBySystem", "numberAppointment");
                        break;
                    }
                case 551:
                    {
                        // Table 16. Its recommendation (section 552) is a plain table 0 column.
                        lstData = getEvaluationBySystemPast(ds, 16);
                        break;
                    }
                case 556:
                    {
                        lstData = getHistoricalField(ds, 0, "daysOfWeek", "numberAppointment");
                        break;
                    }
                case 557:
                    {
                        lstData = getHistoricalField(ds, 0, "dailyTime", "numberAppointment");
                        break;
                    }
                case 558:
                    {
                        lstData = getHistoricalField(ds, 0, "range", "numberAppointment");
                        break;
                    }
                case 559:
                    {
                        lstData = getHistoricalField(ds, 0, "suitable", "numberAppointment");
                        break;
                    }
                case 560:
                    {
                        lstData = getHistoricalField(ds, 0, "trainingHour", "numberAppointment");
                        break;
                    }
                case 561:
                    {
                        lstData = getHistoricalField(ds, 0, "positiveSession", "numberAppointment");
                        break;
                    }
                case 562:
                    {
                        // Sections 562 and 563 share getExercisePast and differ only in the table,
                        // 7 or 8.
                        lstData = getExercisePast(ds, 7);
                        break;
                    }
                case 563:
                    {
                        lstData = getExercisePast(ds, 8);
                        break;
                    }
                case 606:
                    {
                        lstData = getHistoricalField(ds, 0, "consultationPurposeObservation", "numberAppointment");
                        break;
                    }
                case 620:
                    {
                        lstData = getHistoricalField(ds, 0, "trainingFrequencyAssistance", "numberAppointment");
                        break;
                    }
                case 621:
                    {
                        lstData = getHistoricalField(ds, 0, "trainingFrequencyTime", "numberAppointment");
                        break;
                    }
                case 623:
                    {
                        lstData = getHistoricalField(ds, 0, "additionalTrainingActivitiesCardio", "numberAppointment");
                        break;
                    }
                case 624:
                    {
                        lstData = getHistoricalField(ds, 0, "additionalTrainingActivitiesWeight", "numberAppointment");
                        break;
                    }
                case 625:
                    {
                        lstData = getHistoricalField(ds, 0, "additionalTrainingActivitiesGroupClasses", "numberAppointment");
                        break;
                    }
                case 626:
                    {
                        lstData = getHistoricalField(ds, 0, "additionalTrainingActivitiesOther", "numberAppointment");
                        break;
                    }
                case 627:
                    {
                        lstData = getHistoricalField(ds, 0, "sedentary", "numberAppointment");
                        break;
                    }
                case 628:
                    {
                        lstData = getHistoricalField(ds, 0, "becauseSedentary", "numberAppointment");
                        break;
                    }
                case 656:
                    {
                        // Returns the stored description text per appointment. It is separate from
                        // the option list getField builds for section 656, which adds a
                        // placeholder with id 0.
                        lstData = getHistoricalField(ds, 0, "boneStructureDescription", "numberAppointment");
                        break;
                    }
                case 657:
                    {
                        lstData = getHistoricalField(ds, 0, "boneStructureObservation", "numberAppointment");
                        break;
                    }

                case 658:
                    {
                        lstData = getHistoricalField(ds, 0, "feelPain", "numberAppointment");
                        break;
                    }
                case 659:
                    {
                        lstData = getHistoricalField(ds, 0, "feelPainConstant", "numberAppointment");
                        break;
                    }
                case 660:
                    {
                        lstData = getHistoricalField(ds, 0, "painLocation", "numberAppointment");
                        break;
                    }
                case 674:
                    {
                        lstData = getHistoricalField(ds, 0, "observationOther", "numberAppointment");
                        break;
                    }

            }
            return lstData;
        }

        /// <summary>
        /// Public reader for any single column. The entity id comes from keyConsulationID, the
        /// value from keyField, and isEditable from a column that must be named "isEditable". For
        /// example, a row with numberAppointment "12", actualWeight "70.5" and an empty isEditable
        /// gives {id 12, value "70.5", isEditable false}.
        /// </summary>
        public List<object> getHistoricalField(DataSet ds, int numberTable, string keyField, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                // Values are converted through ToString, so id may be a string or numeric column,
                // but an empty or non-numeric id makes Convert.ToInt32 throw FormatException. A
                // DBNull isEditable turns into an empty string and so maps to false. Any other
                // text must be "True" or "False" (case-insensitive), or Convert.ToBoolean throws.
                // A DBNull field value becomes "".
                object s = getGenericEntity(Convert.ToInt32(dr[keyConsulationID].ToString()), dr[keyField].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()));

                lstData.Add(s);
            }

            return lstData;
        }

        /// <summary>
        /// Sets only id, value and isEditable. The other properties keep whatever defaults
        /// eGenericEntity gives them, unlike getGenericEntity4, which sets them all.
        /// </summary>
        private eGenericEntity getGenericEntity(int id, string value, bool isEditable)
        {
            eGenericEntity ge = new eGenericEntity();
            ge.id = id;
            ge.value = value;
            ge.isEditable = isEditable;
            return ge;
        }

        /// <summary>
        /// Every string argument that is null is stored as "", so the entity never carries null in
        /// these fields. valueAux3 comes last, after isEditable, which makes it easy to pass in the
        /// wrong position. No parameter exists for valueAux2, so that property is never set here.
        /// </summary>
        private eGenericEntity getGenericEntity4(int id, string value, string valueAux, string valueAux1, string key, bool isEditable, string valueAux3)
        {
            eGenericEntity ge = new eGenericEntity();
            ge.id = id;
            ge.value = value == null ? "" : value;
            ge.valueAux = valueAux == null ? "" : valueAux;
            ge.valueAux1 = valueAux1 == null ? "" : valueAux1;
            ge.valueAux3 = valueAux3 == null ? "" : valueAux3;
            ge.key = key == null ? "" : key; ;
            ge.isEditable = isEditable;
            return ge;
        }

        /// <summary>
        /// Reads the fixed table 1 and is the only fixed-table reader that fills all of value,
        /// valueAux, valueAux1, key and valueAux3 from the row.
        /// </summary>
        private List<object> getDiagnosticPast(DataSet ds)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());

                lstData.Add(s);
            }

            return lstData;
        }

        /// <summary>
        /// Fixed table 2. valueAux and valueAux1 are passed as "", so the table only needs the id,
        /// value, key, isEditable and valueAux3 columns.
        /// </summary>
        private List<object> getObjetivePast(DataSet ds)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[2].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());

                lstData.Add(s);
            }

            return lstData;
        }

        /// <summary>
        /// The caller chooses the table, which getHistorical sets to 3 to 6. The mapping matches
        /// getObjetivePast: auxiliary fields 1 and 2 are blank, and key and valueAux3 are copied.
        /// </summary>
        private List<object> getBackgroundPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());

                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Like the background reader, but it also copies valueAux. valueAux1 stays blank.
        /// </summary>
        private List<object> getExercisePast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Reads file rows. valueAux3 is always "" because this reader never reads that column.
        /// </summary>
        private List<object> getFilePast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                // The key column must hold a byte array. A DBNull or a non-binary value makes the
                // cast throw InvalidCastException. For example, bytes 01 02 03 become the key
                // "AQID".
                string key = Convert.ToBase64String((byte[])dr["key"]);
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", key, Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies value, valueAux and key. valueAux1 and valueAux3 are always "", so risk tables
        /// need no valueAux3 column.
        /// </summary>
        private List<object> getRiskPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies value, valueAux and valueAux3, but passes key as "". A key column in the table is
        /// never read.
        /// </summary>
        private List<object> getFlexibilityPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Same fields as getExercisePast: value, valueAux, key and valueAux3. valueAux1 is left
        /// blank.
        /// </summary>
        private List<object> getAMAPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Reads the given table, where getHistorical passes 0, and forms one entity per
        /// appointment. The id comes from keyConsulationID, value from testAdams and valueAux from
        /// testAdamsObservation; all other strings are "". For example, numberAppointment "4",
        /// testAdams "2" and an empty observation give {id 4, value "2", valueAux ""}.
        /// </summary>
        private List<object> getTestAdamsPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["testAdams"].ToString(), dr["testAdamsObservation"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }

            return lstData;
        }

        /// <summary>
        /// Same row layout as getTestAdamsPast, over the abdominalStrength column and its
        /// observation column.
        /// </summary>
        private List<object> getAbdominalStrengthPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["abdominalStrength"].ToString(), dr["abdominalStrengthObservation"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Same two-column layout, over coreRating and coreRatingObservation.
        /// </summary>
        private List<object> getCoreRatingPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["coreRating"].ToString(), dr["coreRatingObservation"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Same two-column layout, over basicSquat and basicSquatObservation.
        /// </summary>
        private List<object> getBasicSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["basicSquat"].ToString(), dr["basicSquatObservation"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Same two-column layout, over deepSquat and deepSquatObservation.
        /// </summary>
        private List<object> getDeepSquatPast(DataSet ds, int numberTable, string keyConsulationID)
        {
            List<object> lstData = new List<object>();
            DataTable dt = new DataTable();
            dt = ds.Tables[numberTable];
            foreach (DataRow dr in dt.Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr[keyConsulationID].ToString()), dr["deepSquat"].ToString(), dr["deepSquatObservation"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), "");
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies every string field, like getDiagnosticPast, but from the table the caller passes,
        /// which getHistorical sets to 15.
        /// </summary>
        private List<object> getBodySegmentPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies every string field from the given table, which getHistorical sets to 17.
        /// </summary>
        private List<object> getMedicinePast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies value, valueAux, key and valueAux3. valueAux1 is left blank.
        /// </summary>
        private List<object> getNutritionalSupplementPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", dr["key"].ToString(), Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies value, valueAux and valueAux3. valueAux1 and key are left blank, so the table
        /// needs no key column.
        /// </summary>
        private List<object> getFeedingSchedulePast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Copies value, valueAux, valueAux1 and valueAux3, but passes key as "".
        /// </summary>
        private List<object> getEvaluationBySystemPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), dr["valueAux"].ToString(), dr["valueAux1"].ToString(), "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());
                lstData.Add(s);
            }
            return lstData;
        }

        /// <summary>
        /// Computes a starting value for a section rather than reading saved data. The return type
        /// is object, so callers receive either an eGenericEntity or null.
        /// </summary>
        public object getDefaultValue(string clientID, int cdgimnasio, int sectionID)
        {
            eGenericEntity ge = new eGenericEntity();
            switch (sectionID)
            {
                // Sections 610 and 611 compute their values from the client's entries.
                // getHistorical reads the saved values of these same measures under sections 620
                // and 621.
                case 610:
                    ge = getTrainingFrequencyAssistance(clientID, cdgimnasio);
                    break;
                case 611:
                    ge = getTrainingFrequencyTime(clientID, cdgimnasio);
                    break;
                // Any other section returns null, not an empty entity, so callers must check for
                // null before reading value.
                default:
                    ge = null;
                    break;
            }
            return ge;
        }

        /// <summary>
        /// Only value is set, from calculaDiasSemana. id and the other properties keep
        /// eGenericEntity's defaults. The BLL call takes cdgimnasio before clientID, the reverse of
        /// this method's parameters.
        /// </summary>
        private eGenericEntity getTrainingFrequencyAssistance(string clientID, int cdgimnasio)
        {
            eGenericEntity eGeneric = new eGenericEntity();
            EntradasUsuarioBll bllEntry = new EntradasUsuarioBll(cdgimnasio);
            eGeneric.value = bllEntry.calculaDiasSemana(cdgimnasio, clientID);
            return eGeneric;
        }

        /// <summary>
        /// Same shape as getTrainingFrequencyAssistance, but value comes from calculaMinutosSemana.
        /// </summary>
        private eGenericEntity getTrainingFrequencyTime(string clientID, int cdgimnasio)
        {
            eGenericEntity eGeneric = new eGenericEntity();
            EntradasUsuarioBll bllEntry = new EntradasUsuarioBll(cdgimnasio);
            eGeneric.value = bllEntry.calculaMinutosSemana(cdgimnasio, clientID);
            return eGeneric;
        }

        /// <summary>
        /// Copies only id, value and valueAux3 from the given table, which getHistorical sets to
        /// 20. valueAux, valueAux1 and key are always "".
        /// </summary>
        private List<object> getReferredToPast(DataSet ds, int tableID)
        {
            List<object> lstData = new List<object>();
            foreach (DataRow dr in ds.Tables[tableID].Rows)
            {
                object s = getGenericEntity4(Convert.ToInt32(dr["id"].ToString()), dr["value"].ToString(), "", "", "", Convert.ToBoolean(dr["isEditable"].ToString() == string.Empty ? "false" : dr["isEditable"].ToString()), dr["valueAux3"].ToString());

                lstData.Add(s);
            }

            return lstData;
        }
    }
}
