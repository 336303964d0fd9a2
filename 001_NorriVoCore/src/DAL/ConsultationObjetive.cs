/*
 * Maps dbo.ConsultationObjetive, a row tying a medical consultation to an entry of tblObjetivos
 * with optional observation text. ObjetiveID and MedicalConsultationID are raw foreign-key
 * columns, each shadowed by an EntityRef property. Assigning a related entity rewrites the key and
 * moves this row between the related entities' ConsultationObjetive collections. The key setters
 * throw once the matching reference is loaded or assigned. Each real change is bracketed by
 * PropertyChanging and PropertyChanged.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationObjetive")]
	public class ConsultationObjetive : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance; the empty property name means PropertyChanging never says
		/// which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationObjetiveID;
		
		private int _ObjetiveID;
		
		private int _MedicalConsultationID;
		
		private string _Observation;
		
		private EntityRef<tblObjetivos> _tblObjetivos;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationObjetive()
		{
			this._tblObjetivos = default(EntityRef<tblObjetivos>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		/// <summary>
		/// Database identity; AutoSync.OnInsert reads the generated number back after insert, so
		/// unsaved rows show 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationObjetiveID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationObjetiveID
		{
			get
			{
				return this._ConsultationObjetiveID;
			}
			set
			{
				if ((this._ConsultationObjetiveID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationObjetiveID = value;
					this.SendPropertyChanged("ConsultationObjetiveID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjetiveID", DbType="Int NOT NULL")]
		public int ObjetiveID
		{
			get
			{
				return this._ObjetiveID;
			}
			set
			{
				if ((this._ObjetiveID != value))
				{
					// With tblObjetivos already loaded or assigned, the key belongs to that
					// reference, so a differing value throws
					// ForeignKeyReferenceAlreadyHasValueException rather than letting the two
					// drift apart.
					if (this._tblObjetivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ObjetiveID = value;
					this.SendPropertyChanged("ObjetiveID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observation", DbType="VarChar(MAX)")]
		public string Observation
		{
			get
			{
				return this._Observation;
			}
			set
			{
				// Nullable VARCHAR(MAX); equal strings compare equal with !=, so no events fire
				// for them.
				if ((this._Observation != value))
				{
					this.SendPropertyChanging();
					this._Observation = value;
					this.SendPropertyChanged("Observation");
				}
			}
		}

		/// <summary>
		/// The join uses tblObjetivos.intPkObjetivo, not a same-named column: assigning an entry
		/// whose intPkObjetivo is 12 sets _ObjetiveID to 12 directly, and assigning null sets it to
		/// 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_ConsultationObjetive", Storage="_tblObjetivos", ThisKey="ObjetiveID", OtherKey="intPkObjetivo", IsForeignKey=true)]
		public tblObjetivos tblObjetivos
		{
			get
			{
				return this._tblObjetivos.Entity;
			}
			set
			{
				tblObjetivos previousValue = this._tblObjetivos.Entity;
				// Runs on a real change, or on the first assignment even when that equals the
				// current empty value, so null can still mark the reference as assigned.
				if (((previousValue != value) 
							|| (this._tblObjetivos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old entry's collection drops this
						// row, so a re-entrant call back into this setter with null meets an
						// already-null, assigned reference and does nothing.
						this._tblObjetivos.Entity = null;
						previousValue.ConsultationObjetive.Remove(this);
					}
					this._tblObjetivos.Entity = value;
					if ((value != null))
					{
						value.ConsultationObjetive.Add(this);
						this._ObjetiveID = value.intPkObjetivo;
					}
					else
					{
						this._ObjetiveID = default(int);
					}
					this.SendPropertyChanged("tblObjetivos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationObjetive", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				// Same flow as tblObjetivos, keyed on MedicalConsultationID on both sides.
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationObjetive.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationObjetive.Add(this);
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
		/// Fired before the field is written so observers see the old state.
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
				// Fresh args each time because each carries the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
