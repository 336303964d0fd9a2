/*
 * Maps one row of the dbo.MedicalConsultationDetailNutritionist table to a LINQ to SQL entity. Its
 * key, MedicalConsultationID, is also the foreign key to a MedicalConsultation, so each
 * consultation has at most one such row. Every column lives in a private field behind a property
 * whose setter acts only on a real change, in a fixed order: Changing hook, SendPropertyChanging,
 * field write, SendPropertyChanged, Changed hook. Six foreign key columns are paired with
 * EntityRef fields. Their association setters keep both sides and the key field in step, and the
 * key setters refuse direct changes once the matching EntityRef has been loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MedicalConsultationDetailNutritionist")]
	public partial class MedicalConsultationDetailNutritionist : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves every PropertyChanging raise in the class, so no allocation happens
		/// per change. Its property name is empty, which tells listeners only that something on
		/// this entity is about to change, not which member. Code that needs the member name has to
		/// use PropertyChanged instead.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Foreign key to BoneStructure. The BoneStructureID setter writes it with hooks and
		/// notifications. The BoneStructure association setter writes it directly, skipping those,
		/// and keeps it equal to the related entity's BoneStructureID.
		/// </summary>
		private System.Nullable<int> _BoneStructureID;
		
		/// <summary>
		/// Primary key and also the foreign key to MedicalConsultation. As a non-nullable int it
		/// starts at 0 on a new entity, and the MedicalConsultation setter puts it back to 0 when
		/// that association is cleared.
		/// </summary>
		private int _MedicalConsultationID;
		
		/// <summary>
		/// Foreign key to ModuleMedicalModule, matched against that entity's ModuleID member rather
		/// than a member of the same name, as the association attribute further down declares.
		/// </summary>
		private System.Nullable<int> _ReferredTo;
		
		/// <summary>
		/// Foreign key to ExternalCause. It is kept in step with the _ExternalCause reference, and
		/// its setter is blocked once that reference holds a loaded or assigned value.
		/// </summary>
		private System.Nullable<int> _ExternalCauseID;
		
		/// <summary>
		/// Foreign key to tblSomatotipo, matched against that entity's intPKSomatotipo member. The
		/// key and the related member have different names, so the pairing is visible only in the
		/// association attribute.
		/// </summary>
		private System.Nullable<int> _SomatotypeID;
		
		/// <summary>
		/// Foreign key to ConsultationPurpose. Null means no purpose row is linked, and the
		/// association setter writes null here when the reference is cleared.
		/// </summary>
		private System.Nullable<int> _ConsultationPurposeID;
		
		private System.Nullable<double> _AbdomenFold;
		
		private System.Nullable<double> _AbdomenPerimeter;
		
		private string _AbdominalStrength;
		
		private string _AbdominalStrengthObservation;
		
		/// <summary>
		/// Held as an int? over an Int column, unlike the body measurements around it, which are
		/// double? over Float. Only whole numbers fit, so callers must round any fractional height
		/// before assigning it.
		/// </summary>
		private System.Nullable<int> _ActualHeight;
		
		/// <summary>
		/// Float column mapped to double?. Nothing in this class relates it to IMC, WeightGoal or
		/// the other weight fields; each value is stored exactly as assigned.
		/// </summary>
		private System.Nullable<double> _ActualWeight;
		
		private System.Nullable<bool> _AdditionalTrainingActivitiesCardio;
		
		private System.Nullable<bool> _AdditionalTrainingActivitiesGroupClasses;
		
		private string _AdditionalTrainingActivitiesOther;
		
		private System.Nullable<bool> _AdditionalTrainingActivitiesWeight;
		
		private System.Nullable<double> _AdiposityIndex;
		
		private System.Nullable<double> _AxillaryFold;
		
		private string _BasicSquat;
		
		private string _BasicSquatObservation;
		
		private string _BecauseSedentary;
		
		private System.Nullable<double> _BicipitalFold;
		
		private System.Nullable<double> _BodyDensityDurninAndWomersley;
		
		private System.Nullable<double> _BodyDensityJacksonAndPollock;
		
		private string _BoneStructureObservation;
		
		private System.Nullable<double> _BreastFold;
		
		private string _ClassificationAHA;
		
		private string _ConsultationPurposeObservation;
		
		private string _CoreRating;
		
		private string _CoreRatingObservation;
		
		private string _CurrentDisease;
		
		private string _DailyTimeTraining;
		
		private string _DeepSquat;
		
		private string _DeepSquatObservation;
		
		private string _DiagnosticObservations;
		
		private string _DiagnosticRecommendations;
		
		private System.Nullable<double> _DiastolicBloodPressure;
		
		private System.Nullable<double> _DoubleProduct;
		
		private System.Nullable<bool> _Drinker;
		
		private string _EvaluationBySystemsRecommendations;
		
		private string _Evolution;
		
		private string _ExamResults;
		
		private System.Nullable<double> _FatPercentageDurninAndWomersley;
		
		private System.Nullable<double> _FatPercentageJacksonAndPollock;
		
		private System.Nullable<double> _FatPercentageYuhasz;
		
		private System.Nullable<double> _FattyWeightYuhasz;
		
		private System.Nullable<double> _Faulkner;
		
		private string _FavoriteFood;
		
		private System.Nullable<bool> _FeelPain;
		
		private System.Nullable<bool> _FeelPainConstant;
		
		private string _FrequencyDrinker;
		
		private System.Nullable<double> _GoalFatPercentage;
		
		private System.Nullable<int> _GoalWeeklyTrainingDays;
		
		private System.Nullable<int> _GoalWeeklyTrainingMinutes;
		
		private System.Nullable<double> _HeartRate;
		
		private System.Nullable<double> _HipPerimeter;
		
		private System.Nullable<double> _HipWaistRelationship;
		
		private string _Hours;
		
		private string _HourTraining;
		
		private System.Nullable<double> _IleocrestalFold;
		
		/// <summary>
		/// Stored as assigned. No code in this class derives it from ActualWeight and ActualHeight,
		/// so keeping those three consistent is left to whoever sets them.
		/// </summary>
		private System.Nullable<double> _IMC;
		
		private System.Nullable<double> _KBasalCalories;
		
		private System.Nullable<double> _LateralSuprailiacFold;
		
		private System.Nullable<double> _LegFold;
		
		private System.Nullable<double> _LegPerimeter;
		
		private System.Nullable<double> _MagroWeightYuhasz;
		
		private System.Nullable<double> _MeanArterialPressure;
		
		private System.Nullable<double> _MiddleSuprailiacFold;
		
		private System.Nullable<double> _MiddleThighPerimeter;
		
		private System.Nullable<double> _MuscleMassPercentage;
		
		private System.Nullable<int> _NextAppointmentDays;
		
		private string _NonPreferredFoods;
		
		private string _NumberSession;
		
		private string _ObservationOther;
		
		private string _PainLocation;
		
		/// <summary>
		/// Int column with no association. Unlike the six key fields above, assigning any integer
		/// or null here is never blocked.
		/// </summary>
		private System.Nullable<int> _PatientType;
		
		private System.Nullable<double> _PerimeterRelaxedArm;
		
		private System.Nullable<double> _PerimeterTenseArm;
		
		private System.Nullable<double> _PerimeterUpperThigh;
		
		private System.Nullable<bool> _PositiveInjury;
		
		private System.Nullable<bool> _PositiveSession;
		
		private System.Nullable<double> _ProportionalWeight;
		
		private string _RecommendationBackRisk;
		
		private string _RecommendationHipRiskHigherKinetics;
		
		private string _RecommendationLowerKineticHipRisk;
		
		private System.Nullable<bool> _Sedentary;
		
		private string _Sleep;
		
		private System.Nullable<bool> _Smoker;
		
		private string _SmokerFrequency;
		
		private System.Nullable<double> _SubscapularFold;
		
		private System.Nullable<bool> _Suitable;
		
		private System.Nullable<double> _SuprailiacFold;
		
		private System.Nullable<double> _SupraspinalFold;
		
		private System.Nullable<double> _SystolicBloodPressure;
		
		private System.Nullable<double> _Temperature;
		
		private System.Nullable<bool> _TestAdams;
		
		private string _TestAdamsObservation;
		
		private System.Nullable<double> _ThighCrush;
		
		private System.Nullable<double> _ToraxPerimeter;
		
		private System.Nullable<double> _TotalScoreBackRisk;
		
		private System.Nullable<double> _TotalScoreHipRiskHigherKinetics;
		
		private System.Nullable<double> _TotalScoreLowerKineticHipRisk;
		
		private System.Nullable<int> _TrainingDaysForWeek;
		
		private System.Nullable<int> _TrainingFrequencyAssistance;
		
		private System.Nullable<int> _TrainingFrequencyTime;
		
		private string _TrainingRange;
		
		private System.Nullable<double> _TricipitalFold;
		
		/// <summary>
		/// Named like a key column, but no EntityRef is paired with it in this class. Its setter
		/// therefore has no ForeignKeyReferenceAlreadyHasValueException check and accepts any
		/// value.
		/// </summary>
		private System.Nullable<int> _TypeConsultationID;
		
		private string _Valoration;
		
		private System.Nullable<double> _VisceralFatPercentage;
		
		private System.Nullable<double> _WaistPerimeter;
		
		private string _WakeUp;
		
		private System.Nullable<double> _WeightGoal;
		
		private System.Nullable<double> _Yuhasz;
		
		/// <summary>
		/// Each EntityRef holds the related row for one foreign key. Its HasLoadedOrAssignedValue
		/// flag decides whether the matching key column may still be set directly: false allows the
		/// key setter, true makes it throw.
		/// </summary>
		private EntityRef<BoneStructure> _BoneStructure;
		
		/// <summary>
		/// Refers to the MedicalConsultation this row extends. Unlike the other references, its
		/// reverse side is a single property on MedicalConsultation, not a collection, which makes
		/// the link one-to-one through the primary key.
		/// </summary>
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
		/// <summary>
		/// Related row reached through the ReferredTo column. The name of this field and its
		/// property follows the related type, not the key column.
		/// </summary>
		private EntityRef<ModuleMedicalModule> _ModuleMedicalModule;
		
		private EntityRef<ExternalCause> _ExternalCause;
		
		/// <summary>
		/// Related row reached through SomatotypeID. Field, property and type all share the name
		/// tblSomatotipo, so inside the class the property name and the type name are the same
		/// identifier.
		/// </summary>
		private EntityRef<tblSomatotipo> _tblSomatotipo;
		
		/// <summary>
		/// Related row reached through ConsultationPurposeID. The last reference declared, and
		/// cleared and set by the last association setter in the class.
		/// </summary>
		private EntityRef<ConsultationPurpose> _ConsultationPurpose;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These are partial hooks. A hook with no implementing declaration in another part of this
    /// class is removed together with its calls, so setters pay nothing for unused ones. OnCreated
    /// runs at the end of the constructor; Changing hooks get the incoming value before the field
    /// is written, and Changed hooks run after PropertyChanged.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Reached only after the key setter's association check has passed, so a change rejected with
    /// ForeignKeyReferenceAlreadyHasValueException never gets here. Association setters write the
    /// key field directly and never call this pair.
    /// </summary>
    partial void OnBoneStructureIDChanging(System.Nullable<int> value);
    partial void OnBoneStructureIDChanged();
    /// <summary>
    /// Receives a plain int, because the primary key column is NOT NULL. Implementations have no
    /// null case to handle, but will see 0 when the key is reset.
    /// </summary>
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnReferredToChanging(System.Nullable<int> value);
    partial void OnReferredToChanged();
    partial void OnExternalCauseIDChanging(System.Nullable<int> value);
    partial void OnExternalCauseIDChanged();
    partial void OnSomatotypeIDChanging(System.Nullable<int> value);
    partial void OnSomatotypeIDChanged();
    partial void OnConsultationPurposeIDChanging(System.Nullable<int> value);
    partial void OnConsultationPurposeIDChanged();
    partial void OnAbdomenFoldChanging(System.Nullable<double> value);
    partial void OnAbdomenFoldChanged();
    partial void OnAbdomenPerimeterChanging(System.Nullable<double> value);
    partial void OnAbdomenPerimeterChanged();
    partial void OnAbdominalStrengthChanging(string value);
    partial void OnAbdominalStrengthChanged();
    partial void OnAbdominalStrengthObservationChanging(string value);
    partial void OnAbdominalStrengthObservationChanged();
    /// <summary>
    /// The value passed here is already an int?. A fractional height has been truncated or rounded
    /// by the caller before this hook ever sees it.
    /// </summary>
    partial void OnActualHeightChanging(System.Nullable<int> value);
    partial void OnActualHeightChanged();
    partial void OnActualWeightChanging(System.Nullable<double> value);
    partial void OnActualWeightChanged();
    partial void OnAdditionalTrainingActivitiesCardioChanging(System.Nullable<bool> value);
    partial void OnAdditionalTrainingActivitiesCardioChanged();
    partial void OnAdditionalTrainingActivitiesGroupClassesChanging(System.Nullable<bool> value);
    partial void OnAdditionalTrainingActivitiesGroupClassesChanged();
    partial void OnAdditionalTrainingActivitiesOtherChanging(string value);
    partial void OnAdditionalTrainingActivitiesOtherChanged();
    partial void OnAdditionalTrainingActivitiesWeightChanging(System.Nullable<bool> value);
    partial void OnAdditionalTrainingActivitiesWeightChanged();
    partial void OnAdiposityIndexChanging(System.Nullable<double> value);
    partial void OnAdiposityIndexChanged();
    partial void OnAxillaryFoldChanging(System.Nullable<double> value);
    partial void OnAxillaryFoldChanged();
    partial void OnBasicSquatChanging(string value);
    partial void OnBasicSquatChanged();
    partial void OnBasicSquatObservationChanging(string value);
    partial void OnBasicSquatObservationChanged();
    partial void OnBecauseSedentaryChanging(string value);
    partial void OnBecauseSedentaryChanged();
    partial void OnBicipitalFoldChanging(System.Nullable<double> value);
    partial void OnBicipitalFoldChanged();
    partial void OnBodyDensityDurninAndWomersleyChanging(System.Nullable<double> value);
    partial void OnBodyDensityDurninAndWomersleyChanged();
    partial void OnBodyDensityJacksonAndPollockChanging(System.Nullable<double> value);
    partial void OnBodyDensityJacksonAndPollockChanged();
    partial void OnBoneStructureObservationChanging(string value);
    partial void OnBoneStructureObservationChanged();
    partial void OnBreastFoldChanging(System.Nullable<double> value);
    partial void OnBreastFoldChanged();
    partial void OnClassificationAHAChanging(string value);
    partial void OnClassificationAHAChanged();
    partial void OnConsultationPurposeObservationChanging(string value);
    partial void OnConsultationPurposeObservationChanged();
    partial void OnCoreRatingChanging(string value);
    partial void OnCoreRatingChanged();
    partial void OnCoreRatingObservationChanging(string value);
    partial void OnCoreRatingObservationChanged();
    partial void OnCurrentDiseaseChanging(string value);
    partial void OnCurrentDiseaseChanged();
    partial void OnDailyTimeTrainingChanging(string value);
    partial void OnDailyTimeTrainingChanged();
    partial void OnDeepSquatChanging(string value);
    partial void OnDeepSquatChanged();
    partial void OnDeepSquatObservationChanging(string value);
    partial void OnDeepSquatObservationChanged();
    partial void OnDiagnosticObservationsChanging(string value);
    partial void OnDiagnosticObservationsChanged();
    partial void OnDiagnosticRecommendationsChanging(string value);
    partial void OnDiagnosticRecommendationsChanged();
    partial void OnDiastolicBloodPressureChanging(System.Nullable<double> value);
    partial void OnDiastolicBloodPressureChanged();
    partial void OnDoubleProductChanging(System.Nullable<double> value);
    partial void OnDoubleProductChanged();
    partial void OnDrinkerChanging(System.Nullable<bool> value);
    partial void OnDrinkerChanged();
    partial void OnEvaluationBySystemsRecommendationsChanging(string value);
    partial void OnEvaluationBySystemsRecommendationsChanged();
    partial void OnEvolutionChanging(string value);
    partial void OnEvolutionChanged();
    partial void OnExamResultsChanging(string value);
    partial void OnExamResultsChanged();
    partial void OnFatPercentageDurninAndWomersleyChanging(System.Nullable<double> value);
    partial void OnFatPercentageDurninAndWomersleyChanged();
    partial void OnFatPercentageJacksonAndPollockChanging(System.Nullable<double> value);
    partial void OnFatPercentageJacksonAndPollockChanged();
    partial void OnFatPercentageYuhaszChanging(System.Nullable<double> value);
    partial void OnFatPercentageYuhaszChanged();
    partial void OnFattyWeightYuhaszChanging(System.Nullable<double> value);
    partial void OnFattyWeightYuhaszChanged();
    partial void OnFaulknerChanging(System.Nullable<double> value);
    partial void OnFaulknerChanged();
    partial void OnFavoriteFoodChanging(string value);
    partial void OnFavoriteFoodChanged();
    partial void OnFeelPainChanging(System.Nullable<bool> value);
    partial void OnFeelPainChanged();
    partial void OnFeelPainConstantChanging(System.Nullable<bool> value);
    partial void OnFeelPainConstantChanged();
    partial void OnFrequencyDrinkerChanging(string value);
    partial void OnFrequencyDrinkerChanged();
    partial void OnGoalFatPercentageChanging(System.Nullable<double> value);
    partial void OnGoalFatPercentageChanged();
    partial void OnGoalWeeklyTrainingDaysChanging(System.Nullable<int> value);
    partial void OnGoalWeeklyTrainingDaysChanged();
    partial void OnGoalWeeklyTrainingMinutesChanging(System.Nullable<int> value);
    partial void OnGoalWeeklyTrainingMinutesChanged();
    partial void OnHeartRateChanging(System.Nullable<double> value);
    partial void OnHeartRateChanged();
    partial void OnHipPerimeterChanging(System.Nullable<double> value);
    partial void OnHipPerimeterChanged();
    partial void OnHipWaistRelationshipChanging(System.Nullable<double> value);
    partial void OnHipWaistRelationshipChanged();
    partial void OnHoursChanging(string value);
    partial void OnHoursChanged();
    partial void OnHourTrainingChanging(string value);
    partial void OnHourTrainingChanged();
    partial void OnIleocrestalFoldChanging(System.Nullable<double> value);
    partial void OnIleocrestalFoldChanged();
    /// <summary>
    /// Fires only when IMC itself is assigned. Changes to ActualWeight or ActualHeight do not reach
    /// it, since nothing in the class recalculates IMC.
    /// </summary>
    partial void OnIMCChanging(System.Nullable<double> value);
    partial void OnIMCChanged();
    partial void OnKBasalCaloriesChanging(System.Nullable<double> value);
    partial void OnKBasalCaloriesChanged();
    partial void OnLateralSuprailiacFoldChanging(System.Nullable<double> value);
    partial void OnLateralSuprailiacFoldChanged();
    partial void OnLegFoldChanging(System.Nullable<double> value);
    partial void OnLegFoldChanged();
    partial void OnLegPerimeterChanging(System.Nullable<double> value);
    partial void OnLegPerimeterChanged();
    partial void OnMagroWeightYuhaszChanging(System.Nullable<double> value);
    partial void OnMagroWeightYuhaszChanged();
    partial void OnMeanArterialPressureChanging(System.Nullable<double> value);
    partial void OnMeanArterialPressureChanged();
    partial void OnMiddleSuprailiacFoldChanging(System.Nullable<double> value);
    partial void OnMiddleSuprailiacFoldChanged();
    partial void OnMiddleThighPerimeterChanging(System.Nullable<double> value);
    partial void OnMiddleThighPerimeterChanged();
    partial void OnMuscleMassPercentageChanging(System.Nullable<double> value);
    partial void OnMuscleMassPercentageChanged();
    partial void OnNextAppointmentDaysChanging(System.Nullable<int> value);
    partial void OnNextAppointmentDaysChanged();
    partial void OnNonPreferredFoodsChanging(string value);
    partial void OnNonPreferredFoodsChanged();
    partial void OnNumberSessionChanging(string value);
    partial void OnNumberSessionChanged();
    partial void OnObservationOtherChanging(string value);
    partial void OnObservationOtherChanged();
    partial void OnPainLocationChanging(string value);
    partial void OnPainLocationChanged();
    partial void OnPatientTypeChanging(System.Nullable<int> value);
    partial void OnPatientTypeChanged();
    partial void OnPerimeterRelaxedArmChanging(System.Nullable<double> value);
    partial void OnPerimeterRelaxedArmChanged();
    partial void OnPerimeterTenseArmChanging(System.Nullable<double> value);
    partial void OnPerimeterTenseArmChanged();
    partial void OnPerimeterUpperThighChanging(System.Nullable<double> value);
    partial void OnPerimeterUpperThighChanged();
    partial void OnPositiveInjuryChanging(System.Nullable<bool> value);
    partial void OnPositiveInjuryChanged();
    partial void OnPositiveSessionChanging(System.Nullable<bool> value);
    partial void OnPositiveSessionChanged();
    partial void OnProportionalWeightChanging(System.Nullable<double> value);
    partial void OnProportionalWeightChanged();
    partial void OnRecommendationBackRiskChanging(string value);
    partial void OnRecommendationBackRiskChanged();
    partial void OnRecommendationHipRiskHigherKineticsChanging(string value);
    partial void OnRecommendationHipRiskHigherKineticsChanged();
    partial void OnRecommendationLowerKineticHipRiskChanging(string value);
    partial void OnRecommendationLowerKineticHipRiskChanged();
    partial void OnSedentaryChanging(System.Nullable<bool> value);
    partial void OnSedentaryChanged();
    partial void OnSleepChanging(string value);
    partial void OnSleepChanged();
    partial void OnSmokerChanging(System.Nullable<bool> value);
    partial void OnSmokerChanged();
    partial void OnSmokerFrequencyChanging(string value);
    partial void OnSmokerFrequencyChanged();
    partial void OnSubscapularFoldChanging(System.Nullable<double> value);
    partial void OnSubscapularFoldChanged();
    partial void OnSuitableChanging(System.Nullable<bool> value);
    partial void OnSuitableChanged();
    partial void OnSuprailiacFoldChanging(System.Nullable<double> value);
    partial void OnSuprailiacFoldChanged();
    partial void OnSupraspinalFoldChanging(System.Nullable<double> value);
    partial void OnSupraspinalFoldChanged();
    partial void OnSystolicBloodPressureChanging(System.Nullable<double> value);
    partial void OnSystolicBloodPressureChanged();
    partial void OnTemperatureChanging(System.Nullable<double> value);
    partial void OnTemperatureChanged();
    partial void OnTestAdamsChanging(System.Nullable<bool> value);
    partial void OnTestAdamsChanged();
    partial void OnTestAdamsObservationChanging(string value);
    partial void OnTestAdamsObservationChanged();
    partial void OnThighCrushChanging(System.Nullable<double> value);
    partial void OnThighCrushChanged();
    partial void OnToraxPerimeterChanging(System.Nullable<double> value);
    partial void OnToraxPerimeterChanged();
    partial void OnTotalScoreBackRiskChanging(System.Nullable<double> value);
    partial void OnTotalScoreBackRiskChanged();
    partial void OnTotalScoreHipRiskHigherKineticsChanging(System.Nullable<double> value);
    partial void OnTotalScoreHipRiskHigherKineticsChanged();
    partial void OnTotalScoreLowerKineticHipRiskChanging(System.Nullable<double> value);
    partial void OnTotalScoreLowerKineticHipRiskChanged();
    partial void OnTrainingDaysForWeekChanging(System.Nullable<int> value);
    partial void OnTrainingDaysForWeekChanged();
    partial void OnTrainingFrequencyAssistanceChanging(System.Nullable<int> value);
    partial void OnTrainingFrequencyAssistanceChanged();
    partial void OnTrainingFrequencyTimeChanging(System.Nullable<int> value);
    partial void OnTrainingFrequencyTimeChanged();
    partial void OnTrainingRangeChanging(string value);
    partial void OnTrainingRangeChanged();
    partial void OnTricipitalFoldChanging(System.Nullable<double> value);
    partial void OnTricipitalFoldChanged();
    /// <summary>
    /// Called for every real change of TypeConsultationID. Unlike the key hooks, there is no
    /// association check in front of it.
    /// </summary>
    partial void OnTypeConsultationIDChanging(System.Nullable<int> value);
    partial void OnTypeConsultationIDChanged();
    partial void OnValorationChanging(string value);
    partial void OnValorationChanged();
    partial void OnVisceralFatPercentageChanging(System.Nullable<double> value);
    partial void OnVisceralFatPercentageChanged();
    partial void OnWaistPerimeterChanging(System.Nullable<double> value);
    partial void OnWaistPerimeterChanged();
    partial void OnWakeUpChanging(string value);
    partial void OnWakeUpChanged();
    partial void OnWeightGoalChanging(System.Nullable<double> value);
    partial void OnWeightGoalChanged();
    /// <summary>
    /// The last hook pair. Like all the others, it runs only when the Yuhasz setter sees a value
    /// different from the stored one.
    /// </summary>
    partial void OnYuhaszChanging(System.Nullable<double> value);
    partial void OnYuhaszChanged();
    #endregion
		
		/// <summary>
		/// Leaves every column at its default: null for the nullable and string columns, 0 for
		/// MedicalConsultationID. References start empty, and OnCreated runs last so a partial
		/// implementation sees fully initialised references before setting any defaults.
		/// </summary>
		public MedicalConsultationDetailNutritionist()
		{
			// default(EntityRef<T>) has neither a deferred source nor an entity.
			// HasLoadedOrAssignedValue is false, so the key setters accept values until the
			// reference is assigned.
			this._BoneStructure = default(EntityRef<BoneStructure>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			this._ModuleMedicalModule = default(EntityRef<ModuleMedicalModule>);
			this._ExternalCause = default(EntityRef<ExternalCause>);
			this._tblSomatotipo = default(EntityRef<tblSomatotipo>);
			this._ConsultationPurpose = default(EntityRef<ConsultationPurpose>);
			// Properties set inside OnCreated still go through their setters and hooks. No event
			// handler can be attached yet at this point, so no PropertyChanging or PropertyChanged
			// reaches anyone.
			OnCreated();
		}
		
		/// <summary>
		/// Nullable key to BoneStructure over an Int column. Null means no bone structure row is
		/// linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BoneStructureID", DbType="Int")]
		public System.Nullable<int> BoneStructureID
		{
			get
			{
				return this._BoneStructureID;
			}
			set
			{
				// Uses a lifted int? comparison: null against 3 counts as a change, null against
				// null does not. Assigning the current value is a no-op: no hook, no event and no
				// association check.
				if ((this._BoneStructureID != value))
				{
					// Once the BoneStructure reference has been loaded or assigned, the key may
					// only change through that reference; otherwise key and entity could disagree.
					// Example: BoneStructure is set to an entity whose BoneStructureID is 4, then
					// BoneStructureID = 7 is assigned. The setter throws here instead of leaving 7
					// next to an entity holding 4.
					if (this._BoneStructure.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBoneStructureIDChanging(value);
					// Raised before the write, so a listener that snapshots the entity, such as
					// the DataContext change tracker, captures the old value. Raising it after the
					// write would record the new value as the original.
					this.SendPropertyChanging();
					this._BoneStructureID = value;
					// Raised after the write with the property's name, so handlers that read
					// BoneStructureID see the new value.
					this.SendPropertyChanged("BoneStructureID");
					this.OnBoneStructureIDChanged();
				}
			}
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses for the row. The DbType says the
		/// column can't be null, which is why the property is a plain int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int MedicalConsultationID
		{
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				// Plain int comparison. On a new entity, assigning 0 matches the default and
				// raises nothing, so a listener waiting for the key to be set won't hear about 0.
				if ((this._MedicalConsultationID != value))
				{
					// Throws once MedicalConsultation has been loaded or assigned. Set the key
					// before assigning the reference, or change the reference instead.
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMedicalConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
					this.OnMedicalConsultationIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The key column is named ReferredTo while its reference is the ModuleMedicalModule
		/// property. The guard in this setter therefore checks _ModuleMedicalModule rather than a
		/// field named after ReferredTo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferredTo", DbType="Int")]
		public System.Nullable<int> ReferredTo
		{
			get
			{
				return this._ReferredTo;
			}
			set
			{
				if ((this._ReferredTo != value))
				{
					// Example: after ModuleMedicalModule is set to a module whose ModuleID is 2,
					// assigning ReferredTo = 3 throws here. Assigning ReferredTo = 2 passes
					// silently, because the equality check above stops it first.
					if (this._ModuleMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnReferredToChanging(value);
					this.SendPropertyChanging();
					this._ReferredTo = value;
					this.SendPropertyChanged("ReferredTo");
					this.OnReferredToChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to ExternalCause. It is written here only while _ExternalCause has no
		/// loaded or assigned value; otherwise the ExternalCause setter owns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExternalCauseID", DbType="Int")]
		public System.Nullable<int> ExternalCauseID
		{
			get
			{
				return this._ExternalCauseID;
			}
			set
			{
				if ((this._ExternalCauseID != value))
				{
					// The guard applies to nulls too. Setting ExternalCauseID to null while an
					// ExternalCause is attached throws; assign ExternalCause = null to detach it.
					if (this._ExternalCause.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnExternalCauseIDChanging(value);
					this.SendPropertyChanging();
					this._ExternalCauseID = value;
					this.SendPropertyChanged("ExternalCauseID");
					this.OnExternalCauseIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key whose related member is intPKSomatotipo. The guard checks _tblSomatotipo,
		/// the reference backing the tblSomatotipo property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SomatotypeID", DbType="Int")]
		public System.Nullable<int> SomatotypeID
		{
			get
			{
				return this._SomatotypeID;
			}
			set
			{
				if ((this._SomatotypeID != value))
				{
					if (this._tblSomatotipo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSomatotypeIDChanging(value);
					this.SendPropertyChanging();
					this._SomatotypeID = value;
					this.SendPropertyChanged("SomatotypeID");
					this.OnSomatotypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key to ConsultationPurpose, following the same check, hook and notification
		/// order as the other key setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationPurposeID", DbType="Int")]
		public System.Nullable<int> ConsultationPurposeID
		{
			get
			{
				return this._ConsultationPurposeID;
			}
			set
			{
				if ((this._ConsultationPurposeID != value))
				{
					if (this._ConsultationPurpose.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnConsultationPurposeIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationPurposeID = value;
					this.SendPropertyChanged("ConsultationPurposeID");
					this.OnConsultationPurposeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Columns without a foreign key skip the association check. The setter compares, runs
		/// hooks, notifies and writes, nothing more.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbdomenFold", DbType="Float")]
		public System.Nullable<double> AbdomenFold
		{
			get
			{
				return this._AbdomenFold;
			}
			set
			{
				// The double? comparison is lifted: 12.5 over null is a change, null over null is
				// not. Because NaN never compares equal, assigning NaN when NaN is already stored
				// still raises both events and hooks.
				if ((this._AbdomenFold != value))
				{
					this.OnAbdomenFoldChanging(value);
					this.SendPropertyChanging();
					this._AbdomenFold = value;
					this.SendPropertyChanged("AbdomenFold");
					this.OnAbdomenFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbdomenPerimeter", DbType="Float")]
		public System.Nullable<double> AbdomenPerimeter
		{
			get
			{
				return this._AbdomenPerimeter;
			}
			set
			{
				if ((this._AbdomenPerimeter != value))
				{
					this.OnAbdomenPerimeterChanging(value);
					this.SendPropertyChanging();
					this._AbdomenPerimeter = value;
					this.SendPropertyChanged("AbdomenPerimeter");
					this.OnAbdomenPerimeterChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) columns map to string. Null and an empty string are distinct values, so
		/// switching between them counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbdominalStrength", DbType="NVarChar(MAX)")]
		public string AbdominalStrength
		{
			get
			{
				return this._AbdominalStrength;
			}
			set
			{
				// string != compares contents ordinally and case-sensitively. A different instance
				// with the same characters does nothing, while "a" over "A" raises both events.
				if ((this._AbdominalStrength != value))
				{
					this.OnAbdominalStrengthChanging(value);
					this.SendPropertyChanging();
					this._AbdominalStrength = value;
					this.SendPropertyChanged("AbdominalStrength");
					this.OnAbdominalStrengthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbdominalStrengthObservation", DbType="NVarChar(MAX)")]
		public string AbdominalStrengthObservation
		{
			get
			{
				return this._AbdominalStrengthObservation;
			}
			set
			{
				if ((this._AbdominalStrengthObservation != value))
				{
					this.OnAbdominalStrengthObservationChanging(value);
					this.SendPropertyChanging();
					this._AbdominalStrengthObservation = value;
					this.SendPropertyChanged("AbdominalStrengthObservation");
					this.OnAbdominalStrengthObservationChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any int or null. There is no range check, so zero or negative heights
		/// are stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualHeight", DbType="Int")]
		public System.Nullable<int> ActualHeight
		{
			get
			{
				return this._ActualHeight;
			}
			set
			{
				if ((this._ActualHeight != value))
				{
					this.OnActualHeightChanging(value);
					this.SendPropertyChanging();
					this._ActualHeight = value;
					this.SendPropertyChanged("ActualHeight");
					this.OnActualHeightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualWeight", DbType="Float")]
		public System.Nullable<double> ActualWeight
		{
			get
			{
				return this._ActualWeight;
			}
			set
			{
				// An ordinary double? comparison. Values that differ only in low-order bits, such
				// as a recomputed 70.1, still count as a change and notify listeners.
				if ((this._ActualWeight != value))
				{
					this.OnActualWeightChanging(value);
					this.SendPropertyChanging();
					this._ActualWeight = value;
					this.SendPropertyChanged("ActualWeight");
					this.OnActualWeightChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit column mapped to bool?, giving three states. Null and false are different values
		/// here, and moving between them raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalTrainingActivitiesCardio", DbType="Bit")]
		public System.Nullable<bool> AdditionalTrainingActivitiesCardio
		{
			get
			{
				return this._AdditionalTrainingActivitiesCardio;
			}
			set
			{
				// Lifted bool? comparison: true over null and null over false both count as
				// changes. Only an identical state, including null over null, is skipped.
				if ((this._AdditionalTrainingActivitiesCardio != value))
				{
					this.OnAdditionalTrainingActivitiesCardioChanging(value);
					this.SendPropertyChanging();
					this._AdditionalTrainingActivitiesCardio = value;
					this.SendPropertyChanged("AdditionalTrainingActivitiesCardio");
					this.OnAdditionalTrainingActivitiesCardioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalTrainingActivitiesGroupClasses", DbType="Bit")]
		public System.Nullable<bool> AdditionalTrainingActivitiesGroupClasses
		{
			get
			{
				return this._AdditionalTrainingActivitiesGroupClasses;
			}
			set
			{
				if ((this._AdditionalTrainingActivitiesGroupClasses != value))
				{
					this.OnAdditionalTrainingActivitiesGroupClassesChanging(value);
					this.SendPropertyChanging();
					this._AdditionalTrainingActivitiesGroupClasses = value;
					this.SendPropertyChanged("AdditionalTrainingActivitiesGroupClasses");
					this.OnAdditionalTrainingActivitiesGroupClassesChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text paired with the three bool? activity flags around it. Nothing in the class
		/// ties it to them, so it can be set whatever the flags hold.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalTrainingActivitiesOther", DbType="NVarChar(MAX)")]
		public string AdditionalTrainingActivitiesOther
		{
			get
			{
				return this._AdditionalTrainingActivitiesOther;
			}
			set
			{
				if ((this._AdditionalTrainingActivitiesOther != value))
				{
					this.OnAdditionalTrainingActivitiesOtherChanging(value);
					this.SendPropertyChanging();
					this._AdditionalTrainingActivitiesOther = value;
					this.SendPropertyChanged("AdditionalTrainingActivitiesOther");
					this.OnAdditionalTrainingActivitiesOtherChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalTrainingActivitiesWeight", DbType="Bit")]
		public System.Nullable<bool> AdditionalTrainingActivitiesWeight
		{
			get
			{
				return this._AdditionalTrainingActivitiesWeight;
			}
			set
			{
				if ((this._AdditionalTrainingActivitiesWeight != value))
				{
					this.OnAdditionalTrainingActivitiesWeightChanging(value);
					this.SendPropertyChanging();
					this._AdditionalTrainingActivitiesWeight = value;
					this.SendPropertyChanged("AdditionalTrainingActivitiesWeight");
					this.OnAdditionalTrainingActivitiesWeightChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as assigned. No code here computes it from HipPerimeter, ActualHeight or any
		/// other field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdiposityIndex", DbType="Float")]
		public System.Nullable<double> AdiposityIndex
		{
			get
			{
				return this._AdiposityIndex;
			}
			set
			{
				if ((this._AdiposityIndex != value))
				{
					this.OnAdiposityIndexChanging(value);
					this.SendPropertyChanging();
					this._AdiposityIndex = value;
					this.SendPropertyChanged("AdiposityIndex");
					this.OnAdiposityIndexChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AxillaryFold", DbType="Float")]
		public System.Nullable<double> AxillaryFold
		{
			get
			{
				return this._AxillaryFold;
			}
			set
			{
				if ((this._AxillaryFold != value))
				{
					this.OnAxillaryFoldChanging(value);
					this.SendPropertyChanging();
					this._AxillaryFold = value;
					this.SendPropertyChanged("AxillaryFold");
					this.OnAxillaryFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BasicSquat", DbType="NVarChar(MAX)")]
		public string BasicSquat
		{
			get
			{
				return this._BasicSquat;
			}
			set
			{
				if ((this._BasicSquat != value))
				{
					this.OnBasicSquatChanging(value);
					this.SendPropertyChanging();
					this._BasicSquat = value;
					this.SendPropertyChanged("BasicSquat");
					this.OnBasicSquatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BasicSquatObservation", DbType="NVarChar(MAX)")]
		public string BasicSquatObservation
		{
			get
			{
				return this._BasicSquatObservation;
			}
			set
			{
				if ((this._BasicSquatObservation != value))
				{
					this.OnBasicSquatObservationChanging(value);
					this.SendPropertyChanging();
					this._BasicSquatObservation = value;
					this.SendPropertyChanged("BasicSquatObservation");
					this.OnBasicSquatObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BecauseSedentary", DbType="NVarChar(MAX)")]
		public string BecauseSedentary
		{
			get
			{
				return this._BecauseSedentary;
			}
			set
			{
				if ((this._BecauseSedentary != value))
				{
					this.OnBecauseSedentaryChanging(value);
					this.SendPropertyChanging();
					this._BecauseSedentary = value;
					this.SendPropertyChanged("BecauseSedentary");
					this.OnBecauseSedentaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BicipitalFold", DbType="Float")]
		public System.Nullable<double> BicipitalFold
		{
			get
			{
				return this._BicipitalFold;
			}
			set
			{
				if ((this._BicipitalFold != value))
				{
					this.OnBicipitalFoldChanging(value);
					this.SendPropertyChanging();
					this._BicipitalFold = value;
					this.SendPropertyChanged("BicipitalFold");
					this.OnBicipitalFoldChanged();
				}
			}
		}
		
		/// <summary>
		/// One of several derived-looking values, such as body densities and fat percentages, that
		/// this class only stores. Each setter fires only for its own property, so listeners must
		/// watch every input they care about.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodyDensityDurninAndWomersley", DbType="Float")]
		public System.Nullable<double> BodyDensityDurninAndWomersley
		{
			get
			{
				return this._BodyDensityDurninAndWomersley;
			}
			set
			{
				if ((this._BodyDensityDurninAndWomersley != value))
				{
					this.OnBodyDensityDurninAndWomersleyChanging(value);
					this.SendPropertyChanging();
					this._BodyDensityDurninAndWomersley = value;
					this.SendPropertyChanged("BodyDensityDurninAndWomersley");
					this.OnBodyDensityDurninAndWomersleyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodyDensityJacksonAndPollock", DbType="Float")]
		public System.Nullable<double> BodyDensityJacksonAndPollock
		{
			get
			{
				return this._BodyDensityJacksonAndPollock;
			}
			set
			{
				if ((this._BodyDensityJacksonAndPollock != value))
				{
					this.OnBodyDensityJacksonAndPollockChanging(value);
					this.SendPropertyChanging();
					this._BodyDensityJacksonAndPollock = value;
					this.SendPropertyChanged("BodyDensityJacksonAndPollock");
					this.OnBodyDensityJacksonAndPollockChanged();
				}
			}
		}
		
		/// <summary>
		/// Text observation beside the BoneStructureID key. Changing it never touches the
		/// BoneStructure reference or its key guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BoneStructureObservation", DbType="NVarChar(MAX)")]
		public string BoneStructureObservation
		{
			get
			{
				return this._BoneStructureObservation;
			}
			set
			{
				if ((this._BoneStructureObservation != value))
				{
					this.OnBoneStructureObservationChanging(value);
					this.SendPropertyChanging();
					this._BoneStructureObservation = value;
					this.SendPropertyChanged("BoneStructureObservation");
					this.OnBoneStructureObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BreastFold", DbType="Float")]
		public System.Nullable<double> BreastFold
		{
			get
			{
				return this._BreastFold;
			}
			set
			{
				if ((this._BreastFold != value))
				{
					this.OnBreastFoldChanging(value);
					this.SendPropertyChanging();
					this._BreastFold = value;
					this.SendPropertyChanged("BreastFold");
					this.OnBreastFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClassificationAHA", DbType="NVarChar(MAX)")]
		public string ClassificationAHA
		{
			get
			{
				return this._ClassificationAHA;
			}
			set
			{
				if ((this._ClassificationAHA != value))
				{
					this.OnClassificationAHAChanging(value);
					this.SendPropertyChanging();
					this._ClassificationAHA = value;
					this.SendPropertyChanged("ClassificationAHA");
					this.OnClassificationAHAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationPurposeObservation", DbType="NVarChar(MAX)")]
		public string ConsultationPurposeObservation
		{
			get
			{
				return this._ConsultationPurposeObservation;
			}
			set
			{
				if ((this._ConsultationPurposeObservation != value))
				{
					this.OnConsultationPurposeObservationChanging(value);
					this.SendPropertyChanging();
					this._ConsultationPurposeObservation = value;
					this.SendPropertyChanged("ConsultationPurposeObservation");
					this.OnConsultationPurposeObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoreRating", DbType="NVarChar(MAX)")]
		public string CoreRating
		{
			get
			{
				return this._CoreRating;
			}
			set
			{
				if ((this._CoreRating != value))
				{
					this.OnCoreRatingChanging(value);
					this.SendPropertyChanging();
					this._CoreRating = value;
					this.SendPropertyChanged("CoreRating");
					this.OnCoreRatingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoreRatingObservation", DbType="NVarChar(MAX)")]
		public string CoreRatingObservation
		{
			get
			{
				return this._CoreRatingObservation;
			}
			set
			{
				if ((this._CoreRatingObservation != value))
				{
					this.OnCoreRatingObservationChanging(value);
					this.SendPropertyChanging();
					this._CoreRatingObservation = value;
					this.SendPropertyChanged("CoreRatingObservation");
					this.OnCoreRatingObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentDisease", DbType="NVarChar(MAX)")]
		public string CurrentDisease
		{
			get
			{
				return this._CurrentDisease;
			}
			set
			{
				if ((this._CurrentDisease != value))
				{
					this.OnCurrentDiseaseChanging(value);
					this.SendPropertyChanging();
					this._CurrentDisease = value;
					this.SendPropertyChanged("CurrentDisease");
					this.OnCurrentDiseaseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DailyTimeTraining", DbType="NVarChar(MAX)")]
		public string DailyTimeTraining
		{
			get
			{
				return this._DailyTimeTraining;
			}
			set
			{
				if ((this._DailyTimeTraining != value))
				{
					this.OnDailyTimeTrainingChanging(value);
					this.SendPropertyChanging();
					this._DailyTimeTraining = value;
					this.SendPropertyChanged("DailyTimeTraining");
					this.OnDailyTimeTrainingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeepSquat", DbType="NVarChar(MAX)")]
		public string DeepSquat
		{
			get
			{
				return this._DeepSquat;
			}
			set
			{
				if ((this._DeepSquat != value))
				{
					this.OnDeepSquatChanging(value);
					this.SendPropertyChanging();
					this._DeepSquat = value;
					this.SendPropertyChanged("DeepSquat");
					this.OnDeepSquatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeepSquatObservation", DbType="NVarChar(MAX)")]
		public string DeepSquatObservation
		{
			get
			{
				return this._DeepSquatObservation;
			}
			set
			{
				if ((this._DeepSquatObservation != value))
				{
					this.OnDeepSquatObservationChanging(value);
					this.SendPropertyChanging();
					this._DeepSquatObservation = value;
					this.SendPropertyChanged("DeepSquatObservation");
					this.OnDeepSquatObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticObservations", DbType="NVarChar(MAX)")]
		public string DiagnosticObservations
		{
			get
			{
				return this._DiagnosticObservations;
			}
			set
			{
				if ((this._DiagnosticObservations != value))
				{
					this.OnDiagnosticObservationsChanging(value);
					this.SendPropertyChanging();
					this._DiagnosticObservations = value;
					this.SendPropertyChanged("DiagnosticObservations");
					this.OnDiagnosticObservationsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticRecommendations", DbType="NVarChar(MAX)")]
		public string DiagnosticRecommendations
		{
			get
			{
				return this._DiagnosticRecommendations;
			}
			set
			{
				if ((this._DiagnosticRecommendations != value))
				{
					this.OnDiagnosticRecommendationsChanging(value);
					this.SendPropertyChanging();
					this._DiagnosticRecommendations = value;
					this.SendPropertyChanged("DiagnosticRecommendations");
					this.OnDiagnosticRecommendationsChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored independently of SystolicBloodPressure. Nothing in the class checks one against
		/// the other, so any pair of doubles, or nulls, is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiastolicBloodPressure", DbType="Float")]
		public System.Nullable<double> DiastolicBloodPressure
		{
			get
			{
				return this._DiastolicBloodPressure;
			}
			set
			{
				if ((this._DiastolicBloodPressure != value))
				{
					this.OnDiastolicBloodPressureChanging(value);
					this.SendPropertyChanging();
					this._DiastolicBloodPressure = value;
					this.SendPropertyChanged("DiastolicBloodPressure");
					this.OnDiastolicBloodPressureChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as given, like MeanArterialPressure. Neither is recalculated here when the blood
		/// pressures or HeartRate change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoubleProduct", DbType="Float")]
		public System.Nullable<double> DoubleProduct
		{
			get
			{
				return this._DoubleProduct;
			}
			set
			{
				if ((this._DoubleProduct != value))
				{
					this.OnDoubleProductChanging(value);
					this.SendPropertyChanging();
					this._DoubleProduct = value;
					this.SendPropertyChanged("DoubleProduct");
					this.OnDoubleProductChanged();
				}
			}
		}
		
		/// <summary>
		/// Three-state flag: null, false and true are all distinct. The free-text FrequencyDrinker
		/// is stored separately and does not depend on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Drinker", DbType="Bit")]
		public System.Nullable<bool> Drinker
		{
			get
			{
				return this._Drinker;
			}
			set
			{
				if ((this._Drinker != value))
				{
					this.OnDrinkerChanging(value);
					this.SendPropertyChanging();
					this._Drinker = value;
					this.SendPropertyChanged("Drinker");
					this.OnDrinkerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationBySystemsRecommendations", DbType="NVarChar(MAX)")]
		public string EvaluationBySystemsRecommendations
		{
			get
			{
				return this._EvaluationBySystemsRecommendations;
			}
			set
			{
				if ((this._EvaluationBySystemsRecommendations != value))
				{
					this.OnEvaluationBySystemsRecommendationsChanging(value);
					this.SendPropertyChanging();
					this._EvaluationBySystemsRecommendations = value;
					this.SendPropertyChanged("EvaluationBySystemsRecommendations");
					this.OnEvaluationBySystemsRecommendationsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Evolution", DbType="NVarChar(MAX)")]
		public string Evolution
		{
			get
			{
				return this._Evolution;
			}
			set
			{
				if ((this._Evolution != value))
				{
					this.OnEvolutionChanging(value);
					this.SendPropertyChanging();
					this._Evolution = value;
					this.SendPropertyChanged("Evolution");
					this.OnEvolutionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExamResults", DbType="NVarChar(MAX)")]
		public string ExamResults
		{
			get
			{
				return this._ExamResults;
			}
			set
			{
				if ((this._ExamResults != value))
				{
					this.OnExamResultsChanging(value);
					this.SendPropertyChanging();
					this._ExamResults = value;
					this.SendPropertyChanged("ExamResults");
					this.OnExamResultsChanged();
				}
			}
		}
		
		/// <summary>
		/// One of three fat-percentage columns kept side by side. Each has its own setter and
		/// events, and setting one never updates the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FatPercentageDurninAndWomersley", DbType="Float")]
		public System.Nullable<double> FatPercentageDurninAndWomersley
		{
			get
			{
				return this._FatPercentageDurninAndWomersley;
			}
			set
			{
				if ((this._FatPercentageDurninAndWomersley != value))
				{
					this.OnFatPercentageDurninAndWomersleyChanging(value);
					this.SendPropertyChanging();
					this._FatPercentageDurninAndWomersley = value;
					this.SendPropertyChanged("FatPercentageDurninAndWomersley");
					this.OnFatPercentageDurninAndWomersleyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FatPercentageJacksonAndPollock", DbType="Float")]
		public System.Nullable<double> FatPercentageJacksonAndPollock
		{
			get
			{
				return this._FatPercentageJacksonAndPollock;
			}
			set
			{
				if ((this._FatPercentageJacksonAndPollock != value))
				{
					this.OnFatPercentageJacksonAndPollockChanging(value);
					this.SendPropertyChanging();
					this._FatPercentageJacksonAndPollock = value;
					this.SendPropertyChanged("FatPercentageJacksonAndPollock");
					this.OnFatPercentageJacksonAndPollockChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FatPercentageYuhasz", DbType="Float")]
		public System.Nullable<double> FatPercentageYuhasz
		{
			get
			{
				return this._FatPercentageYuhasz;
			}
			set
			{
				if ((this._FatPercentageYuhasz != value))
				{
					this.OnFatPercentageYuhaszChanging(value);
					this.SendPropertyChanging();
					this._FatPercentageYuhasz = value;
					this.SendPropertyChanged("FatPercentageYuhasz");
					this.OnFatPercentageYuhaszChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FattyWeightYuhasz", DbType="Float")]
		public System.Nullable<double> FattyWeightYuhasz
		{
			get
			{
				return this._FattyWeightYuhasz;
			}
			set
			{
				if ((this._FattyWeightYuhasz != value))
				{
					this.OnFattyWeightYuhaszChanging(value);
					this.SendPropertyChanging();
					this._FattyWeightYuhasz = value;
					this.SendPropertyChanged("FattyWeightYuhasz");
					this.OnFattyWeightYuhaszChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Faulkner", DbType="Float")]
		public System.Nullable<double> Faulkner
		{
			get
			{
				return this._Faulkner;
			}
			set
			{
				if ((this._Faulkner != value))
				{
					this.OnFaulknerChanging(value);
					this.SendPropertyChanging();
					this._Faulkner = value;
					this.SendPropertyChanged("Faulkner");
					this.OnFaulknerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FavoriteFood", DbType="NVarChar(MAX)")]
		public string FavoriteFood
		{
			get
			{
				return this._FavoriteFood;
			}
			set
			{
				if ((this._FavoriteFood != value))
				{
					this.OnFavoriteFoodChanging(value);
					this.SendPropertyChanging();
					this._FavoriteFood = value;
					this.SendPropertyChanged("FavoriteFood");
					this.OnFavoriteFoodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeelPain", DbType="Bit")]
		public System.Nullable<bool> FeelPain
		{
			get
			{
				return this._FeelPain;
			}
			set
			{
				if ((this._FeelPain != value))
				{
					this.OnFeelPainChanging(value);
					this.SendPropertyChanging();
					this._FeelPain = value;
					this.SendPropertyChanged("FeelPain");
					this.OnFeelPainChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeelPainConstant", DbType="Bit")]
		public System.Nullable<bool> FeelPainConstant
		{
			get
			{
				return this._FeelPainConstant;
			}
			set
			{
				if ((this._FeelPainConstant != value))
				{
					this.OnFeelPainConstantChanging(value);
					this.SendPropertyChanging();
					this._FeelPainConstant = value;
					this.SendPropertyChanged("FeelPainConstant");
					this.OnFeelPainConstantChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FrequencyDrinker", DbType="NVarChar(MAX)")]
		public string FrequencyDrinker
		{
			get
			{
				return this._FrequencyDrinker;
			}
			set
			{
				if ((this._FrequencyDrinker != value))
				{
					this.OnFrequencyDrinkerChanging(value);
					this.SendPropertyChanging();
					this._FrequencyDrinker = value;
					this.SendPropertyChanged("FrequencyDrinker");
					this.OnFrequencyDrinkerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoalFatPercentage", DbType="Float")]
		public System.Nullable<double> GoalFatPercentage
		{
			get
			{
				return this._GoalFatPercentage;
			}
			set
			{
				if ((this._GoalFatPercentage != value))
				{
					this.OnGoalFatPercentageChanging(value);
					this.SendPropertyChanging();
					this._GoalFatPercentage = value;
					this.SendPropertyChanged("GoalFatPercentage");
					this.OnGoalFatPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Int column held as int?. The setter has no bounds check, so values outside a week's
		/// range are stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoalWeeklyTrainingDays", DbType="Int")]
		public System.Nullable<int> GoalWeeklyTrainingDays
		{
			get
			{
				return this._GoalWeeklyTrainingDays;
			}
			set
			{
				if ((this._GoalWeeklyTrainingDays != value))
				{
					this.OnGoalWeeklyTrainingDaysChanging(value);
					this.SendPropertyChanging();
					this._GoalWeeklyTrainingDays = value;
					this.SendPropertyChanged("GoalWeeklyTrainingDays");
					this.OnGoalWeeklyTrainingDaysChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GoalWeeklyTrainingMinutes", DbType="Int")]
		public System.Nullable<int> GoalWeeklyTrainingMinutes
		{
			get
			{
				return this._GoalWeeklyTrainingMinutes;
			}
			set
			{
				if ((this._GoalWeeklyTrainingMinutes != value))
				{
					this.OnGoalWeeklyTrainingMinutesChanging(value);
					this.SendPropertyChanging();
					this._GoalWeeklyTrainingMinutes = value;
					this.SendPropertyChanged("GoalWeeklyTrainingMinutes");
					this.OnGoalWeeklyTrainingMinutesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeartRate", DbType="Float")]
		public System.Nullable<double> HeartRate
		{
			get
			{
				return this._HeartRate;
			}
			set
			{
				if ((this._HeartRate != value))
				{
					this.OnHeartRateChanging(value);
					this.SendPropertyChanging();
					this._HeartRate = value;
					this.SendPropertyChanged("HeartRate");
					this.OnHeartRateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HipPerimeter", DbType="Float")]
		public System.Nullable<double> HipPerimeter
		{
			get
			{
				return this._HipPerimeter;
			}
			set
			{
				if ((this._HipPerimeter != value))
				{
					this.OnHipPerimeterChanging(value);
					this.SendPropertyChanging();
					this._HipPerimeter = value;
					this.SendPropertyChanged("HipPerimeter");
					this.OnHipPerimeterChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as assigned. No code here computes it from HipPerimeter and WaistPerimeter, so
		/// changing either perimeter leaves it untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HipWaistRelationship", DbType="Float")]
		public System.Nullable<double> HipWaistRelationship
		{
			get
			{
				return this._HipWaistRelationship;
			}
			set
			{
				if ((this._HipWaistRelationship != value))
				{
					this.OnHipWaistRelationshipChanging(value);
					this.SendPropertyChanging();
					this._HipWaistRelationship = value;
					this.SendPropertyChanged("HipWaistRelationship");
					this.OnHipWaistRelationshipChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text over NVarChar(MAX). Any string, including one that doesn't parse as a time or
		/// number, is accepted unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hours", DbType="NVarChar(MAX)")]
		public string Hours
		{
			get
			{
				return this._Hours;
			}
			set
			{
				if ((this._Hours != value))
				{
					this.OnHoursChanging(value);
					this.SendPropertyChanging();
					this._Hours = value;
					this.SendPropertyChanged("Hours");
					this.OnHoursChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HourTraining", DbType="NVarChar(MAX)")]
		public string HourTraining
		{
			get
			{
				return this._HourTraining;
			}
			set
			{
				if ((this._HourTraining != value))
				{
					this.OnHourTrainingChanging(value);
					this.SendPropertyChanging();
					this._HourTraining = value;
					this.SendPropertyChanged("HourTraining");
					this.OnHourTrainingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IleocrestalFold", DbType="Float")]
		public System.Nullable<double> IleocrestalFold
		{
			get
			{
				return this._IleocrestalFold;
			}
			set
			{
				if ((this._IleocrestalFold != value))
				{
					this.OnIleocrestalFoldChanging(value);
					this.SendPropertyChanging();
					this._IleocrestalFold = value;
					this.SendPropertyChanged("IleocrestalFold");
					this.OnIleocrestalFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMC", DbType="Float")]
		public System.Nullable<double> IMC
		{
			get
			{
				return this._IMC;
			}
			set
			{
				// Example: IMC holds 24.2 and 24.2 is assigned again, so nothing happens.
				// Assigning null raises OnIMCChanging(null), PropertyChanging, the write,
				// PropertyChanged("IMC"), then OnIMCChanged.
				if ((this._IMC != value))
				{
					this.OnIMCChanging(value);
					this.SendPropertyChanging();
					this._IMC = value;
					this.SendPropertyChanged("IMC");
					this.OnIMCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KBasalCalories", DbType="Float")]
		public System.Nullable<double> KBasalCalories
		{
			get
			{
				return this._KBasalCalories;
			}
			set
			{
				if ((this._KBasalCalories != value))
				{
					this.OnKBasalCaloriesChanging(value);
					this.SendPropertyChanging();
					this._KBasalCalories = value;
					this.SendPropertyChanged("KBasalCalories");
					this.OnKBasalCaloriesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LateralSuprailiacFold", DbType="Float")]
		public System.Nullable<double> LateralSuprailiacFold
		{
			get
			{
				return this._LateralSuprailiacFold;
			}
			set
			{
				if ((this._LateralSuprailiacFold != value))
				{
					this.OnLateralSuprailiacFoldChanging(value);
					this.SendPropertyChanging();
					this._LateralSuprailiacFold = value;
					this.SendPropertyChanged("LateralSuprailiacFold");
					this.OnLateralSuprailiacFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LegFold", DbType="Float")]
		public System.Nullable<double> LegFold
		{
			get
			{
				return this._LegFold;
			}
			set
			{
				if ((this._LegFold != value))
				{
					this.OnLegFoldChanging(value);
					this.SendPropertyChanging();
					this._LegFold = value;
					this.SendPropertyChanged("LegFold");
					this.OnLegFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LegPerimeter", DbType="Float")]
		public System.Nullable<double> LegPerimeter
		{
			get
			{
				return this._LegPerimeter;
			}
			set
			{
				if ((this._LegPerimeter != value))
				{
					this.OnLegPerimeterChanging(value);
					this.SendPropertyChanging();
					this._LegPerimeter = value;
					this.SendPropertyChanged("LegPerimeter");
					this.OnLegPerimeterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MagroWeightYuhasz", DbType="Float")]
		public System.Nullable<double> MagroWeightYuhasz
		{
			get
			{
				return this._MagroWeightYuhasz;
			}
			set
			{
				if ((this._MagroWeightYuhasz != value))
				{
					this.OnMagroWeightYuhaszChanging(value);
					this.SendPropertyChanging();
					this._MagroWeightYuhasz = value;
					this.SendPropertyChanged("MagroWeightYuhasz");
					this.OnMagroWeightYuhaszChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeanArterialPressure", DbType="Float")]
		public System.Nullable<double> MeanArterialPressure
		{
			get
			{
				return this._MeanArterialPressure;
			}
			set
			{
				if ((this._MeanArterialPressure != value))
				{
					this.OnMeanArterialPressureChanging(value);
					this.SendPropertyChanging();
					this._MeanArterialPressure = value;
					this.SendPropertyChanged("MeanArterialPressure");
					this.OnMeanArterialPressureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleSuprailiacFold", DbType="Float")]
		public System.Nullable<double> MiddleSuprailiacFold
		{
			get
			{
				return this._MiddleSuprailiacFold;
			}
			set
			{
				if ((this._MiddleSuprailiacFold != value))
				{
					this.OnMiddleSuprailiacFoldChanging(value);
					this.SendPropertyChanging();
					this._MiddleSuprailiacFold = value;
					this.SendPropertyChanged("MiddleSuprailiacFold");
					this.OnMiddleSuprailiacFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleThighPerimeter", DbType="Float")]
		public System.Nullable<double> MiddleThighPerimeter
		{
			get
			{
				return this._MiddleThighPerimeter;
			}
			set
			{
				if ((this._MiddleThighPerimeter != value))
				{
					this.OnMiddleThighPerimeterChanging(value);
					this.SendPropertyChanging();
					this._MiddleThighPerimeter = value;
					this.SendPropertyChanged("MiddleThighPerimeter");
					this.OnMiddleThighPerimeterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MuscleMassPercentage", DbType="Float")]
		public System.Nullable<double> MuscleMassPercentage
		{
			get
			{
				return this._MuscleMassPercentage;
			}
			set
			{
				if ((this._MuscleMassPercentage != value))
				{
					this.OnMuscleMassPercentageChanging(value);
					this.SendPropertyChanging();
					this._MuscleMassPercentage = value;
					this.SendPropertyChanged("MuscleMassPercentage");
					this.OnMuscleMassPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// A count of days kept as int?. No date is stored or derived here, and null means the
		/// value is not set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextAppointmentDays", DbType="Int")]
		public System.Nullable<int> NextAppointmentDays
		{
			get
			{
				return this._NextAppointmentDays;
			}
			set
			{
				if ((this._NextAppointmentDays != value))
				{
					this.OnNextAppointmentDaysChanging(value);
					this.SendPropertyChanging();
					this._NextAppointmentDays = value;
					this.SendPropertyChanged("NextAppointmentDays");
					this.OnNextAppointmentDaysChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonPreferredFoods", DbType="NVarChar(MAX)")]
		public string NonPreferredFoods
		{
			get
			{
				return this._NonPreferredFoods;
			}
			set
			{
				if ((this._NonPreferredFoods != value))
				{
					this.OnNonPreferredFoodsChanging(value);
					this.SendPropertyChanging();
					this._NonPreferredFoods = value;
					this.SendPropertyChanged("NonPreferredFoods");
					this.OnNonPreferredFoodsChanged();
				}
			}
		}
		
		/// <summary>
		/// Named like a number but mapped to an NVarChar(MAX) string. Comparisons are textual, so
		/// "01" over "1" counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberSession", DbType="NVarChar(MAX)")]
		public string NumberSession
		{
			get
			{
				return this._NumberSession;
			}
			set
			{
				if ((this._NumberSession != value))
				{
					this.OnNumberSessionChanging(value);
					this.SendPropertyChanging();
					this._NumberSession = value;
					this.SendPropertyChanged("NumberSession");
					this.OnNumberSessionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservationOther", DbType="NVarChar(MAX)")]
		public string ObservationOther
		{
			get
			{
				return this._ObservationOther;
			}
			set
			{
				if ((this._ObservationOther != value))
				{
					this.OnObservationOtherChanging(value);
					this.SendPropertyChanging();
					this._ObservationOther = value;
					this.SendPropertyChanged("ObservationOther");
					this.OnObservationOtherChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PainLocation", DbType="NVarChar(MAX)")]
		public string PainLocation
		{
			get
			{
				return this._PainLocation;
			}
			set
			{
				if ((this._PainLocation != value))
				{
					this.OnPainLocationChanging(value);
					this.SendPropertyChanging();
					this._PainLocation = value;
					this.SendPropertyChanged("PainLocation");
					this.OnPainLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientType", DbType="Int")]
		public System.Nullable<int> PatientType
		{
			get
			{
				return this._PatientType;
			}
			set
			{
				// Plain int? comparison. Since no EntityRef is tied to PatientType, no exception
				// can come from this setter.
				if ((this._PatientType != value))
				{
					this.OnPatientTypeChanging(value);
					this.SendPropertyChanging();
					this._PatientType = value;
					this.SendPropertyChanged("PatientType");
					this.OnPatientTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerimeterRelaxedArm", DbType="Float")]
		public System.Nullable<double> PerimeterRelaxedArm
		{
			get
			{
				return this._PerimeterRelaxedArm;
			}
			set
			{
				if ((this._PerimeterRelaxedArm != value))
				{
					this.OnPerimeterRelaxedArmChanging(value);
					this.SendPropertyChanging();
					this._PerimeterRelaxedArm = value;
					this.SendPropertyChanged("PerimeterRelaxedArm");
					this.OnPerimeterRelaxedArmChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerimeterTenseArm", DbType="Float")]
		public System.Nullable<double> PerimeterTenseArm
		{
			get
			{
				return this._PerimeterTenseArm;
			}
			set
			{
				if ((this._PerimeterTenseArm != value))
				{
					this.OnPerimeterTenseArmChanging(value);
					this.SendPropertyChanging();
					this._PerimeterTenseArm = value;
					this.SendPropertyChanged("PerimeterTenseArm");
					this.OnPerimeterTenseArmChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PerimeterUpperThigh", DbType="Float")]
		public System.Nullable<double> PerimeterUpperThigh
		{
			get
			{
				return this._PerimeterUpperThigh;
			}
			set
			{
				if ((this._PerimeterUpperThigh != value))
				{
					this.OnPerimeterUpperThighChanging(value);
					this.SendPropertyChanging();
					this._PerimeterUpperThigh = value;
					this.SendPropertyChanged("PerimeterUpperThigh");
					this.OnPerimeterUpperThighChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PositiveInjury", DbType="Bit")]
		public System.Nullable<bool> PositiveInjury
		{
			get
			{
				return this._PositiveInjury;
			}
			set
			{
				if ((this._PositiveInjury != value))
				{
					this.OnPositiveInjuryChanging(value);
					this.SendPropertyChanging();
					this._PositiveInjury = value;
					this.SendPropertyChanged("PositiveInjury");
					this.OnPositiveInjuryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PositiveSession", DbType="Bit")]
		public System.Nullable<bool> PositiveSession
		{
			get
			{
				return this._PositiveSession;
			}
			set
			{
				if ((this._PositiveSession != value))
				{
					this.OnPositiveSessionChanging(value);
					this.SendPropertyChanging();
					this._PositiveSession = value;
					this.SendPropertyChanged("PositiveSession");
					this.OnPositiveSessionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProportionalWeight", DbType="Float")]
		public System.Nullable<double> ProportionalWeight
		{
			get
			{
				return this._ProportionalWeight;
			}
			set
			{
				if ((this._ProportionalWeight != value))
				{
					this.OnProportionalWeightChanging(value);
					this.SendPropertyChanging();
					this._ProportionalWeight = value;
					this.SendPropertyChanged("ProportionalWeight");
					this.OnProportionalWeightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommendationBackRisk", DbType="NVarChar(MAX)")]
		public string RecommendationBackRisk
		{
			get
			{
				return this._RecommendationBackRisk;
			}
			set
			{
				if ((this._RecommendationBackRisk != value))
				{
					this.OnRecommendationBackRiskChanging(value);
					this.SendPropertyChanging();
					this._RecommendationBackRisk = value;
					this.SendPropertyChanged("RecommendationBackRisk");
					this.OnRecommendationBackRiskChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommendationHipRiskHigherKinetics", DbType="NVarChar(MAX)")]
		public string RecommendationHipRiskHigherKinetics
		{
			get
			{
				return this._RecommendationHipRiskHigherKinetics;
			}
			set
			{
				if ((this._RecommendationHipRiskHigherKinetics != value))
				{
					this.OnRecommendationHipRiskHigherKineticsChanging(value);
					this.SendPropertyChanging();
					this._RecommendationHipRiskHigherKinetics = value;
					this.SendPropertyChanged("RecommendationHipRiskHigherKinetics");
					this.OnRecommendationHipRiskHigherKineticsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecommendationLowerKineticHipRisk", DbType="NVarChar(MAX)")]
		public string RecommendationLowerKineticHipRisk
		{
			get
			{
				return this._RecommendationLowerKineticHipRisk;
			}
			set
			{
				if ((this._RecommendationLowerKineticHipRisk != value))
				{
					this.OnRecommendationLowerKineticHipRiskChanging(value);
					this.SendPropertyChanging();
					this._RecommendationLowerKineticHipRisk = value;
					this.SendPropertyChanged("RecommendationLowerKineticHipRisk");
					this.OnRecommendationLowerKineticHipRiskChanged();
				}
			}
		}
		
		/// <summary>
		/// Three-state flag stored apart from the BecauseSedentary text. The class does not clear
		/// that text when this flag turns false or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sedentary", DbType="Bit")]
		public System.Nullable<bool> Sedentary
		{
			get
			{
				return this._Sedentary;
			}
			set
			{
				if ((this._Sedentary != value))
				{
					this.OnSedentaryChanging(value);
					this.SendPropertyChanging();
					this._Sedentary = value;
					this.SendPropertyChanged("Sedentary");
					this.OnSedentaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sleep", DbType="NVarChar(MAX)")]
		public string Sleep
		{
			get
			{
				return this._Sleep;
			}
			set
			{
				if ((this._Sleep != value))
				{
					this.OnSleepChanging(value);
					this.SendPropertyChanging();
					this._Sleep = value;
					this.SendPropertyChanged("Sleep");
					this.OnSleepChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Smoker", DbType="Bit")]
		public System.Nullable<bool> Smoker
		{
			get
			{
				return this._Smoker;
			}
			set
			{
				if ((this._Smoker != value))
				{
					this.OnSmokerChanging(value);
					this.SendPropertyChanging();
					this._Smoker = value;
					this.SendPropertyChanged("Smoker");
					this.OnSmokerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SmokerFrequency", DbType="NVarChar(MAX)")]
		public string SmokerFrequency
		{
			get
			{
				return this._SmokerFrequency;
			}
			set
			{
				if ((this._SmokerFrequency != value))
				{
					this.OnSmokerFrequencyChanging(value);
					this.SendPropertyChanging();
					this._SmokerFrequency = value;
					this.SendPropertyChanged("SmokerFrequency");
					this.OnSmokerFrequencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubscapularFold", DbType="Float")]
		public System.Nullable<double> SubscapularFold
		{
			get
			{
				return this._SubscapularFold;
			}
			set
			{
				if ((this._SubscapularFold != value))
				{
					this.OnSubscapularFoldChanging(value);
					this.SendPropertyChanging();
					this._SubscapularFold = value;
					this.SendPropertyChanged("SubscapularFold");
					this.OnSubscapularFoldChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit column as bool?. Leaving it null is different from false, and listeners are
		/// notified for either transition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Suitable", DbType="Bit")]
		public System.Nullable<bool> Suitable
		{
			get
			{
				return this._Suitable;
			}
			set
			{
				if ((this._Suitable != value))
				{
					this.OnSuitableChanging(value);
					this.SendPropertyChanging();
					this._Suitable = value;
					this.SendPropertyChanged("Suitable");
					this.OnSuitableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SuprailiacFold", DbType="Float")]
		public System.Nullable<double> SuprailiacFold
		{
			get
			{
				return this._SuprailiacFold;
			}
			set
			{
				if ((this._SuprailiacFold != value))
				{
					this.OnSuprailiacFoldChanging(value);
					this.SendPropertyChanging();
					this._SuprailiacFold = value;
					this.SendPropertyChanged("SuprailiacFold");
					this.OnSuprailiacFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupraspinalFold", DbType="Float")]
		public System.Nullable<double> SupraspinalFold
		{
			get
			{
				return this._SupraspinalFold;
			}
			set
			{
				if ((this._SupraspinalFold != value))
				{
					this.OnSupraspinalFoldChanging(value);
					this.SendPropertyChanging();
					this._SupraspinalFold = value;
					this.SendPropertyChanged("SupraspinalFold");
					this.OnSupraspinalFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SystolicBloodPressure", DbType="Float")]
		public System.Nullable<double> SystolicBloodPressure
		{
			get
			{
				return this._SystolicBloodPressure;
			}
			set
			{
				if ((this._SystolicBloodPressure != value))
				{
					this.OnSystolicBloodPressureChanging(value);
					this.SendPropertyChanging();
					this._SystolicBloodPressure = value;
					this.SendPropertyChanged("SystolicBloodPressure");
					this.OnSystolicBloodPressureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temperature", DbType="Float")]
		public System.Nullable<double> Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if ((this._Temperature != value))
				{
					this.OnTemperatureChanging(value);
					this.SendPropertyChanging();
					this._Temperature = value;
					this.SendPropertyChanged("Temperature");
					this.OnTemperatureChanged();
				}
			}
		}
		
		/// <summary>
		/// A bool? result stored alongside the free-text TestAdamsObservation. Each has its own
		/// setter and notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TestAdams", DbType="Bit")]
		public System.Nullable<bool> TestAdams
		{
			get
			{
				return this._TestAdams;
			}
			set
			{
				if ((this._TestAdams != value))
				{
					this.OnTestAdamsChanging(value);
					this.SendPropertyChanging();
					this._TestAdams = value;
					this.SendPropertyChanged("TestAdams");
					this.OnTestAdamsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TestAdamsObservation", DbType="NVarChar(MAX)")]
		public string TestAdamsObservation
		{
			get
			{
				return this._TestAdamsObservation;
			}
			set
			{
				if ((this._TestAdamsObservation != value))
				{
					this.OnTestAdamsObservationChanging(value);
					this.SendPropertyChanging();
					this._TestAdamsObservation = value;
					this.SendPropertyChanged("TestAdamsObservation");
					this.OnTestAdamsObservationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ThighCrush", DbType="Float")]
		public System.Nullable<double> ThighCrush
		{
			get
			{
				return this._ThighCrush;
			}
			set
			{
				if ((this._ThighCrush != value))
				{
					this.OnThighCrushChanging(value);
					this.SendPropertyChanging();
					this._ThighCrush = value;
					this.SendPropertyChanged("ThighCrush");
					this.OnThighCrushChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ToraxPerimeter", DbType="Float")]
		public System.Nullable<double> ToraxPerimeter
		{
			get
			{
				return this._ToraxPerimeter;
			}
			set
			{
				if ((this._ToraxPerimeter != value))
				{
					this.OnToraxPerimeterChanging(value);
					this.SendPropertyChanging();
					this._ToraxPerimeter = value;
					this.SendPropertyChanged("ToraxPerimeter");
					this.OnToraxPerimeterChanged();
				}
			}
		}
		
		/// <summary>
		/// One of three stored score columns, each independent of its Recommendation text. Setting
		/// a score never updates the matching text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalScoreBackRisk", DbType="Float")]
		public System.Nullable<double> TotalScoreBackRisk
		{
			get
			{
				return this._TotalScoreBackRisk;
			}
			set
			{
				if ((this._TotalScoreBackRisk != value))
				{
					this.OnTotalScoreBackRiskChanging(value);
					this.SendPropertyChanging();
					this._TotalScoreBackRisk = value;
					this.SendPropertyChanged("TotalScoreBackRisk");
					this.OnTotalScoreBackRiskChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalScoreHipRiskHigherKinetics", DbType="Float")]
		public System.Nullable<double> TotalScoreHipRiskHigherKinetics
		{
			get
			{
				return this._TotalScoreHipRiskHigherKinetics;
			}
			set
			{
				if ((this._TotalScoreHipRiskHigherKinetics != value))
				{
					this.OnTotalScoreHipRiskHigherKineticsChanging(value);
					this.SendPropertyChanging();
					this._TotalScoreHipRiskHigherKinetics = value;
					this.SendPropertyChanged("TotalScoreHipRiskHigherKinetics");
					this.OnTotalScoreHipRiskHigherKineticsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalScoreLowerKineticHipRisk", DbType="Float")]
		public System.Nullable<double> TotalScoreLowerKineticHipRisk
		{
			get
			{
				return this._TotalScoreLowerKineticHipRisk;
			}
			set
			{
				if ((this._TotalScoreLowerKineticHipRisk != value))
				{
					this.OnTotalScoreLowerKineticHipRiskChanging(value);
					this.SendPropertyChanging();
					this._TotalScoreLowerKineticHipRisk = value;
					this.SendPropertyChanged("TotalScoreLowerKineticHipRisk");
					this.OnTotalScoreLowerKineticHipRiskChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrainingDaysForWeek", DbType="Int")]
		public System.Nullable<int> TrainingDaysForWeek
		{
			get
			{
				return this._TrainingDaysForWeek;
			}
			set
			{
				if ((this._TrainingDaysForWeek != value))
				{
					this.OnTrainingDaysForWeekChanging(value);
					this.SendPropertyChanging();
					this._TrainingDaysForWeek = value;
					this.SendPropertyChanged("TrainingDaysForWeek");
					this.OnTrainingDaysForWeekChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrainingFrequencyAssistance", DbType="Int")]
		public System.Nullable<int> TrainingFrequencyAssistance
		{
			get
			{
				return this._TrainingFrequencyAssistance;
			}
			set
			{
				if ((this._TrainingFrequencyAssistance != value))
				{
					this.OnTrainingFrequencyAssistanceChanging(value);
					this.SendPropertyChanging();
					this._TrainingFrequencyAssistance = value;
					this.SendPropertyChanged("TrainingFrequencyAssistance");
					this.OnTrainingFrequencyAssistanceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrainingFrequencyTime", DbType="Int")]
		public System.Nullable<int> TrainingFrequencyTime
		{
			get
			{
				return this._TrainingFrequencyTime;
			}
			set
			{
				if ((this._TrainingFrequencyTime != value))
				{
					this.OnTrainingFrequencyTimeChanging(value);
					this.SendPropertyChanging();
					this._TrainingFrequencyTime = value;
					this.SendPropertyChanged("TrainingFrequencyTime");
					this.OnTrainingFrequencyTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrainingRange", DbType="NVarChar(MAX)")]
		public string TrainingRange
		{
			get
			{
				return this._TrainingRange;
			}
			set
			{
				if ((this._TrainingRange != value))
				{
					this.OnTrainingRangeChanging(value);
					this.SendPropertyChanging();
					this._TrainingRange = value;
					this.SendPropertyChanged("TrainingRange");
					this.OnTrainingRangeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TricipitalFold", DbType="Float")]
		public System.Nullable<double> TricipitalFold
		{
			get
			{
				return this._TricipitalFold;
			}
			set
			{
				if ((this._TricipitalFold != value))
				{
					this.OnTricipitalFoldChanging(value);
					this.SendPropertyChanging();
					this._TricipitalFold = value;
					this.SendPropertyChanged("TricipitalFold");
					this.OnTricipitalFoldChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeConsultationID", DbType="Int")]
		public System.Nullable<int> TypeConsultationID
		{
			get
			{
				return this._TypeConsultationID;
			}
			set
			{
				// Same order as the other setters, but with no association guard, because this
				// key-like column has no reference in this class.
				if ((this._TypeConsultationID != value))
				{
					this.OnTypeConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._TypeConsultationID = value;
					this.SendPropertyChanged("TypeConsultationID");
					this.OnTypeConsultationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valoration", DbType="NVarChar(MAX)")]
		public string Valoration
		{
			get
			{
				return this._Valoration;
			}
			set
			{
				if ((this._Valoration != value))
				{
					this.OnValorationChanging(value);
					this.SendPropertyChanging();
					this._Valoration = value;
					this.SendPropertyChanged("Valoration");
					this.OnValorationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisceralFatPercentage", DbType="Float")]
		public System.Nullable<double> VisceralFatPercentage
		{
			get
			{
				return this._VisceralFatPercentage;
			}
			set
			{
				if ((this._VisceralFatPercentage != value))
				{
					this.OnVisceralFatPercentageChanging(value);
					this.SendPropertyChanging();
					this._VisceralFatPercentage = value;
					this.SendPropertyChanged("VisceralFatPercentage");
					this.OnVisceralFatPercentageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WaistPerimeter", DbType="Float")]
		public System.Nullable<double> WaistPerimeter
		{
			get
			{
				return this._WaistPerimeter;
			}
			set
			{
				if ((this._WaistPerimeter != value))
				{
					this.OnWaistPerimeterChanging(value);
					this.SendPropertyChanging();
					this._WaistPerimeter = value;
					this.SendPropertyChanged("WaistPerimeter");
					this.OnWaistPerimeterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WakeUp", DbType="NVarChar(MAX)")]
		public string WakeUp
		{
			get
			{
				return this._WakeUp;
			}
			set
			{
				if ((this._WakeUp != value))
				{
					this.OnWakeUpChanging(value);
					this.SendPropertyChanging();
					this._WakeUp = value;
					this.SendPropertyChanged("WakeUp");
					this.OnWakeUpChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WeightGoal", DbType="Float")]
		public System.Nullable<double> WeightGoal
		{
			get
			{
				return this._WeightGoal;
			}
			set
			{
				if ((this._WeightGoal != value))
				{
					this.OnWeightGoalChanging(value);
					this.SendPropertyChanging();
					this._WeightGoal = value;
					this.SendPropertyChanged("WeightGoal");
					this.OnWeightGoalChanged();
				}
			}
		}
		
		/// <summary>
		/// The last scalar column. After its field, only the association properties and the
		/// notification plumbing remain.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Yuhasz", DbType="Float")]
		public System.Nullable<double> Yuhasz
		{
			get
			{
				return this._Yuhasz;
			}
			set
			{
				if ((this._Yuhasz != value))
				{
					this.OnYuhaszChanging(value);
					this.SendPropertyChanging();
					this._Yuhasz = value;
					this.SendPropertyChanged("Yuhasz");
					this.OnYuhaszChanged();
				}
			}
		}
		
		/// <summary>
		/// Navigation to the BoneStructure row named by BoneStructureID. ThisKey and OtherKey both
		/// name BoneStructureID, and IsForeignKey marks this side as the one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BoneStructure_MedicalConsultationDetailNutritionist", Storage="_BoneStructure", ThisKey="BoneStructureID", OtherKey="BoneStructureID", IsForeignKey=true)]
		public BoneStructure BoneStructure
		{
			get
			{
				// On a row materialized by a DataContext, reading Entity can load the related row
				// on first access. On a new entity it returns whatever was assigned, or null.
				return this._BoneStructure.Entity;
			}
			set
			{
				// The old entity is read first so it can be detached from its collection. Like the
				// getter, this read can trigger a load on a materialized row.
				BoneStructure previousValue = this._BoneStructure.Entity;
				// Also runs when value equals the current entity but nothing has been loaded or
				// assigned yet. Example: BoneStructureID is set to 5 directly, then BoneStructure
				// = null. previousValue is null, equal to value, but HasLoadedOrAssignedValue is
				// false, so the block runs, the key becomes null, and later writes to
				// BoneStructureID throw.
				if (((previousValue != value) 
							|| (this._BoneStructure.HasLoadedOrAssignedValue == false)))
				{
					// One changing notification covers both the reference and the key field
					// written below, since the key field is changed without going through its own
					// setter.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove. If the collection's removal calls back into this
						// setter to null the reference, previousValue is then null and equal to
						// the incoming null, the reference counts as assigned, and the guard above
						// stops the cycle.
						this._BoneStructure.Entity = null;
						// Takes this row out of the old BoneStructure's collection, so that side
						// no longer lists it.
						previousValue.MedicalConsultationDetailNutritionist.Remove(this);
					}
					this._BoneStructure.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new entity's collection so both sides agree. The
						// entity is stored on this side first, so a callback from Add finds the
						// reference already set and does nothing.
						value.MedicalConsultationDetailNutritionist.Add(this);
						// Written to the field, not the BoneStructureID property. The key's own
						// hooks and its BoneStructureID notification don't run, and the guard
						// there, which would now throw, is never reached.
						this._BoneStructureID = value.BoneStructureID;
					}
					else
					{
						// Clearing the reference clears the key too, so the row never keeps a key
						// pointing at a row it has just been detached from.
						this._BoneStructureID = default(System.Nullable<int>);
					}
					// Only "BoneStructure" is announced. A listener bound only to BoneStructureID
					// does not hear about key changes made through this setter.
					this.SendPropertyChanged("BoneStructure");
				}
			}
		}
		
		/// <summary>
		/// A one-to-one link through the primary key. The reverse side on MedicalConsultation is a
		/// single MedicalConsultationDetailNutritionist property rather than a collection, so
		/// detaching and attaching assign that property instead of calling Remove and Add.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_MedicalConsultationDetailNutritionist", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// Same guard as the other associations. On a fresh entity, assigning null still
				// runs the block once and resets MedicalConsultationID to 0, overwriting any key
				// set directly before.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the back reference is nulled. If the other side's setter
						// calls back into this one, previousValue is then null and the guard stops
						// the cycle.
						this._MedicalConsultation.Entity = null;
						// Detaches by nulling the old consultation's back reference, so it no
						// longer points at this row.
						previousValue.MedicalConsultationDetailNutritionist = null;
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						// Points the new consultation's back reference at this row, so navigation
						// from the consultation reaches it.
						value.MedicalConsultationDetailNutritionist = this;
						// Takes the consultation's key as this row's primary key, at the moment of
						// assignment. With a new consultation whose key is still 0, this copies 0,
						// and the key is not updated here later.
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						// Clearing leaves the primary key at 0, the int default, because the
						// column can't hold null.
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}
		
		/// <summary>
		/// Navigation whose key pair differs by name: this row's ReferredTo matches the module's
		/// ModuleID. The related collection on ModuleMedicalModule is named after this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultationDetailNutritionist", Storage="_ModuleMedicalModule", ThisKey="ReferredTo", OtherKey="ModuleID", IsForeignKey=true)]
		public ModuleMedicalModule ModuleMedicalModule
		{
			get
			{
				return this._ModuleMedicalModule.Entity;
			}
			set
			{
				ModuleMedicalModule previousValue = this._ModuleMedicalModule.Entity;
				if (((previousValue != value) 
							|| (this._ModuleMedicalModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ModuleMedicalModule.Entity = null;
						// Removes this row from the old module's collection after the local
						// reference has been nulled, so any callback from Remove finds nothing
						// left to detach.
						previousValue.MedicalConsultationDetailNutritionist.Remove(this);
					}
					this._ModuleMedicalModule.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultationDetailNutritionist.Add(this);
						// Copies ModuleID into _ReferredTo, the field behind ReferredTo.
						// ReferredTo's own hooks and notification are not raised, only
						// "ModuleMedicalModule" below.
						this._ReferredTo = value.ModuleID;
					}
					else
					{
						// Clearing the module sets ReferredTo back to null, so reading ReferredTo
						// afterwards returns null rather than the old ModuleID.
						this._ReferredTo = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("ModuleMedicalModule");
				}
			}
		}
		
		/// <summary>
		/// Navigation to ExternalCause through ExternalCauseID. Both sides of the key carry the
		/// same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ExternalCause_MedicalConsultationDetailNutritionist", Storage="_ExternalCause", ThisKey="ExternalCauseID", OtherKey="ExternalCauseID", IsForeignKey=true)]
		public ExternalCause ExternalCause
		{
			get
			{
				return this._ExternalCause.Entity;
			}
			set
			{
				ExternalCause previousValue = this._ExternalCause.Entity;
				// As with the other references, a first assignment of null still counts, marks the
				// reference as assigned, and blocks later direct writes to ExternalCauseID.
				if (((previousValue != value) 
							|| (this._ExternalCause.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ExternalCause.Entity = null;
						// Detaches this row from the old ExternalCause's collection once the local
						// reference has already been cleared.
						previousValue.MedicalConsultationDetailNutritionist.Remove(this);
					}
					this._ExternalCause.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultationDetailNutritionist.Add(this);
						// Copies the related key into the field behind ExternalCauseID, without
						// that property's hooks or notification.
						this._ExternalCauseID = value.ExternalCauseID;
					}
					else
					{
						this._ExternalCauseID = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("ExternalCause");
				}
			}
		}
		
		/// <summary>
		/// The property has the same name as its type. Its key SomatotypeID is matched against
		/// intPKSomatotipo on the related row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_MedicalConsultationDetailNutritionist", Storage="_tblSomatotipo", ThisKey="SomatotypeID", OtherKey="intPKSomatotipo", IsForeignKey=true)]
		public tblSomatotipo tblSomatotipo
		{
			get
			{
				return this._tblSomatotipo.Entity;
			}
			set
			{
				tblSomatotipo previousValue = this._tblSomatotipo.Entity;
				if (((previousValue != value) 
							|| (this._tblSomatotipo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblSomatotipo.Entity = null;
						// Detaches from the old row's MedicalConsultationDetailNutritionist
						// collection after clearing the local reference, in the same order as the
						// other one-to-many associations.
						previousValue.MedicalConsultationDetailNutritionist.Remove(this);
					}
					this._tblSomatotipo.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultationDetailNutritionist.Add(this);
						// Takes intPKSomatotipo from the related row into the field behind
						// SomatotypeID. A new related row whose intPKSomatotipo is still 0 gives
						// this row a key of 0, not null.
						this._SomatotypeID = value.intPKSomatotipo;
					}
					else
					{
						// Clearing the reference sets SomatotypeID to null, so this row no longer
						// refers to any row.
						this._SomatotypeID = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("tblSomatotipo");
				}
			}
		}
		
		/// <summary>
		/// Navigation to ConsultationPurpose through ConsultationPurposeID, one of the many rows
		/// listed in that purpose's collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConsultationPurpose_MedicalConsultationDetailNutritionist", Storage="_ConsultationPurpose", ThisKey="ConsultationPurposeID", OtherKey="ConsultationPurposeID", IsForeignKey=true)]
		public ConsultationPurpose ConsultationPurpose
		{
			get
			{
				return this._ConsultationPurpose.Entity;
			}
			set
			{
				ConsultationPurpose previousValue = this._ConsultationPurpose.Entity;
				// Assigning the same ConsultationPurpose again does nothing once the reference has
				// been loaded or assigned, so no events fire and the collection is not touched
				// twice.
				if (((previousValue != value) 
							|| (this._ConsultationPurpose.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ConsultationPurpose.Entity = null;
						previousValue.MedicalConsultationDetailNutritionist.Remove(this);
					}
					this._ConsultationPurpose.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultationDetailNutritionist.Add(this);
						// Copies the purpose's key into the field behind ConsultationPurposeID, so
						// the key and the reference stay equal without going through the key
						// setter, which would throw at this point.
						this._ConsultationPurposeID = value.ConsultationPurposeID;
					}
					else
					{
						// Clearing sets the key to null, the nullable default, so the column can
						// be saved as having no purpose.
						this._ConsultationPurposeID = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("ConsultationPurpose");
				}
			}
		}
		
		/// <summary>
		/// Carries no property name; every raise uses the shared empty args. PropertyChanged, by
		/// contrast, names the property or association that changed.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before its field write. It is virtual, so a derived class can
		/// watch every changing notification from all setters in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Raising only when at least one handler is attached avoids invoking a null delegate,
			// which would throw NullReferenceException.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each write with the name supplied by the setter. For association setters
		/// that is the reference name, not the key column name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Creates new event args on every call, unlike the shared changing args, so each
				// handler receives the name of the member that actually changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
