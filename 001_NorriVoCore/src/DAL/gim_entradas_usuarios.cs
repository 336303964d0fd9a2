/*
 * Maps rows of dbo.gim_entradas_usuarios to objects that LINQ to SQL can load, track and write
 * back. A row is identified by three members together: cdgimnasio, enusu_numero and
 * enusu_sucursal. When a row is read, LINQ to SQL fills the private fields named in each Storage
 * setting directly, so no hook or event runs during loading. After that, a property setter acts
 * only when the new value differs from the stored one, and then it runs a fixed sequence: partial
 * Changing hook, PropertyChanging, store, PropertyChanged with the column name, partial Changed
 * hook. Many columns here are nullable, so null versus a value is a real change for those setters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_entradas_usuarios")]
	public partial class gim_entradas_usuarios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object of this type. Every PropertyChanging raise
		/// therefore reports an empty property name and allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private bool _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _enusu_blnrestotiquete;
		
		private System.Nullable<System.DateTime> _enusu_fecha_entrada;
		
		private System.Nullable<System.DateTime> _enusu_fecha_salida;
		
		private System.Nullable<System.DateTime> _enusu_hora_entrada;
		
		private System.Nullable<System.DateTime> _enusu_hora_salida;
		
		private string _enusu_identifi;
		
		private System.Nullable<int> _enusu_intnumero;
		
		private int _enusu_modificado;
		
		private int _enusu_numero;
		
		private int _enusu_plan;
		
		private string _enusu_referenciacodigo;
		
		private string _enusu_referenciadesc;
		
		private System.Nullable<int> _enusu_sede;
		
		private string _enusu_strconcepto;
		
		private string _enusu_strtipoventa;
		
		private int _enusu_sucursal;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// The other part of the partial class may implement any of these. A hook left without a body
    /// is removed by the compiler along with its calls. Changing hooks receive the incoming value
    /// while the field still holds the old one.
    /// </summary>
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onbool_modificado_replicaChanging(bool value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onenusu_blnrestotiqueteChanging(System.Nullable<bool> value);
    partial void Onenusu_blnrestotiqueteChanged();
    partial void Onenusu_fecha_entradaChanging(System.Nullable<System.DateTime> value);
    partial void Onenusu_fecha_entradaChanged();
    partial void Onenusu_fecha_salidaChanging(System.Nullable<System.DateTime> value);
    partial void Onenusu_fecha_salidaChanged();
    partial void Onenusu_hora_entradaChanging(System.Nullable<System.DateTime> value);
    partial void Onenusu_hora_entradaChanged();
    partial void Onenusu_hora_salidaChanging(System.Nullable<System.DateTime> value);
    partial void Onenusu_hora_salidaChanged();
    partial void Onenusu_identifiChanging(string value);
    partial void Onenusu_identifiChanged();
    partial void Onenusu_intnumeroChanging(System.Nullable<int> value);
    partial void Onenusu_intnumeroChanged();
    partial void Onenusu_modificadoChanging(int value);
    partial void Onenusu_modificadoChanged();
    partial void Onenusu_numeroChanging(int value);
    partial void Onenusu_numeroChanged();
    partial void Onenusu_planChanging(int value);
    partial void Onenusu_planChanged();
    partial void Onenusu_referenciacodigoChanging(string value);
    partial void Onenusu_referenciacodigoChanged();
    partial void Onenusu_referenciadescChanging(string value);
    partial void Onenusu_referenciadescChanged();
    partial void Onenusu_sedeChanging(System.Nullable<int> value);
    partial void Onenusu_sedeChanged();
    partial void Onenusu_strconceptoChanging(string value);
    partial void Onenusu_strconceptoChanged();
    partial void Onenusu_strtipoventaChanging(string value);
    partial void Onenusu_strtipoventaChanged();
    partial void Onenusu_sucursalChanging(int value);
    partial void Onenusu_sucursalChanged();
    #endregion
		
		/// <summary>
		/// LINQ to SQL calls this constructor when building objects from query results too.
		/// OnCreated therefore runs both for new objects and for loaded ones, before any field is
		/// filled.
		/// </summary>
		public gim_entradas_usuarios()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage points LINQ to SQL at _bits_replica, so loaded values skip this setter. Only
		/// later assignments through the property notify listeners.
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
				// String inequality compares contents. An equal string from another instance
				// raises nothing, while null and an empty string are treated as different.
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
		/// This is the first of three key members; a row is identified by cdgimnasio, enusu_numero
		/// and enusu_sucursal together. For example, (1, 7, 2) and (1, 7, 3) are distinct rows.
		/// LINQ to SQL rejects a change to key members of an entity it already tracks, so all three
		/// must be set before attaching or inserting.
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
		/// Nullable Bit gives three states: null, true and false. Going from null to false counts
		/// as a change and raises both events, even though false is the default of bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_blnrestotiquete", DbType="Bit")]
		public System.Nullable<bool> enusu_blnrestotiquete
		{
			get
			{
				return this._enusu_blnrestotiquete;
			}
			set
			{
				if ((this._enusu_blnrestotiquete != value))
				{
					this.Onenusu_blnrestotiqueteChanging(value);
					this.SendPropertyChanging();
					this._enusu_blnrestotiquete = value;
					this.SendPropertyChanged("enusu_blnrestotiquete");
					this.Onenusu_blnrestotiqueteChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable datetime column. Null to a date, or a date to null, is a change; null to null
		/// raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_entrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_entrada
		{
			get
			{
				return this._enusu_fecha_entrada;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. A value differing from the
				// stored one only in Kind compares equal, so it is neither stored nor announced.
				if ((this._enusu_fecha_entrada != value))
				{
					this.Onenusu_fecha_entradaChanging(value);
					this.SendPropertyChanging();
					this._enusu_fecha_entrada = value;
					this.SendPropertyChanged("enusu_fecha_entrada");
					this.Onenusu_fecha_entradaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_salida", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_salida
		{
			get
			{
				return this._enusu_fecha_salida;
			}
			set
			{
				if ((this._enusu_fecha_salida != value))
				{
					this.Onenusu_fecha_salidaChanging(value);
					this.SendPropertyChanging();
					this._enusu_fecha_salida = value;
					this.SendPropertyChanged("enusu_fecha_salida");
					this.Onenusu_fecha_salidaChanged();
				}
			}
		}
		
		/// <summary>
		/// This holds a full DateTime, not just a time of day. The setter compares date and time
		/// together, so a value whose date part differs counts as a change even when the clock time
		/// is the same.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_hora_entrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_hora_entrada
		{
			get
			{
				return this._enusu_hora_entrada;
			}
			set
			{
				if ((this._enusu_hora_entrada != value))
				{
					this.Onenusu_hora_entradaChanging(value);
					this.SendPropertyChanging();
					this._enusu_hora_entrada = value;
					this.SendPropertyChanged("enusu_hora_entrada");
					this.Onenusu_hora_entradaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_hora_salida", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_hora_salida
		{
			get
			{
				return this._enusu_hora_salida;
			}
			set
			{
				if ((this._enusu_hora_salida != value))
				{
					this.Onenusu_hora_salidaChanging(value);
					this.SendPropertyChanging();
					this._enusu_hora_salida = value;
					this.SendPropertyChanged("enusu_hora_salida");
					this.Onenusu_hora_salidaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_identifi", DbType="NVarChar(MAX)")]
		public string enusu_identifi
		{
			get
			{
				return this._enusu_identifi;
			}
			set
			{
				if ((this._enusu_identifi != value))
				{
					this.Onenusu_identifiChanging(value);
					this.SendPropertyChanging();
					this._enusu_identifi = value;
					this.SendPropertyChanged("enusu_identifi");
					this.Onenusu_identifiChanged();
				}
			}
		}
		
		/// <summary>
		/// This nullable int is separate from the enusu_numero key. Null and 0 are distinct here:
		/// with null stored, assigning 0 runs the full sequence and writes 0, not NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_intnumero", DbType="Int")]
		public System.Nullable<int> enusu_intnumero
		{
			get
			{
				return this._enusu_intnumero;
			}
			set
			{
				if ((this._enusu_intnumero != value))
				{
					this.Onenusu_intnumeroChanging(value);
					this.SendPropertyChanging();
					this._enusu_intnumero = value;
					this.SendPropertyChanged("enusu_intnumero");
					this.Onenusu_intnumeroChanged();
				}
			}
		}
		
		/// <summary>
		/// A non-nullable int mapped as NOT NULL. An object that never sets it is inserted with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_modificado", DbType="Int NOT NULL")]
		public int enusu_modificado
		{
			get
			{
				return this._enusu_modificado;
			}
			set
			{
				if ((this._enusu_modificado != value))
				{
					this.Onenusu_modificadoChanging(value);
					this.SendPropertyChanging();
					this._enusu_modificado = value;
					this.SendPropertyChanged("enusu_modificado");
					this.Onenusu_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the second key member and, unlike an identity column, it is not generated by the
		/// database, so the caller has to set it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int enusu_numero
		{
			get
			{
				return this._enusu_numero;
			}
			set
			{
				if ((this._enusu_numero != value))
				{
					this.Onenusu_numeroChanging(value);
					this.SendPropertyChanging();
					this._enusu_numero = value;
					this.SendPropertyChanged("enusu_numero");
					this.Onenusu_numeroChanged();
				}
			}
		}
		
		/// <summary>
		/// A non-nullable int, so an unset plan is written as 0 rather than NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_plan", DbType="Int NOT NULL")]
		public int enusu_plan
		{
			get
			{
				return this._enusu_plan;
			}
			set
			{
				if ((this._enusu_plan != value))
				{
					this.Onenusu_planChanging(value);
					this.SendPropertyChanging();
					this._enusu_plan = value;
					this.SendPropertyChanged("enusu_plan");
					this.Onenusu_planChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_referenciacodigo", DbType="NVarChar(MAX)")]
		public string enusu_referenciacodigo
		{
			get
			{
				return this._enusu_referenciacodigo;
			}
			set
			{
				if ((this._enusu_referenciacodigo != value))
				{
					this.Onenusu_referenciacodigoChanging(value);
					this.SendPropertyChanging();
					this._enusu_referenciacodigo = value;
					this.SendPropertyChanged("enusu_referenciacodigo");
					this.Onenusu_referenciacodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_referenciadesc", DbType="NVarChar(MAX)")]
		public string enusu_referenciadesc
		{
			get
			{
				return this._enusu_referenciadesc;
			}
			set
			{
				if ((this._enusu_referenciadesc != value))
				{
					this.Onenusu_referenciadescChanging(value);
					this.SendPropertyChanging();
					this._enusu_referenciadesc = value;
					this.SendPropertyChanged("enusu_referenciadesc");
					this.Onenusu_referenciadescChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int: assigning null clears the column to NULL. Assigning the same number twice
		/// raises events only the first time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_sede", DbType="Int")]
		public System.Nullable<int> enusu_sede
		{
			get
			{
				return this._enusu_sede;
			}
			set
			{
				if ((this._enusu_sede != value))
				{
					this.Onenusu_sedeChanging(value);
					this.SendPropertyChanging();
					this._enusu_sede = value;
					this.SendPropertyChanged("enusu_sede");
					this.Onenusu_sedeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_strconcepto", DbType="NVarChar(MAX)")]
		public string enusu_strconcepto
		{
			get
			{
				return this._enusu_strconcepto;
			}
			set
			{
				if ((this._enusu_strconcepto != value))
				{
					this.Onenusu_strconceptoChanging(value);
					this.SendPropertyChanging();
					this._enusu_strconcepto = value;
					this.SendPropertyChanged("enusu_strconcepto");
					this.Onenusu_strconceptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_strtipoventa", DbType="NVarChar(MAX)")]
		public string enusu_strtipoventa
		{
			get
			{
				return this._enusu_strtipoventa;
			}
			set
			{
				if ((this._enusu_strtipoventa != value))
				{
					this.Onenusu_strtipoventaChanging(value);
					this.SendPropertyChanging();
					this._enusu_strtipoventa = value;
					this.SendPropertyChanged("enusu_strtipoventa");
					this.Onenusu_strtipoventaChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the third key member; with cdgimnasio and enusu_numero it must form a unique
		/// combination.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int enusu_sucursal
		{
			get
			{
				return this._enusu_sucursal;
			}
			set
			{
				if ((this._enusu_sucursal != value))
				{
					this.Onenusu_sucursalChanging(value);
					// PropertyChanging comes before this store so a tracker can take the original
					// value first. Moving the store above it would hand the tracker the new value
					// as the original.
					this.SendPropertyChanging();
					this._enusu_sucursal = value;
					this.SendPropertyChanged("enusu_sucursal");
					this.Onenusu_sucursalChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived type can change how the notice is raised. With no handler attached,
		/// it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, each raise builds new arguments carrying the column name, so
		/// handlers can react per column.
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
