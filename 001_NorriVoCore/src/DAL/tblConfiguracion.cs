/*
 * Maps one row of the dbo.tblConfiguracion table to an object that LINQ to SQL can load, track and
 * save. Each public property is bound to a column by a ColumnAttribute, and each attribute names a
 * private backing field in its Storage setting. When a row is read, LINQ to SQL fills those fields
 * directly, so no change events fire during loading. Every setter first compares the new value
 * with the stored one. Only when they differ does it raise PropertyChanging, store the value and
 * then raise PropertyChanged; the change tracker needs that order to copy the original row before
 * the first edit and to decide which rows need an UPDATE.
 */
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
	/// The table name includes the dbo schema, so queries and updates built from this class always
	/// address that schema no matter what the connection's default schema is. Implementing
	/// INotifyPropertyChanging lets a DataContext copy the original values only when the first
	/// change arrives, instead of keeping a copy of every row it loads.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion")]
	public class tblConfiguracion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every setter, so announcing a pending change
		/// allocates nothing. Its PropertyName is empty, which by the INotifyPropertyChanging
		/// convention means no single member is named. Handlers therefore learn that something on
		/// the object is about to change, but not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL reads and writes the backing fields directly, by the names given in each
		/// Storage setting, when it materializes a row or sends one to the database. Because the
		/// attributes refer to them by string, renaming a field without also editing its Storage
		/// text breaks that column's mapping.
		/// </summary>
		private int _intpkIdConfiguracion;
		
		private int _intTopeTiempoDiasCredito;
		
		private bool _bitSolicitarPerfilCreditos;
		
		/// <summary>
		/// Nullable double backing a SQL Float column, so a NULL in the row stays null here instead
		/// of turning into 0.
		/// </summary>
		private System.Nullable<double> _TamañoMaximoImgComprobantePago;
		
		private System.Nullable<bool> _MostrarProductoIndividualFactImpresa;
		
		private System.Nullable<bool> _informarCreditosPendientes;
		
		private System.Nullable<bool> _bitExigirAcudiente;
		
		private System.Nullable<int> _intAnosMayoriaEdad;
		
		private System.Nullable<bool> _bitModoPRIVOTEC;
		
		private string _strUsuarioPRIVOTEC;
		
		private string _strContrasenaPRIVOTEC;
		
		private System.Nullable<bool> _bitGuardarWsPRIVOTEC;
		
		private System.Nullable<bool> _conf_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		/// <summary>
		/// Backing field for the second half of the composite key; it holds 0 until the object is
		/// loaded or assigned.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Starts null in a new object even though its column is declared NOT NULL and
		/// CanBeNull=false.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<bool> _bitIdentificacionString;
		
		private System.Nullable<bool> _bitDataAuthorization;
		
		private string _strMsgDataAuthorization;
		
		private string _strMsgFingerprintAuthorization;
		
		private System.Nullable<bool> _applyTermPlan;
		
		private System.Nullable<bool> _applyCreditRegistrationPlan;
		
		private System.Nullable<bool> _bitAddDataAutoRegister;
		
		private int _intDiasBloqueoCancelacionDA;
		
		private System.Nullable<bool> _bitSolicitudEncuestaMedicaPorPeriodos;
		
		private System.Nullable<int> _intPeriodosEncuestaMedicaPorPeriodos;
		
		private System.Nullable<bool> _bitOnlyPlanWeb;
		
		private System.Nullable<bool> _con_bitClientsFilter;
		
		private System.Nullable<bool> _bitOnlyBranchWeb;
		
		private System.Nullable<int> _intTimeCloseSessionRALTERO;
		
		private System.Nullable<int> _intApplicationId;
		
		private System.Nullable<bool> _bitFotoOBG;
		
		private System.Nullable<bool> _bitNovedadOBG;
		
		private System.Nullable<bool> _bitEpsOBG;
		
		private System.Nullable<bool> _bitEmailOBG;
		
		private System.Nullable<bool> _bitTelefonoOBG;
		
		private System.Nullable<bool> _bitCelularOBG;
		
		private System.Nullable<bool> _bitDireccionOBG;
		
		private System.Nullable<bool> _bitBarrioOBG;
		
		private System.Nullable<bool> _DebitAccount;
		
		private System.Nullable<int> _IntegrationWith;
		
		private string _AgreementCode;
		
		private string _AgreementName;
		
		private System.Nullable<bool> _FirstSelfRegistrationPayment;
		
		private string _MessageAfterAccountRegistration;
		
		private System.Nullable<bool> _SavingAccount;
		
		private System.Nullable<bool> _CheckingAccount;
		
		private System.Nullable<int> _numberRetryCollect;
		
		private System.Nullable<bool> _allowChangeBranch;
		
		private System.Nullable<int> _numberOfAllowedChanges;
		
		private System.Nullable<bool> _lockUserByAttendedAppointment;
		
		private System.Nullable<bool> _setDaysLockByAttendedAppointment;
		
		private System.Nullable<int> _numberLockDaysAttendedAppointment;
		
		private System.Nullable<bool> _lockUserByNoAttendedAppointment;
		
		private System.Nullable<int> _numberLockDaysNoAttendedAppointment;
		
		private System.Nullable<bool> _bitTecladovirtualQ;
		
		private System.Nullable<bool> _bitFirmaHuellaQ;
		
		private System.Nullable<bool> _bitFirmaDigitalQ;
		
		private System.Nullable<int> _intTiempoInactQ;
		
		private System.Nullable<int> _intCalidadHuella;
		
		private string _strMensajefinQ;
		
		private System.Nullable<int> _MinutesSendElectronicDocuments;
		
		private System.Nullable<int> _MinutesGetStatesElectronicDocuments;
		
		private System.Nullable<int> _HoursLetGetStatesElectronicDocuments;
		
		private System.Nullable<bool> _LocalServiceElectronicDocuments;
		
		private System.Nullable<bool> _bitPaisOBG;
		
		private System.Nullable<bool> _bitDepartamentoOBG;
		
		private System.Nullable<bool> _bitCiudadOBG;
		
		private System.Nullable<bool> _bitValidateClientMail;
		
		private string _str_LICENCEKEY_WACOM_STU_430;
		
		private int _intReactivationDuration;
		
		private int _intReactivationLimit;
		
		private System.Nullable<bool> _bitIngressWhiteList;
		
		private System.Nullable<int> _intTimeGetWhiteList;
		
		private System.Nullable<int> _intTimeInsertEntries;
		
		private System.Nullable<int> _intTimeGetConfiguration;
		
		private System.Nullable<int> _intTimeGetClientMessages;
		
		private System.Nullable<int> _intTimeGetTerminal;
		
		private bool _bitRestrictHighRiskAgenda;
		
		private bool _bitSelectCityBeforeBranch;
		
		private System.Nullable<bool> _bitRetiredClient;
		
		private System.Nullable<bool> _bitDebugCustomerFootprintsWithoutCurrentPlan;
		
		private System.Nullable<int> _daysWithoutCurrentPlan;
		
		private bool _bitAllowOtherPlansBranch;
		
		private bool _allowAlterWhiteListWithTriggerRALTERO;
		
		private System.Nullable<int> _specificDayMonth;
		
		private System.Nullable<bool> _bitNewClient;
		
		private System.Nullable<bool> _bitRenovatedClient;
		
		private System.Nullable<bool> _bitRenovateReservationsNewBuy;
		
		private System.Nullable<int> _LimitAssingTime;
		
		private System.Nullable<int> _LimitCancelTime;
		
		private System.Nullable<int> _intTimeInsertWhiteListOnTCAM;
		
		private System.Nullable<bool> _allowWhiteListOnTCAM;
		
		private System.Nullable<bool> _bitInvoiceNumberForEcuador;
		
		private System.Nullable<int> _intLimitNumberDaysReports;
		
		private System.Nullable<bool> _TrainingGoal;
		
		private System.Nullable<bool> _FirstTimeGym;
		
		private System.Nullable<bool> _HowKnow;
		
		private System.Nullable<bool> _HealthServicesWhitAdditionalCashings;
		
		private System.Nullable<bool> _ChangePlanEqualValue;
		
		private System.Nullable<bool> _SaveTicketsPreviousPlan;
		
		private System.Nullable<bool> _bitPlanNoVigenteCongelacion;
		
		private System.Nullable<bool> _bitValidaciondelnumerocelulardelosclientes;
		
		private System.Nullable<bool> _ockUserByAttendedAppointment;
		
		private System.Nullable<bool> _bitCodigoPromocional;
		
		private System.Nullable<bool> _bitLimiteReservaPersona;
		
		private System.Nullable<int> _LimiteReservaPersonaDia;
		
		private System.Nullable<int> _LimiteReservaPersonaSemana;
		
		private System.Nullable<bool> _bitPaisResidenciaAutoRegistro;
		
		private System.Nullable<bool> _bitfirmaContratosAcudienteMenor;
		
		private System.Nullable<bool> _bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede;
		
		private string _ComercialPorDefectoAutoregistro;
		
		private System.Nullable<bool> _chkSaveAdiliadoSinCerosIzquierda;
		
		private System.Nullable<bool> _bitVigenciaPlanesCompartidos;
		
		private System.Nullable<bool> _bitActivarFuncionalidadArriendoLocker;
		
		private System.Nullable<bool> _bitSeleccionObligatoriaComercialFacturar;
		
		private System.Nullable<int> _intDiasClienteAntiguo_ConsideradoNuevo;
		
		private System.Nullable<int> _intDarDebajaCliente;
		
		private System.Nullable<bool> _bitActivarInicioSesionAutiregistro;
		
		private System.Nullable<bool> _bitRUC;
		
		private System.Nullable<bool> _bitIntegracionconImpresoraFiscal;
		
		private string _PuertoImpresoraFiscal;
		
		private string _SerialImpresoraFiscal;
		
		private System.Nullable<bool> _bitEnviarEnlanceFirmaContratosyFormatos;
		
		private System.Nullable<bool> _bitFirmaVirtualQ;
		
		private string _strMensajeCortesiaAutoregistro;
		
		private System.Nullable<bool> _bitPermitirCortesiasAutoregistro;
		
		private System.Nullable<bool> _bitFotoAutoRegistro;
		
		private System.Nullable<bool> _bitAgregar_cobros_adicionales_a_los_abonados;
		
		private System.Nullable<bool> _bitEstratoOBG;
		
		private System.Nullable<bool> _bitMarcar_no_asistida_la_reserva;
		
		private System.Nullable<bool> _bitCobrarInscripcion_enel_debito_automatico;
		
		private System.Nullable<bool> _bitRecuperarCarteraDurante_el_debito_automatico;
		
		private System.Nullable<bool> _bit_Solicitar_uso_de_comprobante_Fact;
		
		private System.Nullable<bool> _bit_Solicitar_cuentas_de_libro_mayor_fact;
		
		private System.Nullable<bool> _bitDireccion_exteriorOBG;
		
		private System.Nullable<bool> _bitDireccion_interiorOBG;
		
		private System.Nullable<bool> _bitLocalidadOBG;
		
		private System.Nullable<bool> _bitCondiciones_de_pagoOBG;
		
		private System.Nullable<bool> _bitMonedaOBG;
		
		private System.Nullable<bool> _bitImpuestosOBG;
		
		private System.Nullable<bool> _bitNumero_de_registro_ID_tributarioOBG;
		
		private System.Nullable<bool> _bit_Solicitar_condiciones_de_pago_fact;
		
		private System.Nullable<bool> _bit_Solicitar_Moneda_fact;
		
		private System.Nullable<bool> _bit_Solicitar_esquema_tributos_fiscales_fact;
		
		private System.Nullable<bool> _bit_Funcionalidad_Apertura_Cierre__Caja_fact;
		
		private System.Nullable<bool> _bit_Validar_ID_alfanumerica_unica_cliente;
		
		private System.Nullable<bool> _bitAgregar_cobros_adicionales_en_cortesias;
		
		private System.Nullable<bool> _bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes;
		
		/// <summary>
		/// This is the only DateTime-typed field in the class; it is null until a row supplies a
		/// value or a caller assigns one.
		/// </summary>
		private System.Nullable<System.DateTime> _Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes;
		
		private System.Nullable<bool> _bitClientesReactivados;
		
		private System.Nullable<int> _intDiasAnticipacionRutina;
		
		private string _strOrigenArchivoSOFSIN;
		
		private string _strCaracterSeparaArchivoSOFSIN;
		
		private System.Nullable<bool> _bitRestringirDesdeElAutoregistroLasVentas;
		
		private System.Nullable<bool> _bitPermitir_venta_cobros_adicionales_sede;
		
		private bool _bitEliminarRestriccionDuracionCongelaciones;
		
		private string _strNombreIntegracion;
		
		private System.Nullable<bool> _bitEstadoIntegracion;
		
		private string _idClienteGenerico;
		
		private System.Nullable<bool> _bitEnviarEnlanceFirmaContratosVentaEmpleado;

		private System.Nullable<bool> _bit_Cargar_el_plan_asignado_al_cliente;
		
		private System.Nullable<bool> _bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan;
		
		private System.Nullable<bool> _bit_Consultar_los_creditos_pendientes_del_cliente;

		private System.Nullable<bool> _bit_Consultar_la_asignacion_de_locker_de_cliente;
		
		private bool _bitCierreMaximoSesion;
		
		/// <summary>
		/// Like _bits_replica, this starts null although the column it backs does not accept NULL.
		/// </summary>
		private string _tempSesion;
		
		private System.Nullable<int> _intTiempoMinutosTerminalMonitorEntrenamiento;
		
		private System.Nullable<int> _intTiempoMinutosBanda;

		private string _txtURL_Whatsapp;
		
		private string _IdentificadorAplicacion_Whatsapp;
		
		private string _IdentificadorNumeroTelefono_Whatsapp;
		
		private string _txtTokenAcceso_Whatsapp;
		
		private string _IdentificadorCuenta_Whatsapp;
		
		private string _ddlVersionWhatsapp;
		
		private System.Nullable<bool> _bit_Permitir_reservar_clientes_Sin_plan_vigente;
		
		/// <summary>
		/// Backs a VarChar(20) column. Together with _bits_replica it is one of only two strings
		/// whose column length is limited; every other string column is VarChar(MAX).
		/// </summary>
		private string _strTipoApp;
		
		private string _strUrlAppWeb;
		
		private System.Nullable<bool> _bit_Debito_parcial_para_clientes_en_mora;
		
		private System.Nullable<double> _Periodos_en_mora_Debito_parcial;
		
		private System.Nullable<double> _Porcentaje_a_debitar_Debito_parcial;
		
		private string _strOrigenFacturasAnuladasArchivoSOFSIN;
		
		private string _strCodigoFuenteFacturasArchivoSOFSIN;
		
		private string _strCodigoFuenteFacturasAnualdasArchivoSOFSIN;
		
		private System.Nullable<bool> _bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app;
		
		private System.Nullable<bool> _bitDobleFactorAutenticacion;

		private System.Nullable<int> _IntTiempoLimpiarAccionesPendientes;
		
		private System.Nullable<bool> _bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente;
		
		private System.Nullable<bool> _bitTipo_Usuario_Sector_salud;
		
		private System.Nullable<bool> _bitComuna;
		
		private System.Nullable<bool> _bitTipo_Zona_Residencia;
		
		private System.Nullable<bool> _bitGenero;
		
		private System.Nullable<bool> _bitCodigo_entidad_administradora_salud;
		
		private System.Nullable<bool> _bitNombre_Entidad_Administradora_Salud;
		
		private System.Nullable<bool> _bitCodigoPrestador_Servicios_Salud;
		
		private System.Nullable<bool> _bitSolicitarAceptacionTerminos;
		
		private System.Nullable<bool> _bit_PermitirAutogestionCongelacionesPlanes;
		
		private string _ddlAprobador;

		private System.Nullable<int> _idDiasParaSolicitarAntelacion;
		
		private System.Nullable<bool> _bitModoEAFIT;
		
		private string _strUsuarioEAFIT;
		
		private string _strContrasenaEAFIT;

    /// <summary>
    /// The constructor sets nothing, so every field keeps its CLR default: null for strings and
    /// nullable values, 0 for int and false for bool. Those defaults are what an insert sends for
    /// any member the caller leaves untouched.
    /// </summary>
    public tblConfiguracion()
    {
    }
		
		/// <summary>
		/// This is the first of two primary-key columns. LINQ to SQL identifies a row by this value
		/// together with cdgimnasio, so the mapping lets two rows share this number as long as
		/// their cdgimnasio differs. Both values take part in lookups in the DataContext identity
		/// cache.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdConfiguracion", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intpkIdConfiguracion
		{
			// Returns the backing field unchanged. Reading never touches the database; the value
			// is whatever was loaded or last assigned.
			get
			{
				return this._intpkIdConfiguracion;
			}
			// Every property in the class uses this same setter shape: compare, announce the
			// coming change, assign, announce the completed change.
			set
			{
				// For int, != compares values. Assigning 7 over 7 leaves the block without raising
				// events, so the row is not marked as modified. Assigning 8 over 7 enters the
				// block and later produces an UPDATE for this column.
				if ((this._intpkIdConfiguracion != value))
				{
					// Raised before the field changes so that a subscribed DataContext can copy
					// the row's original values while the old value is still in place. If this
					// call came after the assignment, the copy would already hold the new value
					// and the change would never reach the database.
					this.SendPropertyChanging();
					this._intpkIdConfiguracion = value;
					// The literal must match the property name exactly. Data binding and other
					// PropertyChanged listeners use it to refresh just this member, and a renamed
					// property with a stale literal would leave them showing old data.
					this.SendPropertyChanged("intpkIdConfiguracion");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL mapped to a plain int, so a value is always present and null cannot be
		/// assigned. A newly constructed object carries 0 here, and that 0 is what an insert writes
		/// unless the caller sets something else.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTopeTiempoDiasCredito", DbType="Int NOT NULL")]
		public int intTopeTiempoDiasCredito
		{
			get
			{
				return this._intTopeTiempoDiasCredito;
			}
			set
			{
				// An int cannot be null, so the test is a plain numeric comparison. Setting 0 on a
				// new object raises nothing because the field already holds 0.
				if ((this._intTopeTiempoDiasCredito != value))
				{
					this.SendPropertyChanging();
					this._intTopeTiempoDiasCredito = value;
					this.SendPropertyChanged("intTopeTiempoDiasCredito");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL mapped to a plain bool, so only true or false is possible. A new object
		/// holds false, which is written as 0 if left untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitarPerfilCreditos", DbType="Bit NOT NULL")]
		public bool bitSolicitarPerfilCreditos
		{
			get
			{
				return this._bitSolicitarPerfilCreditos;
			}
			set
			{
				if ((this._bitSolicitarPerfilCreditos != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitarPerfilCreditos = value;
					this.SendPropertyChanged("bitSolicitarPerfilCreditos");
				}
			}
		}
		
		/// <summary>
		/// SQL Float is an 8-byte floating type and maps to double; the nullable wrapper keeps NULL
		/// distinct from 0. The property name contains ñ. Since the attribute gives no Name, the
		/// column name comes from the member name, so renaming the property also changes the column
		/// it binds to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TamañoMaximoImgComprobantePago", DbType="Float")]
		public System.Nullable<double> TamañoMaximoImgComprobantePago
		{
			get
			{
				return this._TamañoMaximoImgComprobantePago;
			}
			set
			{
				// The comparison is lifted over nullables. Null against null counts as equal, and
				// null against any number counts as different. NaN against NaN also counts as
				// different, so assigning double.NaN twice raises both events each time.
				if ((this._TamañoMaximoImgComprobantePago != value))
				{
					this.SendPropertyChanging();
					this._TamañoMaximoImgComprobantePago = value;
					this.SendPropertyChanged("TamañoMaximoImgComprobantePago");
				}
			}
		}
		
		/// <summary>
		/// Nullable bool over a Bit column that allows NULL, giving three states. Reading .Value
		/// while it is null throws InvalidOperationException, whereas GetValueOrDefault() returns
		/// false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MostrarProductoIndividualFactImpresa", DbType="Bit")]
		public System.Nullable<bool> MostrarProductoIndividualFactImpresa
		{
			get
			{
				return this._MostrarProductoIndividualFactImpresa;
			}
			set
			{
				if ((this._MostrarProductoIndividualFactImpresa != value))
				{
					this.SendPropertyChanging();
					this._MostrarProductoIndividualFactImpresa = value;
					this.SendPropertyChanged("MostrarProductoIndividualFactImpresa");
				}
			}
		}
		
		/// <summary>
		/// The setter treats null and false as different values. Changing null to false therefore
		/// marks the row as modified, and the next save writes 0 where the column held NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_informarCreditosPendientes", DbType="Bit")]
		public System.Nullable<bool> informarCreditosPendientes
		{
			get
			{
				return this._informarCreditosPendientes;
			}
			set
			{
				if ((this._informarCreditosPendientes != value))
				{
					this.SendPropertyChanging();
					this._informarCreditosPendientes = value;
					this.SendPropertyChanged("informarCreditosPendientes");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Assigning null over true raises both events, and the next SubmitChanges
		/// writes NULL to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitExigirAcudiente", DbType="Bit")]
		public System.Nullable<bool> bitExigirAcudiente
		{
			get
			{
				return this._bitExigirAcudiente;
			}
			set
			{
				if ((this._bitExigirAcudiente != value))
				{
					this.SendPropertyChanging();
					this._bitExigirAcudiente = value;
					this.SendPropertyChanged("bitExigirAcudiente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, accepting NULL and the full 32-bit range in both C# and SQL Server, from
		/// -2,147,483,648 to 2,147,483,647. The mapping sets no narrower bounds, so a negative
		/// number is stored as readily as a positive one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAnosMayoriaEdad", DbType="Int")]
		public System.Nullable<int> intAnosMayoriaEdad
		{
			get
			{
				return this._intAnosMayoriaEdad;
			}
			set
			{
				if ((this._intAnosMayoriaEdad != value))
				{
					this.SendPropertyChanging();
					this._intAnosMayoriaEdad = value;
					this.SendPropertyChanged("intAnosMayoriaEdad");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit handled by the standard setter. The mapping does not tie it to the two
		/// string columns that follow; each is tracked and saved on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitModoPRIVOTEC", DbType="Bit")]
		public System.Nullable<bool> bitModoPRIVOTEC
		{
			get
			{
				return this._bitModoPRIVOTEC;
			}
			set
			{
				if ((this._bitModoPRIVOTEC != value))
				{
					this.SendPropertyChanging();
					this._bitModoPRIVOTEC = value;
					this.SendPropertyChanged("bitModoPRIVOTEC");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) column, holding up to 2 GB of text. VarChar is non-Unicode, so characters
		/// outside the code page of the column's collation may not come back unchanged after a
		/// round trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioPRIVOTEC", DbType="VarChar(MAX)")]
		public string strUsuarioPRIVOTEC
		{
			get
			{
				return this._strUsuarioPRIVOTEC;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively. Replacing "abc" with
				// "ABC" counts as a change, and so does replacing null with an empty string, which
				// then stores '' instead of NULL.
				if ((this._strUsuarioPRIVOTEC != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioPRIVOTEC = value;
					this.SendPropertyChanged("strUsuarioPRIVOTEC");
				}
			}
		}
		
		/// <summary>
		/// Stored and returned as plain VarChar text. The property applies no transformation in
		/// either direction, so whatever is assigned is exactly what SubmitChanges writes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strContrasenaPRIVOTEC", DbType="VarChar(MAX)")]
		public string strContrasenaPRIVOTEC
		{
			get
			{
				return this._strContrasenaPRIVOTEC;
			}
			set
			{
				if ((this._strContrasenaPRIVOTEC != value))
				{
					this.SendPropertyChanging();
					this._strContrasenaPRIVOTEC = value;
					this.SendPropertyChanged("strContrasenaPRIVOTEC");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. As with every column here, the row is marked as dirty only when the new
		/// value differs from the stored one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGuardarWsPRIVOTEC", DbType="Bit")]
		public System.Nullable<bool> bitGuardarWsPRIVOTEC
		{
			get
			{
				return this._bitGuardarWsPRIVOTEC;
			}
			set
			{
				if ((this._bitGuardarWsPRIVOTEC != value))
				{
					this.SendPropertyChanging();
					this._bitGuardarWsPRIVOTEC = value;
					this.SendPropertyChanged("bitGuardarWsPRIVOTEC");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with no special handling in this class. Nothing here sets it when other
		/// properties change; it is tracked and saved like any other column.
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
		/// Nullable Bit, separate from conf_modificado in the mapping; assigning one never touches
		/// the other.
		/// </summary>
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
		
		/// <summary>
		/// This is the second primary-key column. With intpkIdConfiguracion it forms the identity
		/// that LINQ to SQL puts in the WHERE clause of UPDATE and DELETE statements and uses to
		/// find objects already loaded. The default 0 is a real key value, not a marker for
		/// "unset".
		/// </summary>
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
		
		/// <summary>
		/// VarChar(50) NOT NULL with CanBeNull=false, so the column accepts at most 50 characters
		/// and no NULL. The field starts null in a new object, so a value has to be assigned before
		/// inserting. A 60-character string is refused by SQL Server with a truncation error under
		/// default settings rather than stored.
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
				// CanBeNull only describes the column; it does not stop null from being assigned
				// here. The setter compares contents just as it does for the other strings.
				if ((this._bits_replica != value))
				{
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. In an if statement it needs == true or GetValueOrDefault(), because a
		/// bool? cannot be used directly as a condition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIdentificacionString", DbType="Bit")]
		public System.Nullable<bool> bitIdentificacionString
		{
			get
			{
				return this._bitIdentificacionString;
			}
			set
			{
				if ((this._bitIdentificacionString != value))
				{
					this.SendPropertyChanging();
					this._bitIdentificacionString = value;
					this.SendPropertyChanged("bitIdentificacionString");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Testing it with == true treats null the same as false, while testing it
		/// with != false treats null the same as true, so the choice of test decides how rows
		/// holding NULL behave.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDataAuthorization", DbType="Bit")]
		public System.Nullable<bool> bitDataAuthorization
		{
			get
			{
				return this._bitDataAuthorization;
			}
			set
			{
				if ((this._bitDataAuthorization != value))
				{
					this.SendPropertyChanging();
					this._bitDataAuthorization = value;
					this.SendPropertyChanged("bitDataAuthorization");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. The C# comparison keeps trailing spaces, so "a " replacing "a" counts
		/// as a change and is written, even though SQL Server's own equality ignores trailing
		/// spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMsgDataAuthorization", DbType="VarChar(MAX)")]
		public string strMsgDataAuthorization
		{
			get
			{
				return this._strMsgDataAuthorization;
			}
			set
			{
				if ((this._strMsgDataAuthorization != value))
				{
					this.SendPropertyChanging();
					this._strMsgDataAuthorization = value;
					this.SendPropertyChanged("strMsgDataAuthorization");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text with the same ordinal, case-sensitive change test as the other
		/// strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMsgFingerprintAuthorization", DbType="VarChar(MAX)")]
		public string strMsgFingerprintAuthorization
		{
			get
			{
				return this._strMsgFingerprintAuthorization;
			}
			set
			{
				if ((this._strMsgFingerprintAuthorization != value))
				{
					this.SendPropertyChanging();
					this._strMsgFingerprintAuthorization = value;
					this.SendPropertyChanged("strMsgFingerprintAuthorization");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. With the lifted &amp; and | operators, null &amp; false is false and null
		/// | true is true, while null &amp; true stays null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applyTermPlan", DbType="Bit")]
		public System.Nullable<bool> applyTermPlan
		{
			get
			{
				return this._applyTermPlan;
			}
			set
			{
				if ((this._applyTermPlan != value))
				{
					this.SendPropertyChanging();
					this._applyTermPlan = value;
					this.SendPropertyChanged("applyTermPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The setter moves between its three states freely; any transition,
		/// including true to null, counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applyCreditRegistrationPlan", DbType="Bit")]
		public System.Nullable<bool> applyCreditRegistrationPlan
		{
			get
			{
				return this._applyCreditRegistrationPlan;
			}
			set
			{
				if ((this._applyCreditRegistrationPlan != value))
				{
					this.SendPropertyChanging();
					this._applyCreditRegistrationPlan = value;
					this.SendPropertyChanged("applyCreditRegistrationPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, loaded straight into its backing field, so the value read from the
		/// database raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAddDataAutoRegister", DbType="Bit")]
		public System.Nullable<bool> bitAddDataAutoRegister
		{
			get
			{
				return this._bitAddDataAutoRegister;
			}
			set
			{
				if ((this._bitAddDataAutoRegister != value))
				{
					this.SendPropertyChanging();
					this._bitAddDataAutoRegister = value;
					this.SendPropertyChanged("bitAddDataAutoRegister");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL held in a plain int. A new object starts at 0; int arithmetic done before
		/// assigning wraps around silently on overflow in an unchecked context, and the wrapped
		/// number is what gets stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasBloqueoCancelacionDA", DbType="Int NOT NULL")]
		public int intDiasBloqueoCancelacionDA
		{
			get
			{
				return this._intDiasBloqueoCancelacionDA;
			}
			set
			{
				if ((this._intDiasBloqueoCancelacionDA != value))
				{
					this.SendPropertyChanging();
					this._intDiasBloqueoCancelacionDA = value;
					this.SendPropertyChanged("intDiasBloqueoCancelacionDA");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not link it to intPeriodosEncuestaMedicaPorPeriodos
		/// below; one can be set while the other stays null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitudEncuestaMedicaPorPeriodos", DbType="Bit")]
		public System.Nullable<bool> bitSolicitudEncuestaMedicaPorPeriodos
		{
			get
			{
				return this._bitSolicitudEncuestaMedicaPorPeriodos;
			}
			set
			{
				if ((this._bitSolicitudEncuestaMedicaPorPeriodos != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitudEncuestaMedicaPorPeriodos = value;
					this.SendPropertyChanged("bitSolicitudEncuestaMedicaPorPeriodos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Arithmetic with a null operand gives null, so 3 + this property is null
		/// whenever the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPeriodosEncuestaMedicaPorPeriodos", DbType="Int")]
		public System.Nullable<int> intPeriodosEncuestaMedicaPorPeriodos
		{
			get
			{
				return this._intPeriodosEncuestaMedicaPorPeriodos;
			}
			set
			{
				if ((this._intPeriodosEncuestaMedicaPorPeriodos != value))
				{
					this.SendPropertyChanging();
					this._intPeriodosEncuestaMedicaPorPeriodos = value;
					this.SendPropertyChanged("intPeriodosEncuestaMedicaPorPeriodos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. HasValue tells a stored NULL apart from a stored false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitOnlyPlanWeb", DbType="Bit")]
		public System.Nullable<bool> bitOnlyPlanWeb
		{
			get
			{
				return this._bitOnlyPlanWeb;
			}
			set
			{
				if ((this._bitOnlyPlanWeb != value))
				{
					this.SendPropertyChanging();
					this._bitOnlyPlanWeb = value;
					this.SendPropertyChanged("bitOnlyPlanWeb");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked with the same compare-then-notify setter as every other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_con_bitClientsFilter", DbType="Bit")]
		public System.Nullable<bool> con_bitClientsFilter
		{
			get
			{
				return this._con_bitClientsFilter;
			}
			set
			{
				if ((this._con_bitClientsFilter != value))
				{
					this.SendPropertyChanging();
					this._con_bitClientsFilter = value;
					this.SendPropertyChanged("con_bitClientsFilter");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Reassigning the current value, for example true over true, leaves the row
		/// untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitOnlyBranchWeb", DbType="Bit")]
		public System.Nullable<bool> bitOnlyBranchWeb
		{
			get
			{
				return this._bitOnlyBranchWeb;
			}
			set
			{
				if ((this._bitOnlyBranchWeb != value))
				{
					this.SendPropertyChanging();
					this._bitOnlyBranchWeb = value;
					this.SendPropertyChanged("bitOnlyBranchWeb");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Relational comparisons against null are false in both directions, so null
		/// &gt; 5 and null &lt;= 5 are both false; code comparing this with a threshold has to
		/// handle null on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeCloseSessionRALTERO", DbType="Int")]
		public System.Nullable<int> intTimeCloseSessionRALTERO
		{
			get
			{
				return this._intTimeCloseSessionRALTERO;
			}
			set
			{
				if ((this._intTimeCloseSessionRALTERO != value))
				{
					this.SendPropertyChanging();
					this._intTimeCloseSessionRALTERO = value;
					this.SendPropertyChanged("intTimeCloseSessionRALTERO");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. A cast such as (int)intApplicationId throws InvalidOperationException when
		/// the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intApplicationId", DbType="Int")]
		public System.Nullable<int> intApplicationId
		{
			get
			{
				return this._intApplicationId;
			}
			set
			{
				if ((this._intApplicationId != value))
				{
					this.SendPropertyChanging();
					this._intApplicationId = value;
					this.SendPropertyChanged("intApplicationId");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() turns a stored NULL into false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFotoOBG", DbType="Bit")]
		public System.Nullable<bool> bitFotoOBG
		{
			get
			{
				return this._bitFotoOBG;
			}
			set
			{
				if ((this._bitFotoOBG != value))
				{
					this.SendPropertyChanging();
					this._bitFotoOBG = value;
					this.SendPropertyChanged("bitFotoOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states; null and false are distinct both here and in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNovedadOBG", DbType="Bit")]
		public System.Nullable<bool> bitNovedadOBG
		{
			get
			{
				return this._bitNovedadOBG;
			}
			set
			{
				if ((this._bitNovedadOBG != value))
				{
					this.SendPropertyChanging();
					this._bitNovedadOBG = value;
					this.SendPropertyChanged("bitNovedadOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, changed only through the standard setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEpsOBG", DbType="Bit")]
		public System.Nullable<bool> bitEpsOBG
		{
			get
			{
				return this._bitEpsOBG;
			}
			set
			{
				if ((this._bitEpsOBG != value))
				{
					this.SendPropertyChanging();
					this._bitEpsOBG = value;
					this.SendPropertyChanged("bitEpsOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Changing it raises PropertyChanging with the shared empty-name arguments,
		/// then PropertyChanged with its own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEmailOBG", DbType="Bit")]
		public System.Nullable<bool> bitEmailOBG
		{
			get
			{
				return this._bitEmailOBG;
			}
			set
			{
				if ((this._bitEmailOBG != value))
				{
					this.SendPropertyChanging();
					this._bitEmailOBG = value;
					this.SendPropertyChanged("bitEmailOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The setter's lifted != counts null to true as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTelefonoOBG", DbType="Bit")]
		public System.Nullable<bool> bitTelefonoOBG
		{
			get
			{
				return this._bitTelefonoOBG;
			}
			set
			{
				if ((this._bitTelefonoOBG != value))
				{
					this.SendPropertyChanging();
					this._bitTelefonoOBG = value;
					this.SendPropertyChanged("bitTelefonoOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCelularOBG", DbType="Bit")]
		public System.Nullable<bool> bitCelularOBG
		{
			get
			{
				return this._bitCelularOBG;
			}
			set
			{
				if ((this._bitCelularOBG != value))
				{
					this.SendPropertyChanging();
					this._bitCelularOBG = value;
					this.SendPropertyChanged("bitCelularOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Assigning the same value it already holds does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDireccionOBG", DbType="Bit")]
		public System.Nullable<bool> bitDireccionOBG
		{
			get
			{
				return this._bitDireccionOBG;
			}
			set
			{
				if ((this._bitDireccionOBG != value))
				{
					this.SendPropertyChanging();
					this._bitDireccionOBG = value;
					this.SendPropertyChanged("bitDireccionOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, following the same null-versus-false rules as the surrounding columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitBarrioOBG", DbType="Bit")]
		public System.Nullable<bool> bitBarrioOBG
		{
			get
			{
				return this._bitBarrioOBG;
			}
			set
			{
				if ((this._bitBarrioOBG != value))
				{
					this.SendPropertyChanging();
					this._bitBarrioOBG = value;
					this.SendPropertyChanged("bitBarrioOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Assigning it on an object no DataContext tracks still raises
		/// PropertyChanged for any other listener.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitAccount", DbType="Bit")]
		public System.Nullable<bool> DebitAccount
		{
			get
			{
				return this._DebitAccount;
			}
			set
			{
				if ((this._DebitAccount != value))
				{
					this.SendPropertyChanging();
					this._DebitAccount = value;
					this.SendPropertyChanged("DebitAccount");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping gives its numbers no meaning and sets no allowed set, so any
		/// 32-bit value or NULL is stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntegrationWith", DbType="Int")]
		public System.Nullable<int> IntegrationWith
		{
			get
			{
				return this._IntegrationWith;
			}
			set
			{
				if ((this._IntegrationWith != value))
				{
					this.SendPropertyChanging();
					this._IntegrationWith = value;
					this.SendPropertyChanged("IntegrationWith");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) string; null and "" are saved differently, as NULL and as an empty string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AgreementCode", DbType="VarChar(MAX)")]
		public string AgreementCode
		{
			get
			{
				return this._AgreementCode;
			}
			set
			{
				if ((this._AgreementCode != value))
				{
					this.SendPropertyChanging();
					this._AgreementCode = value;
					this.SendPropertyChanged("AgreementCode");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) string with the ordinal, case-sensitive change test.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AgreementName", DbType="VarChar(MAX)")]
		public string AgreementName
		{
			get
			{
				return this._AgreementName;
			}
			set
			{
				if ((this._AgreementName != value))
				{
					this.SendPropertyChanging();
					this._AgreementName = value;
					this.SendPropertyChanged("AgreementName");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. A stored NULL tested with == true behaves like false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstSelfRegistrationPayment", DbType="Bit")]
		public System.Nullable<bool> FirstSelfRegistrationPayment
		{
			get
			{
				return this._FirstSelfRegistrationPayment;
			}
			set
			{
				if ((this._FirstSelfRegistrationPayment != value))
				{
					this.SendPropertyChanging();
					this._FirstSelfRegistrationPayment = value;
					this.SendPropertyChanged("FirstSelfRegistrationPayment");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. Line breaks and other characters are kept as assigned, within the
		/// limits of the non-Unicode column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MessageAfterAccountRegistration", DbType="VarChar(MAX)")]
		public string MessageAfterAccountRegistration
		{
			get
			{
				return this._MessageAfterAccountRegistration;
			}
			set
			{
				if ((this._MessageAfterAccountRegistration != value))
				{
					this.SendPropertyChanging();
					this._MessageAfterAccountRegistration = value;
					this.SendPropertyChanged("MessageAfterAccountRegistration");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not make it exclusive with CheckingAccount; both may be
		/// true at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SavingAccount", DbType="Bit")]
		public System.Nullable<bool> SavingAccount
		{
			get
			{
				return this._SavingAccount;
			}
			set
			{
				if ((this._SavingAccount != value))
				{
					this.SendPropertyChanging();
					this._SavingAccount = value;
					this.SendPropertyChanged("SavingAccount");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked independently of SavingAccount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckingAccount", DbType="Bit")]
		public System.Nullable<bool> CheckingAccount
		{
			get
			{
				return this._CheckingAccount;
			}
			set
			{
				if ((this._CheckingAccount != value))
				{
					this.SendPropertyChanging();
					this._CheckingAccount = value;
					this.SendPropertyChanged("CheckingAccount");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Zero and NULL are different stored values, and moving from one to the
		/// other counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numberRetryCollect", DbType="Int")]
		public System.Nullable<int> numberRetryCollect
		{
			get
			{
				return this._numberRetryCollect;
			}
			set
			{
				if ((this._numberRetryCollect != value))
				{
					this.SendPropertyChanging();
					this._numberRetryCollect = value;
					this.SendPropertyChanged("numberRetryCollect");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The setter does not check it against numberOfAllowedChanges below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_allowChangeBranch", DbType="Bit")]
		public System.Nullable<bool> allowChangeBranch
		{
			get
			{
				return this._allowChangeBranch;
			}
			set
			{
				if ((this._allowChangeBranch != value))
				{
					this.SendPropertyChanging();
					this._allowChangeBranch = value;
					this.SendPropertyChanged("allowChangeBranch");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Negative values are accepted, since the mapping sets no lower bound.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numberOfAllowedChanges", DbType="Int")]
		public System.Nullable<int> numberOfAllowedChanges
		{
			get
			{
				return this._numberOfAllowedChanges;
			}
			set
			{
				if ((this._numberOfAllowedChanges != value))
				{
					this.SendPropertyChanging();
					this._numberOfAllowedChanges = value;
					this.SendPropertyChanged("numberOfAllowedChanges");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It is a separate column from ockUserByAttendedAppointment further down;
		/// each is mapped and tracked on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lockUserByAttendedAppointment", DbType="Bit")]
		public System.Nullable<bool> lockUserByAttendedAppointment
		{
			get
			{
				return this._lockUserByAttendedAppointment;
			}
			set
			{
				if ((this._lockUserByAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._lockUserByAttendedAppointment = value;
					this.SendPropertyChanged("lockUserByAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of numberLockDaysAttendedAppointment in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_setDaysLockByAttendedAppointment", DbType="Bit")]
		public System.Nullable<bool> setDaysLockByAttendedAppointment
		{
			get
			{
				return this._setDaysLockByAttendedAppointment;
			}
			set
			{
				if ((this._setDaysLockByAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._setDaysLockByAttendedAppointment = value;
					this.SendPropertyChanged("setDaysLockByAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping sets no unit or range; null stays distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numberLockDaysAttendedAppointment", DbType="Int")]
		public System.Nullable<int> numberLockDaysAttendedAppointment
		{
			get
			{
				return this._numberLockDaysAttendedAppointment;
			}
			set
			{
				if ((this._numberLockDaysAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._numberLockDaysAttendedAppointment = value;
					this.SendPropertyChanged("numberLockDaysAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked apart from the attended-appointment columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lockUserByNoAttendedAppointment", DbType="Bit")]
		public System.Nullable<bool> lockUserByNoAttendedAppointment
		{
			get
			{
				return this._lockUserByNoAttendedAppointment;
			}
			set
			{
				if ((this._lockUserByNoAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._lockUserByNoAttendedAppointment = value;
					this.SendPropertyChanged("lockUserByNoAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, paired with the previous column by name only; the code links them no
		/// further.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numberLockDaysNoAttendedAppointment", DbType="Int")]
		public System.Nullable<int> numberLockDaysNoAttendedAppointment
		{
			get
			{
				return this._numberLockDaysNoAttendedAppointment;
			}
			set
			{
				if ((this._numberLockDaysNoAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._numberLockDaysNoAttendedAppointment = value;
					this.SendPropertyChanged("numberLockDaysNoAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Its name ends with Q like several columns below; the mapping treats it
		/// like any other Bit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTecladovirtualQ", DbType="Bit")]
		public System.Nullable<bool> bitTecladovirtualQ
		{
			get
			{
				return this._bitTecladovirtualQ;
			}
			set
			{
				if ((this._bitTecladovirtualQ != value))
				{
					this.SendPropertyChanging();
					this._bitTecladovirtualQ = value;
					this.SendPropertyChanged("bitTecladovirtualQ");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Changing it from null to false writes 0 on the next save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFirmaHuellaQ", DbType="Bit")]
		public System.Nullable<bool> bitFirmaHuellaQ
		{
			get
			{
				return this._bitFirmaHuellaQ;
			}
			set
			{
				if ((this._bitFirmaHuellaQ != value))
				{
					this.SendPropertyChanging();
					this._bitFirmaHuellaQ = value;
					this.SendPropertyChanged("bitFirmaHuellaQ");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, stored and compared like the other three-state flags.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFirmaDigitalQ", DbType="Bit")]
		public System.Nullable<bool> bitFirmaDigitalQ
		{
			get
			{
				return this._bitFirmaDigitalQ;
			}
			set
			{
				if ((this._bitFirmaDigitalQ != value))
				{
					this.SendPropertyChanging();
					this._bitFirmaDigitalQ = value;
					this.SendPropertyChanged("bitFirmaDigitalQ");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. An expression such as intTiempoInactQ * 60 is null when the column is
		/// NULL, rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoInactQ", DbType="Int")]
		public System.Nullable<int> intTiempoInactQ
		{
			get
			{
				return this._intTiempoInactQ;
			}
			set
			{
				if ((this._intTiempoInactQ != value))
				{
					this.SendPropertyChanging();
					this._intTiempoInactQ = value;
					this.SendPropertyChanged("intTiempoInactQ");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, accepting any 32-bit value; the mapping does not limit it to a scale.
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
		
		/// <summary>
		/// VarChar(MAX) text; an empty string stays empty and does not turn into NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMensajefinQ", DbType="VarChar(MAX)")]
		public string strMensajefinQ
		{
			get
			{
				return this._strMensajefinQ;
			}
			set
			{
				if ((this._strMensajefinQ != value))
				{
					this.SendPropertyChanging();
					this._strMensajefinQ = value;
					this.SendPropertyChanged("strMensajefinQ");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Taking .GetValueOrDefault() gives 0 for a NULL, which code using it as an
		/// interval should keep in mind.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinutesSendElectronicDocuments", DbType="Int")]
		public System.Nullable<int> MinutesSendElectronicDocuments
		{
			get
			{
				return this._MinutesSendElectronicDocuments;
			}
			set
			{
				if ((this._MinutesSendElectronicDocuments != value))
				{
					this.SendPropertyChanging();
					this._MinutesSendElectronicDocuments = value;
					this.SendPropertyChanged("MinutesSendElectronicDocuments");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, tracked apart from MinutesSendElectronicDocuments.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinutesGetStatesElectronicDocuments", DbType="Int")]
		public System.Nullable<int> MinutesGetStatesElectronicDocuments
		{
			get
			{
				return this._MinutesGetStatesElectronicDocuments;
			}
			set
			{
				if ((this._MinutesGetStatesElectronicDocuments != value))
				{
					this.SendPropertyChanging();
					this._MinutesGetStatesElectronicDocuments = value;
					this.SendPropertyChanged("MinutesGetStatesElectronicDocuments");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Like its neighbours it is stored as given, with no conversion between
		/// units.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoursLetGetStatesElectronicDocuments", DbType="Int")]
		public System.Nullable<int> HoursLetGetStatesElectronicDocuments
		{
			get
			{
				return this._HoursLetGetStatesElectronicDocuments;
			}
			set
			{
				if ((this._HoursLetGetStatesElectronicDocuments != value))
				{
					this.SendPropertyChanging();
					this._HoursLetGetStatesElectronicDocuments = value;
					this.SendPropertyChanged("HoursLetGetStatesElectronicDocuments");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; == true is false for both false and NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalServiceElectronicDocuments", DbType="Bit")]
		public System.Nullable<bool> LocalServiceElectronicDocuments
		{
			get
			{
				return this._LocalServiceElectronicDocuments;
			}
			set
			{
				if ((this._LocalServiceElectronicDocuments != value))
				{
					this.SendPropertyChanging();
					this._LocalServiceElectronicDocuments = value;
					this.SendPropertyChanged("LocalServiceElectronicDocuments");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit in the group of flags ending in OBG, all mapped the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPaisOBG", DbType="Bit")]
		public System.Nullable<bool> bitPaisOBG
		{
			get
			{
				return this._bitPaisOBG;
			}
			set
			{
				if ((this._bitPaisOBG != value))
				{
					this.SendPropertyChanging();
					this._bitPaisOBG = value;
					this.SendPropertyChanged("bitPaisOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Reading .Value throws when the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDepartamentoOBG", DbType="Bit")]
		public System.Nullable<bool> bitDepartamentoOBG
		{
			get
			{
				return this._bitDepartamentoOBG;
			}
			set
			{
				if ((this._bitDepartamentoOBG != value))
				{
					this.SendPropertyChanging();
					this._bitDepartamentoOBG = value;
					this.SendPropertyChanged("bitDepartamentoOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL according to the value last assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCiudadOBG", DbType="Bit")]
		public System.Nullable<bool> bitCiudadOBG
		{
			get
			{
				return this._bitCiudadOBG;
			}
			set
			{
				if ((this._bitCiudadOBG != value))
				{
					this.SendPropertyChanging();
					this._bitCiudadOBG = value;
					this.SendPropertyChanged("bitCiudadOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The compare-then-notify setter raises nothing for a repeated value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValidateClientMail", DbType="Bit")]
		public System.Nullable<bool> bitValidateClientMail
		{
			get
			{
				return this._bitValidateClientMail;
			}
			set
			{
				if ((this._bitValidateClientMail != value))
				{
					this.SendPropertyChanging();
					this._bitValidateClientMail = value;
					this.SendPropertyChanged("bitValidateClientMail");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, stored exactly as assigned with no encoding or transformation added
		/// by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_LICENCEKEY_WACOM_STU_430", DbType="VarChar(MAX)")]
		public string str_LICENCEKEY_WACOM_STU_430
		{
			get
			{
				return this._str_LICENCEKEY_WACOM_STU_430;
			}
			set
			{
				if ((this._str_LICENCEKEY_WACOM_STU_430 != value))
				{
					this.SendPropertyChanging();
					this._str_LICENCEKEY_WACOM_STU_430 = value;
					this.SendPropertyChanged("str_LICENCEKEY_WACOM_STU_430");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL as a plain int; a new object starts at 0, and that 0 is inserted unless
		/// replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intReactivationDuration", DbType="Int NOT NULL")]
		public int intReactivationDuration
		{
			get
			{
				return this._intReactivationDuration;
			}
			set
			{
				if ((this._intReactivationDuration != value))
				{
					this.SendPropertyChanging();
					this._intReactivationDuration = value;
					this.SendPropertyChanged("intReactivationDuration");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL. The mapping sets no relation to intReactivationDuration; each takes any
		/// 32-bit value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intReactivationLimit", DbType="Int NOT NULL")]
		public int intReactivationLimit
		{
			get
			{
				return this._intReactivationLimit;
			}
			set
			{
				if ((this._intReactivationLimit != value))
				{
					this.SendPropertyChanging();
					this._intReactivationLimit = value;
					this.SendPropertyChanged("intReactivationLimit");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It is independent of allowWhiteListOnTCAM and
		/// allowAlterWhiteListWithTriggerRALTERO in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIngressWhiteList", DbType="Bit")]
		public System.Nullable<bool> bitIngressWhiteList
		{
			get
			{
				return this._bitIngressWhiteList;
			}
			set
			{
				if ((this._bitIngressWhiteList != value))
				{
					this.SendPropertyChanging();
					this._bitIngressWhiteList = value;
					this.SendPropertyChanged("bitIngressWhiteList");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, first of several timing columns that follow; each can be NULL on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeGetWhiteList", DbType="Int")]
		public System.Nullable<int> intTimeGetWhiteList
		{
			get
			{
				return this._intTimeGetWhiteList;
			}
			set
			{
				if ((this._intTimeGetWhiteList != value))
				{
					this.SendPropertyChanging();
					this._intTimeGetWhiteList = value;
					this.SendPropertyChanged("intTimeGetWhiteList");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. NULL and 0 are stored differently, and switching between them counts as a
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeInsertEntries", DbType="Int")]
		public System.Nullable<int> intTimeInsertEntries
		{
			get
			{
				return this._intTimeInsertEntries;
			}
			set
			{
				if ((this._intTimeInsertEntries != value))
				{
					this.SendPropertyChanging();
					this._intTimeInsertEntries = value;
					this.SendPropertyChanged("intTimeInsertEntries");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, tracked with the same setter as its neighbours.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeGetConfiguration", DbType="Int")]
		public System.Nullable<int> intTimeGetConfiguration
		{
			get
			{
				return this._intTimeGetConfiguration;
			}
			set
			{
				if ((this._intTimeGetConfiguration != value))
				{
					this.SendPropertyChanging();
					this._intTimeGetConfiguration = value;
					this.SendPropertyChanged("intTimeGetConfiguration");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Comparisons such as &gt; 0 are false when it is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeGetClientMessages", DbType="Int")]
		public System.Nullable<int> intTimeGetClientMessages
		{
			get
			{
				return this._intTimeGetClientMessages;
			}
			set
			{
				if ((this._intTimeGetClientMessages != value))
				{
					this.SendPropertyChanging();
					this._intTimeGetClientMessages = value;
					this.SendPropertyChanged("intTimeGetClientMessages");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int; the mapping accepts negative values here as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeGetTerminal", DbType="Int")]
		public System.Nullable<int> intTimeGetTerminal
		{
			get
			{
				return this._intTimeGetTerminal;
			}
			set
			{
				if ((this._intTimeGetTerminal != value))
				{
					this.SendPropertyChanging();
					this._intTimeGetTerminal = value;
					this.SendPropertyChanged("intTimeGetTerminal");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL as a plain bool, false in a new object and never null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRestrictHighRiskAgenda", DbType="Bit NOT NULL")]
		public bool bitRestrictHighRiskAgenda
		{
			get
			{
				return this._bitRestrictHighRiskAgenda;
			}
			set
			{
				if ((this._bitRestrictHighRiskAgenda != value))
				{
					this.SendPropertyChanging();
					this._bitRestrictHighRiskAgenda = value;
					this.SendPropertyChanged("bitRestrictHighRiskAgenda");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. Unlike the nullable flags, it has no third state to handle when read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSelectCityBeforeBranch", DbType="Bit NOT NULL")]
		public bool bitSelectCityBeforeBranch
		{
			get
			{
				return this._bitSelectCityBeforeBranch;
			}
			set
			{
				if ((this._bitSelectCityBeforeBranch != value))
				{
					this.SendPropertyChanging();
					this._bitSelectCityBeforeBranch = value;
					this.SendPropertyChanged("bitSelectCityBeforeBranch");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() gives false for NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRetiredClient", DbType="Bit")]
		public System.Nullable<bool> bitRetiredClient
		{
			get
			{
				return this._bitRetiredClient;
			}
			set
			{
				if ((this._bitRetiredClient != value))
				{
					this.SendPropertyChanging();
					this._bitRetiredClient = value;
					this.SendPropertyChanged("bitRetiredClient");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not connect it to daysWithoutCurrentPlan.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDebugCustomerFootprintsWithoutCurrentPlan", DbType="Bit")]
		public System.Nullable<bool> bitDebugCustomerFootprintsWithoutCurrentPlan
		{
			get
			{
				return this._bitDebugCustomerFootprintsWithoutCurrentPlan;
			}
			set
			{
				if ((this._bitDebugCustomerFootprintsWithoutCurrentPlan != value))
				{
					this.SendPropertyChanging();
					this._bitDebugCustomerFootprintsWithoutCurrentPlan = value;
					this.SendPropertyChanged("bitDebugCustomerFootprintsWithoutCurrentPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no enforced range, so 0, negative values and NULL are all stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_daysWithoutCurrentPlan", DbType="Int")]
		public System.Nullable<int> daysWithoutCurrentPlan
		{
			get
			{
				return this._daysWithoutCurrentPlan;
			}
			set
			{
				if ((this._daysWithoutCurrentPlan != value))
				{
					this.SendPropertyChanging();
					this._daysWithoutCurrentPlan = value;
					this.SendPropertyChanged("daysWithoutCurrentPlan");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL held in a plain bool; inserting a new object without setting it writes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAllowOtherPlansBranch", DbType="Bit NOT NULL")]
		public bool bitAllowOtherPlansBranch
		{
			get
			{
				return this._bitAllowOtherPlansBranch;
			}
			set
			{
				if ((this._bitAllowOtherPlansBranch != value))
				{
					this.SendPropertyChanging();
					this._bitAllowOtherPlansBranch = value;
					this.SendPropertyChanged("bitAllowOtherPlansBranch");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. Reassigning false over false raises no events and leaves the row
		/// unmodified.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_allowAlterWhiteListWithTriggerRALTERO", DbType="Bit NOT NULL")]
		public bool allowAlterWhiteListWithTriggerRALTERO
		{
			get
			{
				return this._allowAlterWhiteListWithTriggerRALTERO;
			}
			set
			{
				if ((this._allowAlterWhiteListWithTriggerRALTERO != value))
				{
					this.SendPropertyChanging();
					this._allowAlterWhiteListWithTriggerRALTERO = value;
					this.SendPropertyChanged("allowAlterWhiteListWithTriggerRALTERO");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping does not limit it to 1 through 31; any 32-bit value or NULL is
		/// accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_specificDayMonth", DbType="Int")]
		public System.Nullable<int> specificDayMonth
		{
			get
			{
				return this._specificDayMonth;
			}
			set
			{
				if ((this._specificDayMonth != value))
				{
					this.SendPropertyChanging();
					this._specificDayMonth = value;
					this.SendPropertyChanged("specificDayMonth");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states, tracked independently of bitRenovatedClient.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNewClient", DbType="Bit")]
		public System.Nullable<bool> bitNewClient
		{
			get
			{
				return this._bitNewClient;
			}
			set
			{
				if ((this._bitNewClient != value))
				{
					this.SendPropertyChanging();
					this._bitNewClient = value;
					this.SendPropertyChanged("bitNewClient");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; null and false count as different values in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRenovatedClient", DbType="Bit")]
		public System.Nullable<bool> bitRenovatedClient
		{
			get
			{
				return this._bitRenovatedClient;
			}
			set
			{
				if ((this._bitRenovatedClient != value))
				{
					this.SendPropertyChanging();
					this._bitRenovatedClient = value;
					this.SendPropertyChanged("bitRenovatedClient");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, standard compare-then-notify setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRenovateReservationsNewBuy", DbType="Bit")]
		public System.Nullable<bool> bitRenovateReservationsNewBuy
		{
			get
			{
				return this._bitRenovateReservationsNewBuy;
			}
			set
			{
				if ((this._bitRenovateReservationsNewBuy != value))
				{
					this.SendPropertyChanging();
					this._bitRenovateReservationsNewBuy = value;
					this.SendPropertyChanged("bitRenovateReservationsNewBuy");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, stored as given with no unit conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LimitAssingTime", DbType="Int")]
		public System.Nullable<int> LimitAssingTime
		{
			get
			{
				return this._LimitAssingTime;
			}
			set
			{
				if ((this._LimitAssingTime != value))
				{
					this.SendPropertyChanging();
					this._LimitAssingTime = value;
					this.SendPropertyChanged("LimitAssingTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping does not compare it with LimitAssingTime; either may be
		/// larger.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LimitCancelTime", DbType="Int")]
		public System.Nullable<int> LimitCancelTime
		{
			get
			{
				return this._LimitCancelTime;
			}
			set
			{
				if ((this._LimitCancelTime != value))
				{
					this.SendPropertyChanging();
					this._LimitCancelTime = value;
					this.SendPropertyChanged("LimitCancelTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, tracked apart from the other timing columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTimeInsertWhiteListOnTCAM", DbType="Int")]
		public System.Nullable<int> intTimeInsertWhiteListOnTCAM
		{
			get
			{
				return this._intTimeInsertWhiteListOnTCAM;
			}
			set
			{
				if ((this._intTimeInsertWhiteListOnTCAM != value))
				{
					this.SendPropertyChanging();
					this._intTimeInsertWhiteListOnTCAM = value;
					this.SendPropertyChanged("intTimeInsertWhiteListOnTCAM");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. == true treats a stored NULL as not set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_allowWhiteListOnTCAM", DbType="Bit")]
		public System.Nullable<bool> allowWhiteListOnTCAM
		{
			get
			{
				return this._allowWhiteListOnTCAM;
			}
			set
			{
				if ((this._allowWhiteListOnTCAM != value))
				{
					this.SendPropertyChanging();
					this._allowWhiteListOnTCAM = value;
					this.SendPropertyChanged("allowWhiteListOnTCAM");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitInvoiceNumberForEcuador", DbType="Bit")]
		public System.Nullable<bool> bitInvoiceNumberForEcuador
		{
			get
			{
				return this._bitInvoiceNumberForEcuador;
			}
			set
			{
				if ((this._bitInvoiceNumberForEcuador != value))
				{
					this.SendPropertyChanging();
					this._bitInvoiceNumberForEcuador = value;
					this.SendPropertyChanged("bitInvoiceNumberForEcuador");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Using it as a bound needs a null check first, since null &lt;= x is false
		/// for every x.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intLimitNumberDaysReports", DbType="Int")]
		public System.Nullable<int> intLimitNumberDaysReports
		{
			get
			{
				return this._intLimitNumberDaysReports;
			}
			set
			{
				if ((this._intLimitNumberDaysReports != value))
				{
					this.SendPropertyChanging();
					this._intLimitNumberDaysReports = value;
					this.SendPropertyChanged("intLimitNumberDaysReports");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, first of a run of flags that share the same three-state mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrainingGoal", DbType="Bit")]
		public System.Nullable<bool> TrainingGoal
		{
			get
			{
				return this._TrainingGoal;
			}
			set
			{
				if ((this._TrainingGoal != value))
				{
					this.SendPropertyChanging();
					this._TrainingGoal = value;
					this.SendPropertyChanged("TrainingGoal");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; assigning the value it already holds is ignored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstTimeGym", DbType="Bit")]
		public System.Nullable<bool> FirstTimeGym
		{
			get
			{
				return this._FirstTimeGym;
			}
			set
			{
				if ((this._FirstTimeGym != value))
				{
					this.SendPropertyChanging();
					this._FirstTimeGym = value;
					this.SendPropertyChanged("FirstTimeGym");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; .Value throws on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HowKnow", DbType="Bit")]
		public System.Nullable<bool> HowKnow
		{
			get
			{
				return this._HowKnow;
			}
			set
			{
				if ((this._HowKnow != value))
				{
					this.SendPropertyChanging();
					this._HowKnow = value;
					this.SendPropertyChanged("HowKnow");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, changed only through the compare-then-notify setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HealthServicesWhitAdditionalCashings", DbType="Bit")]
		public System.Nullable<bool> HealthServicesWhitAdditionalCashings
		{
			get
			{
				return this._HealthServicesWhitAdditionalCashings;
			}
			set
			{
				if ((this._HealthServicesWhitAdditionalCashings != value))
				{
					this.SendPropertyChanging();
					this._HealthServicesWhitAdditionalCashings = value;
					this.SendPropertyChanged("HealthServicesWhitAdditionalCashings");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. A change from true to null marks the row as modified and later writes
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangePlanEqualValue", DbType="Bit")]
		public System.Nullable<bool> ChangePlanEqualValue
		{
			get
			{
				return this._ChangePlanEqualValue;
			}
			set
			{
				if ((this._ChangePlanEqualValue != value))
				{
					this.SendPropertyChanging();
					this._ChangePlanEqualValue = value;
					this.SendPropertyChanged("ChangePlanEqualValue");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of ChangePlanEqualValue in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaveTicketsPreviousPlan", DbType="Bit")]
		public System.Nullable<bool> SaveTicketsPreviousPlan
		{
			get
			{
				return this._SaveTicketsPreviousPlan;
			}
			set
			{
				if ((this._SaveTicketsPreviousPlan != value))
				{
					this.SendPropertyChanging();
					this._SaveTicketsPreviousPlan = value;
					this.SendPropertyChanged("SaveTicketsPreviousPlan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the usual null-versus-false distinction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPlanNoVigenteCongelacion", DbType="Bit")]
		public System.Nullable<bool> bitPlanNoVigenteCongelacion
		{
			get
			{
				return this._bitPlanNoVigenteCongelacion;
			}
			set
			{
				if ((this._bitPlanNoVigenteCongelacion != value))
				{
					this.SendPropertyChanging();
					this._bitPlanNoVigenteCongelacion = value;
					this.SendPropertyChanged("bitPlanNoVigenteCongelacion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Its long name is also the column name, because no Name is given in the
		/// attribute.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitValidaciondelnumerocelulardelosclientes", DbType="Bit")]
		public System.Nullable<bool> bitValidaciondelnumerocelulardelosclientes
		{
			get
			{
				return this._bitValidaciondelnumerocelulardelosclientes;
			}
			set
			{
				if ((this._bitValidaciondelnumerocelulardelosclientes != value))
				{
					this.SendPropertyChanging();
					this._bitValidaciondelnumerocelulardelosclientes = value;
					this.SendPropertyChanged("bitValidaciondelnumerocelulardelosclientes");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit bound to its own column, separate from lockUserByAttendedAppointment.
		/// Assigning one of the two never changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ockUserByAttendedAppointment", DbType="Bit")]
		public System.Nullable<bool> ockUserByAttendedAppointment
		{
			get
			{
				return this._ockUserByAttendedAppointment;
			}
			set
			{
				if ((this._ockUserByAttendedAppointment != value))
				{
					this.SendPropertyChanging();
					this._ockUserByAttendedAppointment = value;
					this.SendPropertyChanged("ockUserByAttendedAppointment");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() gives false for a stored NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCodigoPromocional", DbType="Bit")]
		public System.Nullable<bool> bitCodigoPromocional
		{
			get
			{
				return this._bitCodigoPromocional;
			}
			set
			{
				if ((this._bitCodigoPromocional != value))
				{
					this.SendPropertyChanging();
					this._bitCodigoPromocional = value;
					this.SendPropertyChanged("bitCodigoPromocional");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not require the two limit columns below to have values
		/// when this is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLimiteReservaPersona", DbType="Bit")]
		public System.Nullable<bool> bitLimiteReservaPersona
		{
			get
			{
				return this._bitLimiteReservaPersona;
			}
			set
			{
				if ((this._bitLimiteReservaPersona != value))
				{
					this.SendPropertyChanging();
					this._bitLimiteReservaPersona = value;
					this.SendPropertyChanged("bitLimiteReservaPersona");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping does not check it against LimiteReservaPersonaSemana; for
		/// example, a daily value of 5 with a weekly value of 3 is stored as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LimiteReservaPersonaDia", DbType="Int")]
		public System.Nullable<int> LimiteReservaPersonaDia
		{
			get
			{
				return this._LimiteReservaPersonaDia;
			}
			set
			{
				if ((this._LimiteReservaPersonaDia != value))
				{
					this.SendPropertyChanging();
					this._LimiteReservaPersonaDia = value;
					this.SendPropertyChanged("LimiteReservaPersonaDia");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, tracked independently of the daily column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LimiteReservaPersonaSemana", DbType="Int")]
		public System.Nullable<int> LimiteReservaPersonaSemana
		{
			get
			{
				return this._LimiteReservaPersonaSemana;
			}
			set
			{
				if ((this._LimiteReservaPersonaSemana != value))
				{
					this.SendPropertyChanging();
					this._LimiteReservaPersonaSemana = value;
					this.SendPropertyChanged("LimiteReservaPersonaSemana");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPaisResidenciaAutoRegistro", DbType="Bit")]
		public System.Nullable<bool> bitPaisResidenciaAutoRegistro
		{
			get
			{
				return this._bitPaisResidenciaAutoRegistro;
			}
			set
			{
				if ((this._bitPaisResidenciaAutoRegistro != value))
				{
					this.SendPropertyChanging();
					this._bitPaisResidenciaAutoRegistro = value;
					this.SendPropertyChanged("bitPaisResidenciaAutoRegistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; HasValue separates NULL from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitfirmaContratosAcudienteMenor", DbType="Bit")]
		public System.Nullable<bool> bitfirmaContratosAcudienteMenor
		{
			get
			{
				return this._bitfirmaContratosAcudienteMenor;
			}
			set
			{
				if ((this._bitfirmaContratosAcudienteMenor != value))
				{
					this.SendPropertyChanging();
					this._bitfirmaContratosAcudienteMenor = value;
					this.SendPropertyChanged("bitfirmaContratosAcudienteMenor");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit whose member name doubles as the column name, since no Name is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede", DbType="Bit")]
		public System.Nullable<bool> bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede
		{
			get
			{
				return this._bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede;
			}
			set
			{
				if ((this._bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede != value))
				{
					this.SendPropertyChanging();
					this._bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede = value;
					this.SendPropertyChanged("bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. Any string, including one that matches nothing elsewhere, is stored
		/// without checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComercialPorDefectoAutoregistro", DbType="VarChar(MAX)")]
		public string ComercialPorDefectoAutoregistro
		{
			get
			{
				return this._ComercialPorDefectoAutoregistro;
			}
			set
			{
				if ((this._ComercialPorDefectoAutoregistro != value))
				{
					this.SendPropertyChanging();
					this._ComercialPorDefectoAutoregistro = value;
					this.SendPropertyChanged("ComercialPorDefectoAutoregistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. This class only stores the flag and does not itself change any identifier
		/// text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chkSaveAdiliadoSinCerosIzquierda", DbType="Bit")]
		public System.Nullable<bool> chkSaveAdiliadoSinCerosIzquierda
		{
			get
			{
				return this._chkSaveAdiliadoSinCerosIzquierda;
			}
			set
			{
				if ((this._chkSaveAdiliadoSinCerosIzquierda != value))
				{
					this.SendPropertyChanging();
					this._chkSaveAdiliadoSinCerosIzquierda = value;
					this.SendPropertyChanged("chkSaveAdiliadoSinCerosIzquierda");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the standard setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitVigenciaPlanesCompartidos", DbType="Bit")]
		public System.Nullable<bool> bitVigenciaPlanesCompartidos
		{
			get
			{
				return this._bitVigenciaPlanesCompartidos;
			}
			set
			{
				if ((this._bitVigenciaPlanesCompartidos != value))
				{
					this.SendPropertyChanging();
					this._bitVigenciaPlanesCompartidos = value;
					this.SendPropertyChanged("bitVigenciaPlanesCompartidos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; a stored NULL tested with == true behaves as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivarFuncionalidadArriendoLocker", DbType="Bit")]
		public System.Nullable<bool> bitActivarFuncionalidadArriendoLocker
		{
			get
			{
				return this._bitActivarFuncionalidadArriendoLocker;
			}
			set
			{
				if ((this._bitActivarFuncionalidadArriendoLocker != value))
				{
					this.SendPropertyChanging();
					this._bitActivarFuncionalidadArriendoLocker = value;
					this.SendPropertyChanged("bitActivarFuncionalidadArriendoLocker");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked independently of ComercialPorDefectoAutoregistro.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSeleccionObligatoriaComercialFacturar", DbType="Bit")]
		public System.Nullable<bool> bitSeleccionObligatoriaComercialFacturar
		{
			get
			{
				return this._bitSeleccionObligatoriaComercialFacturar;
			}
			set
			{
				if ((this._bitSeleccionObligatoriaComercialFacturar != value))
				{
					this.SendPropertyChanging();
					this._bitSeleccionObligatoriaComercialFacturar = value;
					this.SendPropertyChanged("bitSeleccionObligatoriaComercialFacturar");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The mapping does not force it to be positive; 0, negative values and NULL
		/// are all accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasClienteAntiguo_ConsideradoNuevo", DbType="Int")]
		public System.Nullable<int> intDiasClienteAntiguo_ConsideradoNuevo
		{
			get
			{
				return this._intDiasClienteAntiguo_ConsideradoNuevo;
			}
			set
			{
				if ((this._intDiasClienteAntiguo_ConsideradoNuevo != value))
				{
					this.SendPropertyChanging();
					this._intDiasClienteAntiguo_ConsideradoNuevo = value;
					this.SendPropertyChanged("intDiasClienteAntiguo_ConsideradoNuevo");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, stored exactly as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDarDebajaCliente", DbType="Int")]
		public System.Nullable<int> intDarDebajaCliente
		{
			get
			{
				return this._intDarDebajaCliente;
			}
			set
			{
				if ((this._intDarDebajaCliente != value))
				{
					this.SendPropertyChanging();
					this._intDarDebajaCliente = value;
					this.SendPropertyChanged("intDarDebajaCliente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; repeated assignment of the same value is ignored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivarInicioSesionAutiregistro", DbType="Bit")]
		public System.Nullable<bool> bitActivarInicioSesionAutiregistro
		{
			get
			{
				return this._bitActivarInicioSesionAutiregistro;
			}
			set
			{
				if ((this._bitActivarInicioSesionAutiregistro != value))
				{
					this.SendPropertyChanging();
					this._bitActivarInicioSesionAutiregistro = value;
					this.SendPropertyChanged("bitActivarInicioSesionAutiregistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, treated like every other three-state flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRUC", DbType="Bit")]
		public System.Nullable<bool> bitRUC
		{
			get
			{
				return this._bitRUC;
			}
			set
			{
				if ((this._bitRUC != value))
				{
					this.SendPropertyChanging();
					this._bitRUC = value;
					this.SendPropertyChanged("bitRUC");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not require the port and serial strings below to be set
		/// when this is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIntegracionconImpresoraFiscal", DbType="Bit")]
		public System.Nullable<bool> bitIntegracionconImpresoraFiscal
		{
			get
			{
				return this._bitIntegracionconImpresoraFiscal;
			}
			set
			{
				if ((this._bitIntegracionconImpresoraFiscal != value))
				{
					this.SendPropertyChanging();
					this._bitIntegracionconImpresoraFiscal = value;
					this.SendPropertyChanged("bitIntegracionconImpresoraFiscal");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, stored verbatim; the class does not check its format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PuertoImpresoraFiscal", DbType="VarChar(MAX)")]
		public string PuertoImpresoraFiscal
		{
			get
			{
				return this._PuertoImpresoraFiscal;
			}
			set
			{
				if ((this._PuertoImpresoraFiscal != value))
				{
					this.SendPropertyChanging();
					this._PuertoImpresoraFiscal = value;
					this.SendPropertyChanged("PuertoImpresoraFiscal");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text with the ordinal, case-sensitive change test.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialImpresoraFiscal", DbType="VarChar(MAX)")]
		public string SerialImpresoraFiscal
		{
			get
			{
				return this._SerialImpresoraFiscal;
			}
			set
			{
				if ((this._SerialImpresoraFiscal != value))
				{
					this.SendPropertyChanging();
					this._SerialImpresoraFiscal = value;
					this.SendPropertyChanged("SerialImpresoraFiscal");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of bitEnviarEnlanceFirmaContratosVentaEmpleado further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEnviarEnlanceFirmaContratosyFormatos", DbType="Bit")]
		public System.Nullable<bool> bitEnviarEnlanceFirmaContratosyFormatos
		{
			get
			{
				return this._bitEnviarEnlanceFirmaContratosyFormatos;
			}
			set
			{
				if ((this._bitEnviarEnlanceFirmaContratosyFormatos != value))
				{
					this.SendPropertyChanging();
					this._bitEnviarEnlanceFirmaContratosyFormatos = value;
					this.SendPropertyChanged("bitEnviarEnlanceFirmaContratosyFormatos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, one of the flags ending in Q, mapped like the rest.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFirmaVirtualQ", DbType="Bit")]
		public System.Nullable<bool> bitFirmaVirtualQ
		{
			get
			{
				return this._bitFirmaVirtualQ;
			}
			set
			{
				if ((this._bitFirmaVirtualQ != value))
				{
					this.SendPropertyChanging();
					this._bitFirmaVirtualQ = value;
					this.SendPropertyChanged("bitFirmaVirtualQ");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. Reading a NULL column gives null, not an empty string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMensajeCortesiaAutoregistro", DbType="VarChar(MAX)")]
		public string strMensajeCortesiaAutoregistro
		{
			get
			{
				return this._strMensajeCortesiaAutoregistro;
			}
			set
			{
				if ((this._strMensajeCortesiaAutoregistro != value))
				{
					this.SendPropertyChanging();
					this._strMensajeCortesiaAutoregistro = value;
					this.SendPropertyChanged("strMensajeCortesiaAutoregistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; null and false are different to both the setter and the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPermitirCortesiasAutoregistro", DbType="Bit")]
		public System.Nullable<bool> bitPermitirCortesiasAutoregistro
		{
			get
			{
				return this._bitPermitirCortesiasAutoregistro;
			}
			set
			{
				if ((this._bitPermitirCortesiasAutoregistro != value))
				{
					this.SendPropertyChanging();
					this._bitPermitirCortesiasAutoregistro = value;
					this.SendPropertyChanged("bitPermitirCortesiasAutoregistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() gives false on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFotoAutoRegistro", DbType="Bit")]
		public System.Nullable<bool> bitFotoAutoRegistro
		{
			get
			{
				return this._bitFotoAutoRegistro;
			}
			set
			{
				if ((this._bitFotoAutoRegistro != value))
				{
					this.SendPropertyChanging();
					this._bitFotoAutoRegistro = value;
					this.SendPropertyChanged("bitFotoAutoRegistro");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked apart from bitAgregar_cobros_adicionales_en_cortesias.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAgregar_cobros_adicionales_a_los_abonados", DbType="Bit")]
		public System.Nullable<bool> bitAgregar_cobros_adicionales_a_los_abonados
		{
			get
			{
				return this._bitAgregar_cobros_adicionales_a_los_abonados;
			}
			set
			{
				if ((this._bitAgregar_cobros_adicionales_a_los_abonados != value))
				{
					this.SendPropertyChanging();
					this._bitAgregar_cobros_adicionales_a_los_abonados = value;
					this.SendPropertyChanged("bitAgregar_cobros_adicionales_a_los_abonados");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit in the OBG group, stored as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstratoOBG", DbType="Bit")]
		public System.Nullable<bool> bitEstratoOBG
		{
			get
			{
				return this._bitEstratoOBG;
			}
			set
			{
				if ((this._bitEstratoOBG != value))
				{
					this.SendPropertyChanging();
					this._bitEstratoOBG = value;
					this.SendPropertyChanged("bitEstratoOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; assigning its current value has no effect.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMarcar_no_asistida_la_reserva", DbType="Bit")]
		public System.Nullable<bool> bitMarcar_no_asistida_la_reserva
		{
			get
			{
				return this._bitMarcar_no_asistida_la_reserva;
			}
			set
			{
				if ((this._bitMarcar_no_asistida_la_reserva != value))
				{
					this.SendPropertyChanging();
					this._bitMarcar_no_asistida_la_reserva = value;
					this.SendPropertyChanged("bitMarcar_no_asistida_la_reserva");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It is independent of bitRecuperarCarteraDurante_el_debito_automatico in
		/// the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCobrarInscripcion_enel_debito_automatico", DbType="Bit")]
		public System.Nullable<bool> bitCobrarInscripcion_enel_debito_automatico
		{
			get
			{
				return this._bitCobrarInscripcion_enel_debito_automatico;
			}
			set
			{
				if ((this._bitCobrarInscripcion_enel_debito_automatico != value))
				{
					this.SendPropertyChanging();
					this._bitCobrarInscripcion_enel_debito_automatico = value;
					this.SendPropertyChanged("bitCobrarInscripcion_enel_debito_automatico");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the standard three-state handling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRecuperarCarteraDurante_el_debito_automatico", DbType="Bit")]
		public System.Nullable<bool> bitRecuperarCarteraDurante_el_debito_automatico
		{
			get
			{
				return this._bitRecuperarCarteraDurante_el_debito_automatico;
			}
			set
			{
				if ((this._bitRecuperarCarteraDurante_el_debito_automatico != value))
				{
					this.SendPropertyChanging();
					this._bitRecuperarCarteraDurante_el_debito_automatico = value;
					this.SendPropertyChanged("bitRecuperarCarteraDurante_el_debito_automatico");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, first of several flags ending in fact, all mapped alike.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicitar_uso_de_comprobante_Fact", DbType="Bit")]
		public System.Nullable<bool> bit_Solicitar_uso_de_comprobante_Fact
		{
			get
			{
				return this._bit_Solicitar_uso_de_comprobante_Fact;
			}
			set
			{
				if ((this._bit_Solicitar_uso_de_comprobante_Fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicitar_uso_de_comprobante_Fact = value;
					this.SendPropertyChanged("bit_Solicitar_uso_de_comprobante_Fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; .Value throws if the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicitar_cuentas_de_libro_mayor_fact", DbType="Bit")]
		public System.Nullable<bool> bit_Solicitar_cuentas_de_libro_mayor_fact
		{
			get
			{
				return this._bit_Solicitar_cuentas_de_libro_mayor_fact;
			}
			set
			{
				if ((this._bit_Solicitar_cuentas_de_libro_mayor_fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicitar_cuentas_de_libro_mayor_fact = value;
					this.SendPropertyChanged("bit_Solicitar_cuentas_de_libro_mayor_fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked independently of bitDireccion_interiorOBG.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDireccion_exteriorOBG", DbType="Bit")]
		public System.Nullable<bool> bitDireccion_exteriorOBG
		{
			get
			{
				return this._bitDireccion_exteriorOBG;
			}
			set
			{
				if ((this._bitDireccion_exteriorOBG != value))
				{
					this.SendPropertyChanging();
					this._bitDireccion_exteriorOBG = value;
					this.SendPropertyChanged("bitDireccion_exteriorOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; a change from null to true raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDireccion_interiorOBG", DbType="Bit")]
		public System.Nullable<bool> bitDireccion_interiorOBG
		{
			get
			{
				return this._bitDireccion_interiorOBG;
			}
			set
			{
				if ((this._bitDireccion_interiorOBG != value))
				{
					this.SendPropertyChanging();
					this._bitDireccion_interiorOBG = value;
					this.SendPropertyChanged("bitDireccion_interiorOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit in the OBG group.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLocalidadOBG", DbType="Bit")]
		public System.Nullable<bool> bitLocalidadOBG
		{
			get
			{
				return this._bitLocalidadOBG;
			}
			set
			{
				if ((this._bitLocalidadOBG != value))
				{
					this.SendPropertyChanging();
					this._bitLocalidadOBG = value;
					this.SendPropertyChanged("bitLocalidadOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, not linked to bit_Solicitar_condiciones_de_pago_fact in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCondiciones_de_pagoOBG", DbType="Bit")]
		public System.Nullable<bool> bitCondiciones_de_pagoOBG
		{
			get
			{
				return this._bitCondiciones_de_pagoOBG;
			}
			set
			{
				if ((this._bitCondiciones_de_pagoOBG != value))
				{
					this.SendPropertyChanging();
					this._bitCondiciones_de_pagoOBG = value;
					this.SendPropertyChanged("bitCondiciones_de_pagoOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, not linked to bit_Solicitar_Moneda_fact.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMonedaOBG", DbType="Bit")]
		public System.Nullable<bool> bitMonedaOBG
		{
			get
			{
				return this._bitMonedaOBG;
			}
			set
			{
				if ((this._bitMonedaOBG != value))
				{
					this.SendPropertyChanging();
					this._bitMonedaOBG = value;
					this.SendPropertyChanged("bitMonedaOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitImpuestosOBG", DbType="Bit")]
		public System.Nullable<bool> bitImpuestosOBG
		{
			get
			{
				return this._bitImpuestosOBG;
			}
			set
			{
				if ((this._bitImpuestosOBG != value))
				{
					this.SendPropertyChanging();
					this._bitImpuestosOBG = value;
					this.SendPropertyChanged("bitImpuestosOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; == true treats NULL as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNumero_de_registro_ID_tributarioOBG", DbType="Bit")]
		public System.Nullable<bool> bitNumero_de_registro_ID_tributarioOBG
		{
			get
			{
				return this._bitNumero_de_registro_ID_tributarioOBG;
			}
			set
			{
				if ((this._bitNumero_de_registro_ID_tributarioOBG != value))
				{
					this.SendPropertyChanging();
					this._bitNumero_de_registro_ID_tributarioOBG = value;
					this.SendPropertyChanged("bitNumero_de_registro_ID_tributarioOBG");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the standard setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicitar_condiciones_de_pago_fact", DbType="Bit")]
		public System.Nullable<bool> bit_Solicitar_condiciones_de_pago_fact
		{
			get
			{
				return this._bit_Solicitar_condiciones_de_pago_fact;
			}
			set
			{
				if ((this._bit_Solicitar_condiciones_de_pago_fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicitar_condiciones_de_pago_fact = value;
					this.SendPropertyChanged("bit_Solicitar_condiciones_de_pago_fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; HasValue separates NULL from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicitar_Moneda_fact", DbType="Bit")]
		public System.Nullable<bool> bit_Solicitar_Moneda_fact
		{
			get
			{
				return this._bit_Solicitar_Moneda_fact;
			}
			set
			{
				if ((this._bit_Solicitar_Moneda_fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicitar_Moneda_fact = value;
					this.SendPropertyChanged("bit_Solicitar_Moneda_fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked independently of its neighbours.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicitar_esquema_tributos_fiscales_fact", DbType="Bit")]
		public System.Nullable<bool> bit_Solicitar_esquema_tributos_fiscales_fact
		{
			get
			{
				return this._bit_Solicitar_esquema_tributos_fiscales_fact;
			}
			set
			{
				if ((this._bit_Solicitar_esquema_tributos_fiscales_fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicitar_esquema_tributos_fiscales_fact = value;
					this.SendPropertyChanged("bit_Solicitar_esquema_tributos_fiscales_fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The double underscore in its name is carried into the column name
		/// unchanged, since no Name is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Funcionalidad_Apertura_Cierre__Caja_fact", DbType="Bit")]
		public System.Nullable<bool> bit_Funcionalidad_Apertura_Cierre__Caja_fact
		{
			get
			{
				return this._bit_Funcionalidad_Apertura_Cierre__Caja_fact;
			}
			set
			{
				if ((this._bit_Funcionalidad_Apertura_Cierre__Caja_fact != value))
				{
					this.SendPropertyChanging();
					this._bit_Funcionalidad_Apertura_Cierre__Caja_fact = value;
					this.SendPropertyChanged("bit_Funcionalidad_Apertura_Cierre__Caja_fact");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. This class only stores the flag; it does not check any identifier itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Validar_ID_alfanumerica_unica_cliente", DbType="Bit")]
		public System.Nullable<bool> bit_Validar_ID_alfanumerica_unica_cliente
		{
			get
			{
				return this._bit_Validar_ID_alfanumerica_unica_cliente;
			}
			set
			{
				if ((this._bit_Validar_ID_alfanumerica_unica_cliente != value))
				{
					this.SendPropertyChanging();
					this._bit_Validar_ID_alfanumerica_unica_cliente = value;
					this.SendPropertyChanged("bit_Validar_ID_alfanumerica_unica_cliente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; assigning the stored value again is ignored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAgregar_cobros_adicionales_en_cortesias", DbType="Bit")]
		public System.Nullable<bool> bitAgregar_cobros_adicionales_en_cortesias
		{
			get
			{
				return this._bitAgregar_cobros_adicionales_en_cortesias;
			}
			set
			{
				if ((this._bitAgregar_cobros_adicionales_en_cortesias != value))
				{
					this.SendPropertyChanging();
					this._bitAgregar_cobros_adicionales_en_cortesias = value;
					this.SendPropertyChanged("bitAgregar_cobros_adicionales_en_cortesias");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. This class does not update the date column below when this changes; the
		/// two are set separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes", DbType="Bit")]
		public System.Nullable<bool> bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes
		{
			get
			{
				return this._bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes;
			}
			set
			{
				if ((this._bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes != value))
				{
					this.SendPropertyChanging();
					this._bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes = value;
					this.SendPropertyChanged("bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other attributes, this one gives an explicit Name, equal to the property
		/// name, so renaming the property leaves the column binding intact. SQL DateTime cannot
		/// hold DateTime.MinValue and rounds times to steps of .000, .003 or .007 seconds. A value
		/// read back can therefore differ by a few milliseconds from the one written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes", Storage="_Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes
		{
			get
			{
				return this._Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so the same instant assigned
				// as Local after being loaded as Unspecified raises no events. Null against a date
				// counts as a change.
				if ((this._Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes != value))
				{
					this.SendPropertyChanging();
					this._Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes = value;
					this.SendPropertyChanged("Fecha_Registro_Actualizacion_Reintentos_Cobros_Recurrentes");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, stored as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitClientesReactivados", DbType="Bit")]
		public System.Nullable<bool> bitClientesReactivados
		{
			get
			{
				return this._bitClientesReactivados;
			}
			set
			{
				if ((this._bitClientesReactivados != value))
				{
					this.SendPropertyChanging();
					this._bitClientesReactivados = value;
					this.SendPropertyChanged("bitClientesReactivados");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int; the mapping accepts negative values and NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasAnticipacionRutina", DbType="Int")]
		public System.Nullable<int> intDiasAnticipacionRutina
		{
			get
			{
				return this._intDiasAnticipacionRutina;
			}
			set
			{
				if ((this._intDiasAnticipacionRutina != value))
				{
					this.SendPropertyChanging();
					this._intDiasAnticipacionRutina = value;
					this.SendPropertyChanged("intDiasAnticipacionRutina");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, stored verbatim and tracked with the ordinal comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strOrigenArchivoSOFSIN", DbType="VarChar(MAX)")]
		public string strOrigenArchivoSOFSIN
		{
			get
			{
				return this._strOrigenArchivoSOFSIN;
			}
			set
			{
				if ((this._strOrigenArchivoSOFSIN != value))
				{
					this.SendPropertyChanging();
					this._strOrigenArchivoSOFSIN = value;
					this.SendPropertyChanged("strOrigenArchivoSOFSIN");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. Nothing here limits it to one character; a whitespace-only value is
		/// kept as given, and the C# comparison counts trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCaracterSeparaArchivoSOFSIN", DbType="VarChar(MAX)")]
		public string strCaracterSeparaArchivoSOFSIN
		{
			get
			{
				return this._strCaracterSeparaArchivoSOFSIN;
			}
			set
			{
				if ((this._strCaracterSeparaArchivoSOFSIN != value))
				{
					this.SendPropertyChanging();
					this._strCaracterSeparaArchivoSOFSIN = value;
					this.SendPropertyChanged("strCaracterSeparaArchivoSOFSIN");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the standard three-state handling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRestringirDesdeElAutoregistroLasVentas", DbType="Bit")]
		public System.Nullable<bool> bitRestringirDesdeElAutoregistroLasVentas
		{
			get
			{
				return this._bitRestringirDesdeElAutoregistroLasVentas;
			}
			set
			{
				if ((this._bitRestringirDesdeElAutoregistroLasVentas != value))
				{
					this.SendPropertyChanging();
					this._bitRestringirDesdeElAutoregistroLasVentas = value;
					this.SendPropertyChanged("bitRestringirDesdeElAutoregistroLasVentas");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() gives false on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPermitir_venta_cobros_adicionales_sede", DbType="Bit")]
		public System.Nullable<bool> bitPermitir_venta_cobros_adicionales_sede
		{
			get
			{
				return this._bitPermitir_venta_cobros_adicionales_sede;
			}
			set
			{
				if ((this._bitPermitir_venta_cobros_adicionales_sede != value))
				{
					this.SendPropertyChanging();
					this._bitPermitir_venta_cobros_adicionales_sede = value;
					this.SendPropertyChanged("bitPermitir_venta_cobros_adicionales_sede");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL as a plain bool; a new object inserts false unless told otherwise.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEliminarRestriccionDuracionCongelaciones", DbType="Bit NOT NULL")]
		public bool bitEliminarRestriccionDuracionCongelaciones
		{
			get
			{
				return this._bitEliminarRestriccionDuracionCongelaciones;
			}
			set
			{
				if ((this._bitEliminarRestriccionDuracionCongelaciones != value))
				{
					this.SendPropertyChanging();
					this._bitEliminarRestriccionDuracionCongelaciones = value;
					this.SendPropertyChanged("bitEliminarRestriccionDuracionCongelaciones");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, tracked independently of bitEstadoIntegracion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreIntegracion", DbType="VarChar(MAX)")]
		public string strNombreIntegracion
		{
			get
			{
				return this._strNombreIntegracion;
			}
			set
			{
				if ((this._strNombreIntegracion != value))
				{
					this.SendPropertyChanging();
					this._strNombreIntegracion = value;
					this.SendPropertyChanged("strNombreIntegracion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; null and false count as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstadoIntegracion", DbType="Bit")]
		public System.Nullable<bool> bitEstadoIntegracion
		{
			get
			{
				return this._bitEstadoIntegracion;
			}
			set
			{
				if ((this._bitEstadoIntegracion != value))
				{
					this.SendPropertyChanging();
					this._bitEstadoIntegracion = value;
					this.SendPropertyChanged("bitEstadoIntegracion");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) holding text, not an int, so numeric-looking values such as "007" keep
		/// their leading zeros.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idClienteGenerico", DbType="VarChar(MAX)")]
		public string idClienteGenerico
		{
			get
			{
				return this._idClienteGenerico;
			}
			set
			{
				if ((this._idClienteGenerico != value))
				{
					this.SendPropertyChanging();
					this._idClienteGenerico = value;
					this.SendPropertyChanged("idClienteGenerico");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of bitEnviarEnlanceFirmaContratosyFormatos.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEnviarEnlanceFirmaContratosVentaEmpleado", DbType="Bit")]
		public System.Nullable<bool> bitEnviarEnlanceFirmaContratosVentaEmpleado
		{
			get
			{
				return this._bitEnviarEnlanceFirmaContratosVentaEmpleado;
			}
			set
			{
				if ((this._bitEnviarEnlanceFirmaContratosVentaEmpleado != value))
				{
					this.SendPropertyChanging();
					this._bitEnviarEnlanceFirmaContratosVentaEmpleado = value;
					this.SendPropertyChanged("bitEnviarEnlanceFirmaContratosVentaEmpleado");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, first of four bit_Consultar-style flags mapped identically.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Cargar_el_plan_asignado_al_cliente", DbType="Bit")]
		public System.Nullable<bool> bit_Cargar_el_plan_asignado_al_cliente
		{
			get
			{
				return this._bit_Cargar_el_plan_asignado_al_cliente;
			}
			set
			{
				if ((this._bit_Cargar_el_plan_asignado_al_cliente != value))
				{
					this.SendPropertyChanging();
					this._bit_Cargar_el_plan_asignado_al_cliente = value;
					this.SendPropertyChanged("bit_Cargar_el_plan_asignado_al_cliente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit whose full name is also its column name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan", DbType="Bit")]
		public System.Nullable<bool> bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan
		{
			get
			{
				return this._bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan;
			}
			set
			{
				if ((this._bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan != value))
				{
					this.SendPropertyChanging();
					this._bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan = value;
					this.SendPropertyChanged("bit_Consultar_el_debito_automatico_del_cliente_para_cargar_el_plan");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; .Value throws on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Consultar_los_creditos_pendientes_del_cliente", DbType="Bit")]
		public System.Nullable<bool> bit_Consultar_los_creditos_pendientes_del_cliente
		{
			get
			{
				return this._bit_Consultar_los_creditos_pendientes_del_cliente;
			}
			set
			{
				if ((this._bit_Consultar_los_creditos_pendientes_del_cliente != value))
				{
					this.SendPropertyChanging();
					this._bit_Consultar_los_creditos_pendientes_del_cliente = value;
					this.SendPropertyChanged("bit_Consultar_los_creditos_pendientes_del_cliente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; assigning the current value does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Consultar_la_asignacion_de_locker_de_cliente", DbType="Bit")]
		public System.Nullable<bool> bit_Consultar_la_asignacion_de_locker_de_cliente
		{
			get
			{
				return this._bit_Consultar_la_asignacion_de_locker_de_cliente;
			}
			set
			{
				if ((this._bit_Consultar_la_asignacion_de_locker_de_cliente != value))
				{
					this.SendPropertyChanging();
					this._bit_Consultar_la_asignacion_de_locker_de_cliente = value;
					this.SendPropertyChanged("bit_Consultar_la_asignacion_de_locker_de_cliente");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL held in a plain bool, so it has no NULL state.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCierreMaximoSesion", DbType="Bit NOT NULL")]
		public bool bitCierreMaximoSesion
		{
			get
			{
				return this._bitCierreMaximoSesion;
			}
			set
			{
				if ((this._bitCierreMaximoSesion != value))
				{
					this.SendPropertyChanging();
					this._bitCierreMaximoSesion = value;
					this.SendPropertyChanged("bitCierreMaximoSesion");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) NOT NULL with CanBeNull=false. The field starts null in a new object, so a
		/// value, even an empty string, has to be assigned before inserting the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tempSesion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string tempSesion
		{
			get
			{
				return this._tempSesion;
			}
			set
			{
				if ((this._tempSesion != value))
				{
					this.SendPropertyChanging();
					this._tempSesion = value;
					this.SendPropertyChanged("tempSesion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, stored as given with no unit conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoMinutosTerminalMonitorEntrenamiento", DbType="Int")]
		public System.Nullable<int> intTiempoMinutosTerminalMonitorEntrenamiento
		{
			get
			{
				return this._intTiempoMinutosTerminalMonitorEntrenamiento;
			}
			set
			{
				if ((this._intTiempoMinutosTerminalMonitorEntrenamiento != value))
				{
					this.SendPropertyChanging();
					this._intTiempoMinutosTerminalMonitorEntrenamiento = value;
					this.SendPropertyChanged("intTiempoMinutosTerminalMonitorEntrenamiento");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Arithmetic on it gives null when the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoMinutosBanda", DbType="Int")]
		public System.Nullable<int> intTiempoMinutosBanda
		{
			get
			{
				return this._intTiempoMinutosBanda;
			}
			set
			{
				if ((this._intTiempoMinutosBanda != value))
				{
					this.SendPropertyChanging();
					this._intTiempoMinutosBanda = value;
					this.SendPropertyChanged("intTiempoMinutosBanda");
				}
			}
		}
		
		/// <summary>
		/// The six VarChar(MAX) strings starting here are stored as plain text with the ordinal
		/// change test. None is checked for format by this class, so a malformed address is saved
		/// as readily as a valid one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_txtURL_Whatsapp", DbType="VarChar(MAX)")]
		public string txtURL_Whatsapp
		{
			get
			{
				return this._txtURL_Whatsapp;
			}
			set
			{
				if ((this._txtURL_Whatsapp != value))
				{
					this.SendPropertyChanging();
					this._txtURL_Whatsapp = value;
					this.SendPropertyChanged("txtURL_Whatsapp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text; null and "" are saved as NULL and as an empty string respectively.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificadorAplicacion_Whatsapp", DbType="VarChar(MAX)")]
		public string IdentificadorAplicacion_Whatsapp
		{
			get
			{
				return this._IdentificadorAplicacion_Whatsapp;
			}
			set
			{
				if ((this._IdentificadorAplicacion_Whatsapp != value))
				{
					this.SendPropertyChanging();
					this._IdentificadorAplicacion_Whatsapp = value;
					this.SendPropertyChanged("IdentificadorAplicacion_Whatsapp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text holding whatever characters are assigned; the mapping applies no
		/// numeric type or validation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificadorNumeroTelefono_Whatsapp", DbType="VarChar(MAX)")]
		public string IdentificadorNumeroTelefono_Whatsapp
		{
			get
			{
				return this._IdentificadorNumeroTelefono_Whatsapp;
			}
			set
			{
				if ((this._IdentificadorNumeroTelefono_Whatsapp != value))
				{
					this.SendPropertyChanging();
					this._IdentificadorNumeroTelefono_Whatsapp = value;
					this.SendPropertyChanged("IdentificadorNumeroTelefono_Whatsapp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, returned exactly as stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_txtTokenAcceso_Whatsapp", DbType="VarChar(MAX)")]
		public string txtTokenAcceso_Whatsapp
		{
			get
			{
				return this._txtTokenAcceso_Whatsapp;
			}
			set
			{
				if ((this._txtTokenAcceso_Whatsapp != value))
				{
					this.SendPropertyChanging();
					this._txtTokenAcceso_Whatsapp = value;
					this.SendPropertyChanged("txtTokenAcceso_Whatsapp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text with the usual case-sensitive change test.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificadorCuenta_Whatsapp", DbType="VarChar(MAX)")]
		public string IdentificadorCuenta_Whatsapp
		{
			get
			{
				return this._IdentificadorCuenta_Whatsapp;
			}
			set
			{
				if ((this._IdentificadorCuenta_Whatsapp != value))
				{
					this.SendPropertyChanging();
					this._IdentificadorCuenta_Whatsapp = value;
					this.SendPropertyChanged("IdentificadorCuenta_Whatsapp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. Its name suggests a list, but the column holds a single string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ddlVersionWhatsapp", DbType="VarChar(MAX)")]
		public string ddlVersionWhatsapp
		{
			get
			{
				return this._ddlVersionWhatsapp;
			}
			set
			{
				if ((this._ddlVersionWhatsapp != value))
				{
					this.SendPropertyChanging();
					this._ddlVersionWhatsapp = value;
					this.SendPropertyChanged("ddlVersionWhatsapp");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; == true treats NULL as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Permitir_reservar_clientes_Sin_plan_vigente", DbType="Bit")]
		public System.Nullable<bool> bit_Permitir_reservar_clientes_Sin_plan_vigente
		{
			get
			{
				return this._bit_Permitir_reservar_clientes_Sin_plan_vigente;
			}
			set
			{
				if ((this._bit_Permitir_reservar_clientes_Sin_plan_vigente != value))
				{
					this.SendPropertyChanging();
					this._bit_Permitir_reservar_clientes_Sin_plan_vigente = value;
					this.SendPropertyChanged("bit_Permitir_reservar_clientes_Sin_plan_vigente");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20): at most 20 characters fit. A longer string such as a 25-character value is
		/// refused with a truncation error under SQL Server defaults instead of being shortened.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoApp", DbType="VarChar(20)")]
		public string strTipoApp
		{
			get
			{
				return this._strTipoApp;
			}
			set
			{
				if ((this._strTipoApp != value))
				{
					this.SendPropertyChanging();
					this._strTipoApp = value;
					this.SendPropertyChanged("strTipoApp");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, stored verbatim without format checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUrlAppWeb", DbType="VarChar(MAX)")]
		public string strUrlAppWeb
		{
			get
			{
				return this._strUrlAppWeb;
			}
			set
			{
				if ((this._strUrlAppWeb != value))
				{
					this.SendPropertyChanging();
					this._strUrlAppWeb = value;
					this.SendPropertyChanged("strUrlAppWeb");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not require the two Float columns below to be set when
		/// this is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Debito_parcial_para_clientes_en_mora", DbType="Bit")]
		public System.Nullable<bool> bit_Debito_parcial_para_clientes_en_mora
		{
			get
			{
				return this._bit_Debito_parcial_para_clientes_en_mora;
			}
			set
			{
				if ((this._bit_Debito_parcial_para_clientes_en_mora != value))
				{
					this.SendPropertyChanging();
					this._bit_Debito_parcial_para_clientes_en_mora = value;
					this.SendPropertyChanged("bit_Debito_parcial_para_clientes_en_mora");
				}
			}
		}
		
		/// <summary>
		/// Float column held as double?. Non-integer values such as 1.5 are kept, and NaN assigned
		/// repeatedly counts as a change each time because NaN is never equal to itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Periodos_en_mora_Debito_parcial", DbType="Float")]
		public System.Nullable<double> Periodos_en_mora_Debito_parcial
		{
			get
			{
				return this._Periodos_en_mora_Debito_parcial;
			}
			set
			{
				if ((this._Periodos_en_mora_Debito_parcial != value))
				{
					this.SendPropertyChanging();
					this._Periodos_en_mora_Debito_parcial = value;
					this.SendPropertyChanged("Periodos_en_mora_Debito_parcial");
				}
			}
		}
		
		/// <summary>
		/// Float column held as double?. The mapping sets no 0 to 100 or 0 to 1 bound, so any
		/// double value is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Porcentaje_a_debitar_Debito_parcial", DbType="Float")]
		public System.Nullable<double> Porcentaje_a_debitar_Debito_parcial
		{
			get
			{
				return this._Porcentaje_a_debitar_Debito_parcial;
			}
			set
			{
				if ((this._Porcentaje_a_debitar_Debito_parcial != value))
				{
					this.SendPropertyChanging();
					this._Porcentaje_a_debitar_Debito_parcial = value;
					this.SendPropertyChanged("Porcentaje_a_debitar_Debito_parcial");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, tracked with the ordinal comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strOrigenFacturasAnuladasArchivoSOFSIN", DbType="VarChar(MAX)")]
		public string strOrigenFacturasAnuladasArchivoSOFSIN
		{
			get
			{
				return this._strOrigenFacturasAnuladasArchivoSOFSIN;
			}
			set
			{
				if ((this._strOrigenFacturasAnuladasArchivoSOFSIN != value))
				{
					this.SendPropertyChanging();
					this._strOrigenFacturasAnuladasArchivoSOFSIN = value;
					this.SendPropertyChanged("strOrigenFacturasAnuladasArchivoSOFSIN");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, independent of the similarly named column below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigoFuenteFacturasArchivoSOFSIN", DbType="VarChar(MAX)")]
		public string strCodigoFuenteFacturasArchivoSOFSIN
		{
			get
			{
				return this._strCodigoFuenteFacturasArchivoSOFSIN;
			}
			set
			{
				if ((this._strCodigoFuenteFacturasArchivoSOFSIN != value))
				{
					this.SendPropertyChanging();
					this._strCodigoFuenteFacturasArchivoSOFSIN = value;
					this.SendPropertyChanged("strCodigoFuenteFacturasArchivoSOFSIN");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. The member name as spelled is also the column name, so renaming the
		/// property changes the column it binds to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigoFuenteFacturasAnualdasArchivoSOFSIN", DbType="VarChar(MAX)")]
		public string strCodigoFuenteFacturasAnualdasArchivoSOFSIN
		{
			get
			{
				return this._strCodigoFuenteFacturasAnualdasArchivoSOFSIN;
			}
			set
			{
				if ((this._strCodigoFuenteFacturasAnualdasArchivoSOFSIN != value))
				{
					this.SendPropertyChanging();
					this._strCodigoFuenteFacturasAnualdasArchivoSOFSIN = value;
					this.SendPropertyChanged("strCodigoFuenteFacturasAnualdasArchivoSOFSIN");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app", DbType="Bit")]
		public System.Nullable<bool> bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app
		{
			get
			{
				return this._bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app;
			}
			set
			{
				if ((this._bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app = value;
					this.SendPropertyChanged("bitSolicitar_Cambio_contrasenia_afiliados_primer_inicio_app");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; GetValueOrDefault() gives false on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDobleFactorAutenticacion", DbType="Bit")]
		public System.Nullable<bool> bitDobleFactorAutenticacion
		{
			get
			{
				return this._bitDobleFactorAutenticacion;
			}
			set
			{
				if ((this._bitDobleFactorAutenticacion != value))
				{
					this.SendPropertyChanging();
					this._bitDobleFactorAutenticacion = value;
					this.SendPropertyChanged("bitDobleFactorAutenticacion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. This is the only property whose name starts with a capital "Int"; as the
		/// column name comes from the member name, case matters only to the extent the database
		/// collation makes it matter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntTiempoLimpiarAccionesPendientes", DbType="Int")]
		public System.Nullable<int> IntTiempoLimpiarAccionesPendientes
		{
			get
			{
				return this._IntTiempoLimpiarAccionesPendientes;
			}
			set
			{
				if ((this._IntTiempoLimpiarAccionesPendientes != value))
				{
					this.SendPropertyChanging();
					this._IntTiempoLimpiarAccionesPendientes = value;
					this.SendPropertyChanged("IntTiempoLimpiarAccionesPendientes");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with the standard three-state handling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente", DbType="Bit")]
		public System.Nullable<bool> bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente
		{
			get
			{
				return this._bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente;
			}
			set
			{
				if ((this._bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente != value))
				{
					this.SendPropertyChanging();
					this._bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente = value;
					this.SendPropertyChanged("bit_Cambiar_Vigencia_Planes_Futuros_Cuando_Termine_Tiquetes_PlanVigente");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, first of a run of flags mapped alike.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTipo_Usuario_Sector_salud", DbType="Bit")]
		public System.Nullable<bool> bitTipo_Usuario_Sector_salud
		{
			get
			{
				return this._bitTipo_Usuario_Sector_salud;
			}
			set
			{
				if ((this._bitTipo_Usuario_Sector_salud != value))
				{
					this.SendPropertyChanging();
					this._bitTipo_Usuario_Sector_salud = value;
					this.SendPropertyChanged("bitTipo_Usuario_Sector_salud");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; a change from null to false writes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitComuna", DbType="Bit")]
		public System.Nullable<bool> bitComuna
		{
			get
			{
				return this._bitComuna;
			}
			set
			{
				if ((this._bitComuna != value))
				{
					this.SendPropertyChanging();
					this._bitComuna = value;
					this.SendPropertyChanged("bitComuna");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; HasValue separates NULL from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitTipo_Zona_Residencia", DbType="Bit")]
		public System.Nullable<bool> bitTipo_Zona_Residencia
		{
			get
			{
				return this._bitTipo_Zona_Residencia;
			}
			set
			{
				if ((this._bitTipo_Zona_Residencia != value))
				{
					this.SendPropertyChanging();
					this._bitTipo_Zona_Residencia = value;
					this.SendPropertyChanged("bitTipo_Zona_Residencia");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit storing only a three-state flag, not any category value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGenero", DbType="Bit")]
		public System.Nullable<bool> bitGenero
		{
			get
			{
				return this._bitGenero;
			}
			set
			{
				if ((this._bitGenero != value))
				{
					this.SendPropertyChanging();
					this._bitGenero = value;
					this.SendPropertyChanged("bitGenero");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, tracked independently of bitNombre_Entidad_Administradora_Salud.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCodigo_entidad_administradora_salud", DbType="Bit")]
		public System.Nullable<bool> bitCodigo_entidad_administradora_salud
		{
			get
			{
				return this._bitCodigo_entidad_administradora_salud;
			}
			set
			{
				if ((this._bitCodigo_entidad_administradora_salud != value))
				{
					this.SendPropertyChanging();
					this._bitCodigo_entidad_administradora_salud = value;
					this.SendPropertyChanged("bitCodigo_entidad_administradora_salud");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; .Value throws on NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitNombre_Entidad_Administradora_Salud", DbType="Bit")]
		public System.Nullable<bool> bitNombre_Entidad_Administradora_Salud
		{
			get
			{
				return this._bitNombre_Entidad_Administradora_Salud;
			}
			set
			{
				if ((this._bitNombre_Entidad_Administradora_Salud != value))
				{
					this.SendPropertyChanging();
					this._bitNombre_Entidad_Administradora_Salud = value;
					this.SendPropertyChanged("bitNombre_Entidad_Administradora_Salud");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit; assigning its current value has no effect.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCodigoPrestador_Servicios_Salud", DbType="Bit")]
		public System.Nullable<bool> bitCodigoPrestador_Servicios_Salud
		{
			get
			{
				return this._bitCodigoPrestador_Servicios_Salud;
			}
			set
			{
				if ((this._bitCodigoPrestador_Servicios_Salud != value))
				{
					this.SendPropertyChanging();
					this._bitCodigoPrestador_Servicios_Salud = value;
					this.SendPropertyChanged("bitCodigoPrestador_Servicios_Salud");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, saved as 0, 1 or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitarAceptacionTerminos", DbType="Bit")]
		public System.Nullable<bool> bitSolicitarAceptacionTerminos
		{
			get
			{
				return this._bitSolicitarAceptacionTerminos;
			}
			set
			{
				if ((this._bitSolicitarAceptacionTerminos != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitarAceptacionTerminos = value;
					this.SendPropertyChanged("bitSolicitarAceptacionTerminos");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The mapping does not tie it to ddlAprobador or
		/// idDiasParaSolicitarAntelacion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_PermitirAutogestionCongelacionesPlanes", DbType="Bit")]
		public System.Nullable<bool> bit_PermitirAutogestionCongelacionesPlanes
		{
			get
			{
				return this._bit_PermitirAutogestionCongelacionesPlanes;
			}
			set
			{
				if ((this._bit_PermitirAutogestionCongelacionesPlanes != value))
				{
					this.SendPropertyChanging();
					this._bit_PermitirAutogestionCongelacionesPlanes = value;
					this.SendPropertyChanged("bit_PermitirAutogestionCongelacionesPlanes");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) holding a single string; its name suggests a list, but nothing limits the
		/// allowed values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ddlAprobador", DbType="VarChar(MAX)")]
		public string ddlAprobador
		{
			get
			{
				return this._ddlAprobador;
			}
			set
			{
				if ((this._ddlAprobador != value))
				{
					this.SendPropertyChanging();
					this._ddlAprobador = value;
					this.SendPropertyChanged("ddlAprobador");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int; the mapping accepts 0, negative values and NULL alike.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDiasParaSolicitarAntelacion", DbType="Int")]
		public System.Nullable<int> idDiasParaSolicitarAntelacion
		{
			get
			{
				return this._idDiasParaSolicitarAntelacion;
			}
			set
			{
				if ((this._idDiasParaSolicitarAntelacion != value))
				{
					this.SendPropertyChanging();
					this._idDiasParaSolicitarAntelacion = value;
					this.SendPropertyChanged("idDiasParaSolicitarAntelacion");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Like the earlier mode flag, it is not linked by the mapping to the two
		/// strings that follow.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitModoEAFIT", DbType="Bit")]
		public System.Nullable<bool> bitModoEAFIT
		{
			get
			{
				return this._bitModoEAFIT;
			}
			set
			{
				if ((this._bitModoEAFIT != value))
				{
					this.SendPropertyChanging();
					this._bitModoEAFIT = value;
					this.SendPropertyChanged("bitModoEAFIT");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text, stored exactly as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioEAFIT", DbType="VarChar(MAX)")]
		public string strUsuarioEAFIT
		{
			get
			{
				return this._strUsuarioEAFIT;
			}
			set
			{
				if ((this._strUsuarioEAFIT != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioEAFIT = value;
					this.SendPropertyChanged("strUsuarioEAFIT");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) text. The property adds no transformation; whatever is assigned is written
		/// as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strContrasenaEAFIT", DbType="VarChar(MAX)")]
		public string strContrasenaEAFIT
		{
			get
			{
				return this._strContrasenaEAFIT;
			}
			set
			{
				if ((this._strContrasenaEAFIT != value))
				{
					this.SendPropertyChanging();
					this._strContrasenaEAFIT = value;
					this.SendPropertyChanged("strContrasenaEAFIT");
				}
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging before any mapped value changes. A DataContext tracking
		/// this object subscribes here, and that subscription is what lets it copy the original
		/// values on first change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field holds its new value, with the member's name; bindings and other
		/// observers subscribe here.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name arguments, so handlers learn that a change is coming but not
		/// which member. The change tracker only needs that signal to copy the row, and an override
		/// that skips the base call would leave edits unseen by it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, as on an object created with new and never attached, nothing is
			// raised and the setter just stores the value.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call allocates a new arguments object carrying the member name, because, unlike the
		/// changing event, listeners here filter by which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// When no handler is attached, the change is still stored; only the notification is
			// skipped.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
