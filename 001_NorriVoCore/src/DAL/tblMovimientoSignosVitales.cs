/*
 * Maps dbo.tblMovimientoSignosVitales for LINQ to SQL. Each row is keyed by intFkSignoVital
 * together with intFkConsulta and records an intValor with its creator and creation time.
 * intFkSignoVital is also the foreign key to tblSignosVitales. The tblSignosVitales reference
 * property keeps that key, the reference itself and the parent's tblMovimientoSignosVitales set in
 * step. Once the reference has been loaded or assigned, the key can change only through the
 * reference property.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoSignosVitales")]
	public partial class tblMovimientoSignosVitales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intFkSignoVital;
		
		private System.DateTime _datFechaCreacion;
		
		private int _intEmpresa;
		
		private int _intFkConsulta;
		
		private int _intValor;
		
		private string _strUsuarioCreacion;
		
		/// <summary>
		/// Starts empty and not loaded. HasLoadedOrAssignedValue turns true after a load or after
		/// any assignment through tblSignosVitales.
		/// </summary>
		private EntityRef<tblSignosVitales> _tblSignosVitales;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintFkSignoVitalChanging(int value);
    partial void OnintFkSignoVitalChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintFkConsultaChanging(int value);
    partial void OnintFkConsultaChanged();
    partial void OnintValorChanging(int value);
    partial void OnintValorChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    #endregion
		
		public tblMovimientoSignosVitales()
		{
			this._tblSignosVitales = default(EntityRef<tblSignosVitales>);
			OnCreated();
		}
		
		/// <summary>
		/// This is half of a two-column key with intFkConsulta and is also the foreign key column,
		/// so it must match the parent's intPkSignoVital.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkSignoVital", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intFkSignoVital
		{
			get
			{
				return this._intFkSignoVital;
			}
			set
			{
				if ((this._intFkSignoVital != value))
				{
					// Writing the raw key after the parent has been loaded or assigned would make
					// key and reference disagree. The setter therefore throws, and the caller must
					// assign tblSignosVitales instead.
					if (this._tblSignosVitales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkSignoVitalChanging(value);
					this.SendPropertyChanging();
					this._intFkSignoVital = value;
					this.SendPropertyChanged("intFkSignoVital");
					this.OnintFkSignoVitalChanged();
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
				// DateTime != compares ticks only, so a value that differs just in Kind raises no
				// events.
				if ((this._datFechaCreacion != value))
				{
					this.OndatFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
					this.OndatFechaCreacionChanged();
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
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// The second half of the composite key. Unlike intFkSignoVital, it has no reference guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.OnintFkConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
					this.OnintFkConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intValor", DbType="Int NOT NULL")]
		public int intValor
		{
			get
			{
				return this._intValor;
			}
			set
			{
				if ((this._intValor != value))
				{
					this.OnintValorChanging(value);
					this.SendPropertyChanging();
					this._intValor = value;
					this.SendPropertyChanged("intValor");
					this.OnintValorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(MAX)")]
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSignosVitales_tblMovimientoSignosVitales", Storage="_tblSignosVitales", ThisKey="intFkSignoVital", OtherKey="intPkSignoVital", IsForeignKey=true)]
		public tblSignosVitales tblSignosVitales
		{
			get
			{
				return this._tblSignosVitales.Entity;
			}
			set
			{
				tblSignosVitales previousValue = this._tblSignosVitales.Entity;
				// Proceeds when the parent differs or when the reference was never loaded. A first
				// assignment of null therefore still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tblSignosVitales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If removal calls back into this
						// setter with null, old and new are both null and the loaded flag is set,
						// so the check above stops a loop.
						this._tblSignosVitales.Entity = null;
						previousValue.tblMovimientoSignosVitales.Remove(this);
					}
					this._tblSignosVitales.Entity = value;
					if ((value != null))
					{
						// Likewise, if Add calls back with the same parent, old equals new and
						// nothing repeats.
						value.tblMovimientoSignosVitales.Add(this);
						// Copies the parent's key at this moment, bypassing the intFkSignoVital
						// setter and its events. A parent with key 7 sets the field to 7.
						this._intFkSignoVital = value.intPkSignoVital;
					}
					else
					{
						// A null parent resets the key field to 0.
						this._intFkSignoVital = default(int);
					}
					// Only the reference raises PropertyChanged. No event names intFkSignoVital,
					// although its field has changed.
					this.SendPropertyChanged("tblSignosVitales");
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
