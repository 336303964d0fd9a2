/*
 * Maps rows of dbo.ClinicHistory, and the one-to-many link to their MedicalConsultation rows, for
 * LINQ to SQL. Scalar setters skip equal values and wrap each write in PropertyChanging and
 * PropertyChanged notifications, so the DataContext tracks edits. The consultation collection is
 * an EntitySet built in the constructor with attach and detach callbacks. Adding or removing a
 * consultation therefore also sets or clears that consultation's ClinicHistory reference, which
 * keeps both sides of the link in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ClinicHistory")]
	public partial class ClinicHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ClinicalHistoryID;
		
		private int _cdgimnasio;
		
		private string _ClientID;
		
		private System.DateTime _CreationDate;
		
		private string _CreationUser;
		
		/// <summary>
		/// Created once in the constructor and never replaced; the property setter copies items
		/// into it, so the callbacks stay wired for the object's whole life.
		/// </summary>
		private EntitySet<MedicalConsultation> _MedicalConsultation;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnClinicalHistoryIDChanging(int value);
    partial void OnClinicalHistoryIDChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnClientIDChanging(string value);
    partial void OnClientIDChanged();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    partial void OnCreationUserChanging(string value);
    partial void OnCreationUserChanged();
    #endregion
		
		public ClinicHistory()
		{
			// The callbacks are bound before OnCreated runs, so a consultation added inside that
			// hook is still linked back to this history.
			this._MedicalConsultation = new EntitySet<MedicalConsultation>(new Action<MedicalConsultation>(this.attach_MedicalConsultation), new Action<MedicalConsultation>(this.detach_MedicalConsultation));
			OnCreated();
		}
		
		/// <summary>
		/// This identity key is filled by the database on insert and read back into the field by
		/// AutoSync.OnInsert, so it is 0 on a new object until SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicalHistoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ClinicalHistoryID
		{
			get
			{
				return this._ClinicalHistoryID;
			}
			set
			{
				if ((this._ClinicalHistoryID != value))
				{
					this.OnClinicalHistoryIDChanging(value);
					this.SendPropertyChanging();
					this._ClinicalHistoryID = value;
					this.SendPropertyChanged("ClinicalHistoryID");
					this.OnClinicalHistoryIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientID", DbType="NVarChar(MAX)")]
		public string ClientID
		{
			get
			{
				return this._ClientID;
			}
			set
			{
				if ((this._ClientID != value))
				{
					this.OnClientIDChanging(value);
					this.SendPropertyChanging();
					this._ClientID = value;
					this.SendPropertyChanged("ClientID");
					this.OnClientIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="NVarChar(MAX)")]
		public string CreationUser
		{
			get
			{
				return this._CreationUser;
			}
			set
			{
				if ((this._CreationUser != value))
				{
					this.OnCreationUserChanging(value);
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
					this.OnCreationUserChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey differ in spelling: this side's ClinicalHistoryID is matched
		/// against ClinicHistoryID on MedicalConsultation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ClinicHistory_MedicalConsultation", Storage="_MedicalConsultation", ThisKey="ClinicalHistoryID", OtherKey="ClinicHistoryID")]
		public EntitySet<MedicalConsultation> MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// instance, so attach and detach run for each consultation that enters or leaves.
				this._MedicalConsultation.Assign(value);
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
		
		private void attach_MedicalConsultation(MedicalConsultation entity)
		{
			// Raised on this history before the consultation is relinked, so the tracker records
			// it. The consultation is then pointed back here, so both sides agree after an Add.
			this.SendPropertyChanging();
			entity.ClinicHistory = this;
		}
		
		private void detach_MedicalConsultation(MedicalConsultation entity)
		{
			// Mirror of attach: on Remove, the consultation's ClinicHistory reference is cleared,
			// leaving it detached from any history.
			this.SendPropertyChanging();
			entity.ClinicHistory = null;
		}
	}
}
