#pragma warning disable 1591

using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cobros_adicionales")]
	public class gim_cobros_adicionales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _nro_cobro;
		
		private string _detalle_cobro;
		
		private System.Nullable<int> _por_iva;
		
		private System.Nullable<int> _cant_inicial;
		
		private System.Nullable<int> _cant_vend;
		
		private System.Nullable<int> _cant_final;
		
		private bool _sin_valor;
		
		private bool _sin_cantidad;
		
		private string _codigo_barras;
		
		private System.Nullable<double> _base;
		
		private System.Nullable<double> _valor_cobro;
		
		private bool _locker;
		
		private System.Nullable<int> _dias_locker;
		
		private int _cobro_adi_modificado;
		
		private string _pla_cod_cuenta;
		
		private int _cobro_adi_sucursal;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<bool> _cobro_adi_boolesquemapuntos;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _cobro_adi_bitestado;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _cobro_adi_bitentrenamiento;
		
		private string _cobro_adi_codbar;
		
		private System.Nullable<double> _cobro_adi_valorneto;
		
		private string _codigo_producto_interfaz_contable;
		
		private string _cuenta_contable;
		
		private System.Nullable<int> _clasificacion_cobro;
		
		private bool _bitReactivation;
		
		private System.Nullable<bool> _bitApportionmentRate;
		
		private System.Nullable<bool> _CashingsHealthCare;
		
		private string _Centro_de_costos_1;
		
		private string _Centro_de_costos_2;
		
		private string _Centro_de_costos_3;
		
		private string _Clave_de_Productos_y_Servicios;
		
		private string _UnidadMedicion;
		
		private System.Nullable<System.DateTime> _FechaCreacion;
		
		private string _UsuarioCreacion;
		#region Constructors
		public gim_cobros_adicionales()
		{
		}
		#endregion
		#region Columns
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro_cobro", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int nro_cobro
		{
			get
			{
				return this._nro_cobro;
			}
			set
			{
				if ((this._nro_cobro != value))
				{
					this.SendPropertyChanging();
					this._nro_cobro = value;
					this.SendPropertyChanged("nro_cobro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detalle_cobro", DbType="VarChar(100)")]
		public string detalle_cobro
		{
			get
			{
				return this._detalle_cobro;
			}
			set
			{
				if ((this._detalle_cobro != value))
				{
					this.SendPropertyChanging();
					this._detalle_cobro = value;
					this.SendPropertyChanged("detalle_cobro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_por_iva", DbType="Int")]
		public System.Nullable<int> por_iva
		{
			get
			{
				return this._por_iva;
			}
			set
			{
				if ((this._por_iva != value))
				{
					this.SendPropertyChanging();
					this._por_iva = value;
					this.SendPropertyChanged("por_iva");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cant_inicial", DbType="Int")]
		public System.Nullable<int> cant_inicial
		{
			get
			{
				return this._cant_inicial;
			}
			set
			{
				if ((this._cant_inicial != value))
				{
					this.SendPropertyChanging();
					this._cant_inicial = value;
					this.SendPropertyChanged("cant_inicial");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cant_vend", DbType="Int")]
		public System.Nullable<int> cant_vend
		{
			get
			{
				return this._cant_vend;
			}
			set
			{
				if ((this._cant_vend != value))
				{
					this.SendPropertyChanging();
					this._cant_vend = value;
					this.SendPropertyChanged("cant_vend");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cant_final", DbType="Int")]
		public System.Nullable<int> cant_final
		{
			get
			{
				return this._cant_final;
			}
			set
			{
				if ((this._cant_final != value))
				{
					this.SendPropertyChanging();
					this._cant_final = value;
					this.SendPropertyChanged("cant_final");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_valor", DbType="Bit NOT NULL")]
		public bool sin_valor
		{
			get
			{
				return this._sin_valor;
			}
			set
			{
				if ((this._sin_valor != value))
				{
					this.SendPropertyChanging();
					this._sin_valor = value;
					this.SendPropertyChanged("sin_valor");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sin_cantidad", DbType="Bit NOT NULL")]
		public bool sin_cantidad
		{
			get
			{
				return this._sin_cantidad;
			}
			set
			{
				if ((this._sin_cantidad != value))
				{
					this.SendPropertyChanging();
					this._sin_cantidad = value;
					this.SendPropertyChanged("sin_cantidad");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_barras", DbType="VarChar(50)")]
		public string codigo_barras
		{
			get
			{
				return this._codigo_barras;
			}
			set
			{
				if ((this._codigo_barras != value))
				{
					this.SendPropertyChanging();
					this._codigo_barras = value;
					this.SendPropertyChanged("codigo_barras");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="base", Storage="_base", DbType="Float")]
		public System.Nullable<double> @base
		{
			get
			{
				return this._base;
			}
			set
			{
				if ((this._base != value))
				{
					this.SendPropertyChanging();
					this._base = value;
					this.SendPropertyChanged("@base");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valor_cobro", DbType="Float")]
		public System.Nullable<double> valor_cobro
		{
			get
			{
				return this._valor_cobro;
			}
			set
			{
				if ((this._valor_cobro != value))
				{
					this.SendPropertyChanging();
					this._valor_cobro = value;
					this.SendPropertyChanged("valor_cobro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_locker", DbType="Bit NOT NULL")]
		public bool locker
		{
			get
			{
				return this._locker;
			}
			set
			{
				if ((this._locker != value))
				{
					this.SendPropertyChanging();
					this._locker = value;
					this.SendPropertyChanged("locker");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dias_locker", DbType="Int")]
		public System.Nullable<int> dias_locker
		{
			get
			{
				return this._dias_locker;
			}
			set
			{
				if ((this._dias_locker != value))
				{
					this.SendPropertyChanging();
					this._dias_locker = value;
					this.SendPropertyChanged("dias_locker");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_modificado", DbType="Int NOT NULL")]
		public int cobro_adi_modificado
		{
			get
			{
				return this._cobro_adi_modificado;
			}
			set
			{
				if ((this._cobro_adi_modificado != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_modificado = value;
					this.SendPropertyChanged("cobro_adi_modificado");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cod_cuenta", DbType="VarChar(50)")]
		public string pla_cod_cuenta
		{
			get
			{
				return this._pla_cod_cuenta;
			}
			set
			{
				if ((this._pla_cod_cuenta != value))
				{
					this.SendPropertyChanging();
					this._pla_cod_cuenta = value;
					this.SendPropertyChanged("pla_cod_cuenta");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cobro_adi_sucursal
		{
			get
			{
				return this._cobro_adi_sucursal;
			}
			set
			{
				if ((this._cobro_adi_sucursal != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_sucursal = value;
					this.SendPropertyChanged("cobro_adi_sucursal");
				}
			}
		}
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_boolesquemapuntos", DbType="Bit")]
		public System.Nullable<bool> cobro_adi_boolesquemapuntos
		{
			get
			{
				return this._cobro_adi_boolesquemapuntos;
			}
			set
			{
				if ((this._cobro_adi_boolesquemapuntos != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_boolesquemapuntos = value;
					this.SendPropertyChanged("cobro_adi_boolesquemapuntos");
				}
			}
		}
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_bitestado", DbType="Bit")]
		public System.Nullable<bool> cobro_adi_bitestado
		{
			get
			{
				return this._cobro_adi_bitestado;
			}
			set
			{
				if ((this._cobro_adi_bitestado != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_bitestado = value;
					this.SendPropertyChanged("cobro_adi_bitestado");
				}
			}
		}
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_bitentrenamiento", DbType="Bit")]
		public System.Nullable<bool> cobro_adi_bitentrenamiento
		{
			get
			{
				return this._cobro_adi_bitentrenamiento;
			}
			set
			{
				if ((this._cobro_adi_bitentrenamiento != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_bitentrenamiento = value;
					this.SendPropertyChanged("cobro_adi_bitentrenamiento");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_codbar", DbType="VarChar(50)")]
		public string cobro_adi_codbar
		{
			get
			{
				return this._cobro_adi_codbar;
			}
			set
			{
				if ((this._cobro_adi_codbar != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_codbar = value;
					this.SendPropertyChanged("cobro_adi_codbar");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_valorneto", DbType="Float")]
		public System.Nullable<double> cobro_adi_valorneto
		{
			get
			{
				return this._cobro_adi_valorneto;
			}
			set
			{
				if ((this._cobro_adi_valorneto != value))
				{
					this.SendPropertyChanging();
					this._cobro_adi_valorneto = value;
					this.SendPropertyChanged("cobro_adi_valorneto");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_producto_interfaz_contable", DbType="VarChar(MAX)")]
		public string codigo_producto_interfaz_contable
		{
			get
			{
				return this._codigo_producto_interfaz_contable;
			}
			set
			{
				if ((this._codigo_producto_interfaz_contable != value))
				{
					this.SendPropertyChanging();
					this._codigo_producto_interfaz_contable = value;
					this.SendPropertyChanged("codigo_producto_interfaz_contable");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuenta_contable", DbType="VarChar(MAX)")]
		public string cuenta_contable
		{
			get
			{
				return this._cuenta_contable;
			}
			set
			{
				if ((this._cuenta_contable != value))
				{
					this.SendPropertyChanging();
					this._cuenta_contable = value;
					this.SendPropertyChanged("cuenta_contable");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clasificacion_cobro", DbType="Int")]
		public System.Nullable<int> clasificacion_cobro
		{
			get
			{
				return this._clasificacion_cobro;
			}
			set
			{
				if ((this._clasificacion_cobro != value))
				{
					this.SendPropertyChanging();
					this._clasificacion_cobro = value;
					this.SendPropertyChanged("clasificacion_cobro");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitReactivation", DbType="Bit NOT NULL")]
		public bool bitReactivation
		{
			get
			{
				return this._bitReactivation;
			}
			set
			{
				if ((this._bitReactivation != value))
				{
					this.SendPropertyChanging();
					this._bitReactivation = value;
					this.SendPropertyChanged("bitReactivation");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitApportionmentRate", DbType="Bit")]
		public System.Nullable<bool> bitApportionmentRate
		{
			get
			{
				return this._bitApportionmentRate;
			}
			set
			{
				if ((this._bitApportionmentRate != value))
				{
					this.SendPropertyChanging();
					this._bitApportionmentRate = value;
					this.SendPropertyChanged("bitApportionmentRate");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashingsHealthCare", DbType="Bit")]
		public System.Nullable<bool> CashingsHealthCare
		{
			get
			{
				return this._CashingsHealthCare;
			}
			set
			{
				if ((this._CashingsHealthCare != value))
				{
					this.SendPropertyChanging();
					this._CashingsHealthCare = value;
					this.SendPropertyChanged("CashingsHealthCare");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_1", DbType="VarChar(MAX)")]
		public string Centro_de_costos_1
		{
			get
			{
				return this._Centro_de_costos_1;
			}
			set
			{
				if ((this._Centro_de_costos_1 != value))
				{
					this.SendPropertyChanging();
					this._Centro_de_costos_1 = value;
					this.SendPropertyChanged("Centro_de_costos_1");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_2", DbType="VarChar(MAX)")]
		public string Centro_de_costos_2
		{
			get
			{
				return this._Centro_de_costos_2;
			}
			set
			{
				if ((this._Centro_de_costos_2 != value))
				{
					this.SendPropertyChanging();
					this._Centro_de_costos_2 = value;
					this.SendPropertyChanged("Centro_de_costos_2");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_3", DbType="VarChar(MAX)")]
		public string Centro_de_costos_3
		{
			get
			{
				return this._Centro_de_costos_3;
			}
			set
			{
				if ((this._Centro_de_costos_3 != value))
				{
					this.SendPropertyChanging();
					this._Centro_de_costos_3 = value;
					this.SendPropertyChanged("Centro_de_costos_3");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Clave_de_Productos_y_Servicios", DbType="VarChar(MAX)")]
		public string Clave_de_Productos_y_Servicios
		{
			get
			{
				return this._Clave_de_Productos_y_Servicios;
			}
			set
			{
				if ((this._Clave_de_Productos_y_Servicios != value))
				{
					this.SendPropertyChanging();
					this._Clave_de_Productos_y_Servicios = value;
					this.SendPropertyChanged("Clave_de_Productos_y_Servicios");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnidadMedicion", DbType="VarChar(MAX)")]
		public string UnidadMedicion
		{
			get
			{
				return this._UnidadMedicion;
			}
			set
			{
				if ((this._UnidadMedicion != value))
				{
					this.SendPropertyChanging();
					this._UnidadMedicion = value;
					this.SendPropertyChanged("UnidadMedicion");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsuarioCreacion", DbType="VarChar(250)")]
		public string UsuarioCreacion
		{
			get
			{
				return this._UsuarioCreacion;
			}
			set
			{
				if ((this._UsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._UsuarioCreacion = value;
					this.SendPropertyChanged("UsuarioCreacion");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
