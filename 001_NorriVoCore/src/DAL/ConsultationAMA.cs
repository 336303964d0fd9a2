/*
 * Maps one row of dbo.ConsultationAMA for LINQ to SQL. The row attaches an Observation text and a
 * Limitation flag to a pair made of a MedicalConsultation and a Joint, and its key is assigned by
 * the database on insert. Column setters return early on an unchanged value and otherwise run the
 * Changing hook, PropertyChanging, the store, PropertyChanged and the Changed hook. The Joint and
 * MedicalConsultation properties own their foreign keys. They keep the parents' ConsultationAMA
 * collections in step, and once loaded or assigned they make the JointID and MedicalConsultationID
 * setters throw on any new value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationAMA")]
	public partial class ConsultationAMA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty name, so PropertyChanging never says which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationAMAID;
		
		private int _MedicalConsultationID;
		
		private int _JointID;
		
		private string _Observation;
		
		private bool _Limitation;
		
		/// <summary>
		/// Parent references. Their loaded-or-assigned state decides whether JointID and
		/// MedicalConsultationID may still be set directly.
		/// </summary>
		private EntityRef<Joint> _Joint;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
		#region Definiciones de métodos de extensibilidad
    partial void OnCreated();
    partial void OnConsultationAMAIDChanging(int value);
    partial void OnConsultationAMAIDChanged();
    partial void OnMedicalConsultationIDChanging(int value);
    partial void OnMedicalConsultationIDChanged();
    partial void OnJointIDChanging(int value);
    partial void OnJointIDChanged();
    partial void OnObservationChanging(string value);
    partial void OnObservationChanged();
    partial void OnLimitationChanging(bool value);
    partial void OnLimitationChanged();
    #endregion
		
		/// <summary>
		/// Both references start empty, leaving the foreign key setters open until an association
		/// is set or loaded.
		/// </summary>
		public ConsultationAMA()
		{
			this._Joint = default(EntityRef<Joint>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this IDENTITY value on insert, and AutoSync.OnInsert copies it back
		/// into the object afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationAMAID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationAMAID
		{
			get
			{
				return this._ConsultationAMAID;
			}
			set
			{
				if ((this._ConsultationAMAID != value))
				{
					this.OnConsultationAMAIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationAMAID = value;
					this.SendPropertyChanged("ConsultationAMAID");
					this.OnConsultationAMAIDChanged();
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
					// Once MedicalConsultation is loaded or assigned, the key can change only
					// through that property. Example: with a consultation whose ID is 20 assigned,
					// setting 21 throws, while setting 20 returns at the equality check.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JointID", DbType="Int NOT NULL")]
		public int JointID
		{
			get
			{
				return this._JointID;
			}
			set
			{
				if ((this._JointID != value))
				{
					// Same lock for the joint key: after Joint is loaded or assigned, a different
					// JointID throws.
					if (this._Joint.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnJointIDChanging(value);
					this.SendPropertyChanging();
					this._JointID = value;
					this.SendPropertyChanged("JointID");
					this.OnJointIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(MAX), so a row without an observation stores null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observation", DbType="VarChar(MAX)")]
		public string Observation
		{
			get
			{
				return this._Observation;
			}
			set
			{
				if ((this._Observation != value))
				{
					this.OnObservationChanging(value);
					this.SendPropertyChanging();
					this._Observation = value;
					this.SendPropertyChanged("Observation");
					this.OnObservationChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-null bit; a new object starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Limitation", DbType="Bit NOT NULL")]
		public bool Limitation
		{
			get
			{
				return this._Limitation;
			}
			set
			{
				if ((this._Limitation != value))
				{
					this.OnLimitationChanging(value);
					this.SendPropertyChanging();
					this._Limitation = value;
					this.SendPropertyChanged("Limitation");
					this.OnLimitationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Joint_ConsultationAMA", Storage="_Joint", ThisKey="JointID", OtherKey="JointID", IsForeignKey=true)]
		public Joint Joint
		{
			get
			{
				return this._Joint.Entity;
			}
			set
			{
				// Reading Entity can load the Joint from the database when this object is attached
				// to a DataContext with deferred loading.
				Joint previousValue = this._Joint.Entity;
				// The second test lets a first assignment of null through on a new object; that
				// marks the reference assigned, sets JointID to 0 and locks the JointID setter.
				if (((previousValue != value) 
							|| (this._Joint.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that, if the parent's collection calls back
						// into this setter, the setter finds nothing to change.
						this._Joint.Entity = null;
						previousValue.ConsultationAMA.Remove(this);
					}
					this._Joint.Entity = value;
					if ((value != null))
					{
						value.ConsultationAMA.Add(this);
						// The key field is written directly, bypassing the JointID guard and
						// hooks; only "Joint" is announced.
						this._JointID = value.JointID;
					}
					else
					{
						this._JointID = default(int);
					}
					this.SendPropertyChanged("Joint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationAMA", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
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
						previousValue.ConsultationAMA.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationAMA.Add(this);
						// Example: assigning a consultation with MedicalConsultationID 20 adds
						// this row to its ConsultationAMA collection and sets the field to 20;
						// assigning null instead sets it to 0.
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
				// Builds new args per call to carry the property name; nothing is raised without a
				// subscriber.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
