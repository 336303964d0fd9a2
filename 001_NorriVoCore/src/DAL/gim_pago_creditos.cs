/*
 * Maps rows of dbo.gim_pago_creditos to a LINQ to SQL entity keyed by three caller-supplied
 * columns: Pag_numero, pag_sucursal and cdgimnasio. The key columns, pag_modificado and
 * bits_replica are NOT NULL; every other column is nullable. As in the other entities, each setter
 * ignores equal values and otherwise calls its Changing hook, raises PropertyChanging, stores the
 * field, raises PropertyChanged and calls its Changed hook.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_pago_creditos")]
	public partial class gim_pago_creditos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, reused so PropertyChanging notifications allocate nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pag_numero;
		
		private System.Nullable<System.DateTime> _Pag_fecha;
		
		private System.Nullable<double> _pag_valor;
		
		private System.Nullable<double> _pag_usuario;
		
		private System.Nullable<int> _pag_sede;
		
		private System.Nullable<int> _pag_forma_pago;
		
		private int _pag_sucursal;
		
		private int _pag_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPag_numeroChanging(int value);
    partial void OnPag_numeroChanged();
    partial void OnPag_fechaChanging(System.Nullable<System.DateTime> value);
    partial void OnPag_fechaChanged();
    partial void Onpag_valorChanging(System.Nullable<double> value);
    partial void Onpag_valorChanged();
    partial void Onpag_usuarioChanging(System.Nullable<double> value);
    partial void Onpag_usuarioChanged();
    partial void Onpag_sedeChanging(System.Nullable<int> value);
    partial void Onpag_sedeChanged();
    partial void Onpag_forma_pagoChanging(System.Nullable<int> value);
    partial void Onpag_forma_pagoChanged();
    partial void Onpag_sucursalChanging(int value);
    partial void Onpag_sucursalChanged();
    partial void Onpag_modificadoChanging(int value);
    partial void Onpag_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    #endregion
		

		/// <summary>
		/// Only runs OnCreated, so all three key fields start at 0 until the caller assigns them.
		/// </summary>
		public gim_pago_creditos()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Pag_numero alone does not identify a row. For example, payment 10 under pag_sucursal 1
		/// and payment 10 under pag_sucursal 2 are separate rows for the same cdgimnasio. Nothing
		/// generates this value, so the caller must assign it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pag_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Pag_numero
		{
			get
			{
				return this._Pag_numero;
			}
			set
			{
				if ((this._Pag_numero != value))
				{
					this.OnPag_numeroChanging(value);
					this.SendPropertyChanging();
					this._Pag_numero = value;
					this.SendPropertyChanged("Pag_numero");
					this.OnPag_numeroChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime rounds values to the minute and covers a narrower range than .NET
		/// DateTime. A value read back after saving can therefore differ in seconds from the one
		/// assigned, and out-of-range dates fail in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pag_fecha", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> Pag_fecha
		{
			get
			{
				return this._Pag_fecha;
			}
			set
			{
				if ((this._Pag_fecha != value))
				{
					this.OnPag_fechaChanging(value);
					this.SendPropertyChanging();
					this._Pag_fecha = value;
					this.SendPropertyChanged("Pag_fecha");
					this.OnPag_fechaChanged();
				}
			}
		}
		
		/// <summary>
		/// Float maps to double?. Assigning 0 over null counts as a change and raises both events,
		/// because lifted != treats null and 0 as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_valor", DbType="Float")]
		public System.Nullable<double> pag_valor
		{
			get
			{
				return this._pag_valor;
			}
			set
			{
				if ((this._pag_valor != value))
				{
					this.Onpag_valorChanging(value);
					this.SendPropertyChanging();
					this._pag_valor = value;
					this.SendPropertyChanged("pag_valor");
					this.Onpag_valorChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as Float rather than Int, like the double columns in gim_MvtoTelemercadeo, so
		/// comparisons here are exact floating-point comparisons.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_usuario", DbType="Float")]
		public System.Nullable<double> pag_usuario
		{
			get
			{
				return this._pag_usuario;
			}
			set
			{
				if ((this._pag_usuario != value))
				{
					this.Onpag_usuarioChanging(value);
					this.SendPropertyChanging();
					this._pag_usuario = value;
					this.SendPropertyChanged("pag_usuario");
					this.Onpag_usuarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_sede", DbType="Int")]
		public System.Nullable<int> pag_sede
		{
			get
			{
				return this._pag_sede;
			}
			set
			{
				if ((this._pag_sede != value))
				{
					this.Onpag_sedeChanging(value);
					this.SendPropertyChanging();
					this._pag_sede = value;
					this.SendPropertyChanged("pag_sede");
					this.Onpag_sedeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_forma_pago", DbType="Int")]
		public System.Nullable<int> pag_forma_pago
		{
			get
			{
				return this._pag_forma_pago;
			}
			set
			{
				if ((this._pag_forma_pago != value))
				{
					this.Onpag_forma_pagoChanging(value);
					this.SendPropertyChanging();
					this._pag_forma_pago = value;
					this.SendPropertyChanged("pag_forma_pago");
					this.Onpag_forma_pagoChanged();
				}
			}
		}
		
		/// <summary>
		/// Second key column. It is Int NOT NULL and, unlike the nullable pag_sede and
		/// pag_forma_pago above, cannot be left empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pag_sucursal
		{
			get
			{
				return this._pag_sucursal;
			}
			set
			{
				if ((this._pag_sucursal != value))
				{
					this.Onpag_sucursalChanging(value);
					this.SendPropertyChanging();
					this._pag_sucursal = value;
					this.SendPropertyChanged("pag_sucursal");
					this.Onpag_sucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so an unset instance writes 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_modificado", DbType="Int NOT NULL")]
		public int pag_modificado
		{
			get
			{
				return this._pag_modificado;
			}
			set
			{
				if ((this._pag_modificado != value))
				{
					this.Onpag_modificadoChanging(value);
					this.SendPropertyChanging();
					this._pag_modificado = value;
					this.SendPropertyChanged("pag_modificado");
					this.Onpag_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Three-state nullable bit, in contrast with the plain bool column of the same name in
		/// gim_MvtoTelemercadeo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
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
		/// Third key column. The three key values together identify the row that LINQ to SQL
		/// updates or deletes.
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
		/// NOT NULL with CanBeNull=false, but a new instance starts with null here, so it must be
		/// assigned before insert. The setter checks neither for null nor against the 50-character
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Carries the shared empty-name arguments, so listeners learn only that this payment
		/// entity is about to change, not which column.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments per call naming the changed property; nothing is raised when
		/// PropertyChanged has no subscribers.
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
