/*
 * Maps rows of dbo.gim_cobro_factura to change-tracked LINQ to SQL objects, keyed by cdgimnasio
 * and Concecutivo_cobro together. LINQ to SQL writes loaded values straight into the private
 * fields. Property setters, run only when the new value differs, call the Changing hook, raise
 * PropertyChanging, store the value, raise PropertyChanged and call the Changed hook. The tracker
 * needs PropertyChanging before the store to learn that the object is about to be modified.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cobro_factura")]
	public partial class gim_cobro_factura : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance, so PropertyChanging always carries an empty name and no
		/// per-set allocation.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<double> _cantidad_venta;
		
		private int _cdgimnasio;
		
		private int _cob_fkdia_codigo;
		
		private bool _cobro_bitIsAdministration;
		
		private int _cobro_sucursal;
		
		private decimal _cobro_valor;
		
		private int _Concecutivo_cobro;
		
		private string _Iva_venta;
		
		private string _nro_cobro_factura;
		
		private int _numero_fact_cobro;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Bodiless partial hooks are removed along with their calls. Implementing one in the other
    /// part of the class adds logic to every set of that column.
    /// </summary>
    partial void OnCreated();
    partial void Oncantidad_ventaChanging(System.Nullable<double> value);
    partial void Oncantidad_ventaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncob_fkdia_codigoChanging(int value);
    partial void Oncob_fkdia_codigoChanged();
    partial void Oncobro_bitIsAdministrationChanging(bool value);
    partial void Oncobro_bitIsAdministrationChanged();
    partial void Oncobro_sucursalChanging(int value);
    partial void Oncobro_sucursalChanged();
    partial void Oncobro_valorChanging(decimal value);
    partial void Oncobro_valorChanged();
    partial void OnConcecutivo_cobroChanging(int value);
    partial void OnConcecutivo_cobroChanged();
    partial void OnIva_ventaChanging(string value);
    partial void OnIva_ventaChanged();
    partial void Onnro_cobro_facturaChanging(string value);
    partial void Onnro_cobro_facturaChanged();
    partial void Onnumero_fact_cobroChanging(int value);
    partial void Onnumero_fact_cobroChanged();
    #endregion
		
		public gim_cobro_factura()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Lifted inequality on double? treats null and 0 as different. It also treats NaN as
		/// unequal to itself, so assigning NaN when NaN is already stored runs the whole sequence
		/// again.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cantidad_venta", DbType="Float")]
		public System.Nullable<double> cantidad_venta
		{
			get
			{
				return this._cantidad_venta;
			}
			set
			{
				if ((this._cantidad_venta != value))
				{
					this.Oncantidad_ventaChanging(value);
					this.SendPropertyChanging();
					this._cantidad_venta = value;
					this.SendPropertyChanged("cantidad_venta");
					this.Oncantidad_ventaChanged();
				}
			}
		}
		
		/// <summary>
		/// This is one of two key members. The data context identifies a row by cdgimnasio with
		/// Concecutivo_cobro, and LINQ to SQL rejects a change to either on an entity it already
		/// tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cob_fkdia_codigo", DbType="Int NOT NULL")]
		public int cob_fkdia_codigo
		{
			get
			{
				return this._cob_fkdia_codigo;
			}
			set
			{
				if ((this._cob_fkdia_codigo != value))
				{
					this.Oncob_fkdia_codigoChanging(value);
					this.SendPropertyChanging();
					this._cob_fkdia_codigo = value;
					this.SendPropertyChanged("cob_fkdia_codigo");
					this.Oncob_fkdia_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_bitIsAdministration", DbType="Bit NOT NULL")]
		public bool cobro_bitIsAdministration
		{
			get
			{
				return this._cobro_bitIsAdministration;
			}
			set
			{
				if ((this._cobro_bitIsAdministration != value))
				{
					this.Oncobro_bitIsAdministrationChanging(value);
					this.SendPropertyChanging();
					this._cobro_bitIsAdministration = value;
					this.SendPropertyChanged("cobro_bitIsAdministration");
					this.Oncobro_bitIsAdministrationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_sucursal", DbType="Int NOT NULL")]
		public int cobro_sucursal
		{
			get
			{
				return this._cobro_sucursal;
			}
			set
			{
				if ((this._cobro_sucursal != value))
				{
					this.Oncobro_sucursalChanging(value);
					this.SendPropertyChanging();
					this._cobro_sucursal = value;
					this.SendPropertyChanged("cobro_sucursal");
					this.Oncobro_sucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps two decimal places. Decimal equality ignores scale, so with 5.0m
		/// stored, assigning 5.00m compares equal: nothing is raised and the field keeps 5.0m.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_valor", DbType="Decimal(18,2) NOT NULL")]
		public decimal cobro_valor
		{
			get
			{
				return this._cobro_valor;
			}
			set
			{
				if ((this._cobro_valor != value))
				{
					this.Oncobro_valorChanging(value);
					this.SendPropertyChanging();
					this._cobro_valor = value;
					this.SendPropertyChanged("cobro_valor");
					this.Oncobro_valorChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the second key member. Together with cdgimnasio it must be unique, and unlike id
		/// in other tables it is not generated by the database, so the caller has to set it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Concecutivo_cobro", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Concecutivo_cobro
		{
			get
			{
				return this._Concecutivo_cobro;
			}
			set
			{
				if ((this._Concecutivo_cobro != value))
				{
					this.OnConcecutivo_cobroChanging(value);
					this.SendPropertyChanging();
					this._Concecutivo_cobro = value;
					this.SendPropertyChanged("Concecutivo_cobro");
					this.OnConcecutivo_cobroChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) maps to a string, so the value is stored as text, may be null, and is
		/// compared by contents in the setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Iva_venta", DbType="NVarChar(MAX)")]
		public string Iva_venta
		{
			get
			{
				return this._Iva_venta;
			}
			set
			{
				if ((this._Iva_venta != value))
				{
					this.OnIva_ventaChanging(value);
					this.SendPropertyChanging();
					this._Iva_venta = value;
					this.SendPropertyChanged("Iva_venta");
					this.OnIva_ventaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro_cobro_factura", DbType="NVarChar(MAX)")]
		public string nro_cobro_factura
		{
			get
			{
				return this._nro_cobro_factura;
			}
			set
			{
				if ((this._nro_cobro_factura != value))
				{
					this.Onnro_cobro_facturaChanging(value);
					this.SendPropertyChanging();
					this._nro_cobro_factura = value;
					this.SendPropertyChanged("nro_cobro_factura");
					this.Onnro_cobro_facturaChanged();
				}
			}
		}
		
		/// <summary>
		/// This is a non-nullable int mapped as NOT NULL, so an object that never sets it is
		/// written with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numero_fact_cobro", DbType="Int NOT NULL")]
		public int numero_fact_cobro
		{
			get
			{
				return this._numero_fact_cobro;
			}
			set
			{
				if ((this._numero_fact_cobro != value))
				{
					this.Onnumero_fact_cobroChanging(value);
					this.SendPropertyChanging();
					this._numero_fact_cobro = value;
					this.SendPropertyChanged("numero_fact_cobro");
					this.Onnumero_fact_cobroChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invoked only when a handler is attached. It always passes the shared empty-named
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object with the property name is built per raise, so handlers can tell
		/// which column changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
