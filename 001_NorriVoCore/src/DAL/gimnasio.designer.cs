#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_CancelacionPlan")]
	public class gim_CancelacionPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _can_IdCancelacion;
		
		private string _can_strIdentificacionCliente;
		
		private string _can_strTipoCancelacion;
		
		private System.Nullable<int> _can_intIdMotivoCancel;
		
		private System.DateTime _can_dtmFechaCancelacion;
		
		private int _can_intIdPlanCancelado;
		
		private int _can_intIdSucursal;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _can_id_recurrencia;
		
		private string _can_comentarios;
		
		private System.Nullable<int> _can_intCancelationType;
		
		public gim_CancelacionPlan()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_IdCancelacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int can_IdCancelacion
		{
			get
			{
				return this._can_IdCancelacion;
			}
			set
			{
				if ((this._can_IdCancelacion != value))
				{
					this.SendPropertyChanging();
					this._can_IdCancelacion = value;
					this.SendPropertyChanged("can_IdCancelacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_strIdentificacionCliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string can_strIdentificacionCliente
		{
			get
			{
				return this._can_strIdentificacionCliente;
			}
			set
			{
				if ((this._can_strIdentificacionCliente != value))
				{
					this.SendPropertyChanging();
					this._can_strIdentificacionCliente = value;
					this.SendPropertyChanged("can_strIdentificacionCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_strTipoCancelacion", DbType="VarChar(MAX)")]
		public string can_strTipoCancelacion
		{
			get
			{
				return this._can_strTipoCancelacion;
			}
			set
			{
				if ((this._can_strTipoCancelacion != value))
				{
					this.SendPropertyChanging();
					this._can_strTipoCancelacion = value;
					this.SendPropertyChanged("can_strTipoCancelacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_intIdMotivoCancel", DbType="Int")]
		public System.Nullable<int> can_intIdMotivoCancel
		{
			get
			{
				return this._can_intIdMotivoCancel;
			}
			set
			{
				if ((this._can_intIdMotivoCancel != value))
				{
					this.SendPropertyChanging();
					this._can_intIdMotivoCancel = value;
					this.SendPropertyChanged("can_intIdMotivoCancel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_dtmFechaCancelacion", DbType="DateTime NOT NULL")]
		public System.DateTime can_dtmFechaCancelacion
		{
			get
			{
				return this._can_dtmFechaCancelacion;
			}
			set
			{
				if ((this._can_dtmFechaCancelacion != value))
				{
					this.SendPropertyChanging();
					this._can_dtmFechaCancelacion = value;
					this.SendPropertyChanged("can_dtmFechaCancelacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_intIdPlanCancelado", DbType="Int NOT NULL")]
		public int can_intIdPlanCancelado
		{
			get
			{
				return this._can_intIdPlanCancelado;
			}
			set
			{
				if ((this._can_intIdPlanCancelado != value))
				{
					this.SendPropertyChanging();
					this._can_intIdPlanCancelado = value;
					this.SendPropertyChanged("can_intIdPlanCancelado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_intIdSucursal", DbType="Int NOT NULL")]
		public int can_intIdSucursal
		{
			get
			{
				return this._can_intIdSucursal;
			}
			set
			{
				if ((this._can_intIdSucursal != value))
				{
					this.SendPropertyChanging();
					this._can_intIdSucursal = value;
					this.SendPropertyChanged("can_intIdSucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_id_recurrencia", DbType="Int")]
		public System.Nullable<int> can_id_recurrencia
		{
			get
			{
				return this._can_id_recurrencia;
			}
			set
			{
				if ((this._can_id_recurrencia != value))
				{
					this.SendPropertyChanging();
					this._can_id_recurrencia = value;
					this.SendPropertyChanged("can_id_recurrencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_comentarios", DbType="VarChar(MAX)")]
		public string can_comentarios
		{
			get
			{
				return this._can_comentarios;
			}
			set
			{
				if ((this._can_comentarios != value))
				{
					this.SendPropertyChanging();
					this._can_comentarios = value;
					this.SendPropertyChanged("can_comentarios");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_can_intCancelationType", DbType="Int")]
		public System.Nullable<int> can_intCancelationType
		{
			get
			{
				return this._can_intCancelationType;
			}
			set
			{
				if ((this._can_intCancelationType != value))
				{
					this.SendPropertyChanging();
					this._can_intCancelationType = value;
					this.SendPropertyChanged("can_intCancelationType");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cargos")]
	public class gim_cargos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _car_codigo;
		
		private string _car_descripcio;
		
		private System.Nullable<int> _car_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_cargos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_car_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int car_codigo
		{
			get
			{
				return this._car_codigo;
			}
			set
			{
				if ((this._car_codigo != value))
				{
					this.SendPropertyChanging();
					this._car_codigo = value;
					this.SendPropertyChanged("car_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_car_descripcio", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string car_descripcio
		{
			get
			{
				return this._car_descripcio;
			}
			set
			{
				if ((this._car_descripcio != value))
				{
					this.SendPropertyChanging();
					this._car_descripcio = value;
					this.SendPropertyChanged("car_descripcio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_car_modificado", DbType="Int")]
		public System.Nullable<int> car_modificado
		{
			get
			{
				return this._car_modificado;
			}
			set
			{
				if ((this._car_modificado != value))
				{
					this.SendPropertyChanging();
					this._car_modificado = value;
					this.SendPropertyChanged("car_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clases_cupo")]
	public class gim_clases_cupo
	{
		
		private int _cdhorario_clase;
		
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private System.Nullable<System.DateTime> _fecha_clase;
		
		private System.Nullable<int> _cupo;
		
		public gim_clases_cupo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this._cdhorario_clase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this._cdclase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
					this._cdgimnasio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_clase", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_clase
		{
			get
			{
				return this._fecha_clase;
			}
			set
			{
				if ((this._fecha_clase != value))
				{
					this._fecha_clase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cupo", DbType="Int")]
		public System.Nullable<int> cupo
		{
			get
			{
				return this._cupo;
			}
			set
			{
				if ((this._cupo != value))
				{
					this._cupo = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clases_net")]
	public class gim_clases_net
	{
		
		private string _cla_codigo;
		
		private System.Nullable<System.DateTime> _cla_hora;
		
		private System.Nullable<int> _cla_cantidad_cupos;
		
		private bool _cla_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		public gim_clases_net()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cla_codigo", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string cla_codigo
		{
			get
			{
				return this._cla_codigo;
			}
			set
			{
				if ((this._cla_codigo != value))
				{
					this._cla_codigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cla_hora", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> cla_hora
		{
			get
			{
				return this._cla_hora;
			}
			set
			{
				if ((this._cla_hora != value))
				{
					this._cla_hora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cla_cantidad_cupos", DbType="Int")]
		public System.Nullable<int> cla_cantidad_cupos
		{
			get
			{
				return this._cla_cantidad_cupos;
			}
			set
			{
				if ((this._cla_cantidad_cupos != value))
				{
					this._cla_cantidad_cupos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cla_modificado", DbType="Bit NOT NULL")]
		public bool cla_modificado
		{
			get
			{
				return this._cla_modificado;
			}
			set
			{
				if ((this._cla_modificado != value))
				{
					this._cla_modificado = value;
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
					this._bool_modificado_replica = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clasificacion_plan")]
	public class gim_clasificacion_plan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intpkClasificacionPlan;
		
		private string _strClasificacionPlan;
		
		private System.Nullable<int> _intModificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_clasificacion_plan()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkClasificacionPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intpkClasificacionPlan
		{
			get
			{
				return this._intpkClasificacionPlan;
			}
			set
			{
				if ((this._intpkClasificacionPlan != value))
				{
					this.SendPropertyChanging();
					this._intpkClasificacionPlan = value;
					this.SendPropertyChanged("intpkClasificacionPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strClasificacionPlan", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strClasificacionPlan
		{
			get
			{
				return this._strClasificacionPlan;
			}
			set
			{
				if ((this._strClasificacionPlan != value))
				{
					this.SendPropertyChanging();
					this._strClasificacionPlan = value;
					this.SendPropertyChanged("strClasificacionPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intModificado", DbType="Int")]
		public System.Nullable<int> intModificado
		{
			get
			{
				return this._intModificado;
			}
			set
			{
				if ((this._intModificado != value))
				{
					this.SendPropertyChanging();
					this._intModificado = value;
					this.SendPropertyChanged("intModificado");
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
