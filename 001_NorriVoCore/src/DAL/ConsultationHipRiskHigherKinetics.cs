/*
 * Maps rows of dbo.ConsultationHipRiskHigherKinetics for LINQ to SQL; each row links one
 * MedicalConsultation to one SuperiorHipKineticRisk and carries an optional integer Value. Each
 * link exists twice: as a foreign-key ID column and as an EntityRef to the parent object. The
 * reference setters keep the two in step by moving this row out of the old parent's
 * ConsultationHipRiskHigherKinetics collection, adding it to the new parent's collection and
 * copying the parent's key into the ID field. Once a reference has been loaded or assigned, the ID
 * setters throw, so the link can then be changed only through the reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationHipRiskHigherKinetics")]
	public partial class ConsultationHipRiskHigherKinetics : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MedicalConsultationID;
		
		private int _HipRiskHigherKineticsID;
		
		private int _ConsultationHipRiskHigherKineticsID;
		
		private System.Nullable<int> _Value;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
		private EntityRef<SuperiorHipKineticRisk> _SuperiorHipKineticRisk;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnHipRiskHigherKineticsIDChanging(int value);
    partial void OnHipRiskHigherKineticsIDChanged();
    partial void OnConsultationHipRiskHigherKineticsIDChanging(int value);
    partial void OnConsultationHipRiskHigherKineticsIDChanged();
    partial void OnValueChanging(System.Nullable<int> value);
    partial void OnValueChanged();
    #endregion
		
		public ConsultationHipRiskHigherKinetics()
		{
			// Both references start empty, with no loaded or assigned value; this is the only
			// state in which the two ID setters accept a new number.
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			this._SuperiorHipKineticRisk = default(EntityRef<SuperiorHipKineticRisk>);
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
					// Once the reference is set or loaded, a raw ID change would disagree with it,
					// so LINQ to SQL's exception is thrown and the link must be changed by
					// assigning MedicalConsultation.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HipRiskHigherKineticsID", DbType="Int NOT NULL")]
		public int HipRiskHigherKineticsID
		{
			get
			{
				return this._HipRiskHigherKineticsID;
			}
			set
			{
				if ((this._HipRiskHigherKineticsID != value))
				{
					if (this._SuperiorHipKineticRisk.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnHipRiskHigherKineticsIDChanging(value);
					this.SendPropertyChanging();
					this._HipRiskHigherKineticsID = value;
					this.SendPropertyChanged("HipRiskHigherKineticsID");
					this.OnHipRiskHigherKineticsIDChanged();
				}
			}
		}
		
		/// <summary>
		/// This row's own identity key, generated by the database on insert and copied back by
		/// AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationHipRiskHigherKineticsID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationHipRiskHigherKineticsID
		{
			get
			{
				return this._ConsultationHipRiskHigherKineticsID;
			}
			set
			{
				if ((this._ConsultationHipRiskHigherKineticsID != value))
				{
					this.OnConsultationHipRiskHigherKineticsIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationHipRiskHigherKineticsID = value;
					this.SendPropertyChanged("ConsultationHipRiskHigherKineticsID");
					this.OnConsultationHipRiskHigherKineticsIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Int")]
		public System.Nullable<int> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				// Nullable comparison: null to null counts as equal and raises nothing, while null
				// to 3 or 3 to null counts as a change.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationHipRiskHigherKinetics", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// The second test lets the first assignment through even when it equals the
				// current empty reference. On a new row, setting null still runs, zeroes the ID
				// and marks the reference as assigned; after that, MedicalConsultationID throws on
				// any change.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter from the old parent's collection finds nothing left to detach.
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationHipRiskHigherKinetics.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationHipRiskHigherKinetics.Add(this);
						// The key is copied straight into the field, bypassing the ID setter and
						// its exception. For example, moving from a consultation with ID 7 to one
						// with ID 9 leaves 9 here, and PropertyChanged is raised only for
						// MedicalConsultation.
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						// Clearing the reference resets the key to 0, not to a missing value,
						// because the column is NOT NULL.
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}
		
		/// <summary>
		/// The keys differ in name: this row's HipRiskHigherKineticsID is matched against
		/// SuperiorHipKineticRiskID on the parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SuperiorHipKineticRisk_ConsultationHipRiskHigherKinetics", Storage="_SuperiorHipKineticRisk", ThisKey="HipRiskHigherKineticsID", OtherKey="SuperiorHipKineticRiskID", IsForeignKey=true)]
		public SuperiorHipKineticRisk SuperiorHipKineticRisk
		{
			get
			{
				return this._SuperiorHipKineticRisk.Entity;
			}
			set
			{
				SuperiorHipKineticRisk previousValue = this._SuperiorHipKineticRisk.Entity;
				if (((previousValue != value) 
							|| (this._SuperiorHipKineticRisk.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuperiorHipKineticRisk.Entity = null;
						previousValue.ConsultationHipRiskHigherKinetics.Remove(this);
					}
					this._SuperiorHipKineticRisk.Entity = value;
					if ((value != null))
					{
						value.ConsultationHipRiskHigherKinetics.Add(this);
						// Same flow as MedicalConsultation: the old risk loses this row from its
						// collection, the new risk gains it, and the new risk's
						// SuperiorHipKineticRiskID becomes this row's HipRiskHigherKineticsID.
						this._HipRiskHigherKineticsID = value.SuperiorHipKineticRiskID;
					}
					else
					{
						this._HipRiskHigherKineticsID = default(int);
					}
					this.SendPropertyChanged("SuperiorHipKineticRisk");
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
