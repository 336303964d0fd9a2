/*
 * Maps dbo.ConsultationSportsBackground rows, each tying one MedicalConsultation to one
 * tblAntecedentesDeportivos record plus an optional Observation text. The two foreign-key IDs can
 * be set as plain integers while no parent object is attached. After that, they follow the parent
 * objects, whose setters copy the parent key into the ID field and update the parent's
 * ConsultationSportsBackground collection. Every scalar setter ignores an equal value and
 * otherwise raises PropertyChanging before the write and PropertyChanged, named, after it, with
 * partial hooks on either side.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationSportsBackground")]
	public partial class ConsultationSportsBackground : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance with an empty name, handed to every PropertyChanging listener of
		/// every object of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationSportsBackgroundID;
		
		private int _MedicalConsultationID;
		
		private int _SportsBackgroundID;
		
		private string _Observation;
		
		/// <summary>
		/// Linked through SportsBackgroundID, whose name differs from the parent's key name
		/// intPkAntecedenteDeportivo; see the association attribute below.
		/// </summary>
		private EntityRef<tblAntecedentesDeportivos> _tblAntecedentesDeportivos;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;
		
		#region Definiciones de Extensibilidad
    
    
		/// <summary>
		/// OnLoaded runs after the object is filled from a query result and OnValidate before it is
		/// submitted, when another part of the class implements them.
		/// </summary>
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnConsultationSportsBackgroundIDChanging(int value);
		
		partial void OnConsultationSportsBackgroundIDChanged();
		
		partial void OnMedicalConsultationIDChanging(int value);
		
		partial void OnMedicalConsultationIDChanged();
		
		partial void OnSportsBackgroundIDChanging(int value);
		
		partial void OnSportsBackgroundIDChanged();
		
		partial void OnObservationChanging(string value);
		
		partial void OnObservationChanged();
		
		#endregion
		
		public ConsultationSportsBackground()
		{
			this._tblAntecedentesDeportivos = default(EntityRef<tblAntecedentesDeportivos>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key assigned by the database and read back on insert; before the first
		/// submit it is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationSportsBackgroundID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationSportsBackgroundID
		{
			get
			{
				return this._ConsultationSportsBackgroundID;
			}
			set
			{
				if ((this._ConsultationSportsBackgroundID != value))
				{
					this.OnConsultationSportsBackgroundIDChanging(value);
					this.SendPropertyChanging();
					this._ConsultationSportsBackgroundID = value;
					this.SendPropertyChanged("ConsultationSportsBackgroundID");
					this.OnConsultationSportsBackgroundIDChanged();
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
					// Throws ForeignKeyReferenceAlreadyHasValueException once a
					// MedicalConsultation is loaded or assigned, so the key cannot drift from the
					// attached object; change the MedicalConsultation property instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SportsBackgroundID", DbType="Int NOT NULL")]
		public int SportsBackgroundID
		{
			get
			{
				return this._SportsBackgroundID;
			}
			set
			{
				if ((this._SportsBackgroundID != value))
				{
					// The same guard, but against the tblAntecedentesDeportivos reference that
					// owns SportsBackgroundID.
					if (this._tblAntecedentesDeportivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSportsBackgroundIDChanging(value);
					this.SendPropertyChanging();
					this._SportsBackgroundID = value;
					this.SendPropertyChanged("SportsBackgroundID");
					this.OnSportsBackgroundIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The only column of this table that may be null, so null is a valid stored state; null to
		/// null is treated as no change.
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
		/// ThisKey and OtherKey pair this row's SportsBackgroundID with the parent's
		/// intPkAntecedenteDeportivo, so that is the value copied into the key field below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesDeportivos_ConsultationSportsBackground", Storage="_tblAntecedentesDeportivos", ThisKey="SportsBackgroundID", OtherKey="intPkAntecedenteDeportivo", IsForeignKey=true)]
		public tblAntecedentesDeportivos tblAntecedentesDeportivos
		{
			get
			{
				return this._tblAntecedentesDeportivos.Entity;
			}
			set
			{
				tblAntecedentesDeportivos previousValue = this._tblAntecedentesDeportivos.Entity;
				// Runs on a real change, or on any assignment to a reference that has never been
				// loaded or assigned, including null over null.
				if (((previousValue != value) 
							|| (this._tblAntecedentesDeportivos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Nulling the reference first means a remove handler on the parent's
						// collection that assigns null back here meets an equal value and stops.
						this._tblAntecedentesDeportivos.Entity = null;
						previousValue.ConsultationSportsBackground.Remove(this);
					}
					this._tblAntecedentesDeportivos.Entity = value;
					if ((value != null))
					{
						value.ConsultationSportsBackground.Add(this);
						// Set on the field to skip the SportsBackgroundID guard; a parent whose
						// intPkAntecedenteDeportivo is 12 yields SportsBackgroundID 12.
						this._SportsBackgroundID = value.intPkAntecedenteDeportivo;
					}
					else
					{
						this._SportsBackgroundID = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesDeportivos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationSportsBackground", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				// The same detach, attach and copy steps, applied to the MedicalConsultation link
				// and its ConsultationSportsBackground set.
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationSportsBackground.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationSportsBackground.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						// Detaching from every consultation leaves the key at 0, which the NOT
						// NULL column still accepts as a value.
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
				// A fresh arguments object per call, since each one carries a property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
