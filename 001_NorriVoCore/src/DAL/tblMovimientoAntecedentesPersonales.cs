/*
 * Maps one row of dbo.tblMovimientoAntecedentesPersonales for LINQ to SQL. The row ties a
 * tblConsulta row to a tblAntecedentesPersonales row and carries a note, an intEmpresa value and
 * creation/modification audit fields. Each setter first compares the new value with the stored
 * one. Only when they differ does it raise PropertyChanging, write the field and then raise
 * PropertyChanged with the property name. Each foreign-key integer shares state with its
 * association property: assigning a related entity copies that entity's key into the integer
 * field, and once a reference is loaded or assigned the integer can no longer be set on its own.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoAntecedentesPersonales")]
	public class tblMovimientoAntecedentesPersonales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single cached args object with an empty property name serves every PropertyChanging
		/// raise, so listeners learn that a change is coming but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoAntecedentesPersonales;
		
		private int _intFkConsulta;
		
		private int _intFkAntecedentePersonal;
		
		private string _strNota;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Holds the parent entity once it is loaded or assigned; its HasLoadedOrAssignedValue flag
		/// decides whether intFkAntecedentePersonal may still be written directly.
		/// </summary>
		private EntityRef<tblAntecedentesPersonales> _tblAntecedentesPersonales;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		/// <summary>
		/// Both references start as empty default structs with HasLoadedOrAssignedValue false, so
		/// the integer keys can be set directly until a parent is assigned or loaded.
		/// </summary>
		public tblMovimientoAntecedentesPersonales()
		{
			this._tblAntecedentesPersonales = default(EntityRef<tblAntecedentesPersonales>);
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}
		
		/// <summary>
		/// The database generates this identity value and AutoSync.OnInsert reads it back into the
		/// field after an insert; until then a new object holds whatever was set, normally 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoAntecedentesPersonales", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoAntecedentesPersonales
		{
			get
			{
				return this._intPkMovimientoAntecedentesPersonales;
			}
			set
			{
				if ((this._intPkMovimientoAntecedentesPersonales != value))
				{
					// Raised before the write so that a listener such as a change tracker can
					// capture the old state before it is overwritten.
					this.SendPropertyChanging();
					this._intPkMovimientoAntecedentesPersonales = value;
					this.SendPropertyChanged("intPkMovimientoAntecedentesPersonales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					// With a parent already present, changing only the integer would leave it
					// disagreeing with tblConsulta, so the write is refused. Example: after
					// assigning a consultation whose intPkConsulta is 15, setting this to 20
					// throws. Setting 15 again is stopped by the equality test and does not throw.
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkAntecedentePersonal", DbType="Int NOT NULL")]
		public int intFkAntecedentePersonal
		{
			get
			{
				return this._intFkAntecedentePersonal;
			}
			set
			{
				if ((this._intFkAntecedentePersonal != value))
				{
					// Same guard as intFkConsulta, keyed on the tblAntecedentesPersonales
					// reference.
					if (this._tblAntecedentesPersonales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkAntecedentePersonal = value;
					this.SendPropertyChanged("intFkAntecedentePersonal");
				}
			}
		}
		
		/// <summary>
		/// The column is declared NOT NULL and 200 characters long, but this setter checks neither
		/// null nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNota", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strNota
		{
			get
			{
				return this._strNota;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no events.
				if ((this._strNota != value))
				{
					this.SendPropertyChanging();
					this._strNota = value;
					this.SendPropertyChanged("strNota");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				// Lifted nullable comparison: null to null counts as no change, while null to a
				// date, or a date to null, counts as a change.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey pair intFkAntecedentePersonal with the parent's
		/// intPkAntecedentePersonal.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesPersonales_tblMovimientoAntecedentesPersonales", Storage="_tblAntecedentesPersonales", ThisKey="intFkAntecedentePersonal", OtherKey="intPkAntecedentePersonal", IsForeignKey=true)]
		public tblAntecedentesPersonales tblAntecedentesPersonales
		{
			get
			{
				return this._tblAntecedentesPersonales.Entity;
			}
			set
			{
				tblAntecedentesPersonales previousValue = this._tblAntecedentesPersonales.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, such as null on a never-loaded reference, so that the reference
				// is recorded as assigned.
				if (((previousValue != value) 
							|| (this._tblAntecedentesPersonales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the old parent's collection
						// calls back into this setter with null, the test above then sees no
						// change and stops instead of recursing.
						this._tblAntecedentesPersonales.Entity = null;
						previousValue.tblMovimientoAntecedentesPersonales.Remove(this);
					}
					this._tblAntecedentesPersonales.Entity = value;
					if ((value != null))
					{
						// Add runs after the reference is set, so a callback that assigns this
						// same parent finds it equal and assigned and returns. The key is then
						// written straight to the field, bypassing the intFkAntecedentePersonal
						// setter and its guard, and no separate event is raised for the integer.
						value.tblMovimientoAntecedentesPersonales.Add(this);
						this._intFkAntecedentePersonal = value.intPkAntecedentePersonal;
					}
					else
					{
						// Detaching resets the key to 0.
						this._intFkAntecedentePersonal = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesPersonales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesPersonales", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoAntecedentesPersonales.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoAntecedentesPersonales.Add(this);
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can change how change notifications are raised.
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
				// Unlike PropertyChanging, a fresh args object is built each time so the property
				// name reaches listeners.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
