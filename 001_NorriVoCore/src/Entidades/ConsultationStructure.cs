/*
 * Plain data holders for printing a consultation. ePrintMaster gathers one object per section, and
 * the other classes here hold the fields of some of those sections. None of them has logic: every
 * member is an auto-property, so filling and reading them happens in other code. Most values,
 * including dates, ages and measurements, are strings, so any formatting or units are fixed before
 * assignment. Lists of eGenericEntity often come paired with a List<DropDownInfoEntityString>
 * whose name ends in performFields.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Header block for a printed consultation, covering the professional, the business and branch,
    /// the appointment and the client. Only consultationID and numberAppointment are numeric, and
    /// every other member is a string.
    /// </summary>
    public class ePrintHeader
    {
        public Int32 consultationID { get; set; }
        public string printDate { get; set; }
        public string professionalName { get; set; }
        public string professionalID { get; set; }
        public string speciality { get; set; }
        public string businessName { get; set; }
        public string NIT { get; set; }
        public string branchName { get; set; }

        public int numberAppointment { get; set; }
        public string dateTimeAttention { get; set; }

        public string clientID { get; set; }
        public string clientName { get; set; }
        public string gender { get; set; }
        public string birthDate { get; set; }
        /// <summary>
        /// age is stored next to birthDate as its own string, and nothing in this class derives one
        /// from the other or keeps them consistent.
        /// </summary>
        public string age { get; set; }
        public string area { get; set; }
        public string city { get; set; }
        public string departament { get; set; }
        public string civilStatus { get; set; }
        public string occupation { get; set; }
        public string address { get; set; }
        public string telephone { get; set; }
        public string cellPhone { get; set; }
        public string companionName { get; set; }
        public string companionTel { get; set; }
        public string contactName { get; set; }
        public string contactPhone { get; set; }
        public string contactRelationship { get; set; }
        public string eps { get; set; }
    }

    /// <summary>
    /// Every section is a reference-type property, so a section that was never assigned reads as
    /// null. Lists also start as null rather than empty, so code that reads them must handle that
    /// case.
    /// </summary>
    public class ePrintMaster
    {
        public Entidades.ePrintConsultation consultation { get; set; }
        public Entidades.ePrintDiagnosticDiseases diagnosticDiseases { get; set; }
        /// <summary>
        /// objetives and objetivesPerformFields are separate lists. Nothing here ties their lengths
        /// or order to each other, and the same holds for file and filePerformFields.
        /// </summary>
        public List<eGenericEntity> objetives { get; set; }
        public List<DropDownInfoEntityString> objetivesPerformFields { get; set; }
        public Entidades.ePrintBackground background { get; set; }
        public Entidades.ePrintTraining training { get; set; }
        public Entidades.ePrintOther other { get; set; }
        public List<eGenericEntity> file { get; set; }
        public List<DropDownInfoEntityString> filePerformFields { get; set; }
        public Entidades.ePrintPhysicalExam physicalExam { get; set; }
        public Entidades.ePrintEvaluationBySystem evaluationBySystem { get; set; }
        public Entidades.ePrintHabitAndConsumption habitAndConsumption { get; set; }
        public Entidades.eFeedingPlan feedingPlan { get; set; }
    }

    /// <summary>
    /// Nine body perimeter measurements, each kept as a string with no unit stored alongside it.
    /// </summary>
    public class ePrintPerimeter
    {
        public string perimeterRelaxedArm { get; set; }
        public string perimeterTenseArm { get; set; }
        public string toraxPerimeter { get; set; }
        public string abdomenPerimeter { get; set; }
        public string waistPerimeter { get; set; }
        public string hipPerimeter { get; set; }
        public string perimeterUpperThigh { get; set; }
        public string middleThighPerimeter { get; set; }
        public string legPerimeter { get; set; }
    }

    /// <summary>
    /// Nests the physical-exam sub-sections. somatotype is a single string with its own
    /// performFields list, and flexibility and AMA follow the list-plus-performFields pattern.
    /// </summary>
    public class ePrintPhysicalExam
    {
        public Entidades.ePrintGoalAndVitalSign goalAndVitalSign { get; set; }
        public Entidades.ePrintFoldAndPerimeter foldsAndPerimeters{ get; set; }
        public Entidades.ePrintFormulas formulas { get; set; }
        public Entidades.ePrintBackRisk backRisk { get; set; }
        public Entidades.ePrintLowerRisk lowerKineticHipRisk { get; set; }
        public Entidades.ePrintHighRisk hipRiskHigherKinetics { get; set; }
        public string somatotype { get; set; }
        public List<DropDownInfoEntityString> somatotypePerformFields { get; set; }
        public List<eGenericEntity> flexibility { get; set; }
        public List<DropDownInfoEntityString> flexibilityPerformFields { get; set; }
        public List<eGenericEntity> AMA { get; set; }
        public List<DropDownInfoEntityString> AMAPerformFields { get; set; }
        public Entidades.ePrintPosture posture { get; set; }
        public Entidades.ePrintValoration valoration { get; set; }
        public Entidades.ePrintBoneStructureAndPain boneStructureAndPain { get; set; }
        /// <summary>
        /// This performFields list is separate from the per-section lists above it and is not
        /// filled from them here.
        /// </summary>
        public List<DropDownInfoEntityString> performFields { get; set; }
    }

    /// <summary>
    /// Posture data: a testAdams result with its observation text, and a bodySegment list with its
    /// own performFields.
    /// </summary>
    public class  ePrintPosture
    {
        public string testAdams { get; set; }
        public string testAdamsObservation { get; set; }

        public List<eGenericEntity> bodySegment { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }
    }

    /// <summary>
    /// Training section. Most members are strings, and the two exercise lists default to null.
    /// </summary>
    public class ePrintTraining
    {
        public string daysOfWeek { get; set; }
        public string dailyTime { get; set; }
        public string range { get; set; }
        public string suitable { get; set; }
        public string positiveSession { get; set; }
        public string trainingHour { get; set; }
        
        public List<eGenericEntity> recommendedExercise { get; set; }
        public List<eGenericEntity> contraindicatedExercise { get; set; }

        /// <summary>
        /// These two frequency members are ints, so an unset value reads as 0 and cannot be told
        /// apart from a real 0.
        /// </summary>
        public int trainingFrequencyAssistance { get; set; }
        public int trainingFrequencyTime { get; set; }

        public string additionalTrainingActivitiesCardio { get; set; }
        public string additionalTrainingActivitiesWeight { get; set; }
        public string additionalTrainingActivitiesGroupClasses { get; set; }
        public string additionalTrainingActivitiesOther { get; set; }
        public string sedentary { get; set; }
        public string becauseSedentary { get; set; }

        public List<DropDownInfoEntityString> performFields { get; set; }
    }

    /// <summary>
    /// Four tests, each stored as a value string paired with an Observation string.
    /// </summary>
    public class ePrintValoration
    {
        public string abdominalStrength { get; set; }
        public string abdominalStrengthObservation { get; set; }
        public string coreRating { get; set; }
        public string coreRatingObservation { get; set; }
        public string basicSquat { get; set; }
        public string basicSquatObservation { get; set; }
        public string deepSquat { get; set; }
        public string deepSquatObservation { get; set; }

        public List<DropDownInfoEntityString> performFields { get; set; }
    }

    /// <summary>
    /// meanArterialPressure, classificationAHA and doubleProduct are stored values. This class does
    /// not compute them from the pressures or the heart rate.
    /// </summary>
    public class ePrintVitalSign
    {
        public string heartRate { get; set; }
        public string diastolicBloodPressure { get; set; }
        public string systolicBloodPressure { get; set; }
        public string temperature { get; set; }
        public string meanArterialPressure { get; set; }
        public string classificationAHA { get; set; }
        public string doubleProduct { get; set; }
    }
    
    /// <summary>
    /// Holds the Yuhasz result and the fat weight, lean weight and fat percentage as strings.
    /// Nothing here computes them.
    /// </summary>
    public class ePrintYuhasz
    {
        public string yuhasz { get; set; }
        public string fattyWeightYuhasz { get; set; }
        public string magroWeightYuhasz { get; set; }
        public string fatPercentageYuhasz { get; set; }
    }
}
