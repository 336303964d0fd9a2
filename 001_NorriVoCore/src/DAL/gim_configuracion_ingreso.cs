#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Binds the class to dbo.gim_configuracion_ingreso. None of the ColumnAttribute settings below
	/// gives a Name, so LINQ to SQL takes each column name from the property's own name. Renaming
	/// any property, including the ones with accented letters, changes which column it maps to and
	/// breaks reads and writes against the existing table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_configuracion_ingreso")]
	public class gim_configuracion_ingreso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object is created once and reused for every PropertyChanging call, so setters
		/// allocate nothing for that notice. It is built with String.Empty rather than a property
		/// name, so the changing notice does not say which property is about to change; only the
		/// later PropertyChanged call carries a name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the first key column. LINQ to SQL writes Storage fields such as this
		/// one directly when it materialises a row, so loading data does not run the setter or
		/// raise any event. On a new instance it holds 0 until assigned.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// String fields mirror VarChar columns and start as null. The constructor assigns nothing,
		/// so a new object inserted without setting them sends NULL for each.
		/// </summary>
		private string _strIdentificadorUno;
		
		private string _strIdentificadorDos;
		
		/// <summary>
		/// A bool? field mirrors a nullable Bit column, so it has three states: true, false and
		/// null. Null stands for a NULL cell and is not the same as false, so code reading these
		/// values has to choose its own treatment of null.
		/// </summary>
		private System.Nullable<bool> _blnEntradaCumpleConPlan;
		
		private System.Nullable<bool> _blnEntradaCumpleSinPlan;
		
		/// <summary>
		/// An int? field mirrors a nullable Int column and starts as null, not 0, on a new
		/// instance, so an unset value and a zero stay distinguishable.
		/// </summary>
		private System.Nullable<int> _intMinutosDescontarTiquetes;
		
		private string _strTipoIngreso;
		
		private System.Nullable<bool> _blnPermitirIngresoPantalla;
		
		private System.Nullable<bool> _blnPermiteIngresosAdicionales;
		
		private System.Nullable<bool> _blnLimpiarDescripcionAdicionales;
		
		private string _strPuertoCom;
		
		private System.Nullable<int> _intVelocidadPuerto;
		
		private System.Nullable<int> _intTiempoPulso;
		
		/// <summary>
		/// Backing field for the second key column. Being a plain int, it reads 0 on a new
		/// instance, and nothing in this class stops a row from being inserted with that key.
		/// </summary>
		private int _intfkSucursal;
		
		private string _strRutaFoto;
		
		private System.Nullable<bool> _bitIngresoEmpSinPlan;
		
		private System.Nullable<int> _intMinutosNoReingreso;
		
		private System.Nullable<bool> _bitBloqueoCita;
		
		private System.Nullable<bool> _bitSucActiva;
		
		private System.Nullable<int> _intdiassincita_bloqueoing;
		
		private System.Nullable<int> _intentradas_sincita_bloqueoing;
		
		private System.Nullable<int> _intDiasGraciaClientes;
		
		private System.Nullable<int> _intDiasEntreCitaRiesgo;
		
		private System.Nullable<int> _intDiasEntreCitaNoRiesgo;
		
		private System.Nullable<bool> _conf_modificado;
		
		private System.Nullable<int> _timeGetPendingActions;
		
		private System.Nullable<int> _timeRemoveFingerprints;
		
		/// <summary>
		/// The only string field whose column is declared NOT NULL. It still starts as null,
		/// because the constructor does not set it.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<bool> _bitValideContrato;
		
		private System.Nullable<bool> _bitConsentimientoInformado;
		
		private System.Nullable<bool> _bitConsentimientoDatosBiometricos;
		
		private System.Nullable<bool> _bitDatosVirtualesUsuario;
		
		/// <summary>
		/// Field names may contain accented letters, which C# accepts in identifiers. The Storage
		/// setting in the attribute must repeat the exact spelling, or LINQ to SQL cannot map the
		/// member.
		/// </summary>
		private System.Nullable<bool> _Validación_de_huella_de_marcación_con_SDK_del_webserver;
		
		private System.Nullable<int> _Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver;
		
		private System.Nullable<bool> _bitBloqueoCitaNoCumplidaMSW;
		
		private System.Nullable<bool> _bitBloqueoClienteNoApto;
		
		private System.Nullable<bool> _bitBloqueoNoDisentimento;
		
		private System.Nullable<bool> _bitBloqueoNoAutorizacionMenor;
		
		private System.Nullable<bool> _bitConsultaInfoCita;
		
		private System.Nullable<bool> _bitImprimirHoraReserva;
		
		private System.Nullable<bool> _bitCambiarEstadoTiqueteClase;
		
		private System.Nullable<bool> _bitAccesoPorReservaWeb;
		
		private System.Nullable<bool> _bitValidarPlanYReservaWeb;
		
		private System.Nullable<int> _intMinutosAntesReserva;
		
		private System.Nullable<int> _intMinutosDespuesReserva;
		
		private System.Nullable<bool> _bitValideContratoPorFactura;
		
		private System.Nullable<bool> _bitResetLocalWhiteList;
		
		private string _strPuertoComSalida;
		
		private System.Nullable<bool> _bitIngresoTecladoHuella;
		
		private string _strClave;
		
		private string _strNivelSeguridad;
		
		private System.Nullable<bool> _bitPermitirBorrarHuella;
		
		private string _strRutaNombreLogo;
		
		private System.Nullable<bool> _bitIngresoMiniTouch;
		
		private System.Nullable<int> _intUbicacionTeclasTeclado;
		
		private System.Nullable<bool> _bitTrabajarConDBEnOtroEquipo;
		
		private System.Nullable<bool> _bitBaseDatosSQLServer;
		
		private System.Nullable<int> _intTiempoParaLimpiarPantalla;
		
		private System.Nullable<int> _intTipoUbicacionTeclado;
		
		private string _strRutaNombreBanner;
		
		private System.Nullable<bool> _bitIngresoAbreDesdeTouch;
		
		private System.Nullable<int> _intNivelSeguirdadLectorUSB;
		
		private System.Nullable<int> _intTimeOutLector;
		
		private System.Nullable<int> _intTiempoDuermeHiloEnviaComandoSalida;
		
		private System.Nullable<int> _intTiempoActualizaIngresos;
		
		private System.Nullable<int> _intTiempoValidaSiAbrePuerta;
		
		private System.Nullable<bool> _bitMensajeCumpleanos;
		
		private string _strRutaArchivoAllenorNet;
		
		private System.Nullable<int> _intRangoHoraPrint;
		
		private string _strTextoMensajeCumpleanos;
		
		private System.Nullable<bool> _bitComplices_CortxIngs;
		
		private System.Nullable<bool> _bitComplices_DescuentoTiq;
		
		private string _strTextoMensajeCortxIngs;
		
		private System.Nullable<int> _intComplices_Plan_CortxIngs;
		
		private System.Nullable<bool> _bitMultiplesPlanesVig;
		
		private System.Nullable<bool> _bitSolo1HuellaxCliente;
		
		private System.Nullable<bool> _bitImagenSOLNOTRA;
		
		private string _strColorPpal;
		
		private string _strRutaGuiaMarcacion;
		
		private System.Nullable<int> _intPasoFinalAutoregistroWeb;
		
		private System.Nullable<bool> _bitTiqueteClaseAsistido_alImprimir;
		
		private System.Nullable<bool> _bitAntipassbackEntrada;
		
		private System.Nullable<bool> _bitReplicaImgsTCAM7000;
		
		private System.Nullable<int> _intTiempoReplicaImgsTCAM7000;
		
		private System.Nullable<int> _intTiempoEspaciadoTramasReplicaImgsTCAM7000;
		
		private System.Nullable<int> _intTiempoMaximoEnvioImgsTCAM7000;
		
		private System.Nullable<int> _intCalidadHuella;
		
		private System.Nullable<bool> _bitAccesoDiscapacitados;
		
		private System.Nullable<bool> _bitNo_Validar_Entrada_En_Salida;
		
		private System.Nullable<bool> _bitEsperarHuellaActualizar;
		
		private System.Nullable<int> _intNumeroDiasActualizacionHuella;
		
		private System.Nullable<bool> _bitFirmarContratoAlEnrolar;
		
		private System.Nullable<bool> _bitGenerarContratoPDFyEnviar;
		
		private string _strTipoIdenTributaria;
		
		private System.Nullable<bool> _bitNoValidarHuella;
		
		private System.Nullable<int> _intTiempoReplicaHuellasTCAM7000;
		
		private System.Nullable<int> _intTiempoPingContinuoTCAM7000;
		
		private System.Nullable<bool> _bitValidarHuellaMarcacionSDKAPI;
		
		private System.Nullable<int> _intTimeoutValidarHuellaMarcacionSDKAPI;
		
		private System.Nullable<bool> _bitValidarConfiguracionIngresoWeb;
		
		private System.Nullable<int> _timeTerminalConnections;
		
		private System.Nullable<int> _intTiempoEsperaRespuestaReplicaHuellasTCAM7000;
		
		private System.Nullable<int> _timeWaitResponseReplicateUsers;
		
		private System.Nullable<int> _timeWaitResponseDeleteFingerprint;
		
		private System.Nullable<int> _timeWaitResponseDeleteUser;
		
		private System.Nullable<int> _timeResetDownloadEvents;
		
		private System.Nullable<int> _timeRemoveUsers;
		
		private System.Nullable<int> _timeDowndloadEvents;
		
		private System.Nullable<int> _timeHourSync;
		
		private System.Nullable<int> _quantityAppAccessControlSimultaneous;
		
		/// <summary>
		/// The only bool field that is not nullable, matching its Bit NOT NULL column. A new
		/// instance holds false and writes it as 0 unless something sets it.
		/// </summary>
		private bool _bitImprimirReservasDispTiq;
		
		private System.Nullable<bool> _bitGenerarCodigoQRdeingresoparavalidarLocalmente;
		
		private System.Nullable<bool> _bitCargadecarnetdevacunaciondeCOVID19;
		
		private string _strRutaArchivoGymsoftNet;
		
		/// <summary>
		/// The constructor runs no code, so every field keeps its type default (0, false or null)
		/// and no event is raised during construction.
		/// </summary>
		public gim_configuracion_ingreso()
		{
		}
		
		/// <summary>
		/// First of the two key members; together with intfkSucursal it identifies the row, and a
		/// DataContext keeps one tracked instance per key pair. LINQ to SQL refuses a change to a
		/// key member of an already tracked object when submitting, so moving settings to other key
		/// values means inserting a new row rather than editing this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cdgimnasio
		{
			get
			{
				// Returns the stored value unchanged. No getter in this class loads lazily or
				// substitutes a default.
				return this._cdgimnasio;
			}
			set
			{
				// The inequality guard turns a same-value assignment into a no-op. For example,
				// assigning 7 when the field already holds 7 skips the changing notice, the store
				// and the changed notice, so a tracking DataContext finds nothing to update.
				if ((this._cdgimnasio != value))
				{
					// Raised before the field is written, so listeners, including LINQ to SQL's
					// change tracker, act while the old value is still in place. Moving this call
					// after the assignment would let the tracker copy the new value as the
					// original and miss the edit.
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					// The name is a plain string literal that the compiler does not check against
					// the property. If the property is renamed, this literal must change too, or
					// listeners receive a name that matches nothing.
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) limits the column, but the setter accepts any length. An over-long string is
		/// only stopped when the row is written to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificadorUno", DbType="VarChar(50)")]
		public string strIdentificadorUno
		{
			get
			{
				return this._strIdentificadorUno;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal string from
				// another source raises nothing. A move between null and an empty string does
				// count as a change and raises both events.
				if ((this._strIdentificadorUno != value))
				{
					this.SendPropertyChanging();
					this._strIdentificadorUno = value;
					this.SendPropertyChanged("strIdentificadorUno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificadorDos", DbType="VarChar(50)")]
		public string strIdentificadorDos
		{
			get
			{
				return this._strIdentificadorDos;
			}
			set
			{
				if ((this._strIdentificadorDos != value))
				{
					this.SendPropertyChanging();
					this._strIdentificadorDos = value;
					this.SendPropertyChanged("strIdentificadorDos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit column mapped to bool?. Writing null stores NULL rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blnEntradaCumpleConPlan", DbType="Bit")]
		public System.Nullable<bool> blnEntradaCumpleConPlan
		{
			get
			{
				return this._blnEntradaCumpleConPlan;
			}
			set
			{
				// The != here is the lifted bool? operator, and null against false is unequal.
				// Setting false on a field that holds null therefore raises both events and makes
				// the row dirty, while null to null or true to true raises neither.
				if ((this._blnEntradaCumpleConPlan != value))
				{
					this.SendPropertyChanging();
					this._blnEntradaCumpleConPlan = value;
					this.SendPropertyChanged("blnEntradaCumpleConPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blnEntradaCumpleSinPlan", DbType="Bit")]
		public System.Nullable<bool> blnEntradaCumpleSinPlan
		{
			get
			{
				return this._blnEntradaCumpleSinPlan;
			}
			set
			{
				if ((this._blnEntradaCumpleSinPlan != value))
				{
					this.SendPropertyChanging();
					this._blnEntradaCumpleSinPlan = value;
					this.SendPropertyChanged("blnEntradaCumpleSinPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column. The setter makes no range or sign check, so a negative or very
		/// large value is stored and submitted as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMinutosDescontarTiquetes", DbType="Int")]
		public System.Nullable<int> intMinutosDescontarTiquetes
		{
			get
			{
				return this._intMinutosDescontarTiquetes;
			}
			set
			{
				// The lifted int? comparison treats null and 0 as different. A field loaded as
				// null and then assigned 0 fires both events and is updated on submit, even though
				// a reader using GetValueOrDefault would see 0 both times.
				if ((this._intMinutosDescontarTiquetes != value))
				{
					this.SendPropertyChanging();
					this._intMinutosDescontarTiquetes = value;
					this.SendPropertyChanged("intMinutosDescontarTiquetes");
				}
			}
		}
		
		/// <summary>
		/// Free text mapped to VarChar(50). This class defines no set of allowed values, so any
		/// text up to the column width is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoIngreso", DbType="VarChar(50)")]
		public string strTipoIngreso
		{
			get
			{
				return this._strTipoIngreso;
			}
			set
			{
				if ((this._strTipoIngreso != value))
				{
					this.SendPropertyChanging();
					this._strTipoIngreso = value;
					this.SendPropertyChanged("strTipoIngreso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blnPermitirIngresoPantalla", DbType="Bit")]
		public System.Nullable<bool> blnPermitirIngresoPantalla
		{
			get
			{
				return this._blnPermitirIngresoPantalla;
			}
			set
			{
				if ((this._blnPermitirIngresoPantalla != value))
				{
					this.SendPropertyChanging();
					this._blnPermitirIngresoPantalla = value;
					this.SendPropertyChanged("blnPermitirIngresoPantalla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blnPermiteIngresosAdicionales", DbType="Bit")]
		public System.Nullable<bool> blnPermiteIngresosAdicionales
		{
			get
			{
				return this._blnPermiteIngresosAdicionales;
			}
			set
			{
				if ((this._blnPermiteIngresosAdicionales != value))
				{
					this.SendPropertyChanging();
					this._blnPermiteIngresosAdicionales = value;
					this.SendPropertyChanged("blnPermiteIngresosAdicionales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blnLimpiarDescripcionAdicionales", DbType="Bit")]
		public System.Nullable<bool> blnLimpiarDescripcionAdicionales
		{
			get
			{
				return this._blnLimpiarDescripcionAdicionales;
			}
			set
			{
				if ((this._blnLimpiarDescripcionAdicionales != value))
				{
					this.SendPropertyChanging();
					this._blnLimpiarDescripcionAdicionales = value;
					this.SendPropertyChanged("blnLimpiarDescripcionAdicionales");
				}
			}
		}
		
		/// <summary>
		/// Stored as text in VarChar(50). The class does not parse or validate the value, so any
		/// format check belongs to the code that reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPuertoCom", DbType="VarChar(50)")]
		public string strPuertoCom
		{
			get
			{
				return this._strPuertoCom;
			}
			set
			{
				if ((this._strPuertoCom != value))
				{
					this.SendPropertyChanging();
					this._strPuertoCom = value;
					this.SendPropertyChanged("strPuertoCom");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, and the getter returns null as is. A caller that needs a number when the
		/// column is NULL must supply its own fallback.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intVelocidadPuerto", DbType="Int")]
		public System.Nullable<int> intVelocidadPuerto
		{
			get
			{
				return this._intVelocidadPuerto;
			}
			set
			{
				if ((this._intVelocidadPuerto != value))
				{
					this.SendPropertyChanging();
					this._intVelocidadPuerto = value;
					this.SendPropertyChanged("intVelocidadPuerto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoPulso", DbType="Int")]
		public System.Nullable<int> intTiempoPulso
		{
			get
			{
				return this._intTiempoPulso;
			}
			set
			{
				if ((this._intTiempoPulso != value))
				{
					this.SendPropertyChanging();
					this._intTiempoPulso = value;
					this.SendPropertyChanged("intTiempoPulso");
				}
			}
		}
		
		/// <summary>
		/// Second key member, mapped from Int NOT NULL to a plain int, so it can never report a
		/// missing value: an unassigned key simply reads 0. The identity rule described for
		/// cdgimnasio applies here too once the object is tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intfkSucursal
		{
			get
			{
				return this._intfkSucursal;
			}
			set
			{
				// Plain int comparison, not lifted: 0 to 0 is skipped, and any other difference
				// raises both events even on a key member. A key change on a tracked object is
				// refused only later, when changes are submitted.
				if ((this._intfkSucursal != value))
				{
					this.SendPropertyChanging();
					this._intfkSucursal = value;
					this.SendPropertyChanged("intfkSucursal");
				}
			}
		}
		
		/// <summary>
		/// Also capped at 50 characters by its column, narrower than the VarChar(MAX) text columns
		/// further down. A longer value passes the setter and fails only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaFoto", DbType="VarChar(50)")]
		public string strRutaFoto
		{
			get
			{
				return this._strRutaFoto;
			}
			set
			{
				if ((this._strRutaFoto != value))
				{
					this.SendPropertyChanging();
					this._strRutaFoto = value;
					this.SendPropertyChanged("strRutaFoto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIngresoEmpSinPlan", DbType="Bit")]
		public System.Nullable<bool> bitIngresoEmpSinPlan
		{
			get
			{
				return this._bitIngresoEmpSinPlan;
			}
			set
			{
				if ((this._bitIngresoEmpSinPlan != value))
				{
					this.SendPropertyChanging();
					this._bitIngresoEmpSinPlan = value;
					this.SendPropertyChanged("bitIngresoEmpSinPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int read back as is. Code that applies it must handle null itself, since no
		/// zero default is substituted here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMinutosNoReingreso", DbType="Int")]
		public System.Nullable<int> intMinutosNoReingreso
		{
			get
			{
				return this._intMinutosNoReingreso;
			}
			set
			{
				if ((this._intMinutosNoReingreso != value))
				{
					this.SendPropertyChanging();
					this._intMinutosNoReingreso = value;
					this.SendPropertyChanged("intMinutosNoReingreso");
				}
			}
		}
		
		/// <summary>
		/// Another nullable Bit. No property in this class reads or depends on another, so
		/// combinations of flags are stored exactly as set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBloqueoCita", DbType="Bit")]
		public System.Nullable<bool> bitBloqueoCita
		{
			get
			{
				return this._bitBloqueoCita;
			}
			set
			{
				if ((this._bitBloqueoCita != value))
				{
					this.SendPropertyChanging();
					this._bitBloqueoCita = value;
					this.SendPropertyChanged("bitBloqueoCita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSucActiva", DbType="Bit")]
		public System.Nullable<bool> bitSucActiva
		{
			get
			{
				return this._bitSucActiva;
			}
			set
			{
				if ((this._bitSucActiva != value))
				{
					this.SendPropertyChanging();
					this._bitSucActiva = value;
					this.SendPropertyChanged("bitSucActiva");
				}
			}
		}
		
		/// <summary>
		/// intdiassincita_bloqueoing and intentradas_sincita_bloqueoing are separate nullable
		/// columns. Nothing here requires both to be set together or checks one against the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intdiassincita_bloqueoing", DbType="Int")]
		public System.Nullable<int> intdiassincita_bloqueoing
		{
			get
			{
				return this._intdiassincita_bloqueoing;
			}
			set
			{
				if ((this._intdiassincita_bloqueoing != value))
				{
					this.SendPropertyChanging();
					this._intdiassincita_bloqueoing = value;
					this.SendPropertyChanged("intdiassincita_bloqueoing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intentradas_sincita_bloqueoing", DbType="Int")]
		public System.Nullable<int> intentradas_sincita_bloqueoing
		{
			get
			{
				return this._intentradas_sincita_bloqueoing;
			}
			set
			{
				if ((this._intentradas_sincita_bloqueoing != value))
				{
					this.SendPropertyChanging();
					this._intentradas_sincita_bloqueoing = value;
					this.SendPropertyChanged("intentradas_sincita_bloqueoing");
				}
			}
		}
		
		/// <summary>
		/// Another nullable Int with no bounds check. Because of the setter guard, a value written
		/// here replaces the old one only if the two differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasGraciaClientes", DbType="Int")]
		public System.Nullable<int> intDiasGraciaClientes
		{
			get
			{
				return this._intDiasGraciaClientes;
			}
			set
			{
				if ((this._intDiasGraciaClientes != value))
				{
					this.SendPropertyChanging();
					this._intDiasGraciaClientes = value;
					this.SendPropertyChanged("intDiasGraciaClientes");
				}
			}
		}
		
		/// <summary>
		/// intDiasEntreCitaRiesgo and intDiasEntreCitaNoRiesgo are stored independently. This class
		/// imposes no ordering or range rule between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasEntreCitaRiesgo", DbType="Int")]
		public System.Nullable<int> intDiasEntreCitaRiesgo
		{
			get
			{
				return this._intDiasEntreCitaRiesgo;
			}
			set
			{
				if ((this._intDiasEntreCitaRiesgo != value))
				{
					this.SendPropertyChanging();
					this._intDiasEntreCitaRiesgo = value;
					this.SendPropertyChanged("intDiasEntreCitaRiesgo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasEntreCitaNoRiesgo", DbType="Int")]
		public System.Nullable<int> intDiasEntreCitaNoRiesgo
		{
			get
			{
				return this._intDiasEntreCitaNoRiesgo;
			}
			set
			{
				if ((this._intDiasEntreCitaNoRiesgo != value))
				{
					this.SendPropertyChanging();
					this._intDiasEntreCitaNoRiesgo = value;
					this.SendPropertyChanged("intDiasEntreCitaNoRiesgo");
				}
			}
		}
		
		/// <summary>
		/// An ordinary mapped Bit. Assigning it goes through the same notify-then-store path as any
		/// other property, and the value reaches the database only when the DataContext submits
		/// changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_conf_modificado", DbType="Bit")]
		public System.Nullable<bool> conf_modificado
		{
			get
			{
				return this._conf_modificado;
			}
			set
			{
				if ((this._conf_modificado != value))
				{
					this.SendPropertyChanging();
					this._conf_modificado = value;
					this.SendPropertyChanged("conf_modificado");
				}
			}
		}
		
		/// <summary>
		/// Int properties whose names begin with time are bare integers here. The class attaches no
		/// unit to them, so the unit is whatever the reading code assumes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeGetPendingActions", DbType="Int")]
		public System.Nullable<int> timeGetPendingActions
		{
			get
			{
				return this._timeGetPendingActions;
			}
			set
			{
				if ((this._timeGetPendingActions != value))
				{
					this.SendPropertyChanging();
					this._timeGetPendingActions = value;
					this.SendPropertyChanged("timeGetPendingActions");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. As with the other int? setters, moving from a value back to null is a
		/// change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeRemoveFingerprints", DbType="Int")]
		public System.Nullable<int> timeRemoveFingerprints
		{
			get
			{
				return this._timeRemoveFingerprints;
			}
			set
			{
				if ((this._timeRemoveFingerprints != value))
				{
					this.SendPropertyChanging();
					this._timeRemoveFingerprints = value;
					this.SendPropertyChanged("timeRemoveFingerprints");
				}
			}
		}
		
		/// <summary>
		/// Declared VarChar(50) NOT NULL with CanBeNull set to false, so the column rejects NULL.
		/// The constructor leaves the field null and the setter does not check, so a new row needs
		/// a non-null string assigned here before it is inserted.
		/// </summary>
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
		
		/// <summary>
		/// bitValideContrato and bitValideContratoPorFactura, further down, are separate columns.
		/// The class does not tie one to the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValideContrato", DbType="Bit")]
		public System.Nullable<bool> bitValideContrato
		{
			get
			{
				return this._bitValideContrato;
			}
			set
			{
				if ((this._bitValideContrato != value))
				{
					this.SendPropertyChanging();
					this._bitValideContrato = value;
					this.SendPropertyChanged("bitValideContrato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitConsentimientoInformado", DbType="Bit")]
		public System.Nullable<bool> bitConsentimientoInformado
		{
			get
			{
				return this._bitConsentimientoInformado;
			}
			set
			{
				if ((this._bitConsentimientoInformado != value))
				{
					this.SendPropertyChanging();
					this._bitConsentimientoInformado = value;
					this.SendPropertyChanged("bitConsentimientoInformado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitConsentimientoDatosBiometricos", DbType="Bit")]
		public System.Nullable<bool> bitConsentimientoDatosBiometricos
		{
			get
			{
				return this._bitConsentimientoDatosBiometricos;
			}
			set
			{
				if ((this._bitConsentimientoDatosBiometricos != value))
				{
					this.SendPropertyChanging();
					this._bitConsentimientoDatosBiometricos = value;
					this.SendPropertyChanged("bitConsentimientoDatosBiometricos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDatosVirtualesUsuario", DbType="Bit")]
		public System.Nullable<bool> bitDatosVirtualesUsuario
		{
			get
			{
				return this._bitDatosVirtualesUsuario;
			}
			set
			{
				if ((this._bitDatosVirtualesUsuario != value))
				{
					this.SendPropertyChanging();
					this._bitDatosVirtualesUsuario = value;
					this.SendPropertyChanged("bitDatosVirtualesUsuario");
				}
			}
		}
		
		/// <summary>
		/// The property name holds accented letters and underscores. With no Name in the attribute,
		/// this exact spelling is also the column name, and the literal passed to
		/// SendPropertyChanged below must match it character for character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Validación_de_huella_de_marcación_con_SDK_del_webserver", DbType="Bit")]
		public System.Nullable<bool> Validación_de_huella_de_marcación_con_SDK_del_webserver
		{
			get
			{
				return this._Validación_de_huella_de_marcación_con_SDK_del_webserver;
			}
			set
			{
				if ((this._Validación_de_huella_de_marcación_con_SDK_del_webserver != value))
				{
					this.SendPropertyChanging();
					this._Validación_de_huella_de_marcación_con_SDK_del_webserver = value;
					this.SendPropertyChanged("Validación_de_huella_de_marcación_con_SDK_del_webserver");
				}
			}
		}
		
		/// <summary>
		/// Paired by name with the Bit property above but stored independently. Setting one neither
		/// sets, clears nor checks the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver", DbType="Int")]
		public System.Nullable<int> Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver
		{
			get
			{
				return this._Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver;
			}
			set
			{
				if ((this._Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver != value))
				{
					this.SendPropertyChanging();
					this._Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver = value;
					this.SendPropertyChanged("Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit like its neighbours. Setting it to null is a valid change that stores NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBloqueoCitaNoCumplidaMSW", DbType="Bit")]
		public System.Nullable<bool> bitBloqueoCitaNoCumplidaMSW
		{
			get
			{
				return this._bitBloqueoCitaNoCumplidaMSW;
			}
			set
			{
				if ((this._bitBloqueoCitaNoCumplidaMSW != value))
				{
					this.SendPropertyChanging();
					this._bitBloqueoCitaNoCumplidaMSW = value;
					this.SendPropertyChanged("bitBloqueoCitaNoCumplidaMSW");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBloqueoClienteNoApto", DbType="Bit")]
		public System.Nullable<bool> bitBloqueoClienteNoApto
		{
			get
			{
				return this._bitBloqueoClienteNoApto;
			}
			set
			{
				if ((this._bitBloqueoClienteNoApto != value))
				{
					this.SendPropertyChanging();
					this._bitBloqueoClienteNoApto = value;
					this.SendPropertyChanged("bitBloqueoClienteNoApto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBloqueoNoDisentimento", DbType="Bit")]
		public System.Nullable<bool> bitBloqueoNoDisentimento
		{
			get
			{
				return this._bitBloqueoNoDisentimento;
			}
			set
			{
				if ((this._bitBloqueoNoDisentimento != value))
				{
					this.SendPropertyChanging();
					this._bitBloqueoNoDisentimento = value;
					this.SendPropertyChanged("bitBloqueoNoDisentimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBloqueoNoAutorizacionMenor", DbType="Bit")]
		public System.Nullable<bool> bitBloqueoNoAutorizacionMenor
		{
			get
			{
				return this._bitBloqueoNoAutorizacionMenor;
			}
			set
			{
				if ((this._bitBloqueoNoAutorizacionMenor != value))
				{
					this.SendPropertyChanging();
					this._bitBloqueoNoAutorizacionMenor = value;
					this.SendPropertyChanged("bitBloqueoNoAutorizacionMenor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitConsultaInfoCita", DbType="Bit")]
		public System.Nullable<bool> bitConsultaInfoCita
		{
			get
			{
				return this._bitConsultaInfoCita;
			}
			set
			{
				if ((this._bitConsultaInfoCita != value))
				{
					this.SendPropertyChanging();
					this._bitConsultaInfoCita = value;
					this.SendPropertyChanged("bitConsultaInfoCita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitImprimirHoraReserva", DbType="Bit")]
		public System.Nullable<bool> bitImprimirHoraReserva
		{
			get
			{
				return this._bitImprimirHoraReserva;
			}
			set
			{
				if ((this._bitImprimirHoraReserva != value))
				{
					this.SendPropertyChanging();
					this._bitImprimirHoraReserva = value;
					this.SendPropertyChanged("bitImprimirHoraReserva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambiarEstadoTiqueteClase", DbType="Bit")]
		public System.Nullable<bool> bitCambiarEstadoTiqueteClase
		{
			get
			{
				return this._bitCambiarEstadoTiqueteClase;
			}
			set
			{
				if ((this._bitCambiarEstadoTiqueteClase != value))
				{
					this.SendPropertyChanging();
					this._bitCambiarEstadoTiqueteClase = value;
					this.SendPropertyChanged("bitCambiarEstadoTiqueteClase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAccesoPorReservaWeb", DbType="Bit")]
		public System.Nullable<bool> bitAccesoPorReservaWeb
		{
			get
			{
				return this._bitAccesoPorReservaWeb;
			}
			set
			{
				if ((this._bitAccesoPorReservaWeb != value))
				{
					this.SendPropertyChanging();
					this._bitAccesoPorReservaWeb = value;
					this.SendPropertyChanged("bitAccesoPorReservaWeb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValidarPlanYReservaWeb", DbType="Bit")]
		public System.Nullable<bool> bitValidarPlanYReservaWeb
		{
			get
			{
				return this._bitValidarPlanYReservaWeb;
			}
			set
			{
				if ((this._bitValidarPlanYReservaWeb != value))
				{
					this.SendPropertyChanging();
					this._bitValidarPlanYReservaWeb = value;
					this.SendPropertyChanged("bitValidarPlanYReservaWeb");
				}
			}
		}
		
		/// <summary>
		/// intMinutosAntesReserva and intMinutosDespuesReserva are independent nullable Int
		/// columns. The class neither requires them together nor checks their signs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMinutosAntesReserva", DbType="Int")]
		public System.Nullable<int> intMinutosAntesReserva
		{
			get
			{
				return this._intMinutosAntesReserva;
			}
			set
			{
				if ((this._intMinutosAntesReserva != value))
				{
					this.SendPropertyChanging();
					this._intMinutosAntesReserva = value;
					this.SendPropertyChanged("intMinutosAntesReserva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMinutosDespuesReserva", DbType="Int")]
		public System.Nullable<int> intMinutosDespuesReserva
		{
			get
			{
				return this._intMinutosDespuesReserva;
			}
			set
			{
				if ((this._intMinutosDespuesReserva != value))
				{
					this.SendPropertyChanging();
					this._intMinutosDespuesReserva = value;
					this.SendPropertyChanged("intMinutosDespuesReserva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValideContratoPorFactura", DbType="Bit")]
		public System.Nullable<bool> bitValideContratoPorFactura
		{
			get
			{
				return this._bitValideContratoPorFactura;
			}
			set
			{
				if ((this._bitValideContratoPorFactura != value))
				{
					this.SendPropertyChanging();
					this._bitValideContratoPorFactura = value;
					this.SendPropertyChanged("bitValideContratoPorFactura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitResetLocalWhiteList", DbType="Bit")]
		public System.Nullable<bool> bitResetLocalWhiteList
		{
			get
			{
				return this._bitResetLocalWhiteList;
			}
			set
			{
				if ((this._bitResetLocalWhiteList != value))
				{
					this.SendPropertyChanging();
					this._bitResetLocalWhiteList = value;
					this.SendPropertyChanged("bitResetLocalWhiteList");
				}
			}
		}
		
		/// <summary>
		/// Independent of strPuertoCom. Both are VarChar(50), and nothing here prevents them from
		/// holding the same text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPuertoComSalida", DbType="VarChar(50)")]
		public string strPuertoComSalida
		{
			get
			{
				return this._strPuertoComSalida;
			}
			set
			{
				if ((this._strPuertoComSalida != value))
				{
					this.SendPropertyChanging();
					this._strPuertoComSalida = value;
					this.SendPropertyChanged("strPuertoComSalida");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The property exposes only the stored three-state value, with nothing
		/// computed from it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIngresoTecladoHuella", DbType="Bit")]
		public System.Nullable<bool> bitIngresoTecladoHuella
		{
			get
			{
				return this._bitIngresoTecladoHuella;
			}
			set
			{
				if ((this._bitIngresoTecladoHuella != value))
				{
					this.SendPropertyChanging();
					this._bitIngresoTecladoHuella = value;
					this.SendPropertyChanged("bitIngresoTecladoHuella");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strClave", DbType="VarChar(50)")]
		public string strClave
		{
			get
			{
				return this._strClave;
			}
			set
			{
				if ((this._strClave != value))
				{
					this.SendPropertyChanging();
					this._strClave = value;
					this.SendPropertyChanged("strClave");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNivelSeguridad", DbType="VarChar(50)")]
		public string strNivelSeguridad
		{
			get
			{
				return this._strNivelSeguridad;
			}
			set
			{
				if ((this._strNivelSeguridad != value))
				{
					this.SendPropertyChanging();
					this._strNivelSeguridad = value;
					this.SendPropertyChanged("strNivelSeguridad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPermitirBorrarHuella", DbType="Bit")]
		public System.Nullable<bool> bitPermitirBorrarHuella
		{
			get
			{
				return this._bitPermitirBorrarHuella;
			}
			set
			{
				if ((this._bitPermitirBorrarHuella != value))
				{
					this.SendPropertyChanging();
					this._bitPermitirBorrarHuella = value;
					this.SendPropertyChanged("bitPermitirBorrarHuella");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) lets this column hold long text, unlike the VarChar(50) ones. The setter
		/// still compares the full old and new strings on each assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaNombreLogo", DbType="VarChar(MAX)")]
		public string strRutaNombreLogo
		{
			get
			{
				return this._strRutaNombreLogo;
			}
			set
			{
				if ((this._strRutaNombreLogo != value))
				{
					this.SendPropertyChanging();
					this._strRutaNombreLogo = value;
					this.SendPropertyChanged("strRutaNombreLogo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIngresoMiniTouch", DbType="Bit")]
		public System.Nullable<bool> bitIngresoMiniTouch
		{
			get
			{
				return this._bitIngresoMiniTouch;
			}
			set
			{
				if ((this._bitIngresoMiniTouch != value))
				{
					this.SendPropertyChanging();
					this._bitIngresoMiniTouch = value;
					this.SendPropertyChanged("bitIngresoMiniTouch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intUbicacionTeclasTeclado", DbType="Int")]
		public System.Nullable<int> intUbicacionTeclasTeclado
		{
			get
			{
				return this._intUbicacionTeclasTeclado;
			}
			set
			{
				if ((this._intUbicacionTeclasTeclado != value))
				{
					this.SendPropertyChanging();
					this._intUbicacionTeclasTeclado = value;
					this.SendPropertyChanged("intUbicacionTeclasTeclado");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. A new instance leaves it null, and only an explicit assignment records a
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTrabajarConDBEnOtroEquipo", DbType="Bit")]
		public System.Nullable<bool> bitTrabajarConDBEnOtroEquipo
		{
			get
			{
				return this._bitTrabajarConDBEnOtroEquipo;
			}
			set
			{
				if ((this._bitTrabajarConDBEnOtroEquipo != value))
				{
					this.SendPropertyChanging();
					this._bitTrabajarConDBEnOtroEquipo = value;
					this.SendPropertyChanged("bitTrabajarConDBEnOtroEquipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBaseDatosSQLServer", DbType="Bit")]
		public System.Nullable<bool> bitBaseDatosSQLServer
		{
			get
			{
				return this._bitBaseDatosSQLServer;
			}
			set
			{
				if ((this._bitBaseDatosSQLServer != value))
				{
					this.SendPropertyChanging();
					this._bitBaseDatosSQLServer = value;
					this.SendPropertyChanged("bitBaseDatosSQLServer");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Assigning the same number again is skipped by the guard and does not mark
		/// the row as changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoParaLimpiarPantalla", DbType="Int")]
		public System.Nullable<int> intTiempoParaLimpiarPantalla
		{
			get
			{
				return this._intTiempoParaLimpiarPantalla;
			}
			set
			{
				if ((this._intTiempoParaLimpiarPantalla != value))
				{
					this.SendPropertyChanging();
					this._intTiempoParaLimpiarPantalla = value;
					this.SendPropertyChanged("intTiempoParaLimpiarPantalla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoUbicacionTeclado", DbType="Int")]
		public System.Nullable<int> intTipoUbicacionTeclado
		{
			get
			{
				return this._intTipoUbicacionTeclado;
			}
			set
			{
				if ((this._intTipoUbicacionTeclado != value))
				{
					this.SendPropertyChanging();
					this._intTipoUbicacionTeclado = value;
					this.SendPropertyChanged("intTipoUbicacionTeclado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaNombreBanner", DbType="VarChar(MAX)")]
		public string strRutaNombreBanner
		{
			get
			{
				return this._strRutaNombreBanner;
			}
			set
			{
				if ((this._strRutaNombreBanner != value))
				{
					this.SendPropertyChanging();
					this._strRutaNombreBanner = value;
					this.SendPropertyChanged("strRutaNombreBanner");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIngresoAbreDesdeTouch", DbType="Bit")]
		public System.Nullable<bool> bitIngresoAbreDesdeTouch
		{
			get
			{
				return this._bitIngresoAbreDesdeTouch;
			}
			set
			{
				if ((this._bitIngresoAbreDesdeTouch != value))
				{
					this.SendPropertyChanging();
					this._bitIngresoAbreDesdeTouch = value;
					this.SendPropertyChanged("bitIngresoAbreDesdeTouch");
				}
			}
		}
		
		/// <summary>
		/// The property name, the Storage field name and the notification string all use this same
		/// spelling. They must stay identical for the mapping and the listeners to keep working.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNivelSeguirdadLectorUSB", DbType="Int")]
		public System.Nullable<int> intNivelSeguirdadLectorUSB
		{
			get
			{
				return this._intNivelSeguirdadLectorUSB;
			}
			set
			{
				if ((this._intNivelSeguirdadLectorUSB != value))
				{
					this.SendPropertyChanging();
					this._intNivelSeguirdadLectorUSB = value;
					this.SendPropertyChanged("intNivelSeguirdadLectorUSB");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeOutLector", DbType="Int")]
		public System.Nullable<int> intTimeOutLector
		{
			get
			{
				return this._intTimeOutLector;
			}
			set
			{
				if ((this._intTimeOutLector != value))
				{
					this.SendPropertyChanging();
					this._intTimeOutLector = value;
					this.SendPropertyChanged("intTimeOutLector");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoDuermeHiloEnviaComandoSalida", DbType="Int")]
		public System.Nullable<int> intTiempoDuermeHiloEnviaComandoSalida
		{
			get
			{
				return this._intTiempoDuermeHiloEnviaComandoSalida;
			}
			set
			{
				if ((this._intTiempoDuermeHiloEnviaComandoSalida != value))
				{
					this.SendPropertyChanging();
					this._intTiempoDuermeHiloEnviaComandoSalida = value;
					this.SendPropertyChanged("intTiempoDuermeHiloEnviaComandoSalida");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoActualizaIngresos", DbType="Int")]
		public System.Nullable<int> intTiempoActualizaIngresos
		{
			get
			{
				return this._intTiempoActualizaIngresos;
			}
			set
			{
				if ((this._intTiempoActualizaIngresos != value))
				{
					this.SendPropertyChanging();
					this._intTiempoActualizaIngresos = value;
					this.SendPropertyChanged("intTiempoActualizaIngresos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoValidaSiAbrePuerta", DbType="Int")]
		public System.Nullable<int> intTiempoValidaSiAbrePuerta
		{
			get
			{
				return this._intTiempoValidaSiAbrePuerta;
			}
			set
			{
				if ((this._intTiempoValidaSiAbrePuerta != value))
				{
					this.SendPropertyChanging();
					this._intTiempoValidaSiAbrePuerta = value;
					this.SendPropertyChanged("intTiempoValidaSiAbrePuerta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMensajeCumpleanos", DbType="Bit")]
		public System.Nullable<bool> bitMensajeCumpleanos
		{
			get
			{
				return this._bitMensajeCumpleanos;
			}
			set
			{
				if ((this._bitMensajeCumpleanos != value))
				{
					this.SendPropertyChanging();
					this._bitMensajeCumpleanos = value;
					this.SendPropertyChanged("bitMensajeCumpleanos");
				}
			}
		}
		
		/// <summary>
		/// Another VarChar(MAX) text column. Empty string and null are distinct values here, and
		/// each is stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaArchivoAllenorNet", DbType="VarChar(MAX)")]
		public string strRutaArchivoAllenorNet
		{
			get
			{
				return this._strRutaArchivoAllenorNet;
			}
			set
			{
				if ((this._strRutaArchivoAllenorNet != value))
				{
					this.SendPropertyChanging();
					this._strRutaArchivoAllenorNet = value;
					this.SendPropertyChanged("strRutaArchivoAllenorNet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRangoHoraPrint", DbType="Int")]
		public System.Nullable<int> intRangoHoraPrint
		{
			get
			{
				return this._intRangoHoraPrint;
			}
			set
			{
				if ((this._intRangoHoraPrint != value))
				{
					this.SendPropertyChanging();
					this._intRangoHoraPrint = value;
					this.SendPropertyChanged("intRangoHoraPrint");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. The setter stores it without trimming or altering it, so leading and
		/// trailing whitespace is kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTextoMensajeCumpleanos", DbType="VarChar(MAX)")]
		public string strTextoMensajeCumpleanos
		{
			get
			{
				return this._strTextoMensajeCumpleanos;
			}
			set
			{
				if ((this._strTextoMensajeCumpleanos != value))
				{
					this.SendPropertyChanging();
					this._strTextoMensajeCumpleanos = value;
					this.SendPropertyChanged("strTextoMensajeCumpleanos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitComplices_CortxIngs", DbType="Bit")]
		public System.Nullable<bool> bitComplices_CortxIngs
		{
			get
			{
				return this._bitComplices_CortxIngs;
			}
			set
			{
				if ((this._bitComplices_CortxIngs != value))
				{
					this.SendPropertyChanging();
					this._bitComplices_CortxIngs = value;
					this.SendPropertyChanged("bitComplices_CortxIngs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitComplices_DescuentoTiq", DbType="Bit")]
		public System.Nullable<bool> bitComplices_DescuentoTiq
		{
			get
			{
				return this._bitComplices_DescuentoTiq;
			}
			set
			{
				if ((this._bitComplices_DescuentoTiq != value))
				{
					this.SendPropertyChanging();
					this._bitComplices_DescuentoTiq = value;
					this.SendPropertyChanged("bitComplices_DescuentoTiq");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTextoMensajeCortxIngs", DbType="VarChar(MAX)")]
		public string strTextoMensajeCortxIngs
		{
			get
			{
				return this._strTextoMensajeCortxIngs;
			}
			set
			{
				if ((this._strTextoMensajeCortxIngs != value))
				{
					this.SendPropertyChanging();
					this._strTextoMensajeCortxIngs = value;
					this.SendPropertyChanged("strTextoMensajeCortxIngs");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. No association to any other table is declared in this class, so any
		/// reference this value holds is neither enforced nor loaded here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intComplices_Plan_CortxIngs", DbType="Int")]
		public System.Nullable<int> intComplices_Plan_CortxIngs
		{
			get
			{
				return this._intComplices_Plan_CortxIngs;
			}
			set
			{
				if ((this._intComplices_Plan_CortxIngs != value))
				{
					this.SendPropertyChanging();
					this._intComplices_Plan_CortxIngs = value;
					this.SendPropertyChanged("intComplices_Plan_CortxIngs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMultiplesPlanesVig", DbType="Bit")]
		public System.Nullable<bool> bitMultiplesPlanesVig
		{
			get
			{
				return this._bitMultiplesPlanesVig;
			}
			set
			{
				if ((this._bitMultiplesPlanesVig != value))
				{
					this.SendPropertyChanging();
					this._bitMultiplesPlanesVig = value;
					this.SendPropertyChanged("bitMultiplesPlanesVig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolo1HuellaxCliente", DbType="Bit")]
		public System.Nullable<bool> bitSolo1HuellaxCliente
		{
			get
			{
				return this._bitSolo1HuellaxCliente;
			}
			set
			{
				if ((this._bitSolo1HuellaxCliente != value))
				{
					this.SendPropertyChanging();
					this._bitSolo1HuellaxCliente = value;
					this.SendPropertyChanged("bitSolo1HuellaxCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitImagenSOLNOTRA", DbType="Bit")]
		public System.Nullable<bool> bitImagenSOLNOTRA
		{
			get
			{
				return this._bitImagenSOLNOTRA;
			}
			set
			{
				if ((this._bitImagenSOLNOTRA != value))
				{
					this.SendPropertyChanging();
					this._bitImagenSOLNOTRA = value;
					this.SendPropertyChanged("bitImagenSOLNOTRA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) text. The class does not convert it to any other type, so its format is up
		/// to the code that reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorPpal", DbType="VarChar(50)")]
		public string strColorPpal
		{
			get
			{
				return this._strColorPpal;
			}
			set
			{
				if ((this._strColorPpal != value))
				{
					this.SendPropertyChanging();
					this._strColorPpal = value;
					this.SendPropertyChanged("strColorPpal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaGuiaMarcacion", DbType="VarChar(MAX)")]
		public string strRutaGuiaMarcacion
		{
			get
			{
				return this._strRutaGuiaMarcacion;
			}
			set
			{
				if ((this._strRutaGuiaMarcacion != value))
				{
					this.SendPropertyChanging();
					this._strRutaGuiaMarcacion = value;
					this.SendPropertyChanged("strRutaGuiaMarcacion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int stored as given. The class defines no allowed range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPasoFinalAutoregistroWeb", DbType="Int")]
		public System.Nullable<int> intPasoFinalAutoregistroWeb
		{
			get
			{
				return this._intPasoFinalAutoregistroWeb;
			}
			set
			{
				if ((this._intPasoFinalAutoregistroWeb != value))
				{
					this.SendPropertyChanging();
					this._intPasoFinalAutoregistroWeb = value;
					this.SendPropertyChanged("intPasoFinalAutoregistroWeb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTiqueteClaseAsistido_alImprimir", DbType="Bit")]
		public System.Nullable<bool> bitTiqueteClaseAsistido_alImprimir
		{
			get
			{
				return this._bitTiqueteClaseAsistido_alImprimir;
			}
			set
			{
				if ((this._bitTiqueteClaseAsistido_alImprimir != value))
				{
					this.SendPropertyChanging();
					this._bitTiqueteClaseAsistido_alImprimir = value;
					this.SendPropertyChanged("bitTiqueteClaseAsistido_alImprimir");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Loading a row sets it through the field, so no event fires until the
		/// application itself assigns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAntipassbackEntrada", DbType="Bit")]
		public System.Nullable<bool> bitAntipassbackEntrada
		{
			get
			{
				return this._bitAntipassbackEntrada;
			}
			set
			{
				if ((this._bitAntipassbackEntrada != value))
				{
					this.SendPropertyChanging();
					this._bitAntipassbackEntrada = value;
					this.SendPropertyChanged("bitAntipassbackEntrada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitReplicaImgsTCAM7000", DbType="Bit")]
		public System.Nullable<bool> bitReplicaImgsTCAM7000
		{
			get
			{
				return this._bitReplicaImgsTCAM7000;
			}
			set
			{
				if ((this._bitReplicaImgsTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._bitReplicaImgsTCAM7000 = value;
					this.SendPropertyChanged("bitReplicaImgsTCAM7000");
				}
			}
		}
		
		/// <summary>
		/// This and the next two Int columns are separate settings. The class keeps no relation
		/// between them, such as one being smaller than another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoReplicaImgsTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoReplicaImgsTCAM7000
		{
			get
			{
				return this._intTiempoReplicaImgsTCAM7000;
			}
			set
			{
				if ((this._intTiempoReplicaImgsTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoReplicaImgsTCAM7000 = value;
					this.SendPropertyChanged("intTiempoReplicaImgsTCAM7000");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoEspaciadoTramasReplicaImgsTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoEspaciadoTramasReplicaImgsTCAM7000
		{
			get
			{
				return this._intTiempoEspaciadoTramasReplicaImgsTCAM7000;
			}
			set
			{
				if ((this._intTiempoEspaciadoTramasReplicaImgsTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoEspaciadoTramasReplicaImgsTCAM7000 = value;
					this.SendPropertyChanged("intTiempoEspaciadoTramasReplicaImgsTCAM7000");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoMaximoEnvioImgsTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoMaximoEnvioImgsTCAM7000
		{
			get
			{
				return this._intTiempoMaximoEnvioImgsTCAM7000;
			}
			set
			{
				if ((this._intTiempoMaximoEnvioImgsTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoMaximoEnvioImgsTCAM7000 = value;
					this.SendPropertyChanged("intTiempoMaximoEnvioImgsTCAM7000");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no bounds. Any integer, including 0 or a negative, is accepted and
		/// stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCalidadHuella", DbType="Int")]
		public System.Nullable<int> intCalidadHuella
		{
			get
			{
				return this._intCalidadHuella;
			}
			set
			{
				if ((this._intCalidadHuella != value))
				{
					this.SendPropertyChanging();
					this._intCalidadHuella = value;
					this.SendPropertyChanged("intCalidadHuella");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAccesoDiscapacitados", DbType="Bit")]
		public System.Nullable<bool> bitAccesoDiscapacitados
		{
			get
			{
				return this._bitAccesoDiscapacitados;
			}
			set
			{
				if ((this._bitAccesoDiscapacitados != value))
				{
					this.SendPropertyChanging();
					this._bitAccesoDiscapacitados = value;
					this.SendPropertyChanged("bitAccesoDiscapacitados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNo_Validar_Entrada_En_Salida", DbType="Bit")]
		public System.Nullable<bool> bitNo_Validar_Entrada_En_Salida
		{
			get
			{
				return this._bitNo_Validar_Entrada_En_Salida;
			}
			set
			{
				if ((this._bitNo_Validar_Entrada_En_Salida != value))
				{
					this.SendPropertyChanging();
					this._bitNo_Validar_Entrada_En_Salida = value;
					this.SendPropertyChanged("bitNo_Validar_Entrada_En_Salida");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEsperarHuellaActualizar", DbType="Bit")]
		public System.Nullable<bool> bitEsperarHuellaActualizar
		{
			get
			{
				return this._bitEsperarHuellaActualizar;
			}
			set
			{
				if ((this._bitEsperarHuellaActualizar != value))
				{
					this.SendPropertyChanging();
					this._bitEsperarHuellaActualizar = value;
					this.SendPropertyChanged("bitEsperarHuellaActualizar");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The setter does not check it against bitEsperarHuellaActualizar just
		/// above, which is stored separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeroDiasActualizacionHuella", DbType="Int")]
		public System.Nullable<int> intNumeroDiasActualizacionHuella
		{
			get
			{
				return this._intNumeroDiasActualizacionHuella;
			}
			set
			{
				if ((this._intNumeroDiasActualizacionHuella != value))
				{
					this.SendPropertyChanging();
					this._intNumeroDiasActualizacionHuella = value;
					this.SendPropertyChanged("intNumeroDiasActualizacionHuella");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFirmarContratoAlEnrolar", DbType="Bit")]
		public System.Nullable<bool> bitFirmarContratoAlEnrolar
		{
			get
			{
				return this._bitFirmarContratoAlEnrolar;
			}
			set
			{
				if ((this._bitFirmarContratoAlEnrolar != value))
				{
					this.SendPropertyChanging();
					this._bitFirmarContratoAlEnrolar = value;
					this.SendPropertyChanged("bitFirmarContratoAlEnrolar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGenerarContratoPDFyEnviar", DbType="Bit")]
		public System.Nullable<bool> bitGenerarContratoPDFyEnviar
		{
			get
			{
				return this._bitGenerarContratoPDFyEnviar;
			}
			set
			{
				if ((this._bitGenerarContratoPDFyEnviar != value))
				{
					this.SendPropertyChanging();
					this._bitGenerarContratoPDFyEnviar = value;
					this.SendPropertyChanged("bitGenerarContratoPDFyEnviar");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) string with no fixed list of values in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoIdenTributaria", DbType="VarChar(50)")]
		public string strTipoIdenTributaria
		{
			get
			{
				return this._strTipoIdenTributaria;
			}
			set
			{
				if ((this._strTipoIdenTributaria != value))
				{
					this.SendPropertyChanging();
					this._strTipoIdenTributaria = value;
					this.SendPropertyChanged("strTipoIdenTributaria");
				}
			}
		}
		
		/// <summary>
		/// Independent of the other Bit properties whose names mention Huella. Contradictory
		/// combinations are stored without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNoValidarHuella", DbType="Bit")]
		public System.Nullable<bool> bitNoValidarHuella
		{
			get
			{
				return this._bitNoValidarHuella;
			}
			set
			{
				if ((this._bitNoValidarHuella != value))
				{
					this.SendPropertyChanging();
					this._bitNoValidarHuella = value;
					this.SendPropertyChanged("bitNoValidarHuella");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoReplicaHuellasTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoReplicaHuellasTCAM7000
		{
			get
			{
				return this._intTiempoReplicaHuellasTCAM7000;
			}
			set
			{
				if ((this._intTiempoReplicaHuellasTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoReplicaHuellasTCAM7000 = value;
					this.SendPropertyChanged("intTiempoReplicaHuellasTCAM7000");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoPingContinuoTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoPingContinuoTCAM7000
		{
			get
			{
				return this._intTiempoPingContinuoTCAM7000;
			}
			set
			{
				if ((this._intTiempoPingContinuoTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoPingContinuoTCAM7000 = value;
					this.SendPropertyChanged("intTiempoPingContinuoTCAM7000");
				}
			}
		}
		
		/// <summary>
		/// Set and stored separately from the Timeout property that follows it. A null timeout
		/// stays null, and no default is substituted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValidarHuellaMarcacionSDKAPI", DbType="Bit")]
		public System.Nullable<bool> bitValidarHuellaMarcacionSDKAPI
		{
			get
			{
				return this._bitValidarHuellaMarcacionSDKAPI;
			}
			set
			{
				if ((this._bitValidarHuellaMarcacionSDKAPI != value))
				{
					this.SendPropertyChanging();
					this._bitValidarHuellaMarcacionSDKAPI = value;
					this.SendPropertyChanged("bitValidarHuellaMarcacionSDKAPI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeoutValidarHuellaMarcacionSDKAPI", DbType="Int")]
		public System.Nullable<int> intTimeoutValidarHuellaMarcacionSDKAPI
		{
			get
			{
				return this._intTimeoutValidarHuellaMarcacionSDKAPI;
			}
			set
			{
				if ((this._intTimeoutValidarHuellaMarcacionSDKAPI != value))
				{
					this.SendPropertyChanging();
					this._intTimeoutValidarHuellaMarcacionSDKAPI = value;
					this.SendPropertyChanged("intTimeoutValidarHuellaMarcacionSDKAPI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValidarConfiguracionIngresoWeb", DbType="Bit")]
		public System.Nullable<bool> bitValidarConfiguracionIngresoWeb
		{
			get
			{
				return this._bitValidarConfiguracionIngresoWeb;
			}
			set
			{
				if ((this._bitValidarConfiguracionIngresoWeb != value))
				{
					this.SendPropertyChanging();
					this._bitValidarConfiguracionIngresoWeb = value;
					this.SendPropertyChanged("bitValidarConfiguracionIngresoWeb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeTerminalConnections", DbType="Int")]
		public System.Nullable<int> timeTerminalConnections
		{
			get
			{
				return this._timeTerminalConnections;
			}
			set
			{
				if ((this._timeTerminalConnections != value))
				{
					this.SendPropertyChanging();
					this._timeTerminalConnections = value;
					this.SendPropertyChanged("timeTerminalConnections");
				}
			}
		}
		
		/// <summary>
		/// This and each following Int property up to quantityAppAccessControlSimultaneous share
		/// the nullable-int pattern. None receives a default in this class, so each reads null
		/// until loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoEsperaRespuestaReplicaHuellasTCAM7000", DbType="Int")]
		public System.Nullable<int> intTiempoEsperaRespuestaReplicaHuellasTCAM7000
		{
			get
			{
				return this._intTiempoEsperaRespuestaReplicaHuellasTCAM7000;
			}
			set
			{
				if ((this._intTiempoEsperaRespuestaReplicaHuellasTCAM7000 != value))
				{
					this.SendPropertyChanging();
					this._intTiempoEsperaRespuestaReplicaHuellasTCAM7000 = value;
					this.SendPropertyChanged("intTiempoEsperaRespuestaReplicaHuellasTCAM7000");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeWaitResponseReplicateUsers", DbType="Int")]
		public System.Nullable<int> timeWaitResponseReplicateUsers
		{
			get
			{
				return this._timeWaitResponseReplicateUsers;
			}
			set
			{
				if ((this._timeWaitResponseReplicateUsers != value))
				{
					this.SendPropertyChanging();
					this._timeWaitResponseReplicateUsers = value;
					this.SendPropertyChanged("timeWaitResponseReplicateUsers");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeWaitResponseDeleteFingerprint", DbType="Int")]
		public System.Nullable<int> timeWaitResponseDeleteFingerprint
		{
			get
			{
				return this._timeWaitResponseDeleteFingerprint;
			}
			set
			{
				if ((this._timeWaitResponseDeleteFingerprint != value))
				{
					this.SendPropertyChanging();
					this._timeWaitResponseDeleteFingerprint = value;
					this.SendPropertyChanged("timeWaitResponseDeleteFingerprint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeWaitResponseDeleteUser", DbType="Int")]
		public System.Nullable<int> timeWaitResponseDeleteUser
		{
			get
			{
				return this._timeWaitResponseDeleteUser;
			}
			set
			{
				if ((this._timeWaitResponseDeleteUser != value))
				{
					this.SendPropertyChanging();
					this._timeWaitResponseDeleteUser = value;
					this.SendPropertyChanged("timeWaitResponseDeleteUser");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Assigning null to a field that is already null is skipped, since the
		/// lifted comparison treats two nulls as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeResetDownloadEvents", DbType="Int")]
		public System.Nullable<int> timeResetDownloadEvents
		{
			get
			{
				return this._timeResetDownloadEvents;
			}
			set
			{
				if ((this._timeResetDownloadEvents != value))
				{
					this.SendPropertyChanging();
					this._timeResetDownloadEvents = value;
					this.SendPropertyChanged("timeResetDownloadEvents");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeRemoveUsers", DbType="Int")]
		public System.Nullable<int> timeRemoveUsers
		{
			get
			{
				return this._timeRemoveUsers;
			}
			set
			{
				if ((this._timeRemoveUsers != value))
				{
					this.SendPropertyChanging();
					this._timeRemoveUsers = value;
					this.SendPropertyChanged("timeRemoveUsers");
				}
			}
		}
		
		/// <summary>
		/// As with other unusual spellings, the property name, field name and notification literal
		/// must stay identical.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeDowndloadEvents", DbType="Int")]
		public System.Nullable<int> timeDowndloadEvents
		{
			get
			{
				return this._timeDowndloadEvents;
			}
			set
			{
				if ((this._timeDowndloadEvents != value))
				{
					this.SendPropertyChanging();
					this._timeDowndloadEvents = value;
					this.SendPropertyChanged("timeDowndloadEvents");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timeHourSync", DbType="Int")]
		public System.Nullable<int> timeHourSync
		{
			get
			{
				return this._timeHourSync;
			}
			set
			{
				if ((this._timeHourSync != value))
				{
					this.SendPropertyChanging();
					this._timeHourSync = value;
					this.SendPropertyChanged("timeHourSync");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Nothing here limits it to positive values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_quantityAppAccessControlSimultaneous", DbType="Int")]
		public System.Nullable<int> quantityAppAccessControlSimultaneous
		{
			get
			{
				return this._quantityAppAccessControlSimultaneous;
			}
			set
			{
				if ((this._quantityAppAccessControlSimultaneous != value))
				{
					this.SendPropertyChanging();
					this._quantityAppAccessControlSimultaneous = value;
					this.SendPropertyChanged("quantityAppAccessControlSimultaneous");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so this is the only bit property with no null state.
		/// Its guard is an ordinary bool comparison: false to false is skipped, and false to true
		/// raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitImprimirReservasDispTiq", DbType="Bit NOT NULL")]
		public bool bitImprimirReservasDispTiq
		{
			get
			{
				return this._bitImprimirReservasDispTiq;
			}
			set
			{
				if ((this._bitImprimirReservasDispTiq != value))
				{
					this.SendPropertyChanging();
					this._bitImprimirReservasDispTiq = value;
					this.SendPropertyChanged("bitImprimirReservasDispTiq");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Null is a state distinct from false and is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGenerarCodigoQRdeingresoparavalidarLocalmente", DbType="Bit")]
		public System.Nullable<bool> bitGenerarCodigoQRdeingresoparavalidarLocalmente
		{
			get
			{
				return this._bitGenerarCodigoQRdeingresoparavalidarLocalmente;
			}
			set
			{
				if ((this._bitGenerarCodigoQRdeingresoparavalidarLocalmente != value))
				{
					this.SendPropertyChanging();
					this._bitGenerarCodigoQRdeingresoparavalidarLocalmente = value;
					this.SendPropertyChanged("bitGenerarCodigoQRdeingresoparavalidarLocalmente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCargadecarnetdevacunaciondeCOVID19", DbType="Bit")]
		public System.Nullable<bool> bitCargadecarnetdevacunaciondeCOVID19
		{
			get
			{
				return this._bitCargadecarnetdevacunaciondeCOVID19;
			}
			set
			{
				if ((this._bitCargadecarnetdevacunaciondeCOVID19 != value))
				{
					this.SendPropertyChanging();
					this._bitCargadecarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("bitCargadecarnetdevacunaciondeCOVID19");
				}
			}
		}
		
		/// <summary>
		/// Last mapped column, VarChar(MAX). The nullable string pattern applies, and both null and
		/// an empty string are accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRutaArchivoGymsoftNet", DbType="VarChar(MAX)")]
		public string strRutaArchivoGymsoftNet
		{
			get
			{
				return this._strRutaArchivoGymsoftNet;
			}
			set
			{
				if ((this._strRutaArchivoGymsoftNet != value))
				{
					this.SendPropertyChanging();
					this._strRutaArchivoGymsoftNet = value;
					this.SendPropertyChanged("strRutaArchivoGymsoftNet");
				}
			}
		}
		
		/// <summary>
		/// For objects a LINQ to SQL DataContext tracks, the context subscribes here. It uses the
		/// first notice to keep a copy of the original values, which it later compares with the
		/// current ones to build the update; other code may subscribe as well.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised once per effective change, after the store, with the property's name.
		/// Data-binding code or other observers can use it to refresh just that value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a derived class can hook the moment before a change. Every
		/// setter calls it ahead of the assignment, so an override still sees the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// A null delegate means nobody has subscribed, as on a fresh object not yet attached
			// to a DataContext. The check lets setters run without listeners.
			if ((this.PropertyChanging != null))
			{
				// Sends this object as the sender together with the shared args. A listener learns
				// which object is about to change, but not which property.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after the field holds the new value, so a listener that reads the property
		/// inside its handler gets the updated value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no subscribers the call does nothing.
			if ((this.PropertyChanged != null))
			{
				// A new args object is allocated on each call because each one carries a different
				// property name, unlike the single shared instance used for the changing notice.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
