#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_sucursal_ingreso")]
	public partial class gim_planes_sucursal_ingreso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _sucing_intfkCodigoPlan;
		
		private int _sucing_intfkSucursalVender;
		
		private int _sucing_intfkSucursalEntrar;
		
		private System.Nullable<int> _sucing_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private string _Zonas;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onsucing_intfkCodigoPlanChanging(int value);
    partial void Onsucing_intfkCodigoPlanChanged();
    partial void Onsucing_intfkSucursalVenderChanging(int value);
    partial void Onsucing_intfkSucursalVenderChanged();
    partial void Onsucing_intfkSucursalEntrarChanging(int value);
    partial void Onsucing_intfkSucursalEntrarChanged();
    partial void Onsucing_modificadoChanging(System.Nullable<int> value);
    partial void Onsucing_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Oncdgimnasio_ingresoChanging(int value);
    partial void Oncdgimnasio_ingresoChanged();
    partial void Onbits_replica_ingresoChanging(string value);
    partial void Onbits_replica_ingresoChanged();
    partial void OnZonasChanging(string value);
    partial void OnZonasChanged();
    #endregion
		
		public gim_planes_sucursal_ingreso()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucing_intfkCodigoPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int sucing_intfkCodigoPlan
		{
			get
			{
				return this._sucing_intfkCodigoPlan;
			}
			set
			{
				if ((this._sucing_intfkCodigoPlan != value))
				{
					this.Onsucing_intfkCodigoPlanChanging(value);
					this.SendPropertyChanging();
					this._sucing_intfkCodigoPlan = value;
					this.SendPropertyChanged("sucing_intfkCodigoPlan");
					this.Onsucing_intfkCodigoPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucing_intfkSucursalVender", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int sucing_intfkSucursalVender
		{
			get
			{
				return this._sucing_intfkSucursalVender;
			}
			set
			{
				if ((this._sucing_intfkSucursalVender != value))
				{
					this.Onsucing_intfkSucursalVenderChanging(value);
					this.SendPropertyChanging();
					this._sucing_intfkSucursalVender = value;
					this.SendPropertyChanged("sucing_intfkSucursalVender");
					this.Onsucing_intfkSucursalVenderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucing_intfkSucursalEntrar", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int sucing_intfkSucursalEntrar
		{
			get
			{
				return this._sucing_intfkSucursalEntrar;
			}
			set
			{
				if ((this._sucing_intfkSucursalEntrar != value))
				{
					this.Onsucing_intfkSucursalEntrarChanging(value);
					this.SendPropertyChanging();
					this._sucing_intfkSucursalEntrar = value;
					this.SendPropertyChanged("sucing_intfkSucursalEntrar");
					this.Onsucing_intfkSucursalEntrarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucing_modificado", DbType="Int")]
		public System.Nullable<int> sucing_modificado
		{
			get
			{
				return this._sucing_modificado;
			}
			set
			{
				if ((this._sucing_modificado != value))
				{
					this.Onsucing_modificadoChanging(value);
					this.SendPropertyChanging();
					this._sucing_modificado = value;
					this.SendPropertyChanged("sucing_modificado");
					this.Onsucing_modificadoChanged();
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
