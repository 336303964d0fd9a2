/*
 * Maps one row of dbo.ConsultationNutritionalSupplement for LINQ to SQL, linking a medical
 * consultation to a nutritional supplement with free-text consumption time and dose. Each foreign
 * key is held twice: as a plain int column and as an EntityRef to the related entity. The
 * reference setters keep the int in step and move this row between the related entities'
 * ConsultationNutritionalSupplement collections. The int setters refuse a change once the matching
 * reference is loaded or assigned. Every setter ignores an unchanged value and wraps a real change
 * in PropertyChanging, then PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationNutritionalSupplement")]
	public class ConsultationNutritionalSupplement : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so every PropertyChanging event names
		/// no particular property and no event-args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationNutritionalSupplementID;
		
		private int _MedicalConsultationID;
		
		private int _NutritionalSupplementID;
		
		private string _ConsumptionTime;
		
		private string _Dose;
		
		/// <summary>
		/// Left at default by the constructor, an EntityRef is neither loaded nor assigned until
		/// the association setter or a query fills it; that state drives the guards in the key
		/// setters below.
		/// </summary>
		private EntityRef<NutritionalSupplement> _NutritionalSupplement;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationNutritionalSupplement()
		{
			this._NutritionalSupplement = default(EntityRef<NutritionalSupplement>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		/// <summary>
		/// Identity key produced by the database; AutoSync.OnInsert copies the generated value back
		/// into this field after an insert, so a new row reads 0 until it has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationNutritionalSupplementID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationNutritionalSupplementID
		{
			get
			{
				return this._ConsultationNutritionalSupplementID;
			}
			set
			{
				if ((this._ConsultationNutritionalSupplementID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationNutritionalSupplementID = value;
					this.SendPropertyChanged("ConsultationNutritionalSupplementID");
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
					// Once the MedicalConsultation reference holds an entity, that entity owns the
					// key; changing the int here would contradict it, so the setter throws.
					// Assigning the value it already has passes, because the inequality test comes
					// first.
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NutritionalSupplementID", DbType="Int NOT NULL")]
		public int NutritionalSupplementID
		{
			get
			{
				return this._NutritionalSupplementID;
			}
			set
			{
				if ((this._NutritionalSupplementID != value))
				{
					// Same rule for the supplement key: for example, changing 7 to 8 after
					// NutritionalSupplement is loaded throws instead of raising events.
					if (this._NutritionalSupplement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._NutritionalSupplementID = value;
					this.SendPropertyChanged("NutritionalSupplementID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsumptionTime", DbType="VarChar(MAX)")]
		public string ConsumptionTime
		{
			get
			{
				return this._ConsumptionTime;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no
				// notifications.
				if ((this._ConsumptionTime != value))
				{
					this.SendPropertyChanging();
					this._ConsumptionTime = value;
					this.SendPropertyChanged("ConsumptionTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dose", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Dose = value;
					this.SendPropertyChanged("Dose");
				}
			}
		}

		/// <summary>
		/// Assigning a supplement whose NutritionalSupplementID is 7 removes this row from the old
		/// supplement's collection, adds it to the new one and writes 7 straight into
		/// _NutritionalSupplementID, bypassing the key setter and its exception; assigning null
		/// writes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="NutritionalSupplement_ConsultationNutritionalSupplement", Storage="_NutritionalSupplement", ThisKey="NutritionalSupplementID", OtherKey="NutritionalSupplementID", IsForeignKey=true)]
		public NutritionalSupplement NutritionalSupplement
		{
			get
			{
				return this._NutritionalSupplement.Entity;
			}
			set
			{
				NutritionalSupplement previousValue = this._NutritionalSupplement.Entity;
				// The second test lets a first assignment through even when it equals the empty
				// current entity, so setting null on an unset reference still marks it assigned
				// and zeroes the key.
				if (((previousValue != value) 
							|| (this._NutritionalSupplement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing from the old parent means a
						// re-entrant call of this setter with null finds the reference already
						// null and assigned, and the guard stops it.
						this._NutritionalSupplement.Entity = null;
						previousValue.ConsultationNutritionalSupplement.Remove(this);
					}
					this._NutritionalSupplement.Entity = value;
					if ((value != null))
					{
						value.ConsultationNutritionalSupplement.Add(this);
						this._NutritionalSupplementID = value.NutritionalSupplementID;
					}
					else
					{
						this._NutritionalSupplementID = default(int);
					}
					this.SendPropertyChanged("NutritionalSupplement");
				}
			}
		}
		
		/// <summary>
		/// Same mechanics as the supplement reference: assigning a consultation rewrites
		/// MedicalConsultationID from it and moves this row into that consultation's collection;
		/// null sets the key to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationNutritionalSupplement", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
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
						previousValue.ConsultationNutritionalSupplement.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationNutritionalSupplement.Add(this);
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
		/// Raised before a field changes, so a listener tracking changes, such as a DataContext,
		/// can capture the old values first.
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
				// A new args object is built per call because each one carries the changed
				// property's name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
