#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Unidad_Medida")]
	public class tbl_Maestro_Unidad_Medida : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdUnidadMedida;
		
		private string _strCodigo;
		
		private string _strDescipcion;
		
		private int _cdgimnasio;

		public tbl_Maestro_Unidad_Medida()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdUnidadMedida", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdUnidadMedida
		{
			get
			{
				return this._intPkIdUnidadMedida;
			}
			set
			{
				if ((this._intPkIdUnidadMedida != value))
				{
					this.SendPropertyChanging();
					this._intPkIdUnidadMedida = value;
					this.SendPropertyChanged("intPkIdUnidadMedida");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strCodigo
		{
			get
			{
				return this._strCodigo;
			}
			set
			{
				if ((this._strCodigo != value))
				{
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescipcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strDescipcion
		{
			get
			{
				return this._strDescipcion;
			}
			set
			{
				if ((this._strDescipcion != value))
				{
					this.SendPropertyChanging();
					this._strDescipcion = value;
					this.SendPropertyChanged("strDescipcion");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Denominacion_Moneda")]
	public class tbl_Maestro_Denominacion_Moneda : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdDenominacionMoneda;
		
		private int _intFkIdMoneda;
		
		private string _strDescipcion;
		
		private int _cdgimnasio;

		public tbl_Maestro_Denominacion_Moneda()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdDenominacionMoneda", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdDenominacionMoneda
		{
			get
			{
				return this._intPkIdDenominacionMoneda;
			}
			set
			{
				if ((this._intPkIdDenominacionMoneda != value))
				{
					this.SendPropertyChanging();
					this._intPkIdDenominacionMoneda = value;
					this.SendPropertyChanged("intPkIdDenominacionMoneda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdMoneda", DbType="Int NOT NULL")]
		public int intFkIdMoneda
		{
			get
			{
				return this._intFkIdMoneda;
			}
			set
			{
				if ((this._intFkIdMoneda != value))
				{
					this.SendPropertyChanging();
					this._intFkIdMoneda = value;
					this.SendPropertyChanged("intFkIdMoneda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescipcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strDescipcion
		{
			get
			{
				return this._strDescipcion;
			}
			set
			{
				if ((this._strDescipcion != value))
				{
					this.SendPropertyChanging();
					this._strDescipcion = value;
					this.SendPropertyChanged("strDescipcion");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Caja_Detalle_Efectivo")]
	public class tbl_Caja_Detalle_Efectivo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idDetalleEfectivo;
		
		private int _cdgimnasio;
		
		private int _DenominacionID;
		
		private int _identificacionEmpleado;
		
		private System.Nullable<int> _cantidad;
		
		private System.Nullable<double> _subtotal;
		
		private string _tipo;
		
		private int _idCuadreCaja;

		public tbl_Caja_Detalle_Efectivo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDetalleEfectivo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idDetalleEfectivo
		{
			get
			{
				return this._idDetalleEfectivo;
			}
			set
			{
				if ((this._idDetalleEfectivo != value))
				{
					this.SendPropertyChanging();
					this._idDetalleEfectivo = value;
					this.SendPropertyChanged("idDetalleEfectivo");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DenominacionID", DbType="Int NOT NULL")]
		public int DenominacionID
		{
			get
			{
				return this._DenominacionID;
			}
			set
			{
				if ((this._DenominacionID != value))
				{
					this.SendPropertyChanging();
					this._DenominacionID = value;
					this.SendPropertyChanged("DenominacionID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identificacionEmpleado", DbType="Int NOT NULL")]
		public int identificacionEmpleado
		{
			get
			{
				return this._identificacionEmpleado;
			}
			set
			{
				if ((this._identificacionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._identificacionEmpleado = value;
					this.SendPropertyChanged("identificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cantidad", DbType="Int")]
		public System.Nullable<int> cantidad
		{
			get
			{
				return this._cantidad;
			}
			set
			{
				if ((this._cantidad != value))
				{
					this.SendPropertyChanging();
					this._cantidad = value;
					this.SendPropertyChanged("cantidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subtotal", DbType="Float")]
		public System.Nullable<double> subtotal
		{
			get
			{
				return this._subtotal;
			}
			set
			{
				if ((this._subtotal != value))
				{
					this.SendPropertyChanging();
					this._subtotal = value;
					this.SendPropertyChanged("subtotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				if ((this._tipo != value))
				{
					this.SendPropertyChanging();
					this._tipo = value;
					this.SendPropertyChanged("tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCuadreCaja", DbType="Int NOT NULL")]
		public int idCuadreCaja
		{
			get
			{
				return this._idCuadreCaja;
			}
			set
			{
				if ((this._idCuadreCaja != value))
				{
					this.SendPropertyChanging();
					this._idCuadreCaja = value;
					this.SendPropertyChanged("idCuadreCaja");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Caja_Movimientos")]
	public class tbl_Caja_Movimientos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdgimnasio;
		
		private double _valorMovimiento;
		
		private int _identificacionEmpleado;
		
		private int _metodoPagoId;
		
		private string _tipo;
		
		private string _motivo;
		
		private int _idCuadreCaja;

		public tbl_Caja_Movimientos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorMovimiento", DbType="Float NOT NULL")]
		public double valorMovimiento
		{
			get
			{
				return this._valorMovimiento;
			}
			set
			{
				if ((this._valorMovimiento != value))
				{
					this.SendPropertyChanging();
					this._valorMovimiento = value;
					this.SendPropertyChanged("valorMovimiento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identificacionEmpleado", DbType="Int NOT NULL")]
		public int identificacionEmpleado
		{
			get
			{
				return this._identificacionEmpleado;
			}
			set
			{
				if ((this._identificacionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._identificacionEmpleado = value;
					this.SendPropertyChanged("identificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_metodoPagoId", DbType="Int NOT NULL")]
		public int metodoPagoId
		{
			get
			{
				return this._metodoPagoId;
			}
			set
			{
				if ((this._metodoPagoId != value))
				{
					this.SendPropertyChanging();
					this._metodoPagoId = value;
					this.SendPropertyChanged("metodoPagoId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				if ((this._tipo != value))
				{
					this.SendPropertyChanging();
					this._tipo = value;
					this.SendPropertyChanged("tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motivo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string motivo
		{
			get
			{
				return this._motivo;
			}
			set
			{
				if ((this._motivo != value))
				{
					this.SendPropertyChanging();
					this._motivo = value;
					this.SendPropertyChanged("motivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCuadreCaja", DbType="Int NOT NULL")]
		public int idCuadreCaja
		{
			get
			{
				return this._idCuadreCaja;
			}
			set
			{
				if ((this._idCuadreCaja != value))
				{
					this.SendPropertyChanging();
					this._idCuadreCaja = value;
					this.SendPropertyChanged("idCuadreCaja");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Caja_Detalle_OtrosPagos")]
	public class tbl_Caja_Detalle_OtrosPagos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdgimnasio;
		
		private int _medioPagoId;
		
		private int _identificacionEmpleado;
		
		private System.Nullable<double> _valor;
		
		private string _tipo;
		
		private int _idCuadreCaja;

		public tbl_Caja_Detalle_OtrosPagos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_medioPagoId", DbType="Int NOT NULL")]
		public int medioPagoId
		{
			get
			{
				return this._medioPagoId;
			}
			set
			{
				if ((this._medioPagoId != value))
				{
					this.SendPropertyChanging();
					this._medioPagoId = value;
					this.SendPropertyChanged("medioPagoId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identificacionEmpleado", DbType="Int NOT NULL")]
		public int identificacionEmpleado
		{
			get
			{
				return this._identificacionEmpleado;
			}
			set
			{
				if ((this._identificacionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._identificacionEmpleado = value;
					this.SendPropertyChanged("identificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valor", DbType="Float")]
		public System.Nullable<double> valor
		{
			get
			{
				return this._valor;
			}
			set
			{
				if ((this._valor != value))
				{
					this.SendPropertyChanging();
					this._valor = value;
					this.SendPropertyChanged("valor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				if ((this._tipo != value))
				{
					this.SendPropertyChanging();
					this._tipo = value;
					this.SendPropertyChanged("tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCuadreCaja", DbType="Int NOT NULL")]
		public int idCuadreCaja
		{
			get
			{
				return this._idCuadreCaja;
			}
			set
			{
				if ((this._idCuadreCaja != value))
				{
					this.SendPropertyChanging();
					this._idCuadreCaja = value;
					this.SendPropertyChanged("idCuadreCaja");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_gastos")]
	public class gim_gastos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _g_intNumeroEgreso;
		
		private System.Nullable<int> _g_intIdTipoGasto;
		
		private System.Nullable<int> _g_intIdSubGrupoTipoGasto;
		
		private System.Nullable<int> _g_intIdProveedor;
		
		private System.Nullable<double> _g_floValor;
		
		private string _g_strFormaPago;
		
		private string _g_strNota;
		
		private System.Nullable<System.DateTime> _g_dtmFechaCreacion;
		
		private System.Nullable<int> _g_intIdSucursal;
		
		private int _cdgimnasio;
		
		private string _g_estado;
		
		private string _g_motivo_anulacion;
		
		private System.DateTime _dtmFechaGasto;

		public gim_gastos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_intNumeroEgreso", DbType="BigInt NOT NULL", IsPrimaryKey=true)]
		public long g_intNumeroEgreso
		{
			get
			{
				return this._g_intNumeroEgreso;
			}
			set
			{
				if ((this._g_intNumeroEgreso != value))
				{
					this.SendPropertyChanging();
					this._g_intNumeroEgreso = value;
					this.SendPropertyChanged("g_intNumeroEgreso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_intIdTipoGasto", DbType="Int")]
		public System.Nullable<int> g_intIdTipoGasto
		{
			get
			{
				return this._g_intIdTipoGasto;
			}
			set
			{
				if ((this._g_intIdTipoGasto != value))
				{
					this.SendPropertyChanging();
					this._g_intIdTipoGasto = value;
					this.SendPropertyChanged("g_intIdTipoGasto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_intIdSubGrupoTipoGasto", DbType="Int")]
		public System.Nullable<int> g_intIdSubGrupoTipoGasto
		{
			get
			{
				return this._g_intIdSubGrupoTipoGasto;
			}
			set
			{
				if ((this._g_intIdSubGrupoTipoGasto != value))
				{
					this.SendPropertyChanging();
					this._g_intIdSubGrupoTipoGasto = value;
					this.SendPropertyChanged("g_intIdSubGrupoTipoGasto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_intIdProveedor", DbType="Int")]
		public System.Nullable<int> g_intIdProveedor
		{
			get
			{
				return this._g_intIdProveedor;
			}
			set
			{
				if ((this._g_intIdProveedor != value))
				{
					this.SendPropertyChanging();
					this._g_intIdProveedor = value;
					this.SendPropertyChanged("g_intIdProveedor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_floValor", DbType="Float")]
		public System.Nullable<double> g_floValor
		{
			get
			{
				return this._g_floValor;
			}
			set
			{
				if ((this._g_floValor != value))
				{
					this.SendPropertyChanging();
					this._g_floValor = value;
					this.SendPropertyChanged("g_floValor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_strFormaPago", DbType="VarChar(50)")]
		public string g_strFormaPago
		{
			get
			{
				return this._g_strFormaPago;
			}
			set
			{
				if ((this._g_strFormaPago != value))
				{
					this.SendPropertyChanging();
					this._g_strFormaPago = value;
					this.SendPropertyChanged("g_strFormaPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_strNota", DbType="VarChar(MAX)")]
		public string g_strNota
		{
			get
			{
				return this._g_strNota;
			}
			set
			{
				if ((this._g_strNota != value))
				{
					this.SendPropertyChanging();
					this._g_strNota = value;
					this.SendPropertyChanged("g_strNota");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_dtmFechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> g_dtmFechaCreacion
		{
			get
			{
				return this._g_dtmFechaCreacion;
			}
			set
			{
				if ((this._g_dtmFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._g_dtmFechaCreacion = value;
					this.SendPropertyChanged("g_dtmFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_intIdSucursal", DbType="Int")]
		public System.Nullable<int> g_intIdSucursal
		{
			get
			{
				return this._g_intIdSucursal;
			}
			set
			{
				if ((this._g_intIdSucursal != value))
				{
					this.SendPropertyChanging();
					this._g_intIdSucursal = value;
					this.SendPropertyChanged("g_intIdSucursal");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_estado", DbType="VarChar(50)")]
		public string g_estado
		{
			get
			{
				return this._g_estado;
			}
			set
			{
				if ((this._g_estado != value))
				{
					this.SendPropertyChanging();
					this._g_estado = value;
					this.SendPropertyChanged("g_estado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_g_motivo_anulacion", DbType="VarChar(MAX)")]
		public string g_motivo_anulacion
		{
			get
			{
				return this._g_motivo_anulacion;
			}
			set
			{
				if ((this._g_motivo_anulacion != value))
				{
					this.SendPropertyChanging();
					this._g_motivo_anulacion = value;
					this.SendPropertyChanged("g_motivo_anulacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaGasto", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaGasto
		{
			get
			{
				return this._dtmFechaGasto;
			}
			set
			{
				if ((this._dtmFechaGasto != value))
				{
					this.SendPropertyChanging();
					this._dtmFechaGasto = value;
					this.SendPropertyChanged("dtmFechaGasto");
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
