#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_DetallePlanesMetodosPago")]
	public class gim_DetallePlanesMetodosPago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _dpm_strAplicativo;
		
		private int _dpm_fkintMetodoPago;
		
		private int _dpm_fkintFormaPago;
		
		private int _dpm_fkintPlan;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _dpm_modificado;
		
		public gim_DetallePlanesMetodosPago()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dpm_strAplicativo", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string dpm_strAplicativo
		{
			get
			{
				return this._dpm_strAplicativo;
			}
			set
			{
				if ((this._dpm_strAplicativo != value))
				{
					this.SendPropertyChanging();
					this._dpm_strAplicativo = value;
					this.SendPropertyChanged("dpm_strAplicativo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dpm_fkintMetodoPago", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dpm_fkintMetodoPago
		{
			get
			{
				return this._dpm_fkintMetodoPago;
			}
			set
			{
				if ((this._dpm_fkintMetodoPago != value))
				{
					this.SendPropertyChanging();
					this._dpm_fkintMetodoPago = value;
					this.SendPropertyChanged("dpm_fkintMetodoPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dpm_fkintFormaPago", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dpm_fkintFormaPago
		{
			get
			{
				return this._dpm_fkintFormaPago;
			}
			set
			{
				if ((this._dpm_fkintFormaPago != value))
				{
					this.SendPropertyChanging();
					this._dpm_fkintFormaPago = value;
					this.SendPropertyChanged("dpm_fkintFormaPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dpm_fkintPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dpm_fkintPlan
		{
			get
			{
				return this._dpm_fkintPlan;
			}
			set
			{
				if ((this._dpm_fkintPlan != value))
				{
					this.SendPropertyChanging();
					this._dpm_fkintPlan = value;
					this.SendPropertyChanged("dpm_fkintPlan");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dpm_modificado", DbType="Bit")]
		public System.Nullable<bool> dpm_modificado
		{
			get
			{
				return this._dpm_modificado;
			}
			set
			{
				if ((this._dpm_modificado != value))
				{
					this.SendPropertyChanging();
					this._dpm_modificado = value;
					this.SendPropertyChanged("dpm_modificado");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_divisas")]
	public class gim_divisas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _div_intId;
        
		private string _div_strDescripcion;
		
		private string _div_strSimbolo;
		
		private string _div_strCodigo;
		
        private string _div_icon;
		
		public gim_divisas()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int div_intId
		{
			get
			{
				return this._div_intId;
			}
			set
			{
				if ((this._div_intId != value))
				{
					this.SendPropertyChanging();
					this._div_intId = value;
					this.SendPropertyChanged("div_intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_strDescripcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string div_strDescripcion
		{
			get
			{
				return this._div_strDescripcion;
			}
			set
			{
				if ((this._div_strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._div_strDescripcion = value;
					this.SendPropertyChanged("div_strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_strSimbolo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string div_strSimbolo
		{
			get
			{
				return this._div_strSimbolo;
			}
			set
			{
				if ((this._div_strSimbolo != value))
				{
					this.SendPropertyChanging();
					this._div_strSimbolo = value;
					this.SendPropertyChanged("div_strSimbolo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_strCodigo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string div_strCodigo
		{
			get
			{
				return this._div_strCodigo;
			}
			set
			{
				if ((this._div_strCodigo != value))
				{
					this.SendPropertyChanging();
					this._div_strCodigo = value;
					this.SendPropertyChanged("div_strCodigo");
				}
			}
		}
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_icon", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string div_icon
		{
			get
			{
				return this._div_icon;
			}
			set
			{
				if ((this._div_icon != value))
				{
					this.SendPropertyChanging();
					this._div_icon = value;
					this.SendPropertyChanged("div_icon");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_empresasclientes_DetallePlanes")]
	public class gim_empresasclientes_DetallePlanes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _emprcliDP_FKstrNit;
		
		private int _emprcliDP_FKpla_codigo;

		private System.Nullable<System.DateTime> _emprcliDP_fechamodificado;
		
		private System.Nullable<int> _emprcliDP_modificado;

		private System.Nullable<bool> _bool_modificado_replica;

		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_empresasclientes_DetallePlanes()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcliDP_FKstrNit", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string emprcliDP_FKstrNit
		{
			get
			{
				return this._emprcliDP_FKstrNit;
			}
			set
			{
				if ((this._emprcliDP_FKstrNit != value))
				{
					this.SendPropertyChanging();
					this._emprcliDP_FKstrNit = value;
					this.SendPropertyChanged("emprcliDP_FKstrNit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcliDP_FKpla_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int emprcliDP_FKpla_codigo
		{
			get
			{
				return this._emprcliDP_FKpla_codigo;
			}
			set
			{
				if ((this._emprcliDP_FKpla_codigo != value))
				{
					this.SendPropertyChanging();
					this._emprcliDP_FKpla_codigo = value;
					this.SendPropertyChanged("emprcliDP_FKpla_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcliDP_fechamodificado", DbType="DateTime")]
		public System.Nullable<System.DateTime> emprcliDP_fechamodificado
		{
			get
			{
				return this._emprcliDP_fechamodificado;
			}
			set
			{
				if ((this._emprcliDP_fechamodificado != value))
				{
					this.SendPropertyChanging();
					this._emprcliDP_fechamodificado = value;
					this.SendPropertyChanged("emprcliDP_fechamodificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcliDP_modificado", DbType="Int")]
		public System.Nullable<int> emprcliDP_modificado
		{
			get
			{
				return this._emprcliDP_modificado;
			}
			set
			{
				if ((this._emprcliDP_modificado != value))
				{
					this.SendPropertyChanging();
					this._emprcliDP_modificado = value;
					this.SendPropertyChanged("emprcliDP_modificado");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_entMedicinaPrepa")]
	public class gim_entMedicinaPrepa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _entmedprep_codigo;
		
		private string _entmedprep_descripcion;
		
		private System.Nullable<int> _entmedprep_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_entMedicinaPrepa()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_entmedprep_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int entmedprep_codigo
		{
			get
			{
				return this._entmedprep_codigo;
			}
			set
			{
				if ((this._entmedprep_codigo != value))
				{
					this.SendPropertyChanging();
					this._entmedprep_codigo = value;
					this.SendPropertyChanged("entmedprep_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_entmedprep_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string entmedprep_descripcion
		{
			get
			{
				return this._entmedprep_descripcion;
			}
			set
			{
				if ((this._entmedprep_descripcion != value))
				{
					this.SendPropertyChanging();
					this._entmedprep_descripcion = value;
					this.SendPropertyChanged("entmedprep_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_entmedprep_modificado", DbType="Int")]
		public System.Nullable<int> entmedprep_modificado
		{
			get
			{
				return this._entmedprep_modificado;
			}
			set
			{
				if ((this._entmedprep_modificado != value))
				{
					this.SendPropertyChanging();
					this._entmedprep_modificado = value;
					this.SendPropertyChanged("entmedprep_modificado");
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
