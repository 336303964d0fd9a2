#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_sucursal")]
	public partial class gim_planes_sucursal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _plansuc_intpkPlan;
		
		private int _plansuc_intpkSucursal;
		
		private System.Nullable<double> _plansuc_floValor;
		
		private System.Nullable<bool> _plansuc_bitActiva;
		
		private System.Nullable<bool> _plansuc_bitPuedeIngresar;
		
		private System.Nullable<int> _plansuc_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _plansuc_ventaonline;
		
		private System.Nullable<bool> _plansuc_ventanuevosclientes;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _plansuc_ventaantiguos;
		
		private string _Zonas;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onplansuc_intpkPlanChanging(int value);
    partial void Onplansuc_intpkPlanChanged();
    partial void Onplansuc_intpkSucursalChanging(int value);
    partial void Onplansuc_intpkSucursalChanged();
    partial void Onplansuc_floValorChanging(System.Nullable<double> value);
    partial void Onplansuc_floValorChanged();
    partial void Onplansuc_bitActivaChanging(System.Nullable<bool> value);
    partial void Onplansuc_bitActivaChanged();
    partial void Onplansuc_bitPuedeIngresarChanging(System.Nullable<bool> value);
    partial void Onplansuc_bitPuedeIngresarChanged();
    partial void Onplansuc_modificadoChanging(System.Nullable<int> value);
    partial void Onplansuc_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Oncdgimnasio_ingresoChanging(int value);
    partial void Oncdgimnasio_ingresoChanged();
    partial void Onplansuc_ventaonlineChanging(System.Nullable<bool> value);
    partial void Onplansuc_ventaonlineChanged();
    partial void Onplansuc_ventanuevosclientesChanging(System.Nullable<bool> value);
    partial void Onplansuc_ventanuevosclientesChanged();
    partial void Onbits_replica_ingresoChanging(string value);
    partial void Onbits_replica_ingresoChanged();
    partial void Onplansuc_ventaantiguosChanging(System.Nullable<bool> value);
    partial void Onplansuc_ventaantiguosChanged();
    partial void OnZonasChanging(string value);
    partial void OnZonasChanged();
    #endregion
		
		public gim_planes_sucursal()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_intpkPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int plansuc_intpkPlan
		{
			get
			{
				return this._plansuc_intpkPlan;
			}
			set
			{
				if ((this._plansuc_intpkPlan != value))
				{
					this.Onplansuc_intpkPlanChanging(value);
					this.SendPropertyChanging();
					this._plansuc_intpkPlan = value;
					this.SendPropertyChanged("plansuc_intpkPlan");
					this.Onplansuc_intpkPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_intpkSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int plansuc_intpkSucursal
		{
			get
			{
				return this._plansuc_intpkSucursal;
			}
			set
			{
				if ((this._plansuc_intpkSucursal != value))
				{
					this.Onplansuc_intpkSucursalChanging(value);
					this.SendPropertyChanging();
					this._plansuc_intpkSucursal = value;
					this.SendPropertyChanged("plansuc_intpkSucursal");
					this.Onplansuc_intpkSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_floValor", DbType="Float")]
		public System.Nullable<double> plansuc_floValor
		{
			get
			{
				return this._plansuc_floValor;
			}
			set
			{
				if ((this._plansuc_floValor != value))
				{
					this.Onplansuc_floValorChanging(value);
					this.SendPropertyChanging();
					this._plansuc_floValor = value;
					this.SendPropertyChanged("plansuc_floValor");
					this.Onplansuc_floValorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_bitActiva", DbType="Bit")]
		public System.Nullable<bool> plansuc_bitActiva
		{
			get
			{
				return this._plansuc_bitActiva;
			}
			set
			{
				if ((this._plansuc_bitActiva != value))
				{
					this.Onplansuc_bitActivaChanging(value);
					this.SendPropertyChanging();
					this._plansuc_bitActiva = value;
					this.SendPropertyChanged("plansuc_bitActiva");
					this.Onplansuc_bitActivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_bitPuedeIngresar", DbType="Bit")]
		public System.Nullable<bool> plansuc_bitPuedeIngresar
		{
			get
			{
				return this._plansuc_bitPuedeIngresar;
			}
			set
			{
				if ((this._plansuc_bitPuedeIngresar != value))
				{
					this.Onplansuc_bitPuedeIngresarChanging(value);
					this.SendPropertyChanging();
					this._plansuc_bitPuedeIngresar = value;
					this.SendPropertyChanged("plansuc_bitPuedeIngresar");
					this.Onplansuc_bitPuedeIngresarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_modificado", DbType="Int")]
		public System.Nullable<int> plansuc_modificado
		{
			get
			{
				return this._plansuc_modificado;
			}
			set
			{
				if ((this._plansuc_modificado != value))
				{
					this.Onplansuc_modificadoChanging(value);
					this.SendPropertyChanging();
					this._plansuc_modificado = value;
					this.SendPropertyChanged("plansuc_modificado");
					this.Onplansuc_modificadoChanged();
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
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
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
					this.Oncdgimnasio_ingresoChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio_ingresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_ventaonline", DbType="Bit")]
		public System.Nullable<bool> plansuc_ventaonline
		{
			get
			{
				return this._plansuc_ventaonline;
			}
			set
			{
				if ((this._plansuc_ventaonline != value))
				{
					this.Onplansuc_ventaonlineChanging(value);
					this.SendPropertyChanging();
					this._plansuc_ventaonline = value;
					this.SendPropertyChanged("plansuc_ventaonline");
					this.Onplansuc_ventaonlineChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_ventanuevosclientes", DbType="Bit")]
		public System.Nullable<bool> plansuc_ventanuevosclientes
		{
			get
			{
				return this._plansuc_ventanuevosclientes;
			}
			set
			{
				if ((this._plansuc_ventanuevosclientes != value))
				{
					this.Onplansuc_ventanuevosclientesChanging(value);
					this.SendPropertyChanging();
					this._plansuc_ventanuevosclientes = value;
					this.SendPropertyChanged("plansuc_ventanuevosclientes");
					this.Onplansuc_ventanuevosclientesChanged();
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
					this.Onbits_replica_ingresoChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replica_ingresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plansuc_ventaantiguos", DbType="Bit")]
		public System.Nullable<bool> plansuc_ventaantiguos
		{
			get
			{
				return this._plansuc_ventaantiguos;
			}
			set
			{
				if ((this._plansuc_ventaantiguos != value))
				{
					this.Onplansuc_ventaantiguosChanging(value);
					this.SendPropertyChanging();
					this._plansuc_ventaantiguos = value;
					this.SendPropertyChanged("plansuc_ventaantiguos");
					this.Onplansuc_ventaantiguosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zonas", DbType="VarChar(MAX)")]
		public string Zonas
		{
			get
			{
				return this._Zonas;
			}
			set
			{
				if ((this._Zonas != value))
				{
					this.OnZonasChanging(value);
					this.SendPropertyChanging();
					this._Zonas = value;
					this.SendPropertyChanged("Zonas");
					this.OnZonasChanged();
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
#pragma warning restore 1591
