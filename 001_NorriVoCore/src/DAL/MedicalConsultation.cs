#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MedicalConsultation")]
	public partial class MedicalConsultation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every PropertyChanging notification this class raises, so no
		/// object is allocated per change. Because of that, a handler cannot tell from these
		/// arguments which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key, set by the database identity column on insert. For a new object it stays 0
		/// until the row is saved.
		/// </summary>
		private int _MedicalConsultationID;
		
		/// <summary>
		/// Foreign key to ClinicHistory. It is written either through its own property or by the
		/// ClinicHistory association setter, which copies the parent's ClinicalHistoryID into this
		/// field.
		/// </summary>
		private int _ClinicHistoryID;
		
		private System.DateTime _ConsultationDate;
		
		/// <summary>
		/// Foreign key matched against ModuleMedicalModule.ModuleID. The ModuleMedicalModule setter
		/// overwrites it directly.
		/// </summary>
		private int _ModuleID;
		
		private string _ProfessionalID;
		
		/// <summary>
		/// Optional key of the linked tblCitas row (its intPkCita). Null means no linked row, and
		/// clearing the tblCitas association resets it to null.
		/// </summary>
		private System.Nullable<int> _AppointmentID;
		
		/// <summary>
		/// Nullable column with no association, so any value, including null, is stored as given.
		/// </summary>
		private System.Nullable<int> _NumberAppointment;
		
		/// <summary>
		/// Required integer column with no association declared in this class.
		/// </summary>
		private int _BranchID;
		
		private string _CompanionName;
		
		private string _CompanionTel;
		
		private string _CompanionRelationship;

		/// <summary>
		/// Nullable bit column: null, true and false are three distinct stored states.
		/// </summary>
		private System.Nullable<bool> _bitEditMode;

		/// <summary>
		/// Nullable int column mapped under this name with no association.
		/// </summary>
		private System.Nullable<int> _cdplusu;
		
		/// <summary>
		/// One-to-many child collections. Each is created in the constructor with its own attach
		/// and detach callbacks, and the field is never replaced afterwards.
		/// </summary>
		private EntitySet<ConsultationAMA> _ConsultationAMA;
		
		private EntitySet<ConsultationBackRisk> _ConsultationBackRisk;
		
		private EntitySet<ConsultationBodySegment> _ConsultationBodySegment;
		
		private EntitySet<ConsultationDiagnostic> _ConsultationDiagnostic;
		
		private EntitySet<ConsultationEvaluationBySystem> _ConsultationEvaluationBySystem;
		
		private EntitySet<ConsultationFamilyBackground> _ConsultationFamilyBackground;
		
		private EntitySet<ConsultationFeedingSchedule> _ConsultationFeedingSchedule;
		
		private EntitySet<ConsultationFile> _ConsultationFile;
		
		private EntitySet<ConsultationFlexibility> _ConsultationFlexibility;
		
		private EntitySet<ConsultationHipRiskHigherKinetics> _ConsultationHipRiskHigherKinetics;
		
		private EntitySet<ConsultationLowerKineticHipRisk> _ConsultationLowerKineticHipRisk;
		
		private EntitySet<ConsultationMedicine> _ConsultationMedicine;
		
		private EntitySet<ConsultationNutritionalSupplement> _ConsultationNutritionalSupplement;

        private EntitySet<ConsultationObjetive> _ConsultationObjetive;

        private EntitySet<ConsultationOccupationalHistory> _ConsultationOccupationalHistory;
		
		private EntitySet<ConsultationPersonalHistory> _ConsultationPersonalHistory;
		
		private EntitySet<ConsultationSportsBackground> _ConsultationSportsBackground;
		
		private EntitySet<LogPrintClinicHistory> _LogPrintClinicHistory;
		
		/// <summary>
		/// One-to-one detail rows, each keyed on this row's MedicalConsultationID. A default
		/// EntityRef starts with no loaded or assigned value.
		/// </summary>
		private EntityRef<MedicalConsultationDetailDoctor> _MedicalConsultationDetailDoctor;
		
		private EntityRef<MedicalConsultationDetailPhysiotherapist> _MedicalConsultationDetailPhysiotherapist;
		
		private EntityRef<MedicalConsultationDetailEvaluator> _MedicalConsultationDetailEvaluator;
		
		private EntityRef<MedicalConsultationDetailNutritionist> _MedicalConsultationDetailNutritionist;
		
		/// <summary>
		/// Parent rows this consultation points to through its own foreign-key fields
		/// (AppointmentID, ClinicHistoryID, ModuleID).
		/// </summary>
		private EntityRef<tblCitas> _tblCitas;
		
		private EntityRef<ClinicHistory> _ClinicHistory;
		
		private EntityRef<ModuleMedicalModule> _ModuleMedicalModule;

	#region Extensibility Method Declarations
		/// <summary>
		/// Partial hooks: when no other part of this partial class implements them, the compiler
		/// removes these calls entirely. OnCreated runs at the end of the constructor.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each ...Changing hook receives the incoming value before the field is written. The
		/// matching ...Changed hook runs after the write and after PropertyChanged has been raised.
		/// </summary>
		partial void OnMedicalConsultationIDChanging(int value);
		partial void OnMedicalConsultationIDChanged();
		partial void OnClinicHistoryIDChanging(int value);
		partial void OnClinicHistoryIDChanged();
		partial void OnConsultationDateChanging(System.DateTime value);
		partial void OnConsultationDateChanged();
		partial void OnModuleIDChanging(int value);
		partial void OnModuleIDChanged();
		partial void OnProfessionalIDChanging(string value);
		partial void OnProfessionalIDChanged();
		partial void OnAppointmentIDChanging(System.Nullable<int> value);
		partial void OnAppointmentIDChanged();
		partial void OnNumberAppointmentChanging(System.Nullable<int> value);
		partial void OnNumberAppointmentChanged();
		partial void OnBranchIDChanging(int value);
		partial void OnBranchIDChanged();
		partial void OnCompanionNameChanging(string value);
		partial void OnCompanionNameChanged();
		partial void OnCompanionTelChanging(string value);
		partial void OnCompanionTelChanged();
		partial void OnCompanionRelationshipChanging(string value);
		partial void OnCompanionRelationshipChanged();
		partial void OnbitEditModeChanging(System.Nullable<bool> value);
		partial void OnbitEditModeChanged();
		partial void Oncdplusu_Changing(System.Nullable<int> value);
		partial void Oncdplusu_Changed();
		#endregion

		/// <summary>
		/// Wires each child collection to its attach and detach callbacks, so that adding an entity
		/// to the collection sets its back-reference and removing one clears it. The EntityRef
		/// fields are reset to their defaults. OnCreated runs last, so an implementation of it
		/// already sees initialized collections.
		/// </summary>
		public MedicalConsultation()
		{
			// The two delegates run when an entity is added to or removed from this set, including
			// removals made by Assign.
			this._ConsultationAMA = new EntitySet<ConsultationAMA>(new Action<ConsultationAMA>(this.attach_ConsultationAMA), new Action<ConsultationAMA>(this.detach_ConsultationAMA));
			this._ConsultationBackRisk = new EntitySet<ConsultationBackRisk>(new Action<ConsultationBackRisk>(this.attach_ConsultationBackRisk), new Action<ConsultationBackRisk>(this.detach_ConsultationBackRisk));
			this._ConsultationBodySegment = new EntitySet<ConsultationBodySegment>(new Action<ConsultationBodySegment>(this.attach_ConsultationBodySegment), new Action<ConsultationBodySegment>(this.detach_ConsultationBodySegment));
			this._ConsultationDiagnostic = new EntitySet<ConsultationDiagnostic>(new Action<ConsultationDiagnostic>(this.attach_ConsultationDiagnostic), new Action<ConsultationDiagnostic>(this.detach_ConsultationDiagnostic));
			this._ConsultationEvaluationBySystem = new EntitySet<ConsultationEvaluationBySystem>(new Action<ConsultationEvaluationBySystem>(this.attach_ConsultationEvaluationBySystem), new Action<ConsultationEvaluationBySystem>(this.detach_ConsultationEvaluationBySystem));
			this._ConsultationFamilyBackground = new EntitySet<ConsultationFamilyBackground>(new Action<ConsultationFamilyBackground>(this.attach_ConsultationFamilyBackground), new Action<ConsultationFamilyBackground>(this.detach_ConsultationFamilyBackground));
			this._ConsultationFeedingSchedule = new EntitySet<ConsultationFeedingSchedule>(new Action<ConsultationFeedingSchedule>(this.attach_ConsultationFeedingSchedule), new Action<ConsultationFeedingSchedule>(this.detach_ConsultationFeedingSchedule));
			this._ConsultationFile = new EntitySet<ConsultationFile>(new Action<ConsultationFile>(this.attach_ConsultationFile), new Action<ConsultationFile>(this.detach_ConsultationFile));
			this._ConsultationFlexibility = new EntitySet<ConsultationFlexibility>(new Action<ConsultationFlexibility>(this.attach_ConsultationFlexibility), new Action<ConsultationFlexibility>(this.detach_ConsultationFlexibility));
			this._ConsultationHipRiskHigherKinetics = new EntitySet<ConsultationHipRiskHigherKinetics>(new Action<ConsultationHipRiskHigherKinetics>(this.attach_ConsultationHipRiskHigherKinetics), new Action<ConsultationHipRiskHigherKinetics>(this.detach_ConsultationHipRiskHigherKinetics));
			this._ConsultationLowerKineticHipRisk = new EntitySet<ConsultationLowerKineticHipRisk>(new Action<ConsultationLowerKineticHipRisk>(this.attach_ConsultationLowerKineticHipRisk), new Action<ConsultationLowerKineticHipRisk>(this.detach_ConsultationLowerKineticHipRisk));
			this._ConsultationMedicine = new EntitySet<ConsultationMedicine>(new Action<ConsultationMedicine>(this.attach_ConsultationMedicine), new Action<ConsultationMedicine>(this.detach_ConsultationMedicine));
			this._ConsultationNutritionalSupplement = new EntitySet<ConsultationNutritionalSupplement>(new Action<ConsultationNutritionalSupplement>(this.attach_ConsultationNutritionalSupplement), new Action<ConsultationNutritionalSupplement>(this.detach_ConsultationNutritionalSupplement));
			this._ConsultationObjetive = new EntitySet<ConsultationObjetive>(new Action<ConsultationObjetive>(this.attach_ConsultationObjetive), new Action<ConsultationObjetive>(this.detach_ConsultationObjetive));
			this._ConsultationOccupationalHistory = new EntitySet<ConsultationOccupationalHistory>(new Action<ConsultationOccupationalHistory>(this.attach_ConsultationOccupationalHistory), new Action<ConsultationOccupationalHistory>(this.detach_ConsultationOccupationalHistory));
			this._ConsultationPersonalHistory = new EntitySet<ConsultationPersonalHistory>(new Action<ConsultationPersonalHistory>(this.attach_ConsultationPersonalHistory), new Action<ConsultationPersonalHistory>(this.detach_ConsultationPersonalHistory));
			this._ConsultationSportsBackground = new EntitySet<ConsultationSportsBackground>(new Action<ConsultationSportsBackground>(this.attach_ConsultationSportsBackground), new Action<ConsultationSportsBackground>(this.detach_ConsultationSportsBackground));
			this._LogPrintClinicHistory = new EntitySet<LogPrintClinicHistory>(new Action<LogPrintClinicHistory>(this.attach_LogPrintClinicHistory), new Action<LogPrintClinicHistory>(this.detach_LogPrintClinicHistory));
			// A default EntityRef reports no loaded or assigned value. That is what lets the first
			// assignment through each association setter proceed even when the new value is null.
			this._MedicalConsultationDetailDoctor = default(EntityRef<MedicalConsultationDetailDoctor>);
			this._MedicalConsultationDetailPhysiotherapist = default(EntityRef<MedicalConsultationDetailPhysiotherapist>);
			this._MedicalConsultationDetailEvaluator = default(EntityRef<MedicalConsultationDetailEvaluator>);
			this._MedicalConsultationDetailNutritionist = default(EntityRef<MedicalConsultationDetailNutritionist>);
			this._tblCitas = default(EntityRef<tblCitas>);
			this._ClinicHistory = default(EntityRef<ClinicHistory>);
			this._ModuleMedicalModule = default(EntityRef<ModuleMedicalModule>);
			// Called after all fields are set up, so any extension code can safely use the
			// collections.
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key. With AutoSync.OnInsert, the value generated by the database is
		/// read back into this property after the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MedicalConsultationID
		{
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				// Assigning the current value is a no-op: no hooks run and no events fire, so the
				// change tracker does not see an unchanged property as modified.
				if ((this._MedicalConsultationID != value))
				{
					// The hook runs before SendPropertyChanging, so an exception thrown from it
					// leaves both the field and the tracker untouched.
					this.OnMedicalConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
					this.OnMedicalConsultationIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Required foreign key to ClinicHistory.ClinicalHistoryID. Note that the two key names are
		/// spelled differently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicHistoryID", DbType="Int NOT NULL")]
		public int ClinicHistoryID
		{
			get
			{
				return this._ClinicHistoryID;
			}
			set
			{
				if ((this._ClinicHistoryID != value))
				{
					// Once the ClinicHistory reference has been loaded or assigned, the raw key
					// may no longer be edited; the association must be changed instead. For
					// example, after reading ClinicHistory with ID 7, setting ClinicHistoryID to 9
					// throws, while setting it to 7 again passes the equality check and does
					// nothing.
					if (this._ClinicHistory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnClinicHistoryIDChanging(value);
					this.SendPropertyChanging();
					this._ClinicHistoryID = value;
					this.SendPropertyChanged("ClinicHistoryID");
					this.OnClinicHistoryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Required datetime column. A DateTime compare uses exact ticks, so two values that differ
		/// only by milliseconds still count as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationDate", DbType="DateTime NOT NULL")]
		public System.DateTime ConsultationDate
		{
			get
			{
				return this._ConsultationDate;
			}
			set
			{
				if ((this._ConsultationDate != value))
				{
					this.OnConsultationDateChanging(value);
					this.SendPropertyChanging();
					this._ConsultationDate = value;
					this.SendPropertyChanged("ConsultationDate");
					this.OnConsultationDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Required foreign key to ModuleMedicalModule.ModuleID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL")]
		public int ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					// Same guard as ClinicHistoryID: once ModuleMedicalModule is loaded or
					// assigned, change the module through that property, not through this key.
					if (this._ModuleMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnModuleIDChanging(value);
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
					this.OnModuleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Required text column (CanBeNull=false). The string != operator compares contents, so
		/// assigning equal text held in a different string instance raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfessionalID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ProfessionalID
		{
			get
			{
				return this._ProfessionalID;
			}
			set
			{
				// A null assignment passes this check when a value was present. It is still
				// accepted here, even though the column is declared NOT NULL.
				if ((this._ProfessionalID != value))
				{
					this.OnProfessionalIDChanging(value);
					this.SendPropertyChanging();
					this._ProfessionalID = value;
					this.SendPropertyChanged("ProfessionalID");
					this.OnProfessionalIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key to tblCitas.intPkCita.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppointmentID", DbType="Int")]
		public System.Nullable<int> AppointmentID
		{
			get
			{
				return this._AppointmentID;
			}
			set
			{
				// Lifted comparison: null against null counts as equal, while null against 5
				// counts as different and goes on to the guard below.
				if ((this._AppointmentID != value))
				{
					// Once the tblCitas reference is loaded or assigned, the key must be changed
					// through that association, even when the change is to or from null.
					if (this._tblCitas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAppointmentIDChanging(value);
					this.SendPropertyChanging();
					this._AppointmentID = value;
					this.SendPropertyChanged("AppointmentID");
					this.OnAppointmentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable integer with no association, so no foreign-key guard applies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberAppointment", DbType="Int")]
		public System.Nullable<int> NumberAppointment
		{
			get
			{
				return this._NumberAppointment;
			}
			set
			{
				if ((this._NumberAppointment != value))
				{
					this.OnNumberAppointmentChanging(value);
					this.SendPropertyChanging();
					this._NumberAppointment = value;
					this.SendPropertyChanged("NumberAppointment");
					this.OnNumberAppointmentChanged();
				}
			}
		}
		
		/// <summary>
		/// Required integer. No association is declared for it in this class, so the setter has no
		/// foreign-key guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					this.OnBranchIDChanging(value);
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
					this.OnBranchIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The three companion columns are optional VarChar(MAX) values. Null and empty text are
		/// different values here and are stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanionName", DbType="VarChar(MAX)")]
		public string CompanionName
		{
			get
			{
				return this._CompanionName;
			}
			set
			{
				if ((this._CompanionName != value))
				{
					this.OnCompanionNameChanging(value);
					this.SendPropertyChanging();
					this._CompanionName = value;
					this.SendPropertyChanged("CompanionName");
					this.OnCompanionNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanionTel", DbType="VarChar(MAX)")]
		public string CompanionTel
		{
			get
			{
				return this._CompanionTel;
			}
			set
			{
				if ((this._CompanionTel != value))
				{
					this.OnCompanionTelChanging(value);
					this.SendPropertyChanging();
					this._CompanionTel = value;
					this.SendPropertyChanged("CompanionTel");
					this.OnCompanionTelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompanionRelationship", DbType="VarChar(MAX)")]
		public string CompanionRelationship
		{
			get
			{
				return this._CompanionRelationship;
			}
			set
			{
				if ((this._CompanionRelationship != value))
				{
					this.OnCompanionRelationshipChanging(value);
					this.SendPropertyChanging();
					this._CompanionRelationship = value;
					this.SendPropertyChanged("CompanionRelationship");
					this.OnCompanionRelationshipChanged();
				}
			}
		}

		/// <summary>
		/// Column and property share the name bitEditMode. The lifted != treats a move between null
		/// and false as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEditMode", DbType="Bit")]
		public System.Nullable<bool> bitEditMode
		{
			get
			{
				return this._bitEditMode;
			}
			set
			{
				if ((this._bitEditMode != value))
				{
					this.OnbitEditModeChanging(value);
					this.SendPropertyChanging();
					this._bitEditMode = value;
					this.SendPropertyChanged("bitEditMode");
					this.OnbitEditModeChanged();
				}
			}
		}

		/// <summary>
		/// Column and property share the name cdplusu. Its hooks carry an extra underscore
		/// (Oncdplusu_Changing / Oncdplusu_Changed), and any implementation must match that
		/// spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdplusu", DbType="Int")]
		public System.Nullable<int> cdplusu
		{
			get
			{
				return this._cdplusu;
			}
			set
			{
				if ((this._cdplusu != value))
				{
					this.Oncdplusu_Changing(value);
					this.SendPropertyChanging();
					this._cdplusu = value;
					this.SendPropertyChanged("cdplusu");
					this.Oncdplusu_Changed();
				}
			}
		}

		/// <summary>
		/// One-to-many link: children whose MedicalConsultationID equals this row's key. The setter
		/// calls Assign to replace the set's contents instead of the field itself, so the
		/// collection instance and its attach and detach callbacks survive. Entities dropped by
		/// Assign go through the detach callback, and entities added go through attach.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationAMA", Storage="_ConsultationAMA", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationAMA> ConsultationAMA
		{
			get
			{
				return this._ConsultationAMA;
			}
			set
			{
				this._ConsultationAMA.Assign(value);
			}
		}
		
		/// <summary>
		/// Same child-collection pattern as ConsultationAMA, joined on MedicalConsultationID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationBackRisk", Storage="_ConsultationBackRisk", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationBackRisk> ConsultationBackRisk
		{
			get
			{
				return this._ConsultationBackRisk;
			}
			set
			{
				this._ConsultationBackRisk.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID. Its setter copies the given entities
		/// into the existing set through Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationBodySegment", Storage="_ConsultationBodySegment", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationBodySegment> ConsultationBodySegment
		{
			get
			{
				return this._ConsultationBodySegment;
			}
			set
			{
				this._ConsultationBodySegment.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationDiagnostic", Storage="_ConsultationDiagnostic", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationDiagnostic> ConsultationDiagnostic
		{
			get
			{
				return this._ConsultationDiagnostic;
			}
			set
			{
				this._ConsultationDiagnostic.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationEvaluationBySystem", Storage="_ConsultationEvaluationBySystem", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationEvaluationBySystem> ConsultationEvaluationBySystem
		{
			get
			{
				return this._ConsultationEvaluationBySystem;
			}
			set
			{
				this._ConsultationEvaluationBySystem.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFamilyBackground", Storage="_ConsultationFamilyBackground", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationFamilyBackground> ConsultationFamilyBackground
		{
			get
			{
				return this._ConsultationFamilyBackground;
			}
			set
			{
				this._ConsultationFamilyBackground.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFeedingSchedule", Storage="_ConsultationFeedingSchedule", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationFeedingSchedule> ConsultationFeedingSchedule
		{
			get
			{
				return this._ConsultationFeedingSchedule;
			}
			set
			{
				this._ConsultationFeedingSchedule.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFile", Storage="_ConsultationFile", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationFile> ConsultationFile
		{
			get
			{
				return this._ConsultationFile;
			}
			set
			{
				this._ConsultationFile.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFlexibility", Storage="_ConsultationFlexibility", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationFlexibility> ConsultationFlexibility
		{
			get
			{
				return this._ConsultationFlexibility;
			}
			set
			{
				this._ConsultationFlexibility.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationHipRiskHigherKinetics", Storage="_ConsultationHipRiskHigherKinetics", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationHipRiskHigherKinetics> ConsultationHipRiskHigherKinetics
		{
			get
			{
				return this._ConsultationHipRiskHigherKinetics;
			}
			set
			{
				this._ConsultationHipRiskHigherKinetics.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationLowerKineticHipRisk", Storage="_ConsultationLowerKineticHipRisk", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationLowerKineticHipRisk> ConsultationLowerKineticHipRisk
		{
			get
			{
				return this._ConsultationLowerKineticHipRisk;
			}
			set
			{
				this._ConsultationLowerKineticHipRisk.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationMedicine", Storage="_ConsultationMedicine", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationMedicine> ConsultationMedicine
		{
			get
			{
				return this._ConsultationMedicine;
			}
			set
			{
				this._ConsultationMedicine.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationNutritionalSupplement", Storage="_ConsultationNutritionalSupplement", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationNutritionalSupplement> ConsultationNutritionalSupplement
		{
			get
			{
				return this._ConsultationNutritionalSupplement;
			}
			set
			{
				this._ConsultationNutritionalSupplement.Assign(value);
			}
		}

        /// <summary>
        /// Child collection joined on MedicalConsultationID. The type and property keep the
        /// spelling Objetive, which must match the association name exactly.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationObjetive", Storage="_ConsultationObjetive", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
        public EntitySet<ConsultationObjetive> ConsultationObjetive
        {
            get
            {
                return this._ConsultationObjetive;
            }
            set
            {
                this._ConsultationObjetive.Assign(value);
            }
        }
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationOccupationalHistory", Storage="_ConsultationOccupationalHistory", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationOccupationalHistory> ConsultationOccupationalHistory
		{
			get
			{
				return this._ConsultationOccupationalHistory;
			}
			set
			{
				this._ConsultationOccupationalHistory.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationPersonalHistory", Storage="_ConsultationPersonalHistory", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationPersonalHistory> ConsultationPersonalHistory
		{
			get
			{
				return this._ConsultationPersonalHistory;
			}
			set
			{
				this._ConsultationPersonalHistory.Assign(value);
			}
		}
		
		/// <summary>
		/// Child collection joined on MedicalConsultationID, with the same Assign-based setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationSportsBackground", Storage="_ConsultationSportsBackground", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<ConsultationSportsBackground> ConsultationSportsBackground
		{
			get
			{
				return this._ConsultationSportsBackground;
			}
			set
			{
				this._ConsultationSportsBackground.Assign(value);
			}
		}
		
		/// <summary>
		/// Rows of LogPrintClinicHistory whose MedicalConsultationID equals this row's key, kept in
		/// the same kind of tracked set as the other children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_LogPrintClinicHistory", Storage="_LogPrintClinicHistory", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID")]
		public EntitySet<LogPrintClinicHistory> LogPrintClinicHistory
		{
			get
			{
				return this._LogPrintClinicHistory;
			}
			set
			{
				this._LogPrintClinicHistory.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one detail row. IsForeignKey=false means the key is held by the detail row, and
		/// both sides join on MedicalConsultationID, so this setter has no local key field to
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_MedicalConsultationDetailDoctor", Storage="_MedicalConsultationDetailDoctor", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsUnique=true, IsForeignKey=false)]
		public MedicalConsultationDetailDoctor MedicalConsultationDetailDoctor
		{
			get
			{
				return this._MedicalConsultationDetailDoctor.Entity;
			}
			set
			{
				MedicalConsultationDetailDoctor previousValue = this._MedicalConsultationDetailDoctor.Entity;
				// Runs when the reference actually changes, or the very first time it is set. The
				// second condition lets an initial null assignment mark the reference as assigned.
				if (((previousValue != value) 
							|| (this._MedicalConsultationDetailDoctor.HasLoadedOrAssignedValue == false)))
				{
					// Raised once, before either side of the link is touched.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old detail's back-reference is reset. If
						// that detail's setter calls back into this property, it then finds
						// previousValue null and stops instead of looping.
						this._MedicalConsultationDetailDoctor.Entity = null;
						previousValue.MedicalConsultation = null;
					}
					this._MedicalConsultationDetailDoctor.Entity = value;
					if ((value != null))
					{
						// Passes the reverse side to the new detail's MedicalConsultation setter,
						// so both objects point at each other.
						value.MedicalConsultation = this;
					}
					this.SendPropertyChanged("MedicalConsultationDetailDoctor");
				}
			}
		}
		
		/// <summary>
		/// One-to-one detail row held on the detail side (IsForeignKey=false). Its setter follows
		/// the same unlink-then-link order as MedicalConsultationDetailDoctor.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_MedicalConsultationDetailPhysiotherapist", Storage="_MedicalConsultationDetailPhysiotherapist", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsUnique=true, IsForeignKey=false)]
		public MedicalConsultationDetailPhysiotherapist MedicalConsultationDetailPhysiotherapist
		{
			get
			{
				return this._MedicalConsultationDetailPhysiotherapist.Entity;
			}
			set
			{
				MedicalConsultationDetailPhysiotherapist previousValue = this._MedicalConsultationDetailPhysiotherapist.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultationDetailPhysiotherapist.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultationDetailPhysiotherapist.Entity = null;
						previousValue.MedicalConsultation = null;
					}
					this._MedicalConsultationDetailPhysiotherapist.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation = this;
					}
					this.SendPropertyChanged("MedicalConsultationDetailPhysiotherapist");
				}
			}
		}
		
		/// <summary>
		/// One-to-one detail row held on the detail side. Its setter clears this side first, then
		/// the old detail's back-reference, then links the new detail.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_MedicalConsultationDetailEvaluator", Storage="_MedicalConsultationDetailEvaluator", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsUnique=true, IsForeignKey=false)]
		public MedicalConsultationDetailEvaluator MedicalConsultationDetailEvaluator
		{
			get
			{
				return this._MedicalConsultationDetailEvaluator.Entity;
			}
			set
			{
				MedicalConsultationDetailEvaluator previousValue = this._MedicalConsultationDetailEvaluator.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultationDetailEvaluator.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultationDetailEvaluator.Entity = null;
						previousValue.MedicalConsultation = null;
					}
					this._MedicalConsultationDetailEvaluator.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation = this;
					}
					this.SendPropertyChanged("MedicalConsultationDetailEvaluator");
				}
			}
		}
		
		/// <summary>
		/// One-to-one detail row held on the detail side, with the same unlink-then-link setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_MedicalConsultationDetailNutritionist", Storage="_MedicalConsultationDetailNutritionist", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsUnique=true, IsForeignKey=false)]
		public MedicalConsultationDetailNutritionist MedicalConsultationDetailNutritionist
		{
			get
			{
				return this._MedicalConsultationDetailNutritionist.Entity;
			}
			set
			{
				MedicalConsultationDetailNutritionist previousValue = this._MedicalConsultationDetailNutritionist.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultationDetailNutritionist.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultationDetailNutritionist.Entity = null;
						previousValue.MedicalConsultation = null;
					}
					this._MedicalConsultationDetailNutritionist.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation = this;
					}
					this.SendPropertyChanged("MedicalConsultationDetailNutritionist");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to the row of tblCitas whose intPkCita equals AppointmentID. This
		/// object is the foreign-key side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCitas_MedicalConsultation", Storage="_tblCitas", ThisKey="AppointmentID", OtherKey="intPkCita", IsForeignKey=true)]
		public tblCitas tblCitas
		{
			get
			{
				return this._tblCitas.Entity;
			}
			set
			{
				tblCitas previousValue = this._tblCitas.Entity;
				if (((previousValue != value) 
							|| (this._tblCitas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblCitas.Entity = null;
						// Takes this consultation out of the old parent's MedicalConsultation
						// collection, so that the parent no longer lists it.
						previousValue.MedicalConsultation.Remove(this);
					}
					this._tblCitas.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation.Add(this);
						// Copies the key straight into the field, bypassing the AppointmentID
						// setter. No AppointmentID hooks or events run, and only "tblCitas" is
						// reported. For example, linking a parent with intPkCita 42 leaves
						// AppointmentID at 42.
						this._AppointmentID = value.intPkCita;
					}
					else
					{
						// Unlinking returns the optional key to null rather than to 0.
						this._AppointmentID = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblCitas");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to ClinicHistory, joined as this ClinicHistoryID against the parent's
		/// ClinicalHistoryID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ClinicHistory_MedicalConsultation", Storage="_ClinicHistory", ThisKey="ClinicHistoryID", OtherKey="ClinicalHistoryID", IsForeignKey=true)]
		public ClinicHistory ClinicHistory
		{
			get
			{
				return this._ClinicHistory.Entity;
			}
			set
			{
				ClinicHistory previousValue = this._ClinicHistory.Entity;
				if (((previousValue != value) 
							|| (this._ClinicHistory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ClinicHistory.Entity = null;
						// Removes this object from the previous parent's collection before the new
						// parent is attached.
						previousValue.MedicalConsultation.Remove(this);
					}
					this._ClinicHistory.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation.Add(this);
						// Writes the parent's key into the field directly, so the ClinicHistoryID
						// guard and hooks are skipped. That is the only way the key can change
						// while this reference is loaded.
						this._ClinicHistoryID = value.ClinicalHistoryID;
					}
					else
					{
						// The key is not nullable, so unlinking leaves ClinicHistoryID at 0.
						// Saving in that state would need a parent row with key 0.
						this._ClinicHistoryID = default(int);
					}
					this.SendPropertyChanged("ClinicHistory");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to ModuleMedicalModule, joined on ModuleID on both sides.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultation", Storage="_ModuleMedicalModule", ThisKey="ModuleID", OtherKey="ModuleID", IsForeignKey=true)]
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
						// Detaches this consultation from the old module's MedicalConsultation
						// collection.
						previousValue.MedicalConsultation.Remove(this);
					}
					this._ModuleMedicalModule.Entity = value;
					if ((value != null))
					{
						value.MedicalConsultation.Add(this);
						// Takes the key from the new module without going through the ModuleID
						// setter. For example, a module with ModuleID 3 leaves this object's
						// ModuleID at 3.
						this._ModuleID = value.ModuleID;
					}
					else
					{
						// Clearing the module sets ModuleID back to 0, because the column is
						// non-nullable.
						this._ModuleID = default(int);
					}
					this.SendPropertyChanged("ModuleMedicalModule");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped value or association changes. A LINQ to SQL DataContext that
		/// tracks this object listens to it so it can keep the original values before the first
		/// edit.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, carrying the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers. It always passes the shared empty-name
		/// argument object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates a new argument object for each call, carrying the given property name. When
		/// nothing is subscribed, it returns without allocating.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the ConsultationAMA set when an entity is added. It notifies the tracker
		/// first, then points the child back at this consultation.
		/// </summary>
		private void attach_ConsultationAMA(ConsultationAMA entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Called by the set when an entity is removed, including during Assign. It clears the
		/// child's back-reference after notifying.
		/// </summary>
		private void detach_ConsultationAMA(ConsultationAMA entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationBackRisk: raises PropertyChanging on this object, then
		/// sets the child's back-reference to this.
		/// </summary>
		private void attach_ConsultationBackRisk(ConsultationBackRisk entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback: raises PropertyChanging, then sets the removed child's back-reference
		/// to null.
		/// </summary>
		private void detach_ConsultationBackRisk(ConsultationBackRisk entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Runs when a ConsultationBodySegment joins the set and points it at this consultation.
		/// </summary>
		private void attach_ConsultationBodySegment(ConsultationBodySegment entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Runs when a ConsultationBodySegment leaves the set and clears its back-reference.
		/// </summary>
		private void detach_ConsultationBodySegment(ConsultationBodySegment entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationDiagnostic, following the same notify-then-link order.
		/// </summary>
		private void attach_ConsultationDiagnostic(ConsultationDiagnostic entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationDiagnostic, following the same notify-then-unlink order.
		/// </summary>
		private void detach_ConsultationDiagnostic(ConsultationDiagnostic entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationEvaluationBySystem.
		/// </summary>
		private void attach_ConsultationEvaluationBySystem(ConsultationEvaluationBySystem entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationEvaluationBySystem.
		/// </summary>
		private void detach_ConsultationEvaluationBySystem(ConsultationEvaluationBySystem entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationFamilyBackground.
		/// </summary>
		private void attach_ConsultationFamilyBackground(ConsultationFamilyBackground entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationFamilyBackground.
		/// </summary>
		private void detach_ConsultationFamilyBackground(ConsultationFamilyBackground entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationFeedingSchedule.
		/// </summary>
		private void attach_ConsultationFeedingSchedule(ConsultationFeedingSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationFeedingSchedule.
		/// </summary>
		private void detach_ConsultationFeedingSchedule(ConsultationFeedingSchedule entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationFile.
		/// </summary>
		private void attach_ConsultationFile(ConsultationFile entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationFile.
		/// </summary>
		private void detach_ConsultationFile(ConsultationFile entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationFlexibility.
		/// </summary>
		private void attach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationFlexibility.
		/// </summary>
		private void detach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationHipRiskHigherKinetics.
		/// </summary>
		private void attach_ConsultationHipRiskHigherKinetics(ConsultationHipRiskHigherKinetics entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationHipRiskHigherKinetics.
		/// </summary>
		private void detach_ConsultationHipRiskHigherKinetics(ConsultationHipRiskHigherKinetics entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationLowerKineticHipRisk.
		/// </summary>
		private void attach_ConsultationLowerKineticHipRisk(ConsultationLowerKineticHipRisk entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationLowerKineticHipRisk.
		/// </summary>
		private void detach_ConsultationLowerKineticHipRisk(ConsultationLowerKineticHipRisk entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationMedicine.
		/// </summary>
		private void attach_ConsultationMedicine(ConsultationMedicine entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationMedicine.
		/// </summary>
		private void detach_ConsultationMedicine(ConsultationMedicine entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationNutritionalSupplement.
		/// </summary>
		private void attach_ConsultationNutritionalSupplement(ConsultationNutritionalSupplement entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationNutritionalSupplement.
		/// </summary>
		private void detach_ConsultationNutritionalSupplement(ConsultationNutritionalSupplement entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}

        /// <summary>
        /// Attach callback for ConsultationObjetive. The method name must match the delegate
        /// created in the constructor.
        /// </summary>
        private void attach_ConsultationObjetive(ConsultationObjetive entity)
        {
            this.SendPropertyChanging();
            entity.MedicalConsultation = this;
        }

        /// <summary>
        /// Detach callback for ConsultationObjetive.
        /// </summary>
        private void detach_ConsultationObjetive(ConsultationObjetive entity)
        {
            this.SendPropertyChanging();
            entity.MedicalConsultation = null;
        }
		
		/// <summary>
		/// Attach callback for ConsultationOccupationalHistory.
		/// </summary>
		private void attach_ConsultationOccupationalHistory(ConsultationOccupationalHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationOccupationalHistory.
		/// </summary>
		private void detach_ConsultationOccupationalHistory(ConsultationOccupationalHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationPersonalHistory.
		/// </summary>
		private void attach_ConsultationPersonalHistory(ConsultationPersonalHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationPersonalHistory.
		/// </summary>
		private void detach_ConsultationPersonalHistory(ConsultationPersonalHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for ConsultationSportsBackground.
		/// </summary>
		private void attach_ConsultationSportsBackground(ConsultationSportsBackground entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for ConsultationSportsBackground.
		/// </summary>
		private void detach_ConsultationSportsBackground(ConsultationSportsBackground entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
		
		/// <summary>
		/// Attach callback for LogPrintClinicHistory: points the added log row at this
		/// consultation.
		/// </summary>
		private void attach_LogPrintClinicHistory(LogPrintClinicHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = this;
		}
		
		/// <summary>
		/// Detach callback for LogPrintClinicHistory: clears the removed log row's back-reference.
		/// </summary>
		private void detach_LogPrintClinicHistory(LogPrintClinicHistory entity)
		{
			this.SendPropertyChanging();
			entity.MedicalConsultation = null;
		}
	}
}
#pragma warning restore 1591
