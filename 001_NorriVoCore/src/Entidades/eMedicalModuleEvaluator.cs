/*
 * Holds one evaluation record as a flat set of auto-properties with no logic: consultation ids,
 * free-text clinical notes, vital signs and body measurements, special-test results, and lists of
 * related entries. Its members match those of eMedicalModuleNutritionist and
 * eMedicalModulePhysiotherapist one for one, so a member added here exists in those two only if
 * added there as well. Nothing validates, derives or initializes a value, so each property keeps
 * whatever the caller assigns and unset members keep their type defaults.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Representa una valoración con props flexibles.
    /// </summary>
    public class eMedicalModuleEvaluator
    {
        #region AlwaysVisibleProps
        //SECCIÓN CONSULTA
        public int medicalConsultationID { get; set; }
        /// <summary>
        /// This id, the next two and medicalConsultationID above are plain int, so an unset one
        /// reads as 0 rather than null, and code reading them cannot tell "not chosen" from an id
        /// of 0.
        /// </summary>
        public int consultationTypeID { get; set; }
        public int consultationPurposeID { get; set; }
        public int externalCauseID { get; set; }

        //Curso Clínico Actual de la Patología
        public string currentDisease { get; set; }
        public string examResult { get; set; }
        public string diagnosticObservations { get; set; }
        public string diagnosticRecommendations { get; set; }

        //Lesiones/Patologías consulta
        public string numberSession { get; set; }
        public string valoration { get; set; }
        public string evolution { get; set; }
        /// <summary>
        /// Three-state, so null (never set) differs from an explicit false;
        /// ePrintDiagnosticDiseases carries positiveInjury as a string, so copying between the two
        /// needs an explicit conversion.
        /// </summary>
        public bool? positiveInjury { get; set; }

        //Fisio/Nutritionist
        public bool? smoker { get; set; }
        /// <summary>
        /// Not checked against smoker, so a frequency can be stored while smoker is false or null.
        /// </summary>
        public string smokerFrequency { get; set; }
        public bool? drinker { get; set; }
        public string frequencyDrinker { get; set; }
        public string nonPreferredFoods { get; set; }

        public string wakeUp { get; set; }
        public string sleep { get; set; }
        public string favoriteFood { get; set; }

        //Nutricionista
        public string hours { get; set; }
        public string evaluationBySystemsRecommendations { get; set; }

        //Evaluador
        public string trainingHour { get; set; }
        public bool? positiveSession { get; set; }
        /// <summary>
        /// No range is enforced, so values such as 8 or -1 are stored as given.
        /// </summary>
        public int? trainingDaysForWeek { get; set; }
        public string dailyTimeTraining { get; set; }
        public string trainingRange { get; set; }
        public bool? suitable { get; set; }

        //Referir A
        public List<eGenericEntity> referredTo { get; set; }


        //Próxima cita
        public int? nextAppointmentDays { get; set; }
        #endregion

        #region VisibleByConditions
        public int? patientType { get; set; }

        //MedicalParameters
        public decimal? actualWeight { get; set; }
        /// <summary>
        /// Unlike the weight and other measurements this is an int, so a decimal such as 172.6m
        /// needs an explicit cast, which truncates it to 172.
        /// </summary>
        public int? actualHeight { get; set; }
        public decimal? goalFatPercentage { get; set; }
        public int? goalWeeklyTrainingDays { get; set; }
        public int? goalWeeklyTrainingMinutes { get; set; }
        public decimal? weightGoal { get; set; }

        public decimal? heartRate { get; set; }
        public decimal? diastolicBloodPressure { get; set; }
        public decimal? systolicBloodPressure { get; set; }
        public decimal? temperature { get; set; }
        /// <summary>
        /// Stored, not computed: nothing here derives it from the systolic and diastolic values,
        /// and the same holds for doubleProduct, classificationAHA and IMC, so they agree with
        /// their inputs only if the caller sets them together.
        /// </summary>
        public decimal? meanArterialPressure { get; set; }
        public string classificationAHA { get; set; }
        public decimal? doubleProduct { get; set; }

        /// <summary>
        /// Each skinfold and perimeter below is a decimal?, so null marks a measurement not taken
        /// while 0 is a recorded value.
        /// </summary>
        public decimal? subscapularFold { get; set; }
        public decimal? tricipitalFold { get; set; }
        public decimal? axillaryFold { get; set; }
        public decimal? bicipitalFold { get; set; }
        public decimal? breastFold { get; set; }
        public decimal? abdomenFold { get; set; }
        public decimal? suprailiacFold { get; set; }
        public decimal? middleSuprailiacFold { get; set; }
        public decimal? lateralSuprailiacFold { get; set; }
        public decimal? supraspinalFold { get; set; }
        public decimal? ileocrestalFold { get; set; }
        public decimal? thighFold { get; set; }
        public decimal? legFold { get; set; }

        public decimal? perimeterRelaxedArm { get; set; }
        public decimal? perimeterTenseArm { get; set; }
        public decimal? toraxPerimeter { get; set; }
        public decimal? abdomenPerimeter { get; set; }
        public decimal? waistPerimeter { get; set; }
        public decimal? hipPerimeter { get; set; }
        public decimal? perimeterUpperThigh { get; set; }
        public decimal? middleThighPerimeter { get; set; }
        public decimal? legPerimeter { get; set; }

        /// <summary>
        /// The results from here to bodyDensityJacksonAndPollock have no formula attached; each
        /// holds whatever the caller computed and assigned.
        /// </summary>
        public decimal? faulkner { get; set; }
        public decimal? adiposityIndex { get; set; }
        public decimal? fatPercentageDurninAndWomersley { get; set; }
        public decimal? bodyDensityDurninAndWomersley { get; set; }
        public decimal? yuhasz { get; set; }
        public decimal? fattyWeightYuhasz { get; set; }
        public decimal? magroWeightYuhasz { get; set; }
        public decimal? fatPercentageYuhasz { get; set; }
        public decimal? fatPercentageJacksonAndPollock { get; set; }
        public decimal? bodyDensityJacksonAndPollock { get; set; }

        public decimal? proportionalWeight { get; set; }
        public decimal? muscleMassPercentage { get; set; }
        public decimal? hipWaistRelationship { get; set; }
        public decimal? IMC { get; set; }
        public decimal? visceralFatPercentage { get; set; }
        public decimal? KBasalCalories { get; set; }
        public int? somatotypeID { get; set; }
        //Fin Medical Parameters
        #endregion

        //Special Tests
        public bool? testAdams { get; set; }
        public string testAdamsObservation { get; set; }

        /// <summary>
        /// Each special test pairs a result string with an observation string, and no code links
        /// the pair, so either can be set alone.
        /// </summary>
        public string abdominalStrength { get; set; }
        public string abdominalStrengthObservation { get; set; }

        public string coreRating { get; set; }
        public string coreRatingObservation { get; set; }

        public string basicSquat { get; set; }
        public string basicSquatObservation { get; set; }

        public string deepSquat { get; set; }
        public string deepSquatObservation { get; set; }
        //Fin Special Tests

        //Collection Props
        public List<eDiagnostic> diagnostics { get; set; }
        /// <summary>
        /// No list property here has an initializer, so on a new instance every list is null until
        /// assigned; check for null before iterating or calling Add.
        /// </summary>
        public List<eGenericMaster> objetives { get; set; }
        public List<eGenericMaster> personalHistory { get; set; }
        public List<eGenericMaster> familyBackground { get; set; }
        public List<eGenericMaster> sportsBackground { get; set; }
        public List<eGenericMaster> occupationalHistory { get; set; }
        public List<eGenericEntity> medicine { get; set; }
        public List<eGenericEntity> nutritionalSupplement { get; set; }
        public List<eGenericEntity> feedingSchedule { get; set; }
        public List<eGenericMaster> recommendedExercises { get; set; }
        public List<eGenericMaster> contraindicatedExercises { get; set; }
        public List<eGenericEntity> evaluationBySystems { get; set; }
        public List<eGenericEntity> files { get; set; }
        public eRisk backRisk { get; set; }
        public eRisk lowerKineticHipRisk { get; set; }
        public eRisk hipRiskHigherKinetics { get; set; }

        //Evaluación Flexibilidad
        public List<eGenericEntity> flexibility { get; set; }
        public List<eGenericEntity> AMA { get; set; }
        public List<eGenericEntity> bodySegment { get; set; }
        //Fin Evaluación Flexibilidad
        //Fin Collection Props

        public string companionName { get; set; }
        public string companionTel { get; set; }
        public string companionRelationship { get; set; }
        public string consultationPurposeObservation { get; set; }
        public int? trainingFrequencyAssistance { get; set; }
        public int? trainingFrequencyTime { get; set; }
        /// <summary>
        /// The cardio, weight and group-class flags are independent bool? values, so several can be
        /// true at once.
        /// </summary>
        public bool? additionalTrainingActivitiesCardio { get; set; }
        public bool? additionalTrainingActivitiesWeight { get; set; }
        public bool? additionalTrainingActivitiesGroupClasses { get; set; }
        public string additionalTrainingActivitiesOther { get; set; }
        public bool? sedentary { get; set; }
        /// <summary>
        /// Not tied to sedentary by any code, so the reason can be set whatever that flag holds.
        /// </summary>
        public string becauseSedentary { get; set; }
        public int? boneStructureID { get; set; }
        public string boneStructureObservation { get; set; }
        public bool? feelPain { get; set; }
        public bool? feelPainConstant { get; set; }
        public string painLocation { get; set; }
        public string observationOther { get; set; }

        /// <summary>
        /// Non-nullable, so an instance that never had it set carries 0.
        /// </summary>
        public int CashingsHealthCareId { get; set; }
    }
}
