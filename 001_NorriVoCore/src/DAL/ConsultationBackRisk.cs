/*
 * Maps one row of dbo.ConsultationBackRisk for LINQ to SQL. The row records an optional integer
 * Value for one BackRisk within one MedicalConsultation, and the database generates its key on
 * insert. Column setters skip unchanged values and otherwise call the Changing hook, raise
 * PropertyChanging, store, raise PropertyChanged and call the Changed hook. The BackRisk and
 * MedicalConsultation properties set the matching ID fields from the parent and maintain the
 * parents' ConsultationBackRisk collections. After either reference is loaded or assigned, its ID
 * setter throws on a different value.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationBackRisk")]
	public partial class ConsultationBackRisk : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, reused by every PropertyChanging event here.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationBackRiskID;
		
		private int _MedicalConsultationID;
		
		private int _BackRiskID;
		
		private System.Nullable<int> _Value;
		
		/// <summary>
		/// Parent references. While one has nothing loaded or assigned, its ID column can still be
		/// set directly.
		/// </summary>
		private EntityRef<BackRisk> _BackRisk;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
		#region Definiciones de métodos de extensibilidad
    partial void OnCreated();
    partial void OnConsultationBackRiskIDChanging(int value);
    partial void OnConsultationBackRiskIDChanged();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnBackRiskIDChanging(int value);
    partial void OnBackRiskIDChanged();
    partial void OnValueChanging(System.Nullable<int> value);
    partial void OnValueChanged();
    #endregion
		
		/// <summary>
		/// Both references begin empty, then the optional OnCreated hook runs.
		/// </summary>
		public ConsultationBackRisk()
		{
			this._BackRisk = default(EntityRef<BackRisk>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}
		
		/// <summary>
		/// The key is supplied by the database on insert and read back because of
		/// AutoSync.OnInsert; until then it stays 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationBackRiskID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationBackRiskID
		{
			get
			{
				return this._ConsultationBackRiskID;
			}
			set
			{
				if ((this._ConsultationBackRiskID != value))
				{
					this.OnConsultationBackRiskIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationBackRiskID = value;
					this.SendPropertyChanged("ConsultationBackRiskID");
					this.OnConsultationBackRiskIDChanged();
				}
			}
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
					// Locked once MedicalConsultation is loaded or assigned. Example: with a
					// consultation of ID 9 assigned, setting 10 throws, while setting 9 stops at
					// the equality check.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackRiskID", DbType="Int NOT NULL")]
		public int BackRiskID
		{
			get
			{
				return this._BackRiskID;
			}
			set
			{
				if ((this._BackRiskID != value))
				{
					// Same lock for the risk key: after BackRisk is loaded or assigned, only that
					// property can change BackRiskID.
					if (this._BackRisk.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBackRiskIDChanging(value);
					this.SendPropertyChanging();
					this._BackRiskID = value;
					this.SendPropertyChanged("BackRiskID");
					this.OnBackRiskIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int: null and 0 are distinct, so switching between them fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Int")]
		public System.Nullable<int> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BackRisk_ConsultationBackRisk", Storage="_BackRisk", ThisKey="BackRiskID", OtherKey="BackRiskID", IsForeignKey=true)]
		public BackRisk BackRisk
		{
			get
			{
				return this._BackRisk.Entity;
			}
			set
			{
				// Reading Entity can load the BackRisk from the database when this object is
				// attached to a DataContext with deferred loading.
				BackRisk previousValue = this._BackRisk.Entity;
				// A first assignment passes even if it is null on a new object. That marks the
				// reference as assigned, zeroes BackRiskID and locks its setter.
				if (((previousValue != value) 
							|| (this._BackRisk.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that a call back into this setter from the
						// parent's collection finds no change to make.
						this._BackRisk.Entity = null;
						previousValue.ConsultationBackRisk.Remove(this);
					}
					this._BackRisk.Entity = value;
					if ((value != null))
					{
						value.ConsultationBackRisk.Add(this);
						// Written straight to the field, so the BackRiskID guard, its hooks and a
						// "BackRiskID" event are skipped; only "BackRisk" is announced.
						this._BackRiskID = value.BackRiskID;
					}
					else
					{
						this._BackRiskID = default(int);
					}
					this.SendPropertyChanged("BackRisk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationBackRisk", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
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
						previousValue.ConsultationBackRisk.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationBackRisk.Add(this);
						// Example: assigning a consultation with ID 9 adds this row to its
						// ConsultationBackRisk collection and sets the field to 9; null resets it
						// to 0.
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
				// New args per call carry the property name; the call is skipped when nobody
				// subscribes.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
