/*
 * Maps rows of the table named in the TableAttribute for LINQ to SQL as a flat record with no
 * associations: thirteen Bit NOT NULL flags, four DateTime NOT NULL columns, several NOT NULL
 * integers, one nullable integer, a database-generated key ID, and nullable NVarChar(MAX) text
 * including a JSON payload kept as raw text. Every setter runs the same guarded sequence of
 * partial Changing hook, PropertyChanging, field write, PropertyChanged and partial Changed hook,
 * skipped entirely when the value is unchanged. Rows read from the database fill the Storage
 * fields directly, so hooks and events report only changes made in code afterwards.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_SUSCRIPCION_MERCADO_PAGO")]
	public partial class PEL_SUSCRIPCION_MERCADO_PAGO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Created once per type and reused by every instance, so raising PropertyChanging
		/// allocates nothing; listeners get an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// All thirteen flag fields start false in a new object and map to Bit NOT NULL columns, so
		/// each stores 0 unless set; nothing here links one flag to another, so any combination can
		/// be saved.
		/// </summary>
		private bool _bitCambiodeFechadeIniciodelPlanVigente;
		
		private bool _bitCambiodeFechadeVencimientodelPlanVigente;
		
		private bool _bitCambiodelPlandelCliente;
		
		private bool _bitCambiodelTipodeIvadelaResolucionDIAN;
		
		private bool _bitCambiodeSucursal;
		
		private bool _bitCambioPorcentajedelPreciodelPlan;
		
		private bool _bitCambioPorcentajeIvadelaResolucionDIAN;
		
		private bool _bitCambioPreciodelPlan;
		
		private bool _bitCancelarSuscripcion;
		
		private bool _bitCobrodeCuotadeAdministracion;
		
		private bool _bitEstado;
		
		private bool _bitNuevoValorDelaSuscrpcion;
		
		private bool _bitRetirodeCliente;
		
		/// <summary>
		/// Plain NOT NULL integer with no association, stored exactly as assigned.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// These four DateTime fields start at DateTime.MinValue, outside the range the SQL Server
		/// datetime type accepts, so every insert needs all four set to real values.
		/// </summary>
		private System.DateTime _FechaAnulacion;
		
		private System.DateTime _FechaCreacion;
		
		private System.DateTime _FechaProximoPago;
		
		private System.DateTime _FechaUltimoReintento;
		
		private int _ID;
		
		private string _Identificacion;
		
		/// <summary>
		/// The only nullable column here, so null stays distinct from 0 both in memory and in the
		/// database.
		/// </summary>
		private System.Nullable<int> _intIdPaymentGatewayId;
		
		private int _intIdPlan;
		
		private int _intIdResolucionDIAN;
		
		private int _intIdSucursal;
		
		private int _intReintentos;
		
		private string _MotivoAnulacion;
		
		/// <summary>
		/// Holds JSON as raw text; nothing in this class parses or validates it.
		/// </summary>
		private string _strJSON;
		
		private string _strTokenUtilizado;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hooks: when no other part of the partial class implements one, its calls do
    /// nothing; each property has a Changing hook that receives the new value and a Changed hook
    /// with no arguments.
    /// </summary>
    partial void OnCreated();
    partial void OnbitCambiodeFechadeIniciodelPlanVigenteChanging(bool value);
    partial void OnbitCambiodeFechadeIniciodelPlanVigenteChanged();
    partial void OnbitCambiodeFechadeVencimientodelPlanVigenteChanging(bool value);
    partial void OnbitCambiodeFechadeVencimientodelPlanVigenteChanged();
    partial void OnbitCambiodelPlandelClienteChanging(bool value);
    partial void OnbitCambiodelPlandelClienteChanged();
    partial void OnbitCambiodelTipodeIvadelaResolucionDIANChanging(bool value);
    partial void OnbitCambiodelTipodeIvadelaResolucionDIANChanged();
    partial void OnbitCambiodeSucursalChanging(bool value);
    partial void OnbitCambiodeSucursalChanged();
    partial void OnbitCambioPorcentajedelPreciodelPlanChanging(bool value);
    partial void OnbitCambioPorcentajedelPreciodelPlanChanged();
    partial void OnbitCambioPorcentajeIvadelaResolucionDIANChanging(bool value);
    partial void OnbitCambioPorcentajeIvadelaResolucionDIANChanged();
    partial void OnbitCambioPreciodelPlanChanging(bool value);
    partial void OnbitCambioPreciodelPlanChanged();
    partial void OnbitCancelarSuscripcionChanging(bool value);
    partial void OnbitCancelarSuscripcionChanged();
    partial void OnbitCobrodeCuotadeAdministracionChanging(bool value);
    partial void OnbitCobrodeCuotadeAdministracionChanged();
    partial void OnbitEstadoChanging(bool value);
    partial void OnbitEstadoChanged();
    partial void OnbitNuevoValorDelaSuscrpcionChanging(bool value);
    partial void OnbitNuevoValorDelaSuscrpcionChanged();
    partial void OnbitRetirodeClienteChanging(bool value);
    partial void OnbitRetirodeClienteChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFechaAnulacionChanging(System.DateTime value);
    partial void OnFechaAnulacionChanged();
    partial void OnFechaCreacionChanging(System.DateTime value);
    partial void OnFechaCreacionChanged();
    partial void OnFechaProximoPagoChanging(System.DateTime value);
    partial void OnFechaProximoPagoChanged();
    partial void OnFechaUltimoReintentoChanging(System.DateTime value);
    partial void OnFechaUltimoReintentoChanged();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnIdentificacionChanging(string value);
    partial void OnIdentificacionChanged();
    partial void OnintIdPaymentGatewayIdChanging(System.Nullable<int> value);
    partial void OnintIdPaymentGatewayIdChanged();
    partial void OnintIdPlanChanging(int value);
    partial void OnintIdPlanChanged();
    partial void OnintIdResolucionDIANChanging(int value);
    partial void OnintIdResolucionDIANChanged();
    partial void OnintIdSucursalChanging(int value);
    partial void OnintIdSucursalChanged();
    partial void OnintReintentosChanging(int value);
    partial void OnintReintentosChanged();
    partial void OnMotivoAnulacionChanging(string value);
    partial void OnMotivoAnulacionChanged();
    partial void OnstrJSONChanging(string value);
    partial void OnstrJSONChanged();
    partial void OnstrTokenUtilizadoChanging(string value);
    partial void OnstrTokenUtilizadoChanged();
    #endregion
		
		/// <summary>
		/// No reference fields exist to reset, so construction only calls OnCreated, a hook that
		/// does nothing unless another part of the partial class implements it.
		/// </summary>
		public PEL_SUSCRIPCION_MERCADO_PAGO()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage points LINQ to SQL at the private field, which it reads when saving and writes
		/// when loading rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiodeFechadeIniciodelPlanVigente", DbType="Bit NOT NULL")]
		public bool bitCambiodeFechadeIniciodelPlanVigente
		{
			get
			{
				return this._bitCambiodeFechadeIniciodelPlanVigente;
			}
			set
			{
				// For a bool the test is plain equality, so assigning true twice raises events
				// only the first time.
				if ((this._bitCambiodeFechadeIniciodelPlanVigente != value))
				{
					// Receives the new value while the field still holds the old one, so an
					// implementation can compare them or throw to stop the change before anything
					// is recorded.
					this.OnbitCambiodeFechadeIniciodelPlanVigenteChanging(value);
					// Must come before the write so listeners can capture the old state; moving it
					// after the assignment would let them see only the new value.
					this.SendPropertyChanging();
					// The field write sits between the two events, so PropertyChanging listeners
					// see the old value and PropertyChanged listeners the new one.
					this._bitCambiodeFechadeIniciodelPlanVigente = value;
					// The name passed must match the property exactly, because listeners use it to
					// know which member changed.
					this.SendPropertyChanged("bitCambiodeFechadeIniciodelPlanVigente");
					// Runs last, after listeners are notified, with the new value already stored.
					this.OnbitCambiodeFechadeIniciodelPlanVigenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiodeFechadeVencimientodelPlanVigente", DbType="Bit NOT NULL")]
		public bool bitCambiodeFechadeVencimientodelPlanVigente
		{
			get
			{
				return this._bitCambiodeFechadeVencimientodelPlanVigente;
			}
			set
			{
				if ((this._bitCambiodeFechadeVencimientodelPlanVigente != value))
				{
					this.OnbitCambiodeFechadeVencimientodelPlanVigenteChanging(value);
					this.SendPropertyChanging();
					this._bitCambiodeFechadeVencimientodelPlanVigente = value;
					this.SendPropertyChanged("bitCambiodeFechadeVencimientodelPlanVigente");
					this.OnbitCambiodeFechadeVencimientodelPlanVigenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiodelPlandelCliente", DbType="Bit NOT NULL")]
		public bool bitCambiodelPlandelCliente
		{
			get
			{
				return this._bitCambiodelPlandelCliente;
			}
			set
			{
				if ((this._bitCambiodelPlandelCliente != value))
				{
					this.OnbitCambiodelPlandelClienteChanging(value);
					this.SendPropertyChanging();
					this._bitCambiodelPlandelCliente = value;
					this.SendPropertyChanged("bitCambiodelPlandelCliente");
					this.OnbitCambiodelPlandelClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiodelTipodeIvadelaResolucionDIAN", DbType="Bit NOT NULL")]
		public bool bitCambiodelTipodeIvadelaResolucionDIAN
		{
			get
			{
				return this._bitCambiodelTipodeIvadelaResolucionDIAN;
			}
			set
			{
				if ((this._bitCambiodelTipodeIvadelaResolucionDIAN != value))
				{
					this.OnbitCambiodelTipodeIvadelaResolucionDIANChanging(value);
					this.SendPropertyChanging();
					this._bitCambiodelTipodeIvadelaResolucionDIAN = value;
					this.SendPropertyChanged("bitCambiodelTipodeIvadelaResolucionDIAN");
					this.OnbitCambiodelTipodeIvadelaResolucionDIANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiodeSucursal", DbType="Bit NOT NULL")]
		public bool bitCambiodeSucursal
		{
			get
			{
				return this._bitCambiodeSucursal;
			}
			set
			{
				if ((this._bitCambiodeSucursal != value))
				{
					this.OnbitCambiodeSucursalChanging(value);
					this.SendPropertyChanging();
					this._bitCambiodeSucursal = value;
					this.SendPropertyChanged("bitCambiodeSucursal");
					this.OnbitCambiodeSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambioPorcentajedelPreciodelPlan", DbType="Bit NOT NULL")]
		public bool bitCambioPorcentajedelPreciodelPlan
		{
			get
			{
				return this._bitCambioPorcentajedelPreciodelPlan;
			}
			set
			{
				if ((this._bitCambioPorcentajedelPreciodelPlan != value))
				{
					this.OnbitCambioPorcentajedelPreciodelPlanChanging(value);
					this.SendPropertyChanging();
					this._bitCambioPorcentajedelPreciodelPlan = value;
					this.SendPropertyChanged("bitCambioPorcentajedelPreciodelPlan");
					this.OnbitCambioPorcentajedelPreciodelPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambioPorcentajeIvadelaResolucionDIAN", DbType="Bit NOT NULL")]
		public bool bitCambioPorcentajeIvadelaResolucionDIAN
		{
			get
			{
				return this._bitCambioPorcentajeIvadelaResolucionDIAN;
			}
			set
			{
				if ((this._bitCambioPorcentajeIvadelaResolucionDIAN != value))
				{
					this.OnbitCambioPorcentajeIvadelaResolucionDIANChanging(value);
					this.SendPropertyChanging();
					this._bitCambioPorcentajeIvadelaResolucionDIAN = value;
					this.SendPropertyChanged("bitCambioPorcentajeIvadelaResolucionDIAN");
					this.OnbitCambioPorcentajeIvadelaResolucionDIANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambioPreciodelPlan", DbType="Bit NOT NULL")]
		public bool bitCambioPreciodelPlan
		{
			get
			{
				return this._bitCambioPreciodelPlan;
			}
			set
			{
				if ((this._bitCambioPreciodelPlan != value))
				{
					this.OnbitCambioPreciodelPlanChanging(value);
					this.SendPropertyChanging();
					this._bitCambioPreciodelPlan = value;
					this.SendPropertyChanged("bitCambioPreciodelPlan");
					this.OnbitCambioPreciodelPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCancelarSuscripcion", DbType="Bit NOT NULL")]
		public bool bitCancelarSuscripcion
		{
			get
			{
				return this._bitCancelarSuscripcion;
			}
			set
			{
				// Setting this flag does not change bitEstado or any date; each property writes
				// only its own field.
				if ((this._bitCancelarSuscripcion != value))
				{
					this.OnbitCancelarSuscripcionChanging(value);
					this.SendPropertyChanging();
					this._bitCancelarSuscripcion = value;
					this.SendPropertyChanged("bitCancelarSuscripcion");
					this.OnbitCancelarSuscripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCobrodeCuotadeAdministracion", DbType="Bit NOT NULL")]
		public bool bitCobrodeCuotadeAdministracion
		{
			get
			{
				return this._bitCobrodeCuotadeAdministracion;
			}
			set
			{
				if ((this._bitCobrodeCuotadeAdministracion != value))
				{
					this.OnbitCobrodeCuotadeAdministracionChanging(value);
					this.SendPropertyChanging();
					this._bitCobrodeCuotadeAdministracion = value;
					this.SendPropertyChanged("bitCobrodeCuotadeAdministracion");
					this.OnbitCobrodeCuotadeAdministracionChanged();
				}
			}
		}
		
		/// <summary>
		/// Like the other flags, defaults to false and is independent of them in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit NOT NULL")]
		public bool bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.OnbitEstadoChanging(value);
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
					this.OnbitEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNuevoValorDelaSuscrpcion", DbType="Bit NOT NULL")]
		public bool bitNuevoValorDelaSuscrpcion
		{
			get
			{
				return this._bitNuevoValorDelaSuscrpcion;
			}
			set
			{
				if ((this._bitNuevoValorDelaSuscrpcion != value))
				{
					this.OnbitNuevoValorDelaSuscrpcionChanging(value);
					this.SendPropertyChanging();
					this._bitNuevoValorDelaSuscrpcion = value;
					this.SendPropertyChanged("bitNuevoValorDelaSuscrpcion");
					this.OnbitNuevoValorDelaSuscrpcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRetirodeCliente", DbType="Bit NOT NULL")]
		public bool bitRetirodeCliente
		{
			get
			{
				return this._bitRetirodeCliente;
			}
			set
			{
				if ((this._bitRetirodeCliente != value))
				{
					this.OnbitRetirodeClienteChanging(value);
					this.SendPropertyChanging();
					this._bitRetirodeCliente = value;
					this.SendPropertyChanged("bitRetirodeCliente");
					this.OnbitRetirodeClienteChanged();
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
		
		/// <summary>
		/// Must hold a real date even when unused, because the column is NOT NULL and the type
		/// cannot carry null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaAnulacion", DbType="DateTime NOT NULL")]
		public System.DateTime FechaAnulacion
		{
			get
			{
				return this._FechaAnulacion;
			}
			set
			{
				// DateTime equality compares ticks, so the same instant with a different Kind
				// counts as unchanged and raises nothing.
				if ((this._FechaAnulacion != value))
				{
					this.OnFechaAnulacionChanging(value);
					this.SendPropertyChanging();
					this._FechaAnulacion = value;
					this.SendPropertyChanged("FechaAnulacion");
					this.OnFechaAnulacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Not filled by the database: unlike ID it has no IsDbGenerated, so the value set in code
		/// is what gets inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.OnFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
					this.OnFechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds whatever is assigned; nothing in this class advances it or relates it to
		/// FechaUltimoReintento.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaProximoPago", DbType="DateTime NOT NULL")]
		public System.DateTime FechaProximoPago
		{
			get
			{
				return this._FechaProximoPago;
			}
			set
			{
				if ((this._FechaProximoPago != value))
				{
					this.OnFechaProximoPagoChanging(value);
					this.SendPropertyChanging();
					this._FechaProximoPago = value;
					this.SendPropertyChanged("FechaProximoPago");
					this.OnFechaProximoPagoChanged();
				}
			}
		}
		
		/// <summary>
		/// Changing this does not touch intReintentos or any other field; each setter updates only
		/// its own field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaUltimoReintento", DbType="DateTime NOT NULL")]
		public System.DateTime FechaUltimoReintento
		{
			get
			{
				return this._FechaUltimoReintento;
			}
			set
			{
				if ((this._FechaUltimoReintento != value))
				{
					this.OnFechaUltimoReintentoChanging(value);
					this.SendPropertyChanging();
					this._FechaUltimoReintento = value;
					this.SendPropertyChanged("FechaUltimoReintento");
					this.OnFechaUltimoReintentoChanged();
				}
			}
		}
		
		/// <summary>
		/// The database assigns ID on insert and AutoSync.OnInsert copies it back, so a new object
		/// reads 0 until inserted; as the primary key it identifies the row for later updates and
		/// deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Because the field starts at 0, assigning 0 to a new object is treated as no
				// change and raises nothing.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// This text column has no key role in the mapping; duplicates and null are accepted by
		/// this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identificacion", DbType="NVarChar(MAX)")]
		public string Identificacion
		{
			get
			{
				return this._Identificacion;
			}
			set
			{
				if ((this._Identificacion != value))
				{
					this.OnIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._Identificacion = value;
					this.SendPropertyChanged("Identificacion");
					this.OnIdentificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// DbType "Int" without NOT NULL lets the column hold NULL, matching the
		/// Nullable&lt;int&gt; type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdPaymentGatewayId", DbType="Int")]
		public System.Nullable<int> intIdPaymentGatewayId
		{
			get
			{
				return this._intIdPaymentGatewayId;
			}
			set
			{
				// Lifted != treats two nulls as equal and null versus a number as different, so
				// null to null raises nothing while null to 0 or 0 to null raises both events.
				if ((this._intIdPaymentGatewayId != value))
				{
					this.OnintIdPaymentGatewayIdChanging(value);
					this.SendPropertyChanging();
					this._intIdPaymentGatewayId = value;
					this.SendPropertyChanged("intIdPaymentGatewayId");
					this.OnintIdPaymentGatewayIdChanged();
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL integer, so a new object that never sets it saves 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdPlan", DbType="Int NOT NULL")]
		public int intIdPlan
		{
			get
			{
				return this._intIdPlan;
			}
			set
			{
				if ((this._intIdPlan != value))
				{
					this.OnintIdPlanChanging(value);
					this.SendPropertyChanging();
					this._intIdPlan = value;
					this.SendPropertyChanged("intIdPlan");
					this.OnintIdPlanChanged();
				}
			}
		}
		
		/// <summary>
		/// Like intIdPlan and intIdSucursal, a bare NOT NULL integer with no association, so
		/// nothing here checks that a matching row exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdResolucionDIAN", DbType="Int NOT NULL")]
		public int intIdResolucionDIAN
		{
			get
			{
				return this._intIdResolucionDIAN;
			}
			set
			{
				if ((this._intIdResolucionDIAN != value))
				{
					this.OnintIdResolucionDIANChanging(value);
					this.SendPropertyChanging();
					this._intIdResolucionDIAN = value;
					this.SendPropertyChanged("intIdResolucionDIAN");
					this.OnintIdResolucionDIANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdSucursal", DbType="Int NOT NULL")]
		public int intIdSucursal
		{
			get
			{
				return this._intIdSucursal;
			}
			set
			{
				if ((this._intIdSucursal != value))
				{
					this.OnintIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._intIdSucursal = value;
					this.SendPropertyChanged("intIdSucursal");
					this.OnintIdSucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as given with no bound; incrementing it is left to callers, each change raising
		/// its own events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intReintentos", DbType="Int NOT NULL")]
		public int intReintentos
		{
			get
			{
				return this._intReintentos;
			}
			set
			{
				if ((this._intReintentos != value))
				{
					this.OnintReintentosChanging(value);
					this.SendPropertyChanging();
					this._intReintentos = value;
					this.SendPropertyChanged("intReintentos");
					this.OnintReintentosChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) without NOT NULL, so null is accepted and stays null in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MotivoAnulacion", DbType="NVarChar(MAX)")]
		public string MotivoAnulacion
		{
			get
			{
				return this._MotivoAnulacion;
			}
			set
			{
				if ((this._MotivoAnulacion != value))
				{
					this.OnMotivoAnulacionChanging(value);
					this.SendPropertyChanging();
					this._MotivoAnulacion = value;
					this.SendPropertyChanged("MotivoAnulacion");
					this.OnMotivoAnulacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strJSON", DbType="NVarChar(MAX)")]
		public string strJSON
		{
			get
			{
				return this._strJSON;
			}
			set
			{
				// Compares whole string content, so re-assigning an equal JSON text raises
				// nothing, but any difference, even whitespace, counts as a change.
				if ((this._strJSON != value))
				{
					this.OnstrJSONChanging(value);
					this.SendPropertyChanging();
					this._strJSON = value;
					this.SendPropertyChanged("strJSON");
					this.OnstrJSONChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTokenUtilizado", DbType="NVarChar(MAX)")]
		public string strTokenUtilizado
		{
			get
			{
				return this._strTokenUtilizado;
			}
			set
			{
				// Null and empty string count as different values here, so switching between them
				// raises both events.
				if ((this._strTokenUtilizado != value))
				{
					this.OnstrTokenUtilizadoChanging(value);
					this.SendPropertyChanging();
					this._strTokenUtilizado = value;
					this.SendPropertyChanged("strTokenUtilizado");
					this.OnstrTokenUtilizadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Subscribers to this event are warned before any mapped field changes; every setter in
		/// this class raises it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each field write with the property's name; the Changed hook runs after it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the shared empty-name args; with no subscriber the call does nothing, and
		/// subclasses may override it since it is virtual.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args carrying the property name on each call; with no subscriber nothing
		/// is raised.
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
