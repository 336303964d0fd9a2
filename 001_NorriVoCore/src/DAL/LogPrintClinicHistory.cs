/*
 * Maps one row of dbo.LogPrintClinicHistory to an object that LINQ to SQL can load, track and
 * save: a print date, a reason and the user's ID and name, tied to one medical consultation. Every
 * setter runs the same sequence: it skips unchanged values, calls the Changing hook, raises
 * PropertyChanging so the change tracker can snapshot the row, stores the field, raises
 * PropertyChanged, then calls the Changed hook. The MedicalConsultationID key and the
 * MedicalConsultation reference must agree. Once the reference is loaded or assigned, the key can
 * only change through the reference, which also updates that consultation's LogPrintClinicHistory
 * collection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPrintClinicHistory")]
	public partial class LogPrintClinicHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// raise. The listener only needs to know that a change is coming, so no arguments are
		/// allocated per call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MedicalConsultationID;
		
		private int _LogPrintClinicHistoryID;
		
		private System.DateTime _PrintDate;
		
		private string _Reason;
		
		private string _UserID;
		
		private string _UserName;
		
		/// <summary>
		/// Holds the consultation once it is loaded or assigned. Its HasLoadedOrAssignedValue flag
		/// is what locks the raw MedicalConsultationID key against direct edits.
		/// </summary>
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks do nothing unless another partial declaration of this class gives them a body. A
    /// Changing hook runs before any event or store, so if it throws, the entity is left untouched.
    /// </summary>
    partial void OnCreated();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnLogPrintClinicHistoryIDChanging(int value);
    partial void OnLogPrintClinicHistoryIDChanged();
    partial void OnPrintDateChanging(System.DateTime value);
    partial void OnPrintDateChanged();
    partial void OnReasonChanging(string value);
    partial void OnReasonChanged();
    partial void OnUserIDChanging(string value);
    partial void OnUserIDChanged();
    partial void OnUserNameChanging(string value);
    partial void OnUserNameChanged();
    #endregion
		
		public LogPrintClinicHistory()
		{
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			// Runs after the reference is reset, so a hook body sees MedicalConsultation in its
			// unassigned state.
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL")]
		public int MedicalConsultationID
		{
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
					// Once the consultation object is loaded or assigned, changing the key alone
					// would make the key and the reference disagree, so the exception is thrown.
					// Set MedicalConsultation instead, which rewrites this key itself.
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
		/// The database assigns this identity on insert. With AutoSync.OnInsert, LINQ to SQL reads
		/// the new value back after SubmitChanges and writes it through the
		/// _LogPrintClinicHistoryID storage field, so this setter's hooks and events do not run for
		/// that write-back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogPrintClinicHistoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogPrintClinicHistoryID
		{
			get
			{
				return this._LogPrintClinicHistoryID;
			}
			set
			{
				if ((this._LogPrintClinicHistoryID != value))
				{
					this.OnLogPrintClinicHistoryIDChanging(value);
					this.SendPropertyChanging();
					this._LogPrintClinicHistoryID = value;
					this.SendPropertyChanged("LogPrintClinicHistoryID");
					this.OnLogPrintClinicHistoryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Must be set before insert. The default DateTime.MinValue lies outside the SQL DateTime
		/// range, so submitting an unset date fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintDate", DbType="DateTime NOT NULL")]
		public System.DateTime PrintDate
		{
			get
			{
				return this._PrintDate;
			}
			set
			{
				if ((this._PrintDate != value))
				{
					this.OnPrintDateChanging(value);
					this.SendPropertyChanging();
					this._PrintDate = value;
					this.SendPropertyChanged("PrintDate");
					this.OnPrintDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reason", DbType="NVarChar(MAX)")]
		public string Reason
		{
			get
			{
				return this._Reason;
			}
			set
			{
				// String inequality compares contents, so assigning equal text raises no events.
				// Null and an empty string count as different values.
				if ((this._Reason != value))
				{
					this.OnReasonChanging(value);
					this.SendPropertyChanging();
					this._Reason = value;
					this.SendPropertyChanged("Reason");
					this.OnReasonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="NVarChar(MAX)")]
		public string UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					this.OnUserIDChanging(value);
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
					this.OnUserIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(MAX)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.OnUserNameChanging(value);
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
					this.OnUserNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_LogPrintClinicHistory", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// Reading Entity may trigger a deferred load of the current consultation. The
				// second test lets a first assignment through even when it equals the current
				// null, so the reference ends up marked as assigned and the key guard starts to
				// apply.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this entity leaves the old collection.
						// If the removal calls back into this setter with null, the test above
						// then finds nothing to change.
						this._MedicalConsultation.Entity = null;
						previousValue.LogPrintClinicHistory.Remove(this);
					}
					// The reference is stored before Add for the same reason: a callback that
					// assigns this consultation again finds it already in place. Example:
					// assigning a consultation whose ID is 42 adds this row to its collection and
					// writes 42 straight into the field, without running the key setter's guard,
					// hooks or events.
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.LogPrintClinicHistory.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						// Detaching stores 0, because the NOT NULL key is a plain int and cannot
						// hold null.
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
}
