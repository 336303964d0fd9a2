#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cambio_fecha")]
	public class gim_cambio_fecha : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cons_cambio;
		
		private int _cambio_numero_factura;
		
		private System.Nullable<System.DateTime> _cambio_fecha_anterior;
		
		private System.Nullable<System.DateTime> _cambio_fecha_actual;
		
		private System.Nullable<System.DateTime> _cambio_fecha_cambio;
		
		private string _cambio_descripcion;
		
		private int _cambio_sucursal;
		
		private System.Nullable<double> _cambio_usuario;
		
		private System.Nullable<double> _cambio_usuario_autoriza;
		
		private int _cambio_modificado;
		
		private System.Nullable<int> _cambio_sede;
		
		private string _cambio_strTipoCambio;
		
		private string _cambio_strDesde;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cambio_fkdia_codigo;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		public gim_cambio_fecha()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cons_cambio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cons_cambio
		{
			get
			{
				return this._cons_cambio;
			}
			set
			{
				if ((this._cons_cambio != value))
				{
					this.SendPropertyChanging();
					this._cons_cambio = value;
					this.SendPropertyChanged("cons_cambio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_numero_factura", DbType="Int NOT NULL")]
		public int cambio_numero_factura
		{
			get
			{
				return this._cambio_numero_factura;
			}
			set
			{
				if ((this._cambio_numero_factura != value))
				{
					this.SendPropertyChanging();
					this._cambio_numero_factura = value;
					this.SendPropertyChanged("cambio_numero_factura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_anterior", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_anterior
		{
			get
			{
				return this._cambio_fecha_anterior;
			}
			set
			{
				if ((this._cambio_fecha_anterior != value))
				{
					this.SendPropertyChanging();
					this._cambio_fecha_anterior = value;
					this.SendPropertyChanged("cambio_fecha_anterior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_actual", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_actual
		{
			get
			{
				return this._cambio_fecha_actual;
			}
			set
			{
				if ((this._cambio_fecha_actual != value))
				{
					this.SendPropertyChanging();
					this._cambio_fecha_actual = value;
					this.SendPropertyChanged("cambio_fecha_actual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_cambio", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_cambio
		{
			get
			{
				return this._cambio_fecha_cambio;
			}
			set
			{
				if ((this._cambio_fecha_cambio != value))
				{
					this.SendPropertyChanging();
					this._cambio_fecha_cambio = value;
					this.SendPropertyChanged("cambio_fecha_cambio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_descripcion", DbType="VarChar(300)")]
		public string cambio_descripcion
		{
			get
			{
				return this._cambio_descripcion;
			}
			set
			{
				if ((this._cambio_descripcion != value))
				{
					this.SendPropertyChanging();
					this._cambio_descripcion = value;
					this.SendPropertyChanged("cambio_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cambio_sucursal
		{
			get
			{
				return this._cambio_sucursal;
			}
			set
			{
				if ((this._cambio_sucursal != value))
				{
					this.SendPropertyChanging();
					this._cambio_sucursal = value;
					this.SendPropertyChanged("cambio_sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_usuario", DbType="Float")]
		public System.Nullable<double> cambio_usuario
		{
			get
			{
				return this._cambio_usuario;
			}
			set
			{
				if ((this._cambio_usuario != value))
				{
					this.SendPropertyChanging();
					this._cambio_usuario = value;
					this.SendPropertyChanged("cambio_usuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_usuario_autoriza", DbType="Float")]
		public System.Nullable<double> cambio_usuario_autoriza
		{
			get
			{
				return this._cambio_usuario_autoriza;
			}
			set
			{
				if ((this._cambio_usuario_autoriza != value))
				{
					this.SendPropertyChanging();
					this._cambio_usuario_autoriza = value;
					this.SendPropertyChanged("cambio_usuario_autoriza");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_modificado", DbType="Int NOT NULL")]
		public int cambio_modificado
		{
			get
			{
				return this._cambio_modificado;
			}
			set
			{
				if ((this._cambio_modificado != value))
				{
					this.SendPropertyChanging();
					this._cambio_modificado = value;
					this.SendPropertyChanged("cambio_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_sede", DbType="Int")]
		public System.Nullable<int> cambio_sede
		{
			get
			{
				return this._cambio_sede;
			}
			set
			{
				if ((this._cambio_sede != value))
				{
					this.SendPropertyChanging();
					this._cambio_sede = value;
					this.SendPropertyChanged("cambio_sede");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_strTipoCambio", DbType="VarChar(20)")]
		public string cambio_strTipoCambio
		{
			get
			{
				return this._cambio_strTipoCambio;
			}
			set
			{
				if ((this._cambio_strTipoCambio != value))
				{
					this.SendPropertyChanging();
					this._cambio_strTipoCambio = value;
					this.SendPropertyChanged("cambio_strTipoCambio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_strDesde", DbType="VarChar(20)")]
		public string cambio_strDesde
		{
			get
			{
				return this._cambio_strDesde;
			}
			set
			{
				if ((this._cambio_strDesde != value))
				{
					this.SendPropertyChanging();
					this._cambio_strDesde = value;
					this.SendPropertyChanged("cambio_strDesde");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fkdia_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cambio_fkdia_codigo
		{
			get
			{
				return this._cambio_fkdia_codigo;
			}
			set
			{
				if ((this._cambio_fkdia_codigo != value))
				{
					this.SendPropertyChanging();
					this._cambio_fkdia_codigo = value;
					this.SendPropertyChanged("cambio_fkdia_codigo");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cambio_id")]
	public class gim_cambio_id : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cambio_cons;
		
		private System.Nullable<double> _cambio_id_anterior;
		
		private System.Nullable<double> _cambio_id_actual;
		
		private System.Nullable<System.DateTime> _cambio_fecha_cambio;
		
		private int _cambio_sucursal;
		
		private System.Nullable<double> _cambio_usuario;
		
		private int _cambio_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		public gim_cambio_id()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_cons", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cambio_cons
		{
			get
			{
				return this._cambio_cons;
			}
			set
			{
				if ((this._cambio_cons != value))
				{
					this.SendPropertyChanging();
					this._cambio_cons = value;
					this.SendPropertyChanged("cambio_cons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_id_anterior", DbType="Float")]
		public System.Nullable<double> cambio_id_anterior
		{
			get
			{
				return this._cambio_id_anterior;
			}
			set
			{
				if ((this._cambio_id_anterior != value))
				{
					this.SendPropertyChanging();
					this._cambio_id_anterior = value;
					this.SendPropertyChanged("cambio_id_anterior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_id_actual", DbType="Float")]
		public System.Nullable<double> cambio_id_actual
		{
			get
			{
				return this._cambio_id_actual;
			}
			set
			{
				if ((this._cambio_id_actual != value))
				{
					this.SendPropertyChanging();
					this._cambio_id_actual = value;
					this.SendPropertyChanged("cambio_id_actual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_cambio", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_cambio
		{
			get
			{
				return this._cambio_fecha_cambio;
			}
			set
			{
				if ((this._cambio_fecha_cambio != value))
				{
					this.SendPropertyChanging();
					this._cambio_fecha_cambio = value;
					this.SendPropertyChanged("cambio_fecha_cambio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_sucursal", DbType="Int NOT NULL")]
		public int cambio_sucursal
		{
			get
			{
				return this._cambio_sucursal;
			}
			set
			{
				if ((this._cambio_sucursal != value))
				{
					this.SendPropertyChanging();
					this._cambio_sucursal = value;
					this.SendPropertyChanged("cambio_sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_usuario", DbType="Float")]
		public System.Nullable<double> cambio_usuario
		{
			get
			{
				return this._cambio_usuario;
			}
			set
			{
				if ((this._cambio_usuario != value))
				{
					this.SendPropertyChanging();
					this._cambio_usuario = value;
					this.SendPropertyChanged("cambio_usuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_modificado", DbType="Int NOT NULL")]
		public int cambio_modificado
		{
			get
			{
				return this._cambio_modificado;
			}
			set
			{
				if ((this._cambio_modificado != value))
				{
					this.SendPropertyChanging();
					this._cambio_modificado = value;
					this.SendPropertyChanged("cambio_modificado");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_CampañaReferidos")]
	public class gim_CampañaReferidos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cref_intIdCampaña;
		
		private string _cref_strDescripcion;
		
		private System.DateTime _cref_dtmFechaInicio;
		
		private System.DateTime _cref_dtmFechaFinal;
		
		private int _cref_intNumeroDias;
		
		private bool _cref_bitActivo;
		
		private int _cref_intIdSucursal;
		
		private int _cdgimnasio;

		public gim_CampañaReferidos()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_intIdCampaña", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cref_intIdCampaña
		{
			get
			{
				return this._cref_intIdCampaña;
			}
			set
			{
				if ((this._cref_intIdCampaña != value))
				{
					this.SendPropertyChanging();
					this._cref_intIdCampaña = value;
					this.SendPropertyChanged("cref_intIdCampaña");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_strDescripcion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cref_strDescripcion
		{
			get
			{
				return this._cref_strDescripcion;
			}
			set
			{
				if ((this._cref_strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._cref_strDescripcion = value;
					this.SendPropertyChanged("cref_strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_dtmFechaInicio", DbType="DateTime NOT NULL")]
		public System.DateTime cref_dtmFechaInicio
		{
			get
			{
				return this._cref_dtmFechaInicio;
			}
			set
			{
				if ((this._cref_dtmFechaInicio != value))
				{
					this.SendPropertyChanging();
					this._cref_dtmFechaInicio = value;
					this.SendPropertyChanged("cref_dtmFechaInicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_dtmFechaFinal", DbType="DateTime NOT NULL")]
		public System.DateTime cref_dtmFechaFinal
		{
			get
			{
				return this._cref_dtmFechaFinal;
			}
			set
			{
				if ((this._cref_dtmFechaFinal != value))
				{
					this.SendPropertyChanging();
					this._cref_dtmFechaFinal = value;
					this.SendPropertyChanged("cref_dtmFechaFinal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_intNumeroDias", DbType="Int NOT NULL")]
		public int cref_intNumeroDias
		{
			get
			{
				return this._cref_intNumeroDias;
			}
			set
			{
				if ((this._cref_intNumeroDias != value))
				{
					this.SendPropertyChanging();
					this._cref_intNumeroDias = value;
					this.SendPropertyChanged("cref_intNumeroDias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_bitActivo", DbType="Bit NOT NULL")]
		public bool cref_bitActivo
		{
			get
			{
				return this._cref_bitActivo;
			}
			set
			{
				if ((this._cref_bitActivo != value))
				{
					this.SendPropertyChanging();
					this._cref_bitActivo = value;
					this.SendPropertyChanged("cref_bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cref_intIdSucursal", DbType="Int NOT NULL")]
		public int cref_intIdSucursal
		{
			get
			{
				return this._cref_intIdSucursal;
			}
			set
			{
				if ((this._cref_intIdSucursal != value))
				{
					this.SendPropertyChanging();
					this._cref_intIdSucursal = value;
					this.SendPropertyChanged("cref_intIdSucursal");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cancela_recurrencia")]
	public class gim_cancela_recurrencia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _gim_id_estado_recurrencia;
		
		private string _gim_identificacion_cliente;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _cancellationState;
		
		private System.Nullable<int> _Type;

		public gim_cancela_recurrencia()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_id_estado_recurrencia", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int gim_id_estado_recurrencia
		{
			get
			{
				return this._gim_id_estado_recurrencia;
			}
			set
			{
				if ((this._gim_id_estado_recurrencia != value))
				{
					this.SendPropertyChanging();
					this._gim_id_estado_recurrencia = value;
					this.SendPropertyChanged("gim_id_estado_recurrencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_identificacion_cliente", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string gim_identificacion_cliente
		{
			get
			{
				return this._gim_identificacion_cliente;
			}
			set
			{
				if ((this._gim_identificacion_cliente != value))
				{
					this.SendPropertyChanging();
					this._gim_identificacion_cliente = value;
					this.SendPropertyChanged("gim_identificacion_cliente");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cancellationState", DbType="Bit")]
		public System.Nullable<bool> cancellationState
		{
			get
			{
				return this._cancellationState;
			}
			set
			{
				if ((this._cancellationState != value))
				{
					this.SendPropertyChanging();
					this._cancellationState = value;
					this.SendPropertyChanged("cancellationState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int")]
		public System.Nullable<int> Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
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
