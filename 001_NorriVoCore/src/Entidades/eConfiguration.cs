using NorriVo.Core.DAL;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Settings for one gym chain or branch, carried as a single object so every screen reads the
    /// same flags; most members default to false or 0 when the source row leaves them unset.
    /// </summary>
    public class eConfiguration
    {
        #region :::::::: Propiedades ::::::::

        /// <summary>
        /// When true, a credit sale asks for the client's credit profile first.
        /// </summary>
        public bool bitSolicitarPerfilCreditos { get; set; } //09-04-19

        // INICIO ::::::: Info Facturacion ::::::: 

        public bool MostrarProductoIndividualFactImpresa { get; set; }        
        /// <summary>
        /// When true, registration requires a guardian for the client.
        /// </summary>
        public bool bitExigirAcudiente { get; set; }
        public bool bitEliminarRestriccionDuracionCongelaciones { get; set; }
        public bool informarCreditosPendientes { get; set; }
        /// <summary>
        /// When true, client identifications are handled as text rather than numbers, so leading
        /// zeros and letters survive.
        /// </summary>
        public bool bitIdentificacionString { get; set; }
        public bool bitModoPRIVOTEC { get; set; }
        public string strUsuarioPRIVOTEC { get; set; }
        public string strContrasenaPRIVOTEC { get; set; }
        public bool bitGuardarWsPRIVOTEC { get; set; }
        public bool bitOnlyBranchWeb { get; set; }
        public bool bitOnlyPlanWeb { get; set; }
        /// <summary>
        /// Days during which cancelling an automatic debit is blocked; 0 leaves no blocking window.
        /// </summary>
        public int intDiasBloqueoCancelacionDA { get; set; }
        /// <summary>
        /// Upper limit, in days, for a credit term.
        /// </summary>
        public int intTopeTiempoDiasCredito { get; set; }
        /// <summary>
        /// Largest size accepted for a payment receipt image; the unit is set wherever the value is
        /// checked.
        /// </summary>
        public int TamañoMaximoImgComprobantePago { get; set; }
        /// <summary>
        /// Age in years at which a client counts as an adult; younger clients fall under the
        /// guardian rules.
        /// </summary>
        public int intAnosMayoriaEdad { get; set; }
        public bool bitDataAuthorization { get; set; }
        public string strMsgDataAuthorization { get; set; }
        public string strMsgFingerprintAuthorization { get; set; }
        public bool con_bitClientsFilter { get; set; }
        /// <summary>
        /// Idle time before a session is closed; the unit is set by the code that reads it.
        /// </summary>
        public int intTimeCloseSessionRALTERO { get; set; }
        public bool bitSolicitudEncuestaMedicaPorPeriodos { get; set; }
        /// <summary>
        /// Number of periods between medical surveys; used only when
        /// bitSolicitudEncuestaMedicaPorPeriodos is true.
        /// </summary>
        public int intPeriodosEncuestaMedicaPorPeriodos { get; set; }

        // FIN ::::::: Info Facturacion ::::::: 

        #endregion
        #region ::: Debit Account :::
        /// <summary>
        /// Id sucursal que se puede utilizar de acuerdo al agrupamiento seleccionado
        /// </summary>
        public int idSucursal { get; set; }

        /// <summary>
        /// Email de la ventana que envia el arcchivo plano
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// Ventana que tiene el primer pago en el autoregistro
        /// </summary>
        public bool debitAccount { get; set; }

        /// <summary>
        /// Id que identifica con que entidad es la integracion
        /// </summary>
        public int integrationWith { get; set; }

        /// <summary>
        /// Codigo entregado para saber en que gimnasio es generado el archivo debito
        /// </summary>
        public string agreementCode { get; set; }

        /// <summary>
        /// Nombre del acuerdo
        /// </summary>
        public string agreementName { get; set; }

        /// <summary>
        /// Inscripciones
        /// </summary>
        public bool firstSelfRegistrationPayment { get; set; }

        /// <summary>
        /// Texto de aceptacion
        /// </summary>
        public string messageAfterAccountRegistration { get; set; }

        /// <summary>
        /// Cuenta de Ahorros
        /// </summary>
        public bool savingAccount { get; set; }

        /// <summary>
        /// Cuenta Corriente
        /// </summary>
        public bool checkingAccount { get; set; }

        /// <summary>
        /// Lista de los bancos que se utilizaran
        /// </summary>
        public List<eBank> bank { get; set; }

        /// <summary>
        /// Respuesta que aparece al pagar por Placeto
        /// </summary>
        public string answerPay { get; set; }

        #endregion
        #region ::: Formulario Registro :::

        /// <summary>
        /// Flags ending in OBG mark a registration field as mandatory; false leaves the field
        /// optional.
        /// </summary>
        public bool bitFotoOBG { get; set; }

        public bool bitNovedadOBG { get; set; }

        public bool bitEpsOBG { get; set; }

        public bool bitEmailOBG { get; set; }

        public bool bitTelefonoOBG { get; set; }

        public bool bitCelularOBG { get; set; }

        public bool bitDireccionOBG { get; set; }

        public bool bitBarrioOBG { get; set; }
        #endregion

        #region ::: Debito Automatico :::

        /// <summary>
        /// Define los intentos de cobros en cuentas por cobrar
        /// </summary>
        public int numberRetryCollect { get; set; }

        /// <summary>
        /// Account types offered for automatic debit, as key and value pairs.
        /// </summary>
        public List<EKeyValue> accountTypesList { get; set; }

        /// <summary>
        /// Define si el cliente puede continuar al siguiente plan con vigencia del plan actual
        /// </summary>
        public bool stayPlans { get; set; }

        /// <summary>
        /// Credito de la vigencia del cliente
        /// </summary>
        public bool creditInscription { get; set; }

        /// <summary>
        /// When true, self-registration asks for extra client data.
        /// </summary>
        public bool additionalDataSelfRegistration { get; set; }
        #endregion

        /// <summary>
        /// Gym code that ties these settings to one chain.
        /// </summary>
        public int cdgimnasio { get; set; }

        /// <summary>
        /// Interval, in minutes, between sends of electronic documents.
        /// </summary>
        public int MinutesSendElectronicDocuments { get; set; }

        /// <summary>
        /// Interval, in minutes, between checks of electronic document states.
        /// </summary>
        public int MinutesGetStatesElectronicDocuments { get; set; }

        /// <summary>
        /// Window, in hours, during which document states keep being checked.
        /// </summary>
        public int HoursLetGetStatesElectronicDocuments { get; set; }

        /// <summary>
        /// When true, electronic documents are processed by a local service.
        /// </summary>
        public bool LocalServiceElectronicDocuments { get; set; }

        public List<eSocialNetwork> socialNetworks { get; set; }

        public bool allowChangeBranch { get; set; }

        /// <summary>
        /// Number of branch changes allowed to a client; used only when allowChangeBranch is true.
        /// </summary>
        public int numberOfAllowedChanges { get; set; }

        public bool lockUserByAttendedAppointment { get; set; }

        /// <summary>
        /// When true, the lock for an attended appointment lasts numberLockDaysAttendedAppointment
        /// days.
        /// </summary>
        public bool setDaysLockByAttendedAppointment { get; set; }

        public int numberLockDaysAttendedAppointment { get; set; }

        public bool lockUserByNoAttendedAppointment { get; set; }

        /// <summary>
        /// Days a client stays locked after missing an appointment; used only when
        /// lockUserByNoAttendedAppointment is true.
        /// </summary>
        public int numberLockDaysNoAttendedAppointment { get; set; }

        /// <summary>
        /// Members ending in Q belong to the kiosk: virtual keyboard, idle time, fingerprint or
        /// digital signature, and closing message.
        /// </summary>
        public bool bitTecladovirtualQ { get; set; }
        public int intTiempoInactQ { get; set; }
        public bool bitFirmaHuellaQ { get; set; }
        public bool bitFirmaDigitalQ { get; set; }
        public string strMensajefinQ { get; set; }
        /// <summary>
        /// Fingerprint quality level: 1 is low and 2 is high.
        /// </summary>
        public int intCalidadHuella { get; set; } // 1 Baja 2 Alta

        #region ::: Campos Ubicacion :::

        /// <summary>
        /// Location fields required at registration.
        /// </summary>
        public bool bitPaisOBG { get; set; }
        public bool bitDepartamentoOBG { get; set; }
        public bool bitCiudadOBG { get; set; }

        #endregion

        #region ::: Validacion de los correos de los clientes :::

        /// <summary>
        /// Bandera para saber si realizar la validacion
        /// </summary>
        public bool bitValidateClientMail { get; set; }

        #endregion

        #region ::: AppContratos Firma Digital :::

        /// <summary>
        /// Tableta y su lista de periferico que se usara en este punto de autoregistro
        /// </summary>
        public List<eTabletConfiguration> tabletConfigurations { get; set; }

        /// <summary>
        /// Key para poder utilizar la tableta Wacom STU 430
        /// </summary>
        public string str_LICENCEKEY_WACOM_STU_430 { get; set; }

        #endregion
        #region ::: Tipos de contrato :::

        /// <summary>
        /// Contract type ids offered at the kiosk.
        /// </summary>
        public List<int> contractTypesQuiosco { get; set; }
        #endregion

        #region ::: Control de Acceso con TCAM52 O EDCO10 :::

        /// <summary>
        /// Obtener si el gimnasio tiene activo el control de acceso TCAM52
        /// </summary>
        public bool accessControlWhiteList { get; set; }

        /// <summary>
        /// Tiempo en segundos entre llamado y llamado a la lista blanca
        /// </summary>
        public int timeGetWhiteList { get; set; }

        /// <summary>
        /// Tiempo en segundos entre llamado y llamado a la insercion de marcaciones
        /// </summary>
        public int timeInsertEntries { get; set; }

        /// <summary>
        /// Tiempo en segundos entre llamado y llamado a la obtencion de datos de configuracion
        /// </summary>
        public int timeConfiguration { get; set; }

        /// <summary>
        /// Tiempo en segundos entre llamado y llamado a la obtencion de mensajes para mostrar a los clientes
        /// </summary>
        public int timeClientMessages { get; set; }

        /// <summary>
        /// Tiempo en segundos entre llamado y llamado a la checkeo de terminales
        /// </summary>
        public int timeGetTerminals { get; set; }

        /// <summary>
        /// Bandera para poder alterar la lista blanca dependiendo de la eliminacion o activacion de un cliente
        /// </summary>
        public bool allowAlterWhiteListWithTriggerRALTERO { get; set; }

        /// <summary>
        /// Bandera para poder alterar la lista blanca llamando al servicio AddFaces
        /// </summary>
        public bool allowWhiteListOnTCAM { get; set; }

        /// <summary>
        /// Tiempo en segundos que se demora el dispositivo en hacer los accesos posibles con nuevos accesos
        /// </summary>
        public int timeInsertWhiteListOnTCAM { get; set; }

        #endregion

        #region ::: Reactivacion :::

        /// <summary>
        /// La duracion de los dias de reactivacion para mostrar el mensaje al cliente y redireccionarlo a la sede deseada
        /// </summary>
        public int intReactivationDuration { get; set; }

        /// <summary>
        /// El numero de veces que se puede solicitar la reactivacion
        /// </summary>
        public int intReactivationLimit { get; set; }

        #endregion

        #region ::: Agenda Alto Riesgo :::

        /// <summary>
        /// Bandera para restringir la agenda que este marcada como alto riesgo
        /// </summary>
        public bool bitRestrictHighRiskAgenda { get; set; }

        #endregion

        #region ::: Identificador Unico :::

        /// <summary>
        /// Bandera para validar si se enseña primero la ciudad que las sedes disponibles
        /// </summary>
        public bool bitSelectCityBeforeBranch { get; set; }

        /// <summary>
        /// Bandera para validar si se debe mostrar el msj de huellas de clientes sin plan
        /// </summary>
        public bool bitDebugCustomerFootprintsWithoutCurrentPlan { get; set; }
        
        /// <summary>
        /// Numero de días para debuguear la cantidad de clientes sin plan
        /// </summary>
        public int daysWithoutCurrentPlan { get; set; }

        /// <summary>
        /// Día del mes para debuguear la cantidad de clientes sin plan
        /// </summary>
        public int specificDayMonth { get; set; }

        #endregion

        #region ::: Beneficios para clientes renovados :::

        /// <summary>
        /// Bandera para validar si el cliente es nuevo
        /// </summary>
        public bool bitNewClient { get; set; }

        /// <summary>
        /// Bandera para validar si el cliente es renovado
        /// </summary>
        public bool bitRenovatedClient { get; set; }
        /// <summary>
        /// When true, reactivated clients also receive the renewal benefits.
        /// </summary>
        public bool bitClientesReactivados { get; set; }
        /// <summary>
        /// When true, a new purchase renews the client's existing reservations.
        /// </summary>
        public bool bitRenovateReservationsNewBuy { get; set; }

        #endregion

        #region ::: PRIVOTEC :::

        /// <summary>
        /// Time limits for assigning and cancelling in PRIVOTEC mode; the unit is set where they are
        /// checked.
        /// </summary>
        public int LimitAssingTime { get; set; }

        public int LimitCancelTime { get; set; }

        #endregion

        #region ::: ECUADOR :::
        /// <summary>
        /// Cuando la opcion de facturacion de sofsin esta asignada a Ecuador
        /// Se habilita la opcion de colocar el numero de factura para asignar
        /// brinda la opcion de ingresar el numero de factura
        /// en cualquier venta que se realize en el sistema
        /// </summary>
        public bool bitInvoiceNumberForEcuador { get; set; }

        /// <summary>
        /// Cuando esta en true permite que los planes se puedan vender en otras sedes que no corresponden a el plan
        /// </summary>
        public bool bitAllowOtherPlansBranch { get; set; }

        /// <summary>
        /// Límite de dias general para cada informe
        /// </summary>
        public int intLimitNumberDaysReports { get; set; }
        #endregion

        #region Interfaces contables

        /// <summary>
        /// Per-tablet settings for the accounting interfaces.
        /// </summary>
        public List<eTabletConfigMaestroInterfacesContables> TabletConfigurationMaestroInterfacesContables { get; set; }

        #endregion
        
        #region ::: Formulario Registro ZENVOTIX/PRIBEREL :::

        /// <summary>
        /// When true, the registration form asks for this item; the three flags here map to the
        /// nullable fields in eDatosRegistro.
        /// </summary>
        public bool TrainingGoal { get; set; }

        public bool FirstTimeGym { get; set; }

        public bool HowKnow { get; set; }
        /// <summary>
        /// Null means this setting was never stored, which is not the same as false.
        /// </summary>
        public bool? bitPaisResidenciaAutoRegistro { get; set; }

        #endregion

        #region ::: PERÚ :::
        /// <summary>
        /// Cuando esta en true el campo RUC es obligatorio
        /// </summary>
        public bool? bitRUC { get; set; }
        #endregion

        #region ::: EBANK :::
        /// <summary>
        /// Cuando esta en true le informa que se debe firmar el contrato por acudiente en menores de edad
        /// </summary>
        public bool? bitfirmaContratosAcudienteMenor { get; set; }
        #endregion

        #region ::: RECAUDO???? :::

        /// <summary>
        /// En true se filtran los cobros adicionales para que se puedan cobrar de manera individual junto al valor del plan o con cobros adicionales
        /// </summary>
        public bool HealthServicesWhitAdditionalCashings { get; set; }

        #endregion

        #region ::: CAMBIO DE PLAN :::

        /// <summary>
        /// Cuando esta en true solo permite el cambio de plan por precios iguales
        /// </summary>
        public bool ChangePlanEqualValue { get; set; }

        /// <summary>
        /// Cuando esta en true al generar el cambio de plan guarda los tickets del plan anterior en el nuevo
        /// </summary>
        public bool SaveTicketsPreviousPlan { get; set; }
        /// <summary>
        /// When true, a plan that is no longer current can still be frozen.
        /// </summary>
        public bool bitPlanNoVigenteCongelacion { get; set; }
        #endregion

        #region ::: Validacion del numero celular de los clientes :::

        /// <summary>
        /// Bandera para saber sí, realiza la validacion del número de celular en el cliente
        /// </summary>
        public bool bitValidaciondelnumerocelulardelosclientes { get; set; }
        #endregion


        #region ::: CONFIGURACION VENTANAS REEMPLAZO :::

       /// <summary>
       /// Settings for the replacement app windows; may be null when none are set.
       /// </summary>
       public eAppConfigurations appConfigurations { get; set; }

        #endregion

        /// <summary>
        /// When true, a promotional code can be entered.
        /// </summary>
        public bool bitCodigoPromocional { get; set; }

        #region ::: Reserva cupos :::

        /// <summary>
        /// Bandera para saber sí, limita al cliente a reservar 1 vez por día.
        /// </summary>
        public bool bitLimiteReservaPersona { get; set; }

        /// <summary>
        /// Representa la cantidad de veces por dia que el cliente puede reservar cupo.
        /// </summary>
        public int LimiteReservaPersonaDia { get; set; }


        /// <summary>
        /// Representa la cantidad de veces por semana que el cliente puede reservar cupo.
        /// </summary>
        public int LimiteReservaPersonaSemana { get; set; }

        #endregion

        /// <summary>
        /// Al generar facturas oculta los planes que no se venden en la sede
        /// </summary>
        public bool bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede { get; set; }

        #region ::: Alerta de retiro :::
        /// <summary>
        /// When true, clients get a withdrawal alert, sent according to intRetiroEnvioAlerta.
        /// </summary>
        public bool bitAlertaRetiroClientes { get; set; }
        public int intRetiroEnvioAlerta { get; set; }

        #endregion

        /// <summary>
        /// Codigo del comercial por defecto para el autoregistro
        /// </summary>
        public string ComercialPorDefectoAutoregistro { get; set; }

        /// <summary>
        /// Bandera para quitar los ceros de la Id del cliente en el SaveAfiliado 
        /// </summary>
        public bool? chkSaveAdiliadoSinCerosIzquierda { get; set; }
        /// <summary>
        /// Bandera para saber sí, los clientes poseen vigencias de planes compartidos. (Networking con fecha final)
        /// </summary>
        public bool? bitVigenciaPlanesCompartidos { get; set; }

        /// <summary>
        /// Bandera para prender o apagar funcionalidad de arriendo de lockers    
        /// </summary>
        public bool? bitActivarFuncionalidadArriendoLocker { get; set; }

        /// <summary>
        /// When true, a salesperson must be selected before invoicing.
        /// </summary>
        public bool? bitSeleccionObligatoriaComercialFacturar { get; set; }

        /// <summary>
        /// Dias antes de que todo cliente que supere esta cantidad de dias será dado de baja, aplica para todos los estados
        /// </summary>
        public int? intDiasClienteAntiguo_ConsideradoNuevo { get; set; }

        /// <summary>
        /// Dar de baja a un cliente por inactividad (default 90 dias)
        /// </summary>
        public int? intDarDebajaCliente { get; set; }

        #region ::: Confirmación de reservas anticipadas :::

        /// <summary>
        /// Cantidad de días que se pueden reservar una rutina.
        /// </summary>
        public int? intDiasAnticipacionRutina { get; set; }

        #endregion

        #region ::: Reporte SOFESIN :::

        /// <summary>
        /// Origen del archivo de SOFSIN.
        /// </summary>
        public string strOrigenArchivoSOFSIN { get; set; }

        /// <summary>
        /// Caracter separador en el archivo de SOFSIN.
        /// </summary>
        public string strCaracterSeparaArchivoSOFSIN { get; set; }

        #endregion
        #region ::: Inicio de sesión autoregistro :::

        /// <summary>
        /// Activar o desactivar inicio de sesion
        /// </summary>
        public bool? bitActivarInicioSesionAutiregistro { get; set; }
        #endregion

        #region ::: Factura Fiscal :::

        /// <summary>
        /// Activar o desactivar factura fiscal
        /// </summary>
        public bool bitIntegracionconImpresoraFiscal { get; set; }

        /// <summary>
        /// Puerto impresora fiscal
        /// </summary>
        public string PuertoImpresoraFiscal { get; set; }
        /// <summary>
        /// Serial impresora fiscal
        /// </summary>
        public string SerialImpresoraFiscal { get; set; }
        #endregion
        #region ::: Firma Virtual :::
     
        /// <summary>
        /// Activar o desactivar el envio de enlace de firma virtual de contratos de las plantilla actual
        /// </summary>
        public bool? bitEnviarEnlanceFirmaContrators { get; set; }

    /// <summary>
        /// Activar o desactivar el envio de enlace de firma virtual de contratos de las plantilla actual
        /// </summary>
        public bool? bitEnviarEnlanceFirmaContratosVentaEmpleado { get; set; }

        /// <summary>
        /// When true, the kiosk offers virtual signature.
        /// </summary>
        public bool? bitFirmaVirtualQ { get; set; }
        #endregion
        #region ::: Autoregistro :::

        /// <summary>
        /// Solicitar cortesia al realizar autoregistro
        /// </summary>
        public bool? bitSolicitarCortesiasAutoregistro { get; set; }

        /// <summary>
        /// Mensaje final autoregistro cortesia
        /// </summary>
        public string strMensajeCortesiaAutoregistro { get; set; }
        /// <summary>
        /// Self-registration photo flag and courtesy code; null means unset.
        /// </summary>
        public bool? bitFotoAutoRegistro { get; set; }
        public int? intCodigoCortesiaAutoregistro { get; set; }
        public string CortesiaAutoregistro { get; set; }

        #endregion

        #region ::: Debito automatico :::

        /// <summary>
        /// Bandera para saber sí, el debito automatico add los cobros adicionales a los abonados.
        /// </summary>
        public bool bitAgregar_cobros_adicionales_a_los_abonados { get; set; }
        /// <summary>
        /// Nullable flag that makes the stratum field mandatory.
        /// </summary>
        public bool? bitEstratoOBG { get; set; }
        /// <summary>
        /// Bandera para saber sí, el debito automatico marca como NO ASISTIDA la reserva.
        /// </summary>
        public bool bitMarcar_no_asistida_la_reserva { get; set; }

        /// <summary>
        /// Bandera para definir, si se cobra la inscripción del usuario con el débito automático.
        /// </summary>
        public bool bitCobrarInscripcion_enel_debito_automatico { get; set; }

        /// <summary>
        /// Bandera para definir, si se recupera la cartera del usuario con el débito automático
        /// </summary>
        public bool bitRecuperarCarteraDurante_el_debito_automatico { get; set; }

        #endregion


        #region check de facturacion

        /// <summary>
        /// Invoicing flags that ask for a voucher and for ledger accounts.
        /// </summary>
        public bool bit_Solicitar_uso_de_comprobante_Fact { get; set; }

        public bool bit_Solicitar_cuentas_de_libro_mayor_fact { get; set; }

        /// <summary>
        /// campo direccion exterior
        /// </summary>
        public bool bitDireccion_exteriorOBG { get; set; }

        /// <summary>
        /// campo direccion interior
        /// </summary>
        public bool bitDireccion_interiorOBG { get; set; }

        /// <summary>
        /// campo localidad
        /// </summary>
        public bool bitLocalidadOBG { get; set; }

        /// <summary>
        /// campo condiciones de pago
        /// </summary>
        public bool bitCondiciones_de_pagoOBG { get; set; }

        /// <summary>
        /// campo moneda
        /// </summary>
        public bool bitMonedaOBG { get; set; }

        /// <summary>
        /// campo impuestos
        /// </summary>
        public bool bitImpuestosOBG { get; set; }

        /// <summary>
        /// campo numero de registro ID tributario
        /// </summary>
        public bool bitNumero_de_registro_ID_tributarioOBG { get; set; }

        /// <summary>
        /// bancos
        /// </summary>
        public string bancoSeleccionado { get; set; }

        #endregion
        /// <summary>
        /// Further invoicing flags: payment terms, currency, tax scheme, cash opening and closing,
        /// and a unique alphanumeric client id.
        /// </summary>
        public bool bit_Solicitar_condiciones_de_pago_fact { get; set; }

        public bool bit_Solicitar_Moneda_fact { get; set; }

        public bool bit_Solicitar_esquema_tributos_fiscales_fact { get; set; }

        public bool bit_Funcionalidad_Apertura_Cierre__Caja_fact { get; set; }

        public bool bit_Validar_ID_alfanumerica_unica_cliente { get; set; }

        /// <summary>
        /// When true, additional charges are added to courtesy plans as well.
        /// </summary>
        public bool bitAgregar_cobros_adicionales_en_cortesias { get; set; }

        /// <summary>
        /// When true, collection attempts go back to zero at the start of each month, so
        /// numberRetryCollect applies per month.
        /// </summary>
        public bool bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes { get; set; }

        #region :::::::: Propiedades Adicionales ::::::::


        /// <summary>
        /// Documentos adicionales que se deben firmar con el autoregistro.
        /// </summary>
        public string strContratosFirmarAutoRegistro { get; set; }


        #endregion

        /// <summary>
        /// Bandera para definir, si se pueden vender cobros adicionales en la sede.
        /// </summary>
        public bool bitPermitir_venta_cobros_adicionales_sede { get; set; }

        /// <summary>
        /// Whether an integration is active, and its name.
        /// </summary>
        public bool bitEstadoIntegracion { get; set; }
        public string strNombreIntegracion { get; set; }

        /// <summary>
        /// Notification settings: the type, the recipients for the daily, monthly and withdrawal
        /// reports, and the daily and monthly report switches.
        /// </summary>
        public bool? bitRestringirDesdeElAutoregistroLasVentas { get; set; }
        public string slcTipoNotificacion { get; set; }
        public string NotificacionDiarioPara { get; set; }
        public string NotificacionMensualPara { get; set; }
        public string NotificacionAlertaRetiroPara { get; set; }
        public string ListaCorreoDiarioParaEnviar { get; set; }
        public string ListaCorreoMensualParaEnviar { get; set; }
        public bool bitReporteDiario { get; set; }
        public bool bitReporteMensual { get; set; }
        /// <summary>
        /// Access data for contract signing, as rows from the data layer.
        /// </summary>
        public List<DAL.tblConfiguracion_FirmaContratosAcceso> datosAcceso { get; set; }

        /// <summary>
        /// Id of the generic client used when a sale has no specific client.
        /// </summary>
        public string idClienteGenerico { get; set; }
    }

    /// <summary>
    /// Switches that show or hide the app modules; a null switch means it was never set, and each
    /// text is the label for its module.
    /// </summary>
    public class eAppConfigurations
    {

        public bool? hideObjectives { get; set; }
        public string imgToReplaceObjectives { get; set; }


        public bool? showModuleTrainer { get; set; }
        public string textModuleTrainer { get; set; }


        public bool? showModuleHealth { get; set; }
        public string textModuleHealth { get; set; }


        public bool? showModuleClasses { get; set; }
        public string textModuleClasses { get; set; }


        public bool? showModuleAliances { get; set; }
        public string textModuleAliances { get; set; }

        public bool? showModuleAcademy { get; set; }
        public string textModuleAcademy { get; set; }


        /// <summary>
        /// When true, self-registration redirects when there is no virtual academy.
        /// </summary>
        public bool bitRedirectAutoregisterWithoutAcademiaVirtual { get; set; }        
        public string imgAliancesCard { get; set; }
    }
}
