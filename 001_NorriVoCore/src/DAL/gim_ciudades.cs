/*
 * Maps rows of dbo.gim_ciudades to change-tracked LINQ to SQL objects. Each column pairs a private
 * field, which the data context fills directly on load, with a property. When the value differs,
 * that property's setter runs the partial Changing hook, PropertyChanging, the store,
 * PropertyChanged and the partial Changed hook, in that order. Rows are identified by cdgimnasio
 * and ciu_codigo together.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ciudades")]
	public partial class gim_ciudades : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance, so every PropertyChanging raise reports an empty property name
		/// and allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private bool _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private int _ciu_codigo;
		
		private int _ciu_codigo_departam;
		
		private int _ciu_modificado;
		
		private string _ciu_nombre;
		
		private string _codigo_string;
		
		private string _strPostalCode;
		
		private string _UniqueCodeCityCountry;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// The partial hooks cost nothing unless the other part of the partial class gives them bodies.
    /// OnCreated also runs for objects built while reading query results.
    /// </summary>
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onbool_modificado_replicaChanging(bool value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onciu_codigoChanging(int value);
    partial void Onciu_codigoChanged();
    partial void Onciu_codigo_departamChanging(int value);
    partial void Onciu_codigo_departamChanged();
    partial void Onciu_modificadoChanging(int value);
    partial void Onciu_modificadoChanged();
    partial void Onciu_nombreChanging(string value);
    partial void Onciu_nombreChanged();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    partial void OnstrPostalCodeChanging(string value);
    partial void OnstrPostalCodeChanged();
    partial void OnUniqueCodeCityCountryChanging(string value);
    partial void OnUniqueCodeCityCountryChanged();
    #endregion
		
		public gim_ciudades()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage lets loaded values bypass the setter, so reading a row raises no events and
		/// calls no hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// String inequality compares contents. Assigning an equal string from a different
				// instance therefore raises nothing, while null and an empty string count as
				// different values and are stored as NULL and an empty value.
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit NOT NULL")]
		public bool bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the first of two key members: the data context tells rows apart by the pair
		/// cdgimnasio plus ciu_codigo. For example, (1, 10) and (2, 10) are different rows. LINQ to
		/// SQL rejects a change to key members of an entity it is already tracking, so set both
		/// before attaching or inserting.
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
		
		/// <summary>
		/// This is the second half of the composite key. On its own it need not be unique across
		/// cdgimnasio values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ciu_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ciu_codigo
		{
			get
			{
				return this._ciu_codigo;
			}
			set
			{
				if ((this._ciu_codigo != value))
				{
					this.Onciu_codigoChanging(value);
					this.SendPropertyChanging();
					this._ciu_codigo = value;
					this.SendPropertyChanged("ciu_codigo");
					this.Onciu_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ciu_codigo_departam", DbType="Int NOT NULL")]
		public int ciu_codigo_departam
		{
			get
			{
				return this._ciu_codigo_departam;
			}
			set
			{
				if ((this._ciu_codigo_departam != value))
				{
					this.Onciu_codigo_departamChanging(value);
					this.SendPropertyChanging();
					this._ciu_codigo_departam = value;
					this.SendPropertyChanged("ciu_codigo_departam");
					this.Onciu_codigo_departamChanged();
				}
			}
		}
		
		/// <summary>
		/// This is a non-nullable int mapped as NOT NULL, so an object that never sets it is
		/// written with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ciu_modificado", DbType="Int NOT NULL")]
		public int ciu_modificado
		{
			get
			{
				return this._ciu_modificado;
			}
			set
			{
				if ((this._ciu_modificado != value))
				{
					this.Onciu_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ciu_modificado = value;
					this.SendPropertyChanged("ciu_modificado");
					this.Onciu_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) maps to a plain string, so null is allowed here and is written as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ciu_nombre", DbType="NVarChar(MAX)")]
		public string ciu_nombre
		{
			get
			{
				return this._ciu_nombre;
			}
			set
			{
				if ((this._ciu_nombre != value))
				{
					this.Onciu_nombreChanging(value);
					this.SendPropertyChanging();
					this._ciu_nombre = value;
					this.SendPropertyChanged("ciu_nombre");
					this.Onciu_nombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_string", DbType="NVarChar(MAX)")]
		public string codigo_string
		{
			get
			{
				return this._codigo_string;
			}
			set
			{
				if ((this._codigo_string != value))
				{
					this.Oncodigo_stringChanging(value);
					this.SendPropertyChanging();
					this._codigo_string = value;
					this.SendPropertyChanged("codigo_string");
					this.Oncodigo_stringChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPostalCode", DbType="NVarChar(MAX)")]
		public string strPostalCode
		{
			get
			{
				return this._strPostalCode;
			}
			set
			{
				if ((this._strPostalCode != value))
				{
					// The hook receives the new value while _strPostalCode still holds the old
					// one, so it can compare the two before the store.
					this.OnstrPostalCodeChanging(value);
					this.SendPropertyChanging();
					this._strPostalCode = value;
					this.SendPropertyChanged("strPostalCode");
					this.OnstrPostalCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniqueCodeCityCountry", DbType="NVarChar(MAX)")]
		public string UniqueCodeCityCountry
		{
			get
			{
				return this._UniqueCodeCityCountry;
			}
			set
			{
				if ((this._UniqueCodeCityCountry != value))
				{
					this.OnUniqueCodeCityCountryChanging(value);
					this.SendPropertyChanging();
					this._UniqueCodeCityCountry = value;
					this.SendPropertyChanged("UniqueCodeCityCountry");
					this.OnUniqueCodeCityCountryChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners are read at call time; with none attached, the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object carrying the property name is built on every raise, so a handler
		/// can tell which column changed.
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
