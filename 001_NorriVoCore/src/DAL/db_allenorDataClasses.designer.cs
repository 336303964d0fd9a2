using System;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDocumentosSoporte_Detalles")]
	public partial class tblDocumentosSoporte_Detalles : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdDetalleProductoServicio;
		
		private int _intFkIdProductoServicio;
		
		private string _strNombre;
		
		private string _strCodigo;
		
		private double _fltPrecioUnitario;
		
		private double _fltCantidad;
		
		private double _fltTotalBruto;
		
		private string _strTipoImpuesto;
		
		private double _fltTasaImpuesto;
		
		private double _fltImporteImpuesto;
		
		private double _fltBaseImponibleImpuesto;
		
		private string _strTipoRetencion;
		
		private double _fltTasaRetencion;
		
		private double _fltImporteImpuestoRetencion;
		
		private double _fltBaseImponibleRetencion;
		
		private double _fltValorDescuento;
		
		private double _fltPorcentajeDescuento;
		
		private double _fltValorRecargo;
		
		private double _fltPorcentajeRecargo;
		
		private int _intFkIdGeneracionFormulario;
		
		private int _intFkIdDocumentoSoporte;
		
		private System.DateTime _dtmFechaCompra;
		
		private int _cdgimnasio;
		
		private int _intFkIdSucursal;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkIdDetalleProductoServicioChanging(int value);
    partial void OnintPkIdDetalleProductoServicioChanged();
    partial void OnintFkIdProductoServicioChanging(int value);
    partial void OnintFkIdProductoServicioChanged();
    partial void OnstrNombreChanging(string value);
    partial void OnstrNombreChanged();
    partial void OnstrCodigoChanging(string value);
    partial void OnstrCodigoChanged();
    partial void OnfltPrecioUnitarioChanging(double value);
    partial void OnfltPrecioUnitarioChanged();
    partial void OnfltCantidadChanging(double value);
    partial void OnfltCantidadChanged();
    partial void OnfltTotalBrutoChanging(double value);
    partial void OnfltTotalBrutoChanged();
    partial void OnstrTipoImpuestoChanging(string value);
    partial void OnstrTipoImpuestoChanged();
    partial void OnfltTasaImpuestoChanging(double value);
    partial void OnfltTasaImpuestoChanged();
    partial void OnfltImporteImpuestoChanging(double value);
    partial void OnfltImporteImpuestoChanged();
    partial void OnfltBaseImponibleImpuestoChanging(double value);
    partial void OnfltBaseImponibleImpuestoChanged();
    partial void OnstrTipoRetencionChanging(string value);
    partial void OnstrTipoRetencionChanged();
    partial void OnfltTasaRetencionChanging(double value);
    partial void OnfltTasaRetencionChanged();
    partial void OnfltImporteImpuestoRetencionChanging(double value);
    partial void OnfltImporteImpuestoRetencionChanged();
    partial void OnfltBaseImponibleRetencionChanging(double value);
    partial void OnfltBaseImponibleRetencionChanged();
    partial void OnfltValorDescuentoChanging(double value);
    partial void OnfltValorDescuentoChanged();
    partial void OnfltPorcentajeDescuentoChanging(double value);
    partial void OnfltPorcentajeDescuentoChanged();
    partial void OnfltValorRecargoChanging(double value);
    partial void OnfltValorRecargoChanged();
    partial void OnfltPorcentajeRecargoChanging(double value);
    partial void OnfltPorcentajeRecargoChanged();
    partial void OnintFkIdGeneracionFormularioChanging(int value);
    partial void OnintFkIdGeneracionFormularioChanged();
    partial void OnintFkIdDocumentoSoporteChanging(int value);
    partial void OnintFkIdDocumentoSoporteChanged();
    partial void OndtmFechaCompraChanging(System.DateTime value);
    partial void OndtmFechaCompraChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnintFkIdSucursalChanging(int value);
    partial void OnintFkIdSucursalChanged();
    #endregion
		
		public tblDocumentosSoporte_Detalles()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdDetalleProductoServicio", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdDetalleProductoServicio
		{
			get
			{
				return this._intPkIdDetalleProductoServicio;
			}
			set
			{
				if ((this._intPkIdDetalleProductoServicio != value))
				{
					this.OnintPkIdDetalleProductoServicioChanging(value);
					this.SendPropertyChanging();
					this._intPkIdDetalleProductoServicio = value;
					this.SendPropertyChanged("intPkIdDetalleProductoServicio");
					this.OnintPkIdDetalleProductoServicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdProductoServicio", DbType="Int NOT NULL")]
		public int intFkIdProductoServicio
		{
			get
			{
				return this._intFkIdProductoServicio;
			}
			set
			{
				if ((this._intFkIdProductoServicio != value))
				{
					this.OnintFkIdProductoServicioChanging(value);
					this.SendPropertyChanging();
					this._intFkIdProductoServicio = value;
					this.SendPropertyChanged("intFkIdProductoServicio");
					this.OnintFkIdProductoServicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombre", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strNombre
		{
			get
			{
				return this._strNombre;
			}
			set
			{
				if ((this._strNombre != value))
				{
					this.OnstrNombreChanging(value);
					this.SendPropertyChanging();
					this._strNombre = value;
					this.SendPropertyChanged("strNombre");
					this.OnstrNombreChanged();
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
					this.OnstrCodigoChanging(value);
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
					this.OnstrCodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPrecioUnitario", DbType="Float NOT NULL")]
		public double fltPrecioUnitario
		{
			get
			{
				return this._fltPrecioUnitario;
			}
			set
			{
				if ((this._fltPrecioUnitario != value))
				{
					this.OnfltPrecioUnitarioChanging(value);
					this.SendPropertyChanging();
					this._fltPrecioUnitario = value;
					this.SendPropertyChanged("fltPrecioUnitario");
					this.OnfltPrecioUnitarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltCantidad", DbType="Float NOT NULL")]
		public double fltCantidad
		{
			get
			{
				return this._fltCantidad;
			}
			set
			{
				if ((this._fltCantidad != value))
				{
					this.OnfltCantidadChanging(value);
					this.SendPropertyChanging();
					this._fltCantidad = value;
					this.SendPropertyChanged("fltCantidad");
					this.OnfltCantidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalBruto", DbType="Float NOT NULL")]
		public double fltTotalBruto
		{
			get
			{
				return this._fltTotalBruto;
			}
			set
			{
				if ((this._fltTotalBruto != value))
				{
					this.OnfltTotalBrutoChanging(value);
					this.SendPropertyChanging();
					this._fltTotalBruto = value;
					this.SendPropertyChanged("fltTotalBruto");
					this.OnfltTotalBrutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoImpuesto", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strTipoImpuesto
		{
			get
			{
				return this._strTipoImpuesto;
			}
			set
			{
				if ((this._strTipoImpuesto != value))
				{
					this.OnstrTipoImpuestoChanging(value);
					this.SendPropertyChanging();
					this._strTipoImpuesto = value;
					this.SendPropertyChanged("strTipoImpuesto");
					this.OnstrTipoImpuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTasaImpuesto", DbType="Float NOT NULL")]
		public double fltTasaImpuesto
		{
			get
			{
				return this._fltTasaImpuesto;
			}
			set
			{
				if ((this._fltTasaImpuesto != value))
				{
					this.OnfltTasaImpuestoChanging(value);
					this.SendPropertyChanging();
					this._fltTasaImpuesto = value;
					this.SendPropertyChanged("fltTasaImpuesto");
					this.OnfltTasaImpuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltImporteImpuesto", DbType="Float NOT NULL")]
		public double fltImporteImpuesto
		{
			get
			{
				return this._fltImporteImpuesto;
			}
			set
			{
				if ((this._fltImporteImpuesto != value))
				{
					this.OnfltImporteImpuestoChanging(value);
					this.SendPropertyChanging();
					this._fltImporteImpuesto = value;
					this.SendPropertyChanged("fltImporteImpuesto");
					this.OnfltImporteImpuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltBaseImponibleImpuesto", DbType="Float NOT NULL")]
		public double fltBaseImponibleImpuesto
		{
			get
			{
				return this._fltBaseImponibleImpuesto;
			}
			set
			{
				if ((this._fltBaseImponibleImpuesto != value))
				{
					this.OnfltBaseImponibleImpuestoChanging(value);
					this.SendPropertyChanging();
					this._fltBaseImponibleImpuesto = value;
					this.SendPropertyChanged("fltBaseImponibleImpuesto");
					this.OnfltBaseImponibleImpuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoRetencion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strTipoRetencion
		{
			get
			{
				return this._strTipoRetencion;
			}
			set
			{
				if ((this._strTipoRetencion != value))
				{
					this.OnstrTipoRetencionChanging(value);
					this.SendPropertyChanging();
					this._strTipoRetencion = value;
					this.SendPropertyChanged("strTipoRetencion");
					this.OnstrTipoRetencionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTasaRetencion", DbType="Float NOT NULL")]
		public double fltTasaRetencion
		{
			get
			{
				return this._fltTasaRetencion;
			}
			set
			{
				if ((this._fltTasaRetencion != value))
				{
					this.OnfltTasaRetencionChanging(value);
					this.SendPropertyChanging();
					this._fltTasaRetencion = value;
					this.SendPropertyChanged("fltTasaRetencion");
					this.OnfltTasaRetencionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltImporteImpuestoRetencion", DbType="Float NOT NULL")]
		public double fltImporteImpuestoRetencion
		{
			get
			{
				return this._fltImporteImpuestoRetencion;
			}
			set
			{
				if ((this._fltImporteImpuestoRetencion != value))
				{
					this.OnfltImporteImpuestoRetencionChanging(value);
					this.SendPropertyChanging();
					this._fltImporteImpuestoRetencion = value;
					this.SendPropertyChanged("fltImporteImpuestoRetencion");
					this.OnfltImporteImpuestoRetencionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltBaseImponibleRetencion", DbType="Float NOT NULL")]
		public double fltBaseImponibleRetencion
		{
			get
			{
				return this._fltBaseImponibleRetencion;
			}
			set
			{
				if ((this._fltBaseImponibleRetencion != value))
				{
					this.OnfltBaseImponibleRetencionChanging(value);
					this.SendPropertyChanging();
					this._fltBaseImponibleRetencion = value;
					this.SendPropertyChanged("fltBaseImponibleRetencion");
					this.OnfltBaseImponibleRetencionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltValorDescuento", DbType="Float NOT NULL")]
		public double fltValorDescuento
		{
			get
			{
				return this._fltValorDescuento;
			}
			set
			{
				if ((this._fltValorDescuento != value))
				{
					this.OnfltValorDescuentoChanging(value);
					this.SendPropertyChanging();
					this._fltValorDescuento = value;
					this.SendPropertyChanged("fltValorDescuento");
					this.OnfltValorDescuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPorcentajeDescuento", DbType="Float NOT NULL")]
		public double fltPorcentajeDescuento
		{
			get
			{
				return this._fltPorcentajeDescuento;
			}
			set
			{
				if ((this._fltPorcentajeDescuento != value))
				{
					this.OnfltPorcentajeDescuentoChanging(value);
					this.SendPropertyChanging();
					this._fltPorcentajeDescuento = value;
					this.SendPropertyChanged("fltPorcentajeDescuento");
					this.OnfltPorcentajeDescuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltValorRecargo", DbType="Float NOT NULL")]
		public double fltValorRecargo
		{
			get
			{
				return this._fltValorRecargo;
			}
			set
			{
				if ((this._fltValorRecargo != value))
				{
					this.OnfltValorRecargoChanging(value);
					this.SendPropertyChanging();
					this._fltValorRecargo = value;
					this.SendPropertyChanged("fltValorRecargo");
					this.OnfltValorRecargoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPorcentajeRecargo", DbType="Float NOT NULL")]
		public double fltPorcentajeRecargo
		{
			get
			{
				return this._fltPorcentajeRecargo;
			}
			set
			{
				if ((this._fltPorcentajeRecargo != value))
				{
					this.OnfltPorcentajeRecargoChanging(value);
					this.SendPropertyChanging();
					this._fltPorcentajeRecargo = value;
					this.SendPropertyChanged("fltPorcentajeRecargo");
					this.OnfltPorcentajeRecargoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdGeneracionFormulario", DbType="Int NOT NULL")]
		public int intFkIdGeneracionFormulario
		{
			get
			{
				return this._intFkIdGeneracionFormulario;
			}
			set
			{
				if ((this._intFkIdGeneracionFormulario != value))
				{
					this.OnintFkIdGeneracionFormularioChanging(value);
					this.SendPropertyChanging();
					this._intFkIdGeneracionFormulario = value;
					this.SendPropertyChanged("intFkIdGeneracionFormulario");
					this.OnintFkIdGeneracionFormularioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdDocumentoSoporte", DbType="Int NOT NULL")]
		public int intFkIdDocumentoSoporte
		{
			get
			{
				return this._intFkIdDocumentoSoporte;
			}
			set
			{
				if ((this._intFkIdDocumentoSoporte != value))
				{
					this.OnintFkIdDocumentoSoporteChanging(value);
					this.SendPropertyChanging();
					this._intFkIdDocumentoSoporte = value;
					this.SendPropertyChanged("intFkIdDocumentoSoporte");
					this.OnintFkIdDocumentoSoporteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaCompra", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaCompra
		{
			get
			{
				return this._dtmFechaCompra;
			}
			set
			{
				if ((this._dtmFechaCompra != value))
				{
					this.OndtmFechaCompraChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaCompra = value;
					this.SendPropertyChanged("dtmFechaCompra");
					this.OndtmFechaCompraChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdSucursal", DbType="Int NOT NULL")]
		public int intFkIdSucursal
		{
			get
			{
				return this._intFkIdSucursal;
			}
			set
			{
				if ((this._intFkIdSucursal != value))
				{
					this.OnintFkIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._intFkIdSucursal = value;
					this.SendPropertyChanged("intFkIdSucursal");
					this.OnintFkIdSucursalChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDocumentosSoporte")]
	public partial class tblDocumentosSoporte : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdDocumentoSoporte;
		
		private string _strRazonSocial;
		
		private System.DateTime _dtmFechaGeneracion;
		
		private System.Nullable<System.DateTime> _dtmFechaVencimiento;
		
		private int _intNumeracion;
		
		private string _strPrefijo;
		
		private long _intResolucion;
		
		private int _intFkIdFormaPago;
		
		private System.Nullable<System.DateTime> _dtmFechaPagoCredito;
		
		private int _intFkIdMetodoPago;
		
		private int _intFkIdProveedor;
		
		private string _strTipoDocumento;
		
		private string _strDocumento;
		
		private string _strNotas;
		
		private int _intFkIdMoneda;
		
		private double _fltTotalizadoBruto;
		
		private double _fltSubTotal;
		
		private double _fltCargosAplicados;
		
		private double _fltTotalBasesImponibles;
		
		private double _fltTotalPagado;
		
		private double _fltTotalDescuentos;
		
		private int _cdgimnasio;
		
		private int _intFkIdSucursal;
		
		private string _strEstado;
		
		private bool _bitRepresentacionGrafica;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkIdDocumentoSoporteChanging(int value);
    partial void OnintPkIdDocumentoSoporteChanged();
    partial void OnstrRazonSocialChanging(string value);
    partial void OnstrRazonSocialChanged();
    partial void OndtmFechaGeneracionChanging(System.DateTime value);
    partial void OndtmFechaGeneracionChanged();
    partial void OndtmFechaVencimientoChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFechaVencimientoChanged();
    partial void OnintNumeracionChanging(int value);
    partial void OnintNumeracionChanged();
    partial void OnstrPrefijoChanging(string value);
    partial void OnstrPrefijoChanged();
    partial void OnintResolucionChanging(long value);
    partial void OnintResolucionChanged();
    partial void OnintFkIdFormaPagoChanging(int value);
    partial void OnintFkIdFormaPagoChanged();
    partial void OndtmFechaPagoCreditoChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFechaPagoCreditoChanged();
    partial void OnintFkIdMetodoPagoChanging(int value);
    partial void OnintFkIdMetodoPagoChanged();
    partial void OnintFkIdProveedorChanging(int value);
    partial void OnintFkIdProveedorChanged();
    partial void OnstrTipoDocumentoChanging(string value);
    partial void OnstrTipoDocumentoChanged();
    partial void OnstrDocumentoChanging(string value);
    partial void OnstrDocumentoChanged();
    partial void OnstrNotasChanging(string value);
    partial void OnstrNotasChanged();
    partial void OnintFkIdMonedaChanging(int value);
    partial void OnintFkIdMonedaChanged();
    partial void OnfltTotalizadoBrutoChanging(double value);
    partial void OnfltTotalizadoBrutoChanged();
    partial void OnfltSubTotalChanging(double value);
    partial void OnfltSubTotalChanged();
    partial void OnfltCargosAplicadosChanging(double value);
    partial void OnfltCargosAplicadosChanged();
    partial void OnfltTotalBasesImponiblesChanging(double value);
    partial void OnfltTotalBasesImponiblesChanged();
    partial void OnfltTotalPagadoChanging(double value);
    partial void OnfltTotalPagadoChanged();
    partial void OnfltTotalDescuentosChanging(double value);
    partial void OnfltTotalDescuentosChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnintFkIdSucursalChanging(int value);
    partial void OnintFkIdSucursalChanged();
    partial void OnstrEstadoChanging(string value);
    partial void OnstrEstadoChanged();
    partial void OnbitRepresentacionGraficaChanging(bool value);
    partial void OnbitRepresentacionGraficaChanged();
    #endregion
		
		public tblDocumentosSoporte()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdDocumentoSoporte", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdDocumentoSoporte
		{
			get
			{
				return this._intPkIdDocumentoSoporte;
			}
			set
			{
				if ((this._intPkIdDocumentoSoporte != value))
				{
					this.OnintPkIdDocumentoSoporteChanging(value);
					this.SendPropertyChanging();
					this._intPkIdDocumentoSoporte = value;
					this.SendPropertyChanged("intPkIdDocumentoSoporte");
					this.OnintPkIdDocumentoSoporteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRazonSocial", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strRazonSocial
		{
			get
			{
				return this._strRazonSocial;
			}
			set
			{
				if ((this._strRazonSocial != value))
				{
					this.OnstrRazonSocialChanging(value);
					this.SendPropertyChanging();
					this._strRazonSocial = value;
					this.SendPropertyChanged("strRazonSocial");
					this.OnstrRazonSocialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaGeneracion", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaGeneracion
		{
			get
			{
				return this._dtmFechaGeneracion;
			}
			set
			{
				if ((this._dtmFechaGeneracion != value))
				{
					this.OndtmFechaGeneracionChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaGeneracion = value;
					this.SendPropertyChanged("dtmFechaGeneracion");
					this.OndtmFechaGeneracionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaVencimiento", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaVencimiento
		{
			get
			{
				return this._dtmFechaVencimiento;
			}
			set
			{
				if ((this._dtmFechaVencimiento != value))
				{
					this.OndtmFechaVencimientoChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaVencimiento = value;
					this.SendPropertyChanged("dtmFechaVencimiento");
					this.OndtmFechaVencimientoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeracion", DbType="Int NOT NULL")]
		public int intNumeracion
		{
			get
			{
				return this._intNumeracion;
			}
			set
			{
				if ((this._intNumeracion != value))
				{
					this.OnintNumeracionChanging(value);
					this.SendPropertyChanging();
					this._intNumeracion = value;
					this.SendPropertyChanged("intNumeracion");
					this.OnintNumeracionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPrefijo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strPrefijo
		{
			get
			{
				return this._strPrefijo;
			}
			set
			{
				if ((this._strPrefijo != value))
				{
					this.OnstrPrefijoChanging(value);
					this.SendPropertyChanging();
					this._strPrefijo = value;
					this.SendPropertyChanged("strPrefijo");
					this.OnstrPrefijoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intResolucion", DbType="BigInt NOT NULL")]
		public long intResolucion
		{
			get
			{
				return this._intResolucion;
			}
			set
			{
				if ((this._intResolucion != value))
				{
					this.OnintResolucionChanging(value);
					this.SendPropertyChanging();
					this._intResolucion = value;
					this.SendPropertyChanged("intResolucion");
					this.OnintResolucionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdFormaPago", DbType="Int NOT NULL")]
		public int intFkIdFormaPago
		{
			get
			{
				return this._intFkIdFormaPago;
			}
			set
			{
				if ((this._intFkIdFormaPago != value))
				{
					this.OnintFkIdFormaPagoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdFormaPago = value;
					this.SendPropertyChanged("intFkIdFormaPago");
					this.OnintFkIdFormaPagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaPagoCredito", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaPagoCredito
		{
			get
			{
				return this._dtmFechaPagoCredito;
			}
			set
			{
				if ((this._dtmFechaPagoCredito != value))
				{
					this.OndtmFechaPagoCreditoChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaPagoCredito = value;
					this.SendPropertyChanged("dtmFechaPagoCredito");
					this.OndtmFechaPagoCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdMetodoPago", DbType="Int NOT NULL")]
		public int intFkIdMetodoPago
		{
			get
			{
				return this._intFkIdMetodoPago;
			}
			set
			{
				if ((this._intFkIdMetodoPago != value))
				{
					this.OnintFkIdMetodoPagoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdMetodoPago = value;
					this.SendPropertyChanged("intFkIdMetodoPago");
					this.OnintFkIdMetodoPagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdProveedor", DbType="Int NOT NULL")]
		public int intFkIdProveedor
		{
			get
			{
				return this._intFkIdProveedor;
			}
			set
			{
				if ((this._intFkIdProveedor != value))
				{
					this.OnintFkIdProveedorChanging(value);
					this.SendPropertyChanging();
					this._intFkIdProveedor = value;
					this.SendPropertyChanged("intFkIdProveedor");
					this.OnintFkIdProveedorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoDocumento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strTipoDocumento
		{
			get
			{
				return this._strTipoDocumento;
			}
			set
			{
				if ((this._strTipoDocumento != value))
				{
					this.OnstrTipoDocumentoChanging(value);
					this.SendPropertyChanging();
					this._strTipoDocumento = value;
					this.SendPropertyChanged("strTipoDocumento");
					this.OnstrTipoDocumentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDocumento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strDocumento
		{
			get
			{
				return this._strDocumento;
			}
			set
			{
				if ((this._strDocumento != value))
				{
					this.OnstrDocumentoChanging(value);
					this.SendPropertyChanging();
					this._strDocumento = value;
					this.SendPropertyChanged("strDocumento");
					this.OnstrDocumentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNotas", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strNotas
		{
			get
			{
				return this._strNotas;
			}
			set
			{
				if ((this._strNotas != value))
				{
					this.OnstrNotasChanging(value);
					this.SendPropertyChanging();
					this._strNotas = value;
					this.SendPropertyChanged("strNotas");
					this.OnstrNotasChanged();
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
					this.OnintFkIdMonedaChanging(value);
					this.SendPropertyChanging();
					this._intFkIdMoneda = value;
					this.SendPropertyChanged("intFkIdMoneda");
					this.OnintFkIdMonedaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalizadoBruto", DbType="Float NOT NULL")]
		public double fltTotalizadoBruto
		{
			get
			{
				return this._fltTotalizadoBruto;
			}
			set
			{
				if ((this._fltTotalizadoBruto != value))
				{
					this.OnfltTotalizadoBrutoChanging(value);
					this.SendPropertyChanging();
					this._fltTotalizadoBruto = value;
					this.SendPropertyChanged("fltTotalizadoBruto");
					this.OnfltTotalizadoBrutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltSubTotal", DbType="Float NOT NULL")]
		public double fltSubTotal
		{
			get
			{
				return this._fltSubTotal;
			}
			set
			{
				if ((this._fltSubTotal != value))
				{
					this.OnfltSubTotalChanging(value);
					this.SendPropertyChanging();
					this._fltSubTotal = value;
					this.SendPropertyChanged("fltSubTotal");
					this.OnfltSubTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltCargosAplicados", DbType="Float NOT NULL")]
		public double fltCargosAplicados
		{
			get
			{
				return this._fltCargosAplicados;
			}
			set
			{
				if ((this._fltCargosAplicados != value))
				{
					this.OnfltCargosAplicadosChanging(value);
					this.SendPropertyChanging();
					this._fltCargosAplicados = value;
					this.SendPropertyChanged("fltCargosAplicados");
					this.OnfltCargosAplicadosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalBasesImponibles", DbType="Float NOT NULL")]
		public double fltTotalBasesImponibles
		{
			get
			{
				return this._fltTotalBasesImponibles;
			}
			set
			{
				if ((this._fltTotalBasesImponibles != value))
				{
					this.OnfltTotalBasesImponiblesChanging(value);
					this.SendPropertyChanging();
					this._fltTotalBasesImponibles = value;
					this.SendPropertyChanged("fltTotalBasesImponibles");
					this.OnfltTotalBasesImponiblesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalPagado", DbType="Float NOT NULL")]
		public double fltTotalPagado
		{
			get
			{
				return this._fltTotalPagado;
			}
			set
			{
				if ((this._fltTotalPagado != value))
				{
					this.OnfltTotalPagadoChanging(value);
					this.SendPropertyChanging();
					this._fltTotalPagado = value;
					this.SendPropertyChanged("fltTotalPagado");
					this.OnfltTotalPagadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalDescuentos", DbType="Float NOT NULL")]
		public double fltTotalDescuentos
		{
			get
			{
				return this._fltTotalDescuentos;
			}
			set
			{
				if ((this._fltTotalDescuentos != value))
				{
					this.OnfltTotalDescuentosChanging(value);
					this.SendPropertyChanging();
					this._fltTotalDescuentos = value;
					this.SendPropertyChanged("fltTotalDescuentos");
					this.OnfltTotalDescuentosChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdSucursal", DbType="Int NOT NULL")]
		public int intFkIdSucursal
		{
			get
			{
				return this._intFkIdSucursal;
			}
			set
			{
				if ((this._intFkIdSucursal != value))
				{
					this.OnintFkIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._intFkIdSucursal = value;
					this.SendPropertyChanged("intFkIdSucursal");
					this.OnintFkIdSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strEstado", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strEstado
		{
			get
			{
				return this._strEstado;
			}
			set
			{
				if ((this._strEstado != value))
				{
					this.OnstrEstadoChanging(value);
					this.SendPropertyChanging();
					this._strEstado = value;
					this.SendPropertyChanged("strEstado");
					this.OnstrEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRepresentacionGrafica", DbType="Bit NOT NULL")]
		public bool bitRepresentacionGrafica
		{
			get
			{
				return this._bitRepresentacionGrafica;
			}
			set
			{
				if ((this._bitRepresentacionGrafica != value))
				{
					this.OnbitRepresentacionGraficaChanging(value);
					this.SendPropertyChanging();
					this._bitRepresentacionGrafica = value;
					this.SendPropertyChanged("bitRepresentacionGrafica");
					this.OnbitRepresentacionGraficaChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDiasSinVigenciaPlan")]
	public partial class tblDiasSinVigenciaPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkId;
		
		private int _intFkIdPlan;
		
		private bool _bitLunes;
		
		private bool _bitMartes;
		
		private bool _bitMiercoles;
		
		private bool _bitJueves;
		
		private bool _bitViernes;
		
		private bool _bitSabado;
		
		private bool _bitDomingo;
		
		private bool _bitFestivo;
		
		private int _cdgimnasio;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkIdChanging(int value);
    partial void OnintPkIdChanged();
    partial void OnintFkIdPlanChanging(int value);
    partial void OnintFkIdPlanChanged();
    partial void OnbitLunesChanging(bool value);
    partial void OnbitLunesChanged();
    partial void OnbitMartesChanging(bool value);
    partial void OnbitMartesChanged();
    partial void OnbitMiercolesChanging(bool value);
    partial void OnbitMiercolesChanged();
    partial void OnbitJuevesChanging(bool value);
    partial void OnbitJuevesChanged();
    partial void OnbitViernesChanging(bool value);
    partial void OnbitViernesChanged();
    partial void OnbitSabadoChanging(bool value);
    partial void OnbitSabadoChanged();
    partial void OnbitDomingoChanging(bool value);
    partial void OnbitDomingoChanged();
    partial void OnbitFestivoChanging(bool value);
    partial void OnbitFestivoChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    #endregion
		
		public tblDiasSinVigenciaPlan()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkId", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkId
		{
			get
			{
				return this._intPkId;
			}
			set
			{
				if ((this._intPkId != value))
				{
					this.OnintPkIdChanging(value);
					this.SendPropertyChanging();
					this._intPkId = value;
					this.SendPropertyChanged("intPkId");
					this.OnintPkIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdPlan", DbType="Int NOT NULL")]
		public int intFkIdPlan
		{
			get
			{
				return this._intFkIdPlan;
			}
			set
			{
				if ((this._intFkIdPlan != value))
				{
					this.OnintFkIdPlanChanging(value);
					this.SendPropertyChanging();
					this._intFkIdPlan = value;
					this.SendPropertyChanged("intFkIdPlan");
					this.OnintFkIdPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLunes", DbType="Bit NOT NULL")]
		public bool bitLunes
		{
			get
			{
				return this._bitLunes;
			}
			set
			{
				if ((this._bitLunes != value))
				{
					this.OnbitLunesChanging(value);
					this.SendPropertyChanging();
					this._bitLunes = value;
					this.SendPropertyChanged("bitLunes");
					this.OnbitLunesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMartes", DbType="Bit NOT NULL")]
		public bool bitMartes
		{
			get
			{
				return this._bitMartes;
			}
			set
			{
				if ((this._bitMartes != value))
				{
					this.OnbitMartesChanging(value);
					this.SendPropertyChanging();
					this._bitMartes = value;
					this.SendPropertyChanged("bitMartes");
					this.OnbitMartesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMiercoles", DbType="Bit NOT NULL")]
		public bool bitMiercoles
		{
			get
			{
				return this._bitMiercoles;
			}
			set
			{
				if ((this._bitMiercoles != value))
				{
					this.OnbitMiercolesChanging(value);
					this.SendPropertyChanging();
					this._bitMiercoles = value;
					this.SendPropertyChanged("bitMiercoles");
					this.OnbitMiercolesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitJueves", DbType="Bit NOT NULL")]
		public bool bitJueves
		{
			get
			{
				return this._bitJueves;
			}
			set
			{
				if ((this._bitJueves != value))
				{
					this.OnbitJuevesChanging(value);
					this.SendPropertyChanging();
					this._bitJueves = value;
					this.SendPropertyChanged("bitJueves");
					this.OnbitJuevesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitViernes", DbType="Bit NOT NULL")]
		public bool bitViernes
		{
			get
			{
				return this._bitViernes;
			}
			set
			{
				if ((this._bitViernes != value))
				{
					this.OnbitViernesChanging(value);
					this.SendPropertyChanging();
					this._bitViernes = value;
					this.SendPropertyChanged("bitViernes");
					this.OnbitViernesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSabado", DbType="Bit NOT NULL")]
		public bool bitSabado
		{
			get
			{
				return this._bitSabado;
			}
			set
			{
				if ((this._bitSabado != value))
				{
					this.OnbitSabadoChanging(value);
					this.SendPropertyChanging();
					this._bitSabado = value;
					this.SendPropertyChanged("bitSabado");
					this.OnbitSabadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDomingo", DbType="Bit NOT NULL")]
		public bool bitDomingo
		{
			get
			{
				return this._bitDomingo;
			}
			set
			{
				if ((this._bitDomingo != value))
				{
					this.OnbitDomingoChanging(value);
					this.SendPropertyChanging();
					this._bitDomingo = value;
					this.SendPropertyChanged("bitDomingo");
					this.OnbitDomingoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFestivo", DbType="Bit NOT NULL")]
		public bool bitFestivo
		{
			get
			{
				return this._bitFestivo;
			}
			set
			{
				if ((this._bitFestivo != value))
				{
					this.OnbitFestivoChanging(value);
					this.SendPropertyChanging();
					this._bitFestivo = value;
					this.SendPropertyChanged("bitFestivo");
					this.OnbitFestivoChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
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
