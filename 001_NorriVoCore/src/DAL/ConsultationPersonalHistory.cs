/*
 * Maps dbo.ConsultationPersonalHistory, joining a medical consultation to a
 * tblAntecedentesPersonales entry with an optional observation. Each foreign key lives both as an
 * int column and as an EntityRef. The reference setters are the way to relink a row: they rewrite
 * the int, remove this row from the old related entity's ConsultationPersonalHistory collection
 * and add it to the new one. Writing an int key directly is only allowed while its reference is
 * still unset; otherwise the setter throws. Changes raise PropertyChanging before the write and
 * PropertyChanged after it.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationPersonalHistory")]
	public class ConsultationPersonalHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, name-less changing-args instance avoids an allocation on every property
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationPersonalHistoryID;
		
		private int _MedicalConsultationID;
		
		private int _PersonalHistoryID;
		
		private string _Observation;
		
		/// <summary>
		/// Default EntityRef values: nothing loaded or assigned yet, which is what lets the key
		/// setters accept writes until a reference is set.
		/// </summary>
		private EntityRef<tblAntecedentesPersonales> _tblAntecedentesPersonales;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationPersonalHistory()
		{
			this._tblAntecedentesPersonales = default(EntityRef<tblAntecedentesPersonales>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		/// <summary>
		/// Identity column; the database assigns it, and AutoSync.OnInsert copies it back after
		/// insert, so before that it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationPersonalHistoryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationPersonalHistoryID
		{
			get
			{
				return this._ConsultationPersonalHistoryID;
			}
			set
			{
				if ((this._ConsultationPersonalHistoryID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationPersonalHistoryID = value;
					this.SendPropertyChanged("ConsultationPersonalHistoryID");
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
					// A loaded or assigned consultation reference fixes this key; a different
					// value throws, while the same value is a no-op.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonalHistoryID", DbType="Int NOT NULL")]
		public int PersonalHistoryID
		{
			get
			{
				return this._PersonalHistoryID;
			}
			set
			{
				if ((this._PersonalHistoryID != value))
				{
					// Guarded by the tblAntecedentesPersonales reference, since that is the entity
					// PersonalHistoryID points at.
					if (this._tblAntecedentesPersonales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PersonalHistoryID = value;
					this.SendPropertyChanged("PersonalHistoryID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observation", DbType="VarChar(MAX)")]
		public string Observation
		{
			get
			{
				return this._Observation;
			}
			set
			{
				// Unchanged text, compared by content, skips both events.
				if ((this._Observation != value))
				{
					this.SendPropertyChanging();
					this._Observation = value;
					this.SendPropertyChanged("Observation");
				}
			}
		}

		/// <summary>
		/// PersonalHistoryID joins to tblAntecedentesPersonales.intPkAntecedentePersonal: assigning
		/// an entry whose intPkAntecedentePersonal is 5 stores 5 in _PersonalHistoryID without
		/// passing through the guarded key setter; null stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesPersonales_ConsultationPersonalHistory", Storage="_tblAntecedentesPersonales", ThisKey="PersonalHistoryID", OtherKey="intPkAntecedentePersonal", IsForeignKey=true)]
		public tblAntecedentesPersonales tblAntecedentesPersonales
		{
			get
			{
				return this._tblAntecedentesPersonales.Entity;
			}
			set
			{
				tblAntecedentesPersonales previousValue = this._tblAntecedentesPersonales.Entity;
				// Also runs when the reference was never assigned, so the first assignment always
				// marks it as set, even when the value is null.
				if (((previousValue != value) 
							|| (this._tblAntecedentesPersonales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference first means that, if removal from the old entry's
						// collection calls back into this setter with null, the guard sees no
						// change and stops.
						this._tblAntecedentesPersonales.Entity = null;
						previousValue.ConsultationPersonalHistory.Remove(this);
					}
					this._tblAntecedentesPersonales.Entity = value;
					if ((value != null))
					{
						value.ConsultationPersonalHistory.Add(this);
						this._PersonalHistoryID = value.intPkAntecedentePersonal;
					}
					else
					{
						this._PersonalHistoryID = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesPersonales");
				}
			}
		}
		
		/// <summary>
		/// Consultation side of the link; same steps, copying MedicalConsultationID from the
		/// assigned consultation, or 0 for null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationPersonalHistory", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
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
						previousValue.ConsultationPersonalHistory.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationPersonalHistory.Add(this);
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
		/// Called before every field write so change tracking can record original values.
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
				// Each PropertyChanged gets its own args object carrying the member name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
