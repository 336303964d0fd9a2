/*
 * Full clinical record entered in one consultation, keyed by medicalConsultationID. It holds
 * scalar answers, measurements and collections of related entries, with no behaviour of its own.
 * Nothing here computes or checks a value, so any derived figure must be set by the code that
 * fills it. Collections have no initializer and stay null until assigned, so readers must handle
 * null as well as empty lists.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eMedicalModuleDoctor
    {
        /// <summary>
        /// The consultation this record belongs to, matching
        /// eMedicalConsultation.medicalConsultationID.
        /// </summary>
        public int medicalConsultationID { get; set; }
        public int consultationTypeID { get; set; }
        public int consultationPurposeID { get; set; }
        public int externalCauseID { get; set; }
        public string currentDisease { get; set; }
        public string examResult { get; set; }
        public string diagnosticObservations { get; set; }
        public string diagnosticRecommendations { get; set; }
        /// <summary>
        /// Stored as a string, so it is not constrained to a number.
        /// </summary>
        public string numberSession { get; set; }
        public string valoration { get; set; }
        public string evolution { get; set; }
        /// <summary>
        /// A nullable Boolean separates "not asked or not recorded" (null) from an explicit false.
        /// The same pattern applies to every Boolean? in this class.
        /// </summary>
        public Boolean? positiveInjury { get; set; }
        public Boolean? smoker { get; set; }
        /// <summary>
        /// A free-text companion to smoker. Nothing links the two, so it can be filled while smoker
        /// is false or null.
        /// </summary>
        public string smokerFrequency { get; set; }
        public Boolean? drinker { get; set; }
        public string frequencyDrinker { get; set; }
        public string nonPreferredFoods { get; set; }
        public string wakeUp { get; set; }
        public string sleep { get; set; }
        public string favoriteFood { get; set; }
        public string hours { get; set; }
        public string evaluationBySystemsRecommendations { get; set; }
        public string trainingHour { get; set; }
        public Boolean? positiveSession { get; set; }
        /// <summary>
        /// Nullable ints keep an unrecorded count distinct from zero.
        /// </summary>
        public int? trainingDaysForWeek { get; set; }
        public string dailyTimeTraining { get; set; }
        public string trainingRange { get; set; }
        public Boolean? suitable { get; set; }
        /// <summary>
        /// Referral targets as generic entities. Later rendered as a single string in
        /// ePrintOther.referredTo.
        /// </summary>
        public List<eGenericEntity> referredTo { get; set; }
        public int? nextAppointmentDays { get; set; }
        public int? patientType { get; set; }
        /// <summary>
        /// Weight is a decimal?, while height below is an int?, so height holds whole units only.
        /// </summary>
        public decimal? actualWeight { get; set; }
        public int? actualHeight { get; set; }
        public decimal? goalFatPercentage { get; set; }
        public int? goalWeeklyTrainingDays { get; set; }
        public int? goalWeeklyTrainingMinutes { get; set; }
        public decimal? weightGoal { get; set; }
        public decimal? heartRate { get; set; }
        public decimal? diastolicBloodPressure { get; set; }
        public decimal? systolicBloodPressure { get; set; }
        public decimal? temperature { get; set; }
        public decimal? meanArterialPressure { get; set; }
        /// <summary>
        /// Stored as text next to the numeric pressures, so nothing here keeps it consistent with
        /// them.
        /// </summary>
        public string classificationAHA { get; set; }
        public decimal? doubleProduct { get; set; }
        /// <summary>
        /// Skinfold readings, one property per site. Each is null when that site was not measured.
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
        /// <summary>
        /// Perimeter readings, each nullable and independent of the others.
        /// </summary>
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
        /// Formula outputs are stored values, not computed from the folds or perimeters in this
        /// class, so editing a fold does not update them.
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
        /// <summary>
        /// Refers to a somatotype by id only. The description must be looked up elsewhere.
        /// </summary>
        public int? somatotypeID { get; set; }
        /// <summary>
        /// Each test below pairs a result with a free-text observation. The observation is kept
        /// even when the result is null.
        /// </summary>
        public Boolean? testAdams { get; set; }
        public string testAdamsObservation { get; set; }
        public string abdominalStrength { get; set; }
        public string abdominalStrengthObservation { get; set; }
        public string coreRating { get; set; }
        public string coreRatingObservation { get; set; }
        public string basicSquat { get; set; }
        public string basicSquatObservation { get; set; }
        public string deepSquat { get; set; }
        public string deepSquatObservation { get; set; }
        /// <summary>
        /// Diagnoses of the consultation. isPrimal on each entry marks the main one, and nothing
        /// here limits how many are flagged.
        /// </summary>
        public List<eDiagnostic> diagnostics { get; set; }
        /// <summary>
        /// Background and exercise lists use eGenericMaster (id plus observation), while the lists
        /// typed eGenericEntity use a different shape.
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
        /// <summary>
        /// Three separate risk assessments, each with its own score, recommendation and item list,
        /// and each null until assigned.
        /// </summary>
        public eRisk backRisk { get; set; }
        public eRisk lowerKineticHipRisk { get; set; }
        public eRisk hipRiskHigherKinetics { get; set; }
        public List<eGenericEntity> flexibility { get; set; }
        public List<eGenericEntity> AMA { get; set; }
        public List<eGenericEntity> bodySegment { get; set; }
        /// <summary>
        /// Companion data also appears on eMedicalConsultation, and nothing keeps the two copies in
        /// sync.
        /// </summary>
        public string companionName { get; set; }
        public string companionTel { get; set; }
        public string companionRelationship { get; set; }
        public string consultationPurposeObservation { get; set; }
        public int? trainingFrequencyAssistance { get; set; }
        public int? trainingFrequencyTime { get; set; }
        /// <summary>
        /// Three independent flags plus free text for any other activity. More than one flag may be
        /// true.
        /// </summary>
        public Boolean? additionalTrainingActivitiesCardio { get; set; }
        public Boolean? additionalTrainingActivitiesWeight { get; set; }
        public Boolean? additionalTrainingActivitiesGroupClasses { get; set; }
        public string additionalTrainingActivitiesOther { get; set; }
        public Boolean? sedentary { get; set; }
        /// <summary>
        /// Free-text reason paired with sedentary.
        /// </summary>
        public string becauseSedentary { get; set; }
        /// <summary>
        /// Id only, with its text observation alongside.
        /// </summary>
        public int? boneStructureID { get; set; }
        public string boneStructureObservation { get; set; }
        public Boolean? feelPain { get; set; }
        public Boolean? feelPainConstant { get; set; }
        public string painLocation { get; set; }
        public string observationOther { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 until set.
        /// </summary>
        public int CashingsHealthCareId { get; set; }
    }
}
