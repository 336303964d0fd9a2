/*
 * Maps two LINQ to SQL tables, a payment log header and its detail rows, linked one-to-many
 * through the header's LogId. Each mapped column setter runs the same sequence: it returns early
 * when the value is unchanged, calls the partial Changing hook, raises PropertyChanging, stores
 * the field, raises PropertyChanged with the column's name, and calls the partial Changed hook. A
 * DataContext change tracker listens to these events to learn which rows are dirty. The header
 * owns an EntitySet of details whose attach and detach callbacks set each detail's back reference.
 * The detail's LogPagos setter updates both sides and copies the header key into LogPagos_LogId.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPagos")]
	public partial class LogPagos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event of this type. Its empty
		/// property name tells listeners that the entity as a whole is about to change, not one
		/// named member, and it avoids an allocation on every set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key. It holds 0 until the row is inserted, when AutoSync.OnInsert
		/// copies the database-generated value back into this field.
		/// </summary>
		private int _LogId;
		
		private string _Nombre;
		
		private System.Nullable<System.DateTime> _FechaMto;
		
		private string _MetodoPago;
		
		private string _MedioPago;
		
		private string _Banco;
		
		private System.Nullable<int> _PelTransaccion__IdTransaccion;
		
		private string _Token;
		
		private string _PelTransaccion__Referencia;
		
		private System.Nullable<int> _PlanId;
		
		private System.Nullable<int> _SucursalId;
		
		private System.Nullable<int> _GimnasioId;
		
		private System.Nullable<System.DateTime> _FechaSiguientePago;
		
		private System.Nullable<int> _FacturaId;
		
		private System.Nullable<int> _LoteId;
		
		private System.Nullable<int> _CobroCuentaId;
		
		/// <summary>
		/// Nullable bit column, so null is kept distinct from false.
		/// </summary>
		private System.Nullable<bool> _huerfano;
		
		private string _Identificacion;
		
		/// <summary>
		/// The four amount fields map to Decimal(10,2) columns: ten digits with two after the
		/// point, so the largest storable value is 99,999,999.99. The setters do not check this
		/// range.
		/// </summary>
		private System.Nullable<decimal> _ValorSI;
		
		private System.Nullable<decimal> _ValorCI;
		
		private System.Nullable<decimal> _ValorASI;
		
		private System.Nullable<decimal> _ValorACI;
		
		/// <summary>
		/// Holds the detail rows whose LogPagos_LogId equals this LogId. It is created in the
		/// constructor so that the attach and detach callbacks are bound to it from the start.
		/// </summary>
		private EntitySet<LogPagosDetalle> _LogPagosDetalle;
		
		/// <summary>
		/// Extension hooks. If no other part of the partial class implements one, the language
		/// drops its calls, so an unused hook costs nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnLogIdChanging(int value);
		partial void OnLogIdChanged();
		partial void OnNombreChanging(string value);
		partial void OnNombreChanged();
		partial void OnFechaMtoChanging(System.Nullable<System.DateTime> value);
		partial void OnFechaMtoChanged();
		partial void OnMetodoPagoChanging(string value);
		partial void OnMetodoPagoChanged();
		partial void OnMedioPagoChanging(string value);
		partial void OnMedioPagoChanged();
		partial void OnBancoChanging(string value);
		partial void OnBancoChanged();
		partial void OnPelTransaccion__IdTransaccionChanging(System.Nullable<int> value);
		partial void OnPelTransaccion__IdTransaccionChanged();
		partial void OnTokenChanging(string value);
		partial void OnTokenChanged();
		partial void OnPelTransaccion__ReferenciaChanging(string value);
		partial void OnPelTransaccion__ReferenciaChanged();
		partial void OnPlanIdChanging(System.Nullable<int> value);
		partial void OnPlanIdChanged();
		partial void OnSucursalIdChanging(System.Nullable<int> value);
		partial void OnSucursalIdChanged();
		partial void OnGimnasioIdChanging(System.Nullable<int> value);
		partial void OnGimnasioIdChanged();
		partial void OnFechaSiguientePagoChanging(System.Nullable<System.DateTime> value);
		partial void OnFechaSiguientePagoChanged();
		partial void OnFacturaIdChanging(System.Nullable<int> value);
		partial void OnFacturaIdChanged();
		partial void OnLoteIdChanging(System.Nullable<int> value);
		partial void OnLoteIdChanged();
		partial void OnCobroCuentaIdChanging(System.Nullable<int> value);
		partial void OnCobroCuentaIdChanged();
		partial void OnhuerfanoChanging(System.Nullable<bool> value);
		partial void OnhuerfanoChanged();
		partial void OnIdentificacionChanging(string value);
		partial void OnIdentificacionChanged();
		partial void OnValorSIChanging(System.Nullable<decimal> value);
		partial void OnValorSIChanged();
		partial void OnValorCIChanging(System.Nullable<decimal> value);
		partial void OnValorCIChanged();
		partial void OnValorASIChanging(System.Nullable<decimal> value);
		partial void OnValorASIChanged();
		partial void OnValorACIChanging(System.Nullable<decimal> value);
		partial void OnValorACIChanged();
		
    public LogPagos()
		{
			// Wires the collection callbacks before OnCreated runs, so a hook implementation can
			// already use LogPagosDetalle and keep the back references in sync.
			this._LogPagosDetalle = new EntitySet<LogPagosDetalle>(new Action<LogPagosDetalle>(this.attach_LogPagosDetalle), new Action<LogPagosDetalle>(this.detach_LogPagosDetalle));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogId
		{
			get
			{
				return this._LogId;
			}
			set
			{
				// Assigning an equal value raises no events and does not mark the entity as
				// changed. For example, setting Nombre to its current value does nothing.
				if ((this._LogId != value))
				{
					this.OnLogIdChanging(value);
					// Raised before the field is written so a listener can capture the original
					// state before the new value replaces it.
					this.SendPropertyChanging();
					this._LogId = value;
					this.SendPropertyChanged("LogId");
					this.OnLogIdChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) is only declared in the mapping; the setter accepts strings of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="VarChar(50)")]
		public string Nombre
		{
			get
			{
				return this._Nombre;
			}
			set
			{
				if ((this._Nombre != value))
				{
					this.OnNombreChanging(value);
					this.SendPropertyChanging();
					this._Nombre = value;
					this.SendPropertyChanged("Nombre");
					this.OnNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaMto", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaMto
		{
			get
			{
				return this._FechaMto;
			}
			set
			{
				if ((this._FechaMto != value))
				{
					this.OnFechaMtoChanging(value);
					this.SendPropertyChanging();
					this._FechaMto = value;
					this.SendPropertyChanged("FechaMto");
					this.OnFechaMtoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MetodoPago", DbType="VarChar(50)")]
		public string MetodoPago
		{
			get
			{
				return this._MetodoPago;
			}
			set
			{
				if ((this._MetodoPago != value))
				{
					this.OnMetodoPagoChanging(value);
					this.SendPropertyChanging();
					this._MetodoPago = value;
					this.SendPropertyChanged("MetodoPago");
					this.OnMetodoPagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedioPago", DbType="VarChar(50)")]
		public string MedioPago
		{
			get
			{
				return this._MedioPago;
			}
			set
			{
				if ((this._MedioPago != value))
				{
					this.OnMedioPagoChanging(value);
					this.SendPropertyChanging();
					this._MedioPago = value;
					this.SendPropertyChanged("MedioPago");
					this.OnMedioPagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Banco", DbType="VarChar(50)")]
		public string Banco
		{
			get
			{
				return this._Banco;
			}
			set
			{
				if ((this._Banco != value))
				{
					this.OnBancoChanging(value);
					this.SendPropertyChanging();
					this._Banco = value;
					this.SendPropertyChanged("Banco");
					this.OnBancoChanged();
				}
			}
		}
		
		/// <summary>
		/// The column name is used exactly as it stands, double underscore included, through
		/// Storage and the event name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PelTransaccion__IdTransaccion", DbType="Int")]
		public System.Nullable<int> PelTransaccion__IdTransaccion
		{
			get
			{
				return this._PelTransaccion__IdTransaccion;
			}
			set
			{
				if ((this._PelTransaccion__IdTransaccion != value))
				{
					this.OnPelTransaccion__IdTransaccionChanging(value);
					this.SendPropertyChanging();
					this._PelTransaccion__IdTransaccion = value;
					this.SendPropertyChanged("PelTransaccion__IdTransaccion");
					this.OnPelTransaccion__IdTransaccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Token", DbType="VarChar(200)")]
		public string Token
		{
			get
			{
				return this._Token;
			}
			set
			{
				if ((this._Token != value))
				{
					this.OnTokenChanging(value);
					this.SendPropertyChanging();
					this._Token = value;
					this.SendPropertyChanged("Token");
					this.OnTokenChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared as VarChar(35), which is shorter than the other text columns; the setter still
		/// accepts any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PelTransaccion__Referencia", DbType="VarChar(35)")]
		public string PelTransaccion__Referencia
		{
			get
			{
				return this._PelTransaccion__Referencia;
			}
			set
			{
				if ((this._PelTransaccion__Referencia != value))
				{
					this.OnPelTransaccion__ReferenciaChanging(value);
					this.SendPropertyChanging();
					this._PelTransaccion__Referencia = value;
					this.SendPropertyChanged("PelTransaccion__Referencia");
					this.OnPelTransaccion__ReferenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanId", DbType="Int")]
		public System.Nullable<int> PlanId
		{
			get
			{
				return this._PlanId;
			}
			set
			{
				if ((this._PlanId != value))
				{
					this.OnPlanIdChanging(value);
					this.SendPropertyChanging();
					this._PlanId = value;
					this.SendPropertyChanged("PlanId");
					this.OnPlanIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SucursalId", DbType="Int")]
		public System.Nullable<int> SucursalId
		{
			get
			{
				return this._SucursalId;
			}
			set
			{
				if ((this._SucursalId != value))
				{
					this.OnSucursalIdChanging(value);
					this.SendPropertyChanging();
					this._SucursalId = value;
					this.SendPropertyChanged("SucursalId");
					this.OnSucursalIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GimnasioId", DbType="Int")]
		public System.Nullable<int> GimnasioId
		{
			get
			{
				return this._GimnasioId;
			}
			set
			{
				if ((this._GimnasioId != value))
				{
					this.OnGimnasioIdChanging(value);
					this.SendPropertyChanging();
					this._GimnasioId = value;
					this.SendPropertyChanged("GimnasioId");
					this.OnGimnasioIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaSiguientePago", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaSiguientePago
		{
			get
			{
				return this._FechaSiguientePago;
			}
			set
			{
				if ((this._FechaSiguientePago != value))
				{
					this.OnFechaSiguientePagoChanging(value);
					this.SendPropertyChanging();
					this._FechaSiguientePago = value;
					this.SendPropertyChanged("FechaSiguientePago");
					this.OnFechaSiguientePagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FacturaId", DbType="Int")]
		public System.Nullable<int> FacturaId
		{
			get
			{
				return this._FacturaId;
			}
			set
			{
				if ((this._FacturaId != value))
				{
					this.OnFacturaIdChanging(value);
					this.SendPropertyChanging();
					this._FacturaId = value;
					this.SendPropertyChanged("FacturaId");
					this.OnFacturaIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoteId", DbType="Int")]
		public System.Nullable<int> LoteId
		{
			get
			{
				return this._LoteId;
			}
			set
			{
				if ((this._LoteId != value))
				{
					this.OnLoteIdChanging(value);
					this.SendPropertyChanging();
					this._LoteId = value;
					this.SendPropertyChanged("LoteId");
					this.OnLoteIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CobroCuentaId", DbType="Int")]
		public System.Nullable<int> CobroCuentaId
		{
			get
			{
				return this._CobroCuentaId;
			}
			set
			{
				if ((this._CobroCuentaId != value))
				{
					this.OnCobroCuentaIdChanging(value);
					this.SendPropertyChanging();
					this._CobroCuentaId = value;
					this.SendPropertyChanged("CobroCuentaId");
					this.OnCobroCuentaIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_huerfano", DbType="Bit")]
		public System.Nullable<bool> huerfano
		{
			get
			{
				return this._huerfano;
			}
			set
			{
				if ((this._huerfano != value))
				{
					this.OnhuerfanoChanging(value);
					this.SendPropertyChanging();
					this._huerfano = value;
					this.SendPropertyChanged("huerfano");
					this.OnhuerfanoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identificacion", DbType="VarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorSI", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ValorSI
		{
			get
			{
				return this._ValorSI;
			}
			set
			{
				if ((this._ValorSI != value))
				{
					this.OnValorSIChanging(value);
					this.SendPropertyChanging();
					this._ValorSI = value;
					this.SendPropertyChanged("ValorSI");
					this.OnValorSIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorCI", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ValorCI
		{
			get
			{
				return this._ValorCI;
			}
			set
			{
				if ((this._ValorCI != value))
				{
					this.OnValorCIChanging(value);
					this.SendPropertyChanging();
					this._ValorCI = value;
					this.SendPropertyChanged("ValorCI");
					this.OnValorCIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorASI", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ValorASI
		{
			get
			{
				return this._ValorASI;
			}
			set
			{
				if ((this._ValorASI != value))
				{
					this.OnValorASIChanging(value);
					this.SendPropertyChanging();
					this._ValorASI = value;
					this.SendPropertyChanged("ValorASI");
					this.OnValorASIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorACI", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> ValorACI
		{
			get
			{
				return this._ValorACI;
			}
			set
			{
				if ((this._ValorACI != value))
				{
					this.OnValorACIChanging(value);
					this.SendPropertyChanging();
					this._ValorACI = value;
					this.SendPropertyChanged("ValorACI");
					this.OnValorACIChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins this LogId to LogPagos_LogId on the detail rows. The same association name appears
		/// on the detail side's LogPagos property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LogPagos_LogPagosDetalle", Storage="_LogPagosDetalle", ThisKey="LogId", OtherKey="LogPagos_LogId")]
		public EntitySet<LogPagosDetalle> LogPagosDetalle
		{
			get
			{
				return this._LogPagosDetalle;
			}
			set
			{
				// Assign loads the given items into the existing EntitySet rather than replacing
				// the instance, so the callbacks registered in the constructor stay in place.
				this._LogPagosDetalle.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The event is null when nobody has subscribed, for example when the entity is not
		/// attached to a DataContext, and then nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, a new args object is built for each call because it carries the
		/// changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a detail is added to LogPagosDetalle. Raising PropertyChanging first marks the
		/// header as modified. Setting entity.LogPagos then runs the detail setter, which also
		/// writes the detail's foreign key.
		/// </summary>
		private void attach_LogPagosDetalle(LogPagosDetalle entity)
		{
			this.SendPropertyChanging();
			entity.LogPagos = this;
		}
		
		/// <summary>
		/// Runs when a detail is removed. Assigning null through the detail setter also sets that
		/// detail's LogPagos_LogId to null.
		/// </summary>
		private void detach_LogPagosDetalle(LogPagosDetalle entity)
		{
			this.SendPropertyChanging();
			entity.LogPagos = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPagosDetalle")]
	public partial class LogPagosDetalle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same shared args as in the header: an empty name means the whole entity is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key, filled back from the database on insert by AutoSync.OnInsert; 0
		/// before then.
		/// </summary>
		private int _LogDetalleId;
		
		/// <summary>
		/// Foreign key to the header's LogId. The LogPagos setter writes this field directly, so
		/// those changes raise only the "LogPagos" events.
		/// </summary>
		private System.Nullable<int> _LogPagos_LogId;
		
		private System.Nullable<System.DateTime> _FechaMto;
		
		private string _Estado;
		
		private string _Descripcion;
		
		/// <summary>
		/// A default EntityRef has no loaded or assigned value, so HasLoadedOrAssignedValue stays
		/// false until the reference is loaded or assigned.
		/// </summary>
		private EntityRef<LogPagos> _LogPagos;
		
		partial void OnCreated();
		partial void OnLogDetalleIdChanging(int value);
		partial void OnLogDetalleIdChanged();
		partial void OnLogPagos_LogIdChanging(System.Nullable<int> value);
		partial void OnLogPagos_LogIdChanged();
		partial void OnFechaMtoChanging(System.Nullable<System.DateTime> value);
		partial void OnFechaMtoChanged();
		partial void OnEstadoChanging(string value);
		partial void OnEstadoChanged();
		partial void OnDescripcionChanging(string value);
		partial void OnDescripcionChanged();
		
    public LogPagosDetalle()
		{
			// Starts with an unset reference, which keeps LogPagos_LogId writable until a header
			// is loaded or assigned.
			this._LogPagos = default(EntityRef<LogPagos>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogDetalleId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogDetalleId
		{
			get
			{
				return this._LogDetalleId;
			}
			set
			{
				if ((this._LogDetalleId != value))
				{
					this.OnLogDetalleIdChanging(value);
					this.SendPropertyChanging();
					this._LogDetalleId = value;
					this.SendPropertyChanged("LogDetalleId");
					this.OnLogDetalleIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogPagos_LogId", DbType="Int")]
		public System.Nullable<int> LogPagos_LogId
		{
			get
			{
				return this._LogPagos_LogId;
			}
			set
			{
				if ((this._LogPagos_LogId != value))
				{
					// Once the reference is loaded or assigned, the key must come from that
					// header, so writing the key directly throws. For example, a detail attached
					// to a header whose LogId is 7 throws here on LogPagos_LogId = 9; the LogPagos
					// property must be changed instead.
					if (this._LogPagos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLogPagos_LogIdChanging(value);
					this.SendPropertyChanging();
					this._LogPagos_LogId = value;
					this.SendPropertyChanged("LogPagos_LogId");
					this.OnLogPagos_LogIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaMto", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaMto
		{
			get
			{
				return this._FechaMto;
			}
			set
			{
				if ((this._FechaMto != value))
				{
					this.OnFechaMtoChanging(value);
					this.SendPropertyChanging();
					this._FechaMto = value;
					this.SendPropertyChanged("FechaMto");
					this.OnFechaMtoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="VarChar(50)")]
		public string Estado
		{
			get
			{
				return this._Estado;
			}
			set
			{
				if ((this._Estado != value))
				{
					this.OnEstadoChanging(value);
					this.SendPropertyChanging();
					this._Estado = value;
					this.SendPropertyChanged("Estado");
					this.OnEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(200)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.OnDescripcionChanging(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one that stores the key. ThisKey LogPagos_LogId
		/// points at the header's LogId.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LogPagos_LogPagosDetalle", Storage="_LogPagos", ThisKey="LogPagos_LogId", OtherKey="LogId", IsForeignKey=true)]
		public LogPagos LogPagos
		{
			get
			{
				return this._LogPagos.Entity;
			}
			set
			{
				LogPagos previousValue = this._LogPagos.Entity;
				// The second test lets an equal value through while the reference is still unset.
				// For example, assigning null to a new detail still runs, marks the reference as
				// assigned, and writes a null key.
				if (((previousValue != value) 
							|| (this._LogPagos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove matters. The detach callback sets
						// LogPagos to null again, and that nested call then sees previousValue
						// equal to null with the reference already assigned, so it does nothing
						// instead of recursing.
						this._LogPagos.Entity = null;
						previousValue.LogPagosDetalle.Remove(this);
					}
					// Storing the new header before Add matters for the same reason. The attach
					// callback assigns this same header, finds previousValue equal to value on an
					// assigned reference, and returns without adding again.
					this._LogPagos.Entity = value;
					if ((value != null))
					{
						value.LogPagosDetalle.Add(this);
						// The copied key is whatever LogId holds at this moment, which is 0 for a
						// header that has not yet been inserted.
						this._LogPagos_LogId = value.LogId;
					}
					else
					{
						// With no header, the key becomes null rather than 0, matching the
						// nullable Int column.
						this._LogPagos_LogId = default(Nullable<int>);
					}
					// No partial Changing or Changed hook exists for the reference; only the
					// events are raised.
					this.SendPropertyChanged("LogPagos");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers; otherwise passes the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args with the property's name, which may be a column or the "LogPagos"
		/// reference.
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
#pragma warning restore 1591
