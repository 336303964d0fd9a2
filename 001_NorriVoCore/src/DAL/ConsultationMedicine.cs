/*
 * Maps rows of dbo.ConsultationMedicine for LINQ to SQL; each row is a medicine entry with dose,
 * purpose and consumption time attached to one MedicalConsultation. The consultation link is held
 * both as the MedicalConsultationID column and as an EntityRef. Setting the MedicalConsultation
 * property moves this entry between consultations' ConsultationMedicine collections and copies the
 * key. The ID setter refuses changes once the reference is loaded or assigned. MedicineID is a
 * plain column with no mapped reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationMedicine")]
	public partial class ConsultationMedicine : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MedicalConsultationID;
		
		private int _ConsultationMedicineID;
		
		private string _ConsumptionTime;
		
		private string _Dose;
		
		private int _MedicineID;
		
		private string _Purpose;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnConsultationMedicineIDChanging(int value);
    partial void OnConsultationMedicineIDChanged();
    partial void OnConsumptionTimeChanging(string value);
    partial void OnConsumptionTimeChanged();
    partial void OnDoseChanging(string value);
    partial void OnDoseChanged();
    partial void OnMedicineIDChanging(int value);
    partial void OnMedicineIDChanged();
    partial void OnPurposeChanging(string value);
    partial void OnPurposeChanged();
    #endregion
		
		public ConsultationMedicine()
		{
			// Starts with no loaded or assigned consultation, so MedicalConsultationID can be set
			// directly until the reference is first touched or loaded.
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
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
					// Guards against an ID that would contradict an already known consultation
					// object; after that point, the link must be changed through
					// MedicalConsultation.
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
		/// This identity key is filled by the database on insert and read back through
		/// AutoSync.OnInsert; it is 0 on an unsaved entry.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationMedicineID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationMedicineID
		{
			get
			{
				return this._ConsultationMedicineID;
			}
			set
			{
				if ((this._ConsultationMedicineID != value))
				{
					this.OnConsultationMedicineIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationMedicineID = value;
					this.SendPropertyChanged("ConsultationMedicineID");
					this.OnConsultationMedicineIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as free text in NVarChar(MAX); nothing here parses or checks it, and the same
		/// holds for Dose and Purpose.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsumptionTime", DbType="NVarChar(MAX)")]
		public string ConsumptionTime
		{
			get
			{
				return this._ConsumptionTime;
			}
			set
			{
				if ((this._ConsumptionTime != value))
				{
					this.OnConsumptionTimeChanging(value);
					this.SendPropertyChanging();
					this._ConsumptionTime = value;
					this.SendPropertyChanged("ConsumptionTime");
					this.OnConsumptionTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dose", DbType="NVarChar(MAX)")]
		public string Dose
		{
			get
			{
				return this._Dose;
			}
			set
			{
				if ((this._Dose != value))
				{
					this.OnDoseChanging(value);
					this.SendPropertyChanging();
					this._Dose = value;
					this.SendPropertyChanged("Dose");
					this.OnDoseChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is NOT NULL and has no association in this class, so a new entry sends 0
		/// unless the caller sets it, and no object keeps it in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicineID", DbType="Int NOT NULL")]
		public int MedicineID
		{
			get
			{
				return this._MedicineID;
			}
			set
			{
				if ((this._MedicineID != value))
				{
					this.OnMedicineIDChanging(value);
					this.SendPropertyChanging();
					this._MedicineID = value;
					this.SendPropertyChanged("MedicineID");
					this.OnMedicineIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Purpose", DbType="NVarChar(MAX)")]
		public string Purpose
		{
			get
			{
				return this._Purpose;
			}
			set
			{
				if ((this._Purpose != value))
				{
					this.OnPurposeChanging(value);
					this.SendPropertyChanging();
					this._Purpose = value;
					this.SendPropertyChanged("Purpose");
					this.OnPurposeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationMedicine", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// Runs when the consultation differs or when the reference was never loaded or
				// assigned, so even a first assignment of null takes effect and marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so a call back into this setter from the old
						// consultation's collection sees no previous entity and stops.
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationMedicine.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						// Adds this entry to the new consultation's collection and then copies its
						// key. For example, a consultation with ID 12 sets _MedicalConsultationID
						// to 12 without going through the guarded ID setter.
						value.ConsultationMedicine.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					// Only MedicalConsultation is announced; no separate PropertyChanged is raised
					// for the MedicalConsultationID written above.
					this.SendPropertyChanged("MedicalConsultation");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field or reference change, so the DataContext can record the entry's
		/// original state ahead of the write.
		/// </summary>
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
