/*
 * Suppresses warning 1591, which reports public members without XML documentation comments, for
 * every type below until the matching restore at the end of the file.
 */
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationFile")]
	public partial class ConsultationFile : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object with an empty property name is reused for every
		/// PropertyChanging notification, so no allocation happens per change. Listeners learn only
		/// that something on this entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing field for the identity key. The ColumnAttribute's Storage names it, so LINQ to
		/// SQL writes this field directly when it loads a row, without running the property setter
		/// or raising change events.
		/// </summary>
		private int _ConsultationFileID;

		/// <summary>
		/// Foreign-key value kept in step with _MedicalConsultation. The association setter writes
		/// it directly, and the public setter refuses changes once the reference holds a value.
		/// </summary>
		private int _MedicalConsultationID;

		private string _Name;

		private System.Data.Linq.Binary _File;

		private string _Type;

		/// <summary>
		/// Lazily resolved reference to the owning consultation. A default EntityRef has no loaded
		/// or assigned value, which is the state the MedicalConsultationID setter needs in order to
		/// accept a new key.
		/// </summary>
		private EntityRef<MedicalConsultation> _MedicalConsultation;

    #region Extensibility Method Definitions
    /// <summary>
    /// Partial method hooks that another part of this partial class may implement. Any hook left
    /// unimplemented is dropped along with its calls, so the setters pay nothing for it.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the new value before the field is written and before
    /// PropertyChanging fires. Its matching Changed hook runs after PropertyChanged.
    /// </summary>
    partial void OnConsultationFileIDChanging(int value);
    partial void OnConsultationFileIDChanged();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnFileChanging(System.Data.Linq.Binary value);
    partial void OnFileChanged();
    partial void OnTypeChanging(string value);
    partial void OnTypeChanged();
    #endregion

		/// <summary>
		/// Starts with an empty consultation reference and only then calls OnCreated, so an
		/// implementation of that hook sees the reference already reset.
		/// </summary>
		public ConsultationFile()
		{
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}

		/// <summary>
		/// Primary key filled by the database. IsDbGenerated keeps it out of INSERT values, and
		/// AutoSync.OnInsert reads the new identity back into this field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationFileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationFileID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ConsultationFileID;
			}
			set
			{
				// Assigning the current value returns without any hook or event, so only real
				// changes are reported.
				if ((this._ConsultationFileID != value))
				{
					// The order matters. The Changing hook runs first, then PropertyChanging fires
					// while the old value is still in the field, so a change tracker listening to
					// that event can record the original before it is overwritten.
					this.OnConsultationFileIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationFileID = value;
					this.SendPropertyChanged("ConsultationFileID");
					this.OnConsultationFileIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL")]
		public int MedicalConsultationID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
					// Once the MedicalConsultation reference has been loaded or assigned, the key
					// cannot be set on its own, because it would then disagree with the referenced
					// entity. Change the MedicalConsultation property instead, which updates this
					// key. Assigning the same value as before never reaches this check.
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
		/// The column is VarChar(MAX) NOT NULL with CanBeNull=false. The setter itself still
		/// accepts null; only the mapping and the column disallow it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises no
				// events.
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}

		/// <summary>
		/// The column name is bracketed because FILE is a reserved word in T-SQL. UpdateCheck.Never
		/// leaves this VarBinary(MAX) value out of the optimistic-concurrency comparisons LINQ to
		/// SQL adds to UPDATE and DELETE statements, so only the other columns detect conflicting
		/// edits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[File]", Storage="_File", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary File
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._File;
			}
			set
			{
				if ((this._File != value))
				{
					this.OnFileChanging(value);
					this.SendPropertyChanging();
					this._File = value;
					this.SendPropertyChanged("File");
					this.OnFileChanged();
				}
			}
		}

		/// <summary>
		/// Mapped like Name: the column does not allow null, but the setter does not check for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Type
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}

		/// <summary>
		/// Maps the many-to-one link. This entity's MedicalConsultationID matches the
		/// consultation's MedicalConsultationID, and IsForeignKey marks this side as the one
		/// holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFile", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// Reassigning the current entity is a no-op, with one exception. If the reference
				// was never loaded or assigned, the setter still runs, which marks the reference
				// as assigned.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this file is removed from the old
						// consultation's ConsultationFile collection. If that removal sets this
						// property back to null, the nested call finds nothing to change and
						// returns instead of recursing.
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationFile.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						// The new consultation's collection receives this file, and the key is
						// copied straight into the field. This bypasses the throwing
						// MedicalConsultationID setter and its events. For example, assigning a
						// consultation whose MedicalConsultationID is 42 leaves
						// MedicalConsultationID at 42.
						value.ConsultationFile.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						// Clearing the reference resets the key to 0 rather than null, because
						// both the field and the column are non-nullable ints.
						this._MedicalConsultationID = default(int);
					}
					// Only MedicalConsultation is reported as changed; no separate notification is
					// raised for the key updated alongside it.
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a derived class can change how notifications go out. It sends the shared
		/// empty-named arguments and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Creates new arguments carrying the property's name each time, so handlers can tell which
		/// property changed. Does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationFlexibility")]
	public partial class ConsultationFlexibility : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging on this type in the same way as in ConsultationFile.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ConsultationFlexibilityID;

		private int _MedicalConsultationID;

		/// <summary>
		/// Key into tblGruposMusculares through its intPkGrupoMuscular column. The setter guards it
		/// against _tblGruposMusculares, just as the consultation key is guarded by its reference.
		/// </summary>
		private int _MuscleGroupID;

		/// <summary>
		/// Key into tblRetracciones through its intPKRetraccion column, guarded against
		/// _tblRetracciones.
		/// </summary>
		private int _RetractionID;

		/// <summary>
		/// Three references, each guarding exactly one of the three foreign keys; they do not
		/// affect each other.
		/// </summary>
		private EntityRef<tblGruposMusculares> _tblGruposMusculares;

		private EntityRef<tblRetracciones> _tblRetracciones;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnConsultationFlexibilityIDChanging(int value);
    partial void OnConsultationFlexibilityIDChanged();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnMuscleGroupIDChanging(int value);
    partial void OnMuscleGroupIDChanged();
    partial void OnRetractionIDChanging(int value);
    partial void OnRetractionIDChanged();
    #endregion

		/// <summary>
		/// All three references start empty, so each key can be set directly until its own
		/// reference is loaded or assigned.
		/// </summary>
		public ConsultationFlexibility()
		{
			this._tblGruposMusculares = default(EntityRef<tblGruposMusculares>);
			this._tblRetracciones = default(EntityRef<tblRetracciones>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}

		/// <summary>
		/// Identity key written back by the database after insert, as for the other tables here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationFlexibilityID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationFlexibilityID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ConsultationFlexibilityID;
			}
			set
			{
				if ((this._ConsultationFlexibilityID != value))
				{
					this.OnConsultationFlexibilityIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationFlexibilityID = value;
					this.SendPropertyChanged("ConsultationFlexibilityID");
					this.OnConsultationFlexibilityIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL")]
		public int MedicalConsultationID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
					// Checks only the consultation reference. A loaded muscle group or retraction
					// does not block changing this key.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MuscleGroupID", DbType="Int NOT NULL")]
		public int MuscleGroupID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MuscleGroupID;
			}
			set
			{
				if ((this._MuscleGroupID != value))
				{
					// Once tblGruposMusculares has been read on an attached entity or assigned,
					// changing MuscleGroupID to a different number throws
					// ForeignKeyReferenceAlreadyHasValueException. Move the row to another group
					// through the tblGruposMusculares property instead.
					if (this._tblGruposMusculares.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMuscleGroupIDChanging(value);
					this.SendPropertyChanging();
					this._MuscleGroupID = value;
					this.SendPropertyChanged("MuscleGroupID");
					this.OnMuscleGroupIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetractionID", DbType="Int NOT NULL")]
		public int RetractionID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._RetractionID;
			}
			set
			{
				if ((this._RetractionID != value))
				{
					// Same rule for the retraction key: it can be set directly only while
					// _tblRetracciones holds no loaded or assigned value.
					if (this._tblRetracciones.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRetractionIDChanging(value);
					this.SendPropertyChanging();
					this._RetractionID = value;
					this.SendPropertyChanged("RetractionID");
					this.OnRetractionIDChanged();
				}
			}
		}

		/// <summary>
		/// MuscleGroupID on this side is matched to intPkGrupoMuscular on the muscle group.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblGruposMusculares_ConsultationFlexibility", Storage="_tblGruposMusculares", ThisKey="MuscleGroupID", OtherKey="intPkGrupoMuscular", IsForeignKey=true)]
		public tblGruposMusculares tblGruposMusculares
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._tblGruposMusculares.Entity;
			}
			set
			{
				tblGruposMusculares previousValue = this._tblGruposMusculares.Entity;
				if (((previousValue != value) 
							|| (this._tblGruposMusculares.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before removal keeps any re-entrant reset from the muscle
						// group's ConsultationFlexibility collection from looping back into this
						// setter.
						this._tblGruposMusculares.Entity = null;
						previousValue.ConsultationFlexibility.Remove(this);
					}
					this._tblGruposMusculares.Entity = value;
					if ((value != null))
					{
						value.ConsultationFlexibility.Add(this);
						// The key comes from intPkGrupoMuscular, not from a property named after
						// MuscleGroupID.
						this._MuscleGroupID = value.intPkGrupoMuscular;
					}
					else
					{
						this._MuscleGroupID = default(int);
					}
					this.SendPropertyChanged("tblGruposMusculares");
				}
			}
		}

		/// <summary>
		/// RetractionID on this side is matched to intPKRetraccion on the retraction.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRetracciones_ConsultationFlexibility", Storage="_tblRetracciones", ThisKey="RetractionID", OtherKey="intPKRetraccion", IsForeignKey=true)]
		public tblRetracciones tblRetracciones
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._tblRetracciones.Entity;
			}
			set
			{
				tblRetracciones previousValue = this._tblRetracciones.Entity;
				if (((previousValue != value) 
							|| (this._tblRetracciones.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblRetracciones.Entity = null;
						previousValue.ConsultationFlexibility.Remove(this);
					}
					this._tblRetracciones.Entity = value;
					if ((value != null))
					{
						value.ConsultationFlexibility.Add(this);
						// For example, assigning a retraction whose intPKRetraccion is 3 sets
						// RetractionID to 3; assigning null sets it to 0.
						this._RetractionID = value.intPKRetraccion;
					}
					else
					{
						this._RetractionID = default(int);
					}
					this.SendPropertyChanged("tblRetracciones");
				}
			}
		}

		/// <summary>
		/// Links each flexibility row to exactly one consultation through MedicalConsultationID,
		/// the same key that ConsultationFile uses.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFlexibility", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationFlexibility.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						// Adding this row to the consultation's ConsultationFlexibility collection
						// keeps both sides of the one-to-many link consistent in memory before
						// anything is saved.
						value.ConsultationFlexibility.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationLowerKineticHipRisk")]
	public partial class ConsultationLowerKineticHipRisk : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-named arguments for PropertyChanging, reused as in the other two classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ConsultationLowerKineticHipRiskID;

		private int _MedicalConsultationID;

		/// <summary>
		/// Key into LowerHipKineticRisk. This field is named LowerKineticHipRiskID, while the other
		/// table's key is LowerHipKineticRiskID.
		/// </summary>
		private int _LowerKineticHipRiskID;

		/// <summary>
		/// The only nullable column in these three classes. It stays null until set, and inserting
		/// it as null is allowed.
		/// </summary>
		private System.Nullable<int> _Value;

		private EntityRef<LowerHipKineticRisk> _LowerHipKineticRisk;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnConsultationLowerKineticHipRiskIDChanging(int value);
    partial void OnConsultationLowerKineticHipRiskIDChanged();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnLowerKineticHipRiskIDChanging(int value);
    partial void OnLowerKineticHipRiskIDChanged();
    partial void OnValueChanging(System.Nullable<int> value);
    partial void OnValueChanged();
    #endregion

		/// <summary>
		/// Both references start empty, so both keys can be assigned directly on a new object.
		/// </summary>
		public ConsultationLowerKineticHipRisk()
		{
			this._LowerHipKineticRisk = default(EntityRef<LowerHipKineticRisk>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}

		/// <summary>
		/// Identity key filled by the database and read back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationLowerKineticHipRiskID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationLowerKineticHipRiskID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._ConsultationLowerKineticHipRiskID;
			}
			set
			{
				if ((this._ConsultationLowerKineticHipRiskID != value))
				{
					this.OnConsultationLowerKineticHipRiskIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationLowerKineticHipRiskID = value;
					this.SendPropertyChanged("ConsultationLowerKineticHipRiskID");
					this.OnConsultationLowerKineticHipRiskIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL")]
		public int MedicalConsultationID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerKineticHipRiskID", DbType="Int NOT NULL")]
		public int LowerKineticHipRiskID
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._LowerKineticHipRiskID;
			}
			set
			{
				if ((this._LowerKineticHipRiskID != value))
				{
					// Changing this key throws once the LowerHipKineticRisk reference is loaded or
					// assigned; change that reference instead.
					if (this._LowerHipKineticRisk.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLowerKineticHipRiskIDChanging(value);
					this.SendPropertyChanging();
					this._LowerKineticHipRiskID = value;
					this.SendPropertyChanged("LowerKineticHipRiskID");
					this.OnLowerKineticHipRiskIDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Int")]
		public System.Nullable<int> Value
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._Value;
			}
			set
			{
				// Lifted comparison on nullable int: null to null counts as equal and raises
				// nothing, while null to 0 counts as a change, so 0 and "no value" stay distinct.
				if ((this._Value != value))
				{
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}

		/// <summary>
		/// ThisKey is LowerKineticHipRiskID on this entity; OtherKey is LowerHipKineticRiskID on
		/// the risk entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LowerHipKineticRisk_ConsultationLowerKineticHipRisk", Storage="_LowerHipKineticRisk", ThisKey="LowerKineticHipRiskID", OtherKey="LowerHipKineticRiskID", IsForeignKey=true)]
		public LowerHipKineticRisk LowerHipKineticRisk
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._LowerHipKineticRisk.Entity;
			}
			set
			{
				LowerHipKineticRisk previousValue = this._LowerHipKineticRisk.Entity;
				if (((previousValue != value) 
							|| (this._LowerHipKineticRisk.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old risk's
						// ConsultationLowerKineticHipRisk collection, so a reset coming back from
						// that collection does nothing.
						this._LowerHipKineticRisk.Entity = null;
						previousValue.ConsultationLowerKineticHipRisk.Remove(this);
					}
					this._LowerHipKineticRisk.Entity = value;
					if ((value != null))
					{
						value.ConsultationLowerKineticHipRisk.Add(this);
						// Copies the risk's LowerHipKineticRiskID into the differently named local
						// key field without going through its guarded setter.
						this._LowerKineticHipRiskID = value.LowerHipKineticRiskID;
					}
					else
					{
						// A null risk leaves the key at 0, which the NOT NULL column accepts as a
						// plain number.
						this._LowerKineticHipRiskID = default(int);
					}
					this.SendPropertyChanged("LowerHipKineticRisk");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationLowerKineticHipRisk", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						// Detaches this row from the previous consultation's
						// ConsultationLowerKineticHipRisk collection after the reference is
						// already null.
						previousValue.ConsultationLowerKineticHipRisk.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						// Attaches this row to the new consultation and copies its
						// MedicalConsultationID, so the key matches before submission.
						value.ConsultationLowerKineticHipRisk.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same notification path as the other classes: the empty-named shared arguments, and
		/// nothing happens without subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Named notification raised after the field is written; does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
