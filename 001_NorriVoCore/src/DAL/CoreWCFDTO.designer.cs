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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_CobroRecuDebito")]
	public partial class PEL_CobroRecuDebito : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _crd_intId;
		
		private string _crd_strIdentificacion;
		
		private int _crd_intPlan;
		
		private int _crd_intSucursal;
		
		private System.DateTime _crd_FechaUltimoReintento;
		
		private System.DateTime _crd_FechaSiguientePago;
		
		private int _crd_cdgimnasio;
		
		private int _crd_intEstado;
		
		private int _crd_Reintentos;
		
		private System.Nullable<bool> _crd_activa;
		
		private System.Nullable<bool> _crd_cobropendiente;
		
		private System.Nullable<int> _crd_pla_inscripcion;
		
		private EntitySet<PEL_CobroCuenta> _PEL_CobroCuenta;
		
		private EntityRef<TblEstado> _TblEstado;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Oncrd_intIdChanging(int value);
		partial void Oncrd_intIdChanged();
		partial void Oncrd_strIdentificacionChanging(string value);
		partial void Oncrd_strIdentificacionChanged();
		partial void Oncrd_intPlanChanging(int value);
		partial void Oncrd_intPlanChanged();
		partial void Oncrd_intSucursalChanging(int value);
		partial void Oncrd_intSucursalChanged();
		partial void Oncrd_FechaUltimoReintentoChanging(System.DateTime value);
		partial void Oncrd_FechaUltimoReintentoChanged();
		partial void Oncrd_FechaSiguientePagoChanging(System.DateTime value);
		partial void Oncrd_FechaSiguientePagoChanged();
		partial void Oncrd_cdgimnasioChanging(int value);
		partial void Oncrd_cdgimnasioChanged();
		partial void Oncrd_intEstadoChanging(int value);
		partial void Oncrd_intEstadoChanged();
		partial void Oncrd_ReintentosChanging(int value);
		partial void Oncrd_ReintentosChanged();
		partial void Oncrd_activaChanging(System.Nullable<bool> value);
		partial void Oncrd_activaChanged();
		partial void Oncrd_cobropendienteChanging(System.Nullable<bool> value);
		partial void Oncrd_cobropendienteChanged();
		partial void Oncrd_pla_inscripcionChanging(System.Nullable<int> value);
		partial void Oncrd_pla_inscripcionChanged();
		#endregion

		public PEL_CobroRecuDebito()
		{
			this._PEL_CobroCuenta = new EntitySet<PEL_CobroCuenta>(new Action<PEL_CobroCuenta>(this.attach_PEL_CobroCuenta), new Action<PEL_CobroCuenta>(this.detach_PEL_CobroCuenta));
			this._TblEstado = default(EntityRef<TblEstado>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int crd_intId
		{
			get
			{
				return this._crd_intId;
			}
			set
			{
				if ((this._crd_intId != value))
				{
					this.Oncrd_intIdChanging(value);
					this.SendPropertyChanging();
					this._crd_intId = value;
					this.SendPropertyChanged("crd_intId");
					this.Oncrd_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_strIdentificacion", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string crd_strIdentificacion
		{
			get
			{
				return this._crd_strIdentificacion;
			}
			set
			{
				if ((this._crd_strIdentificacion != value))
				{
					this.Oncrd_strIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._crd_strIdentificacion = value;
					this.SendPropertyChanged("crd_strIdentificacion");
					this.Oncrd_strIdentificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_intPlan", DbType="Int NOT NULL")]
		public int crd_intPlan
		{
			get
			{
				return this._crd_intPlan;
			}
			set
			{
				if ((this._crd_intPlan != value))
				{
					this.Oncrd_intPlanChanging(value);
					this.SendPropertyChanging();
					this._crd_intPlan = value;
					this.SendPropertyChanged("crd_intPlan");
					this.Oncrd_intPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_intSucursal", DbType="Int NOT NULL")]
		public int crd_intSucursal
		{
			get
			{
				return this._crd_intSucursal;
			}
			set
			{
				if ((this._crd_intSucursal != value))
				{
					this.Oncrd_intSucursalChanging(value);
					this.SendPropertyChanging();
					this._crd_intSucursal = value;
					this.SendPropertyChanged("crd_intSucursal");
					this.Oncrd_intSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_FechaUltimoReintento", DbType="DateTime NOT NULL")]
		public System.DateTime crd_FechaUltimoReintento
		{
			get
			{
				return this._crd_FechaUltimoReintento;
			}
			set
			{
				if ((this._crd_FechaUltimoReintento != value))
				{
					this.Oncrd_FechaUltimoReintentoChanging(value);
					this.SendPropertyChanging();
					this._crd_FechaUltimoReintento = value;
					this.SendPropertyChanged("crd_FechaUltimoReintento");
					this.Oncrd_FechaUltimoReintentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_FechaSiguientePago", DbType="DateTime NOT NULL")]
		public System.DateTime crd_FechaSiguientePago
		{
			get
			{
				return this._crd_FechaSiguientePago;
			}
			set
			{
				if ((this._crd_FechaSiguientePago != value))
				{
					this.Oncrd_FechaSiguientePagoChanging(value);
					this.SendPropertyChanging();
					this._crd_FechaSiguientePago = value;
					this.SendPropertyChanged("crd_FechaSiguientePago");
					this.Oncrd_FechaSiguientePagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_cdgimnasio", DbType="Int NOT NULL")]
		public int crd_cdgimnasio
		{
			get
			{
				return this._crd_cdgimnasio;
			}
			set
			{
				if ((this._crd_cdgimnasio != value))
				{
					this.Oncrd_cdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._crd_cdgimnasio = value;
					this.SendPropertyChanged("crd_cdgimnasio");
					this.Oncrd_cdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_intEstado", DbType="Int NOT NULL")]
		public int crd_intEstado
		{
			get
			{
				return this._crd_intEstado;
			}
			set
			{
				if ((this._crd_intEstado != value))
				{
					if (this._TblEstado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Oncrd_intEstadoChanging(value);
					this.SendPropertyChanging();
					this._crd_intEstado = value;
					this.SendPropertyChanged("crd_intEstado");
					this.Oncrd_intEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_Reintentos", DbType="Int NOT NULL")]
		public int crd_Reintentos
		{
			get
			{
				return this._crd_Reintentos;
			}
			set
			{
				if ((this._crd_Reintentos != value))
				{
					this.Oncrd_ReintentosChanging(value);
					this.SendPropertyChanging();
					this._crd_Reintentos = value;
					this.SendPropertyChanged("crd_Reintentos");
					this.Oncrd_ReintentosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_activa", DbType="Bit")]
		public System.Nullable<bool> crd_activa
		{
			get
			{
				return this._crd_activa;
			}
			set
			{
				if ((this._crd_activa != value))
				{
					this.Oncrd_activaChanging(value);
					this.SendPropertyChanging();
					this._crd_activa = value;
					this.SendPropertyChanged("crd_activa");
					this.Oncrd_activaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_cobropendiente", DbType="Bit")]
		public System.Nullable<bool> crd_cobropendiente
		{
			get
			{
				return this._crd_cobropendiente;
			}
			set
			{
				if ((this._crd_cobropendiente != value))
				{
					this.Oncrd_cobropendienteChanging(value);
					this.SendPropertyChanging();
					this._crd_cobropendiente = value;
					this.SendPropertyChanged("crd_cobropendiente");
					this.Oncrd_cobropendienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crd_pla_inscripcion", DbType="Int")]
		public System.Nullable<int> crd_pla_inscripcion
		{
			get
			{
				return this._crd_pla_inscripcion;
			}
			set
			{
				if ((this._crd_pla_inscripcion != value))
				{
					this.Oncrd_pla_inscripcionChanging(value);
					this.SendPropertyChanging();
					this._crd_pla_inscripcion = value;
					this.SendPropertyChanged("crd_pla_inscripcion");
					this.Oncrd_pla_inscripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_CobroRecuDebito_PEL_CobroCuenta", Storage="_PEL_CobroCuenta", ThisKey="crd_intId", OtherKey="Id_CobroRecDebito")]
		public EntitySet<PEL_CobroCuenta> PEL_CobroCuenta
		{
			get
			{
				return this._PEL_CobroCuenta;
			}
			set
			{
				this._PEL_CobroCuenta.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_CobroRecuDebito", Storage="_TblEstado", ThisKey="crd_intEstado", OtherKey="IdEstado", IsForeignKey=true)]
		public TblEstado TblEstado
		{
			get
			{
				return this._TblEstado.Entity;
			}
			set
			{
				TblEstado previousValue = this._TblEstado.Entity;
				if (((previousValue != value) 
							|| (this._TblEstado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TblEstado.Entity = null;
						previousValue.PEL_CobroRecuDebito.Remove(this);
					}
					this._TblEstado.Entity = value;
					if ((value != null))
					{
						value.PEL_CobroRecuDebito.Add(this);
						this._crd_intEstado = value.IdEstado;
					}
					else
					{
						this._crd_intEstado = default(int);
					}
					this.SendPropertyChanged("TblEstado");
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

		private void attach_PEL_CobroCuenta(PEL_CobroCuenta entity)
		{
			this.SendPropertyChanging();
			entity.PEL_CobroRecuDebito = this;
		}

		private void detach_PEL_CobroCuenta(PEL_CobroCuenta entity)
		{
			this.SendPropertyChanging();
			entity.PEL_CobroRecuDebito = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_ConfiguracionRecurrencia")]
	public partial class PEL_ConfiguracionRecurrencia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idRecurencia;
		
		private int _cdgimnasio;
		
		private string _conf_strTipoReintento;
		
		private int _conf_intNumeroDias;
		
		private int _conf_intNumeroReintentos;
		
		private int _conf_intDiaMes;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnidRecurenciaChanging(int value);
		partial void OnidRecurenciaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onconf_strTipoReintentoChanging(string value);
		partial void Onconf_strTipoReintentoChanged();
		partial void Onconf_intNumeroDiasChanging(int value);
		partial void Onconf_intNumeroDiasChanged();
		partial void Onconf_intNumeroReintentosChanging(int value);
		partial void Onconf_intNumeroReintentosChanged();
		partial void Onconf_intDiaMesChanging(int value);
		partial void Onconf_intDiaMesChanged();
		#endregion

		public PEL_ConfiguracionRecurrencia()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRecurencia", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idRecurencia
		{
			get
			{
				return this._idRecurencia;
			}
			set
			{
				if ((this._idRecurencia != value))
				{
					this.OnidRecurenciaChanging(value);
					this.SendPropertyChanging();
					this._idRecurencia = value;
					this.SendPropertyChanged("idRecurencia");
					this.OnidRecurenciaChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_conf_strTipoReintento", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string conf_strTipoReintento
		{
			get
			{
				return this._conf_strTipoReintento;
			}
			set
			{
				if ((this._conf_strTipoReintento != value))
				{
					this.Onconf_strTipoReintentoChanging(value);
					this.SendPropertyChanging();
					this._conf_strTipoReintento = value;
					this.SendPropertyChanged("conf_strTipoReintento");
					this.Onconf_strTipoReintentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_conf_intNumeroDias", DbType="Int NOT NULL")]
		public int conf_intNumeroDias
		{
			get
			{
				return this._conf_intNumeroDias;
			}
			set
			{
				if ((this._conf_intNumeroDias != value))
				{
					this.Onconf_intNumeroDiasChanging(value);
					this.SendPropertyChanging();
					this._conf_intNumeroDias = value;
					this.SendPropertyChanged("conf_intNumeroDias");
					this.Onconf_intNumeroDiasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_conf_intNumeroReintentos", DbType="Int NOT NULL")]
		public int conf_intNumeroReintentos
		{
			get
			{
				return this._conf_intNumeroReintentos;
			}
			set
			{
				if ((this._conf_intNumeroReintentos != value))
				{
					this.Onconf_intNumeroReintentosChanging(value);
					this.SendPropertyChanging();
					this._conf_intNumeroReintentos = value;
					this.SendPropertyChanged("conf_intNumeroReintentos");
					this.Onconf_intNumeroReintentosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_conf_intDiaMes", DbType="Int NOT NULL")]
		public int conf_intDiaMes
		{
			get
			{
				return this._conf_intDiaMes;
			}
			set
			{
				if ((this._conf_intDiaMes != value))
				{
					this.Onconf_intDiaMesChanging(value);
					this.SendPropertyChanging();
					this._conf_intDiaMes = value;
					this.SendPropertyChanged("conf_intDiaMes");
					this.Onconf_intDiaMesChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_Lista_Bancos")]
	public partial class PEL_Lista_Bancos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _lstb_CodigoBanco;
		
		private string _lstb_NombreBanco;
		
		private System.DateTime _lstb_FechaActualizacion;
		
		private int _cdgimnasio;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onlstb_CodigoBancoChanging(string value);
		partial void Onlstb_CodigoBancoChanged();
		partial void Onlstb_NombreBancoChanging(string value);
		partial void Onlstb_NombreBancoChanged();
		partial void Onlstb_FechaActualizacionChanging(System.DateTime value);
		partial void Onlstb_FechaActualizacionChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		#endregion

		public PEL_Lista_Bancos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lstb_CodigoBanco", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string lstb_CodigoBanco
		{
			get
			{
				return this._lstb_CodigoBanco;
			}
			set
			{
				if ((this._lstb_CodigoBanco != value))
				{
					this.Onlstb_CodigoBancoChanging(value);
					this.SendPropertyChanging();
					this._lstb_CodigoBanco = value;
					this.SendPropertyChanged("lstb_CodigoBanco");
					this.Onlstb_CodigoBancoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lstb_NombreBanco", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string lstb_NombreBanco
		{
			get
			{
				return this._lstb_NombreBanco;
			}
			set
			{
				if ((this._lstb_NombreBanco != value))
				{
					this.Onlstb_NombreBancoChanging(value);
					this.SendPropertyChanging();
					this._lstb_NombreBanco = value;
					this.SendPropertyChanged("lstb_NombreBanco");
					this.Onlstb_NombreBancoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lstb_FechaActualizacion", DbType="DateTime NOT NULL")]
		public System.DateTime lstb_FechaActualizacion
		{
			get
			{
				return this._lstb_FechaActualizacion;
			}
			set
			{
				if ((this._lstb_FechaActualizacion != value))
				{
					this.Onlstb_FechaActualizacionChanging(value);
					this.SendPropertyChanging();
					this._lstb_FechaActualizacion = value;
					this.SendPropertyChanged("lstb_FechaActualizacion");
					this.Onlstb_FechaActualizacionChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_LogErrores")]
	public partial class PEL_LogErrores : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _log_intId;
		
		private System.DateTime _log_dtmDateLog;
		
		private string _log_strError;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onlog_intIdChanging(int value);
		partial void Onlog_intIdChanged();
		partial void Onlog_dtmDateLogChanging(System.DateTime value);
		partial void Onlog_dtmDateLogChanged();
		partial void Onlog_strErrorChanging(string value);
		partial void Onlog_strErrorChanged();
		#endregion

		public PEL_LogErrores()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int log_intId
		{
			get
			{
				return this._log_intId;
			}
			set
			{
				if ((this._log_intId != value))
				{
					this.Onlog_intIdChanging(value);
					this.SendPropertyChanging();
					this._log_intId = value;
					this.SendPropertyChanged("log_intId");
					this.Onlog_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_dtmDateLog", DbType="DateTime NOT NULL")]
		public System.DateTime log_dtmDateLog
		{
			get
			{
				return this._log_dtmDateLog;
			}
			set
			{
				if ((this._log_dtmDateLog != value))
				{
					this.Onlog_dtmDateLogChanging(value);
					this.SendPropertyChanging();
					this._log_dtmDateLog = value;
					this.SendPropertyChanged("log_dtmDateLog");
					this.Onlog_dtmDateLogChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_strError", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string log_strError
		{
			get
			{
				return this._log_strError;
			}
			set
			{
				if ((this._log_strError != value))
				{
					this.Onlog_strErrorChanging(value);
					this.SendPropertyChanging();
					this._log_strError = value;
					this.SendPropertyChanged("log_strError");
					this.Onlog_strErrorChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_LogProcesos")]
	public partial class PEL_LogProcesos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _log_intId;
		
		private System.DateTime _log_dtmDateLog;
		
		private string _log_strProcess;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onlog_intIdChanging(int value);
		partial void Onlog_intIdChanged();
		partial void Onlog_dtmDateLogChanging(System.DateTime value);
		partial void Onlog_dtmDateLogChanged();
		partial void Onlog_strProcessChanging(string value);
		partial void Onlog_strProcessChanged();
		#endregion

		public PEL_LogProcesos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int log_intId
		{
			get
			{
				return this._log_intId;
			}
			set
			{
				if ((this._log_intId != value))
				{
					this.Onlog_intIdChanging(value);
					this.SendPropertyChanging();
					this._log_intId = value;
					this.SendPropertyChanged("log_intId");
					this.Onlog_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_dtmDateLog", DbType="DateTime NOT NULL")]
		public System.DateTime log_dtmDateLog
		{
			get
			{
				return this._log_dtmDateLog;
			}
			set
			{
				if ((this._log_dtmDateLog != value))
				{
					this.Onlog_dtmDateLogChanging(value);
					this.SendPropertyChanging();
					this._log_dtmDateLog = value;
					this.SendPropertyChanged("log_dtmDateLog");
					this.Onlog_dtmDateLogChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_strProcess", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string log_strProcess
		{
			get
			{
				return this._log_strProcess;
			}
			set
			{
				if ((this._log_strProcess != value))
				{
					this.Onlog_strProcessChanging(value);
					this.SendPropertyChanging();
					this._log_strProcess = value;
					this.SendPropertyChanged("log_strProcess");
					this.Onlog_strProcessChanged();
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
