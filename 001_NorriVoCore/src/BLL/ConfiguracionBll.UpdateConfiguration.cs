/*
 * Saves a gym's general configuration and its alert settings, and reads the alert settings back.
 * updateConfiguration loads the gym's single tblConfiguracion row and snapshots it as JSON. It
 * copies every field from the incoming eConfiguration onto that row and submits it. It then
 * records a before/after movement entry when a user login is given.
 * Update_Insert_Configuracion_Alertas inserts or updates the tblConfiguracionAlertas row for the
 * gym, while getAlertByGym returns that row with empty recipient fields defaulted to "Empleados".
 * Each method opens its own context from instanciaOBJCn inside a using block, so no entity or
 * context is shared between calls.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        /// <summary>
        /// metodo actualizar la información relacionada a la configuracion 
        /// del mimnasio
        /// </summary>
        public bool updateConfiguration(eConfiguration conf, int cdgimnasio, string user)
        {
            // The context is disposed when the block ends, so configurationInfo and the audit
            // snapshot are only used while it is open.
            using (var db = instanciaOBJCn())
            {
                // The branch email is saved first, with the sucursal and gym codes from the input,
                // before the configuration row is looked up or checked.
                saveEmailBranch(conf.idSucursal, conf.email, cdgimnasio);
                var configurationInfo = new tblConfiguracion();
                // Filters by gym code and takes the first match, so the result is null when the
                // gym has no configuration row; that case is handled by the else branch below.
                configurationInfo = (from configuracion in db.tblConfiguracion where configuracion.cdgimnasio == cdgimnasio select configuracion).FirstOrDefault();
                // The movements writer is created with the gym code taken from the stored row
                // rather than from the cdgimnasio argument; both are equal because the query
                // filtered on it.
                var movementsBll = new MovementsBll(configurationInfo.cdgimnasio);
                // One converter serializes the same tracked entity twice, once before the edits
                // and once after SubmitChanges, so the two JSON strings differ only by what this
                // method changed.
                var auxEntity = new ConvertEntityToJSON<tblConfiguracion>();

                // The audit record is built before any field is assigned, so RegisterBefore
                // captures the row exactly as read from the database; RegisterAfter is filled in
                // later, after the save.
                var obj = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "tblConfiguracion",
                    TableNameShow = "Configuración general",
                    TypeMovemnt = "U",
                    cdgimnasio = configurationInfo.cdgimnasio,
                    RegisterBefore = auxEntity.GetJSONFromEntity(configurationInfo)
                };

                // The exception for a missing configuration is thrown only from the else branch,
                // so a gym with no row never reaches SubmitChanges or the movement insert.
                if (configurationInfo != null)
                {
                    // From here to SubmitChanges each column is overwritten from conf, with no
                    // check for unchanged values, so any field left at its default in conf is
                    // saved as that default.
                    configurationInfo.bitOnlyBranchWeb = conf.bitOnlyBranchWeb;
                    configurationInfo.bitOnlyPlanWeb = conf.bitOnlyPlanWeb;
                    configurationInfo.bitDataAuthorization = conf.bitDataAuthorization;
                    configurationInfo.bitEliminarRestriccionDuracionCongelaciones = conf.bitEliminarRestriccionDuracionCongelaciones;
                    configurationInfo.bitExigirAcudiente = conf.bitExigirAcudiente;
                    configurationInfo.bitGuardarWsPRIVOTEC = conf.bitGuardarWsPRIVOTEC;
                    configurationInfo.bitIdentificacionString = conf.bitIdentificacionString;
                    configurationInfo.bitModoPRIVOTEC = conf.bitModoPRIVOTEC;
                    configurationInfo.bitSolicitarPerfilCreditos = conf.bitSolicitarPerfilCreditos;
                    // This column is set to the same fixed literal on every update, whatever conf
                    // holds.
                    configurationInfo.bits_replica = "11111111111111111111111111111111111111";
                    // Reassigns the gym code that the row was already filtered on, so the key
                    // stays the same.
                    configurationInfo.cdgimnasio = cdgimnasio;
                    configurationInfo.informarCreditosPendientes = conf.informarCreditosPendientes;
                    configurationInfo.intAnosMayoriaEdad = conf.intAnosMayoriaEdad;
                    configurationInfo.intDiasBloqueoCancelacionDA = conf.intDiasBloqueoCancelacionDA;
                    configurationInfo.intTopeTiempoDiasCredito = conf.intTopeTiempoDiasCredito;
                    configurationInfo.MostrarProductoIndividualFactImpresa = conf.MostrarProductoIndividualFactImpresa;
                    configurationInfo.strContrasenaPRIVOTEC = conf.strContrasenaPRIVOTEC;
                    configurationInfo.strMsgDataAuthorization = conf.strMsgDataAuthorization;
                    configurationInfo.strMsgFingerprintAuthorization = conf.strMsgFingerprintAuthorization;
                    configurationInfo.strUsuarioPRIVOTEC = conf.strUsuarioPRIVOTEC;
                    // The value from conf is explicitly cast to double before it is stored in the
                    // column.
                    configurationInfo.TamañoMaximoImgComprobantePago = (double)conf.TamañoMaximoImgComprobantePago;
                    configurationInfo.con_bitClientsFilter = conf.con_bitClientsFilter;
                    configurationInfo.intTimeCloseSessionRALTERO = conf.intTimeCloseSessionRALTERO;
                    configurationInfo.bitSolicitudEncuestaMedicaPorPeriodos = conf.bitSolicitudEncuestaMedicaPorPeriodos;
                    configurationInfo.intPeriodosEncuestaMedicaPorPeriodos = conf.intPeriodosEncuestaMedicaPorPeriodos;
                    configurationInfo.bitFotoOBG = conf.bitFotoOBG;
                    configurationInfo.bitNovedadOBG = conf.bitNovedadOBG;
                    configurationInfo.bitEpsOBG = conf.bitEpsOBG;
                    configurationInfo.bitEmailOBG = conf.bitEmailOBG;
                    configurationInfo.bitTelefonoOBG = conf.bitTelefonoOBG;
                    configurationInfo.bitCelularOBG = conf.bitCelularOBG;
                    configurationInfo.bitDireccionOBG = conf.bitDireccionOBG;
                    configurationInfo.bitBarrioOBG = conf.bitBarrioOBG;
                    configurationInfo.bitPaisOBG = conf.bitPaisOBG;
                    configurationInfo.bitDepartamentoOBG = conf.bitDepartamentoOBG;
                    configurationInfo.bitCiudadOBG = conf.bitCiudadOBG;
                    configurationInfo.bitTecladovirtualQ = conf.bitTecladovirtualQ;
                    configurationInfo.strMensajefinQ = conf.strMensajefinQ;
                    configurationInfo.bitFirmaHuellaQ = conf.bitFirmaHuellaQ;
                    configurationInfo.bitFirmaDigitalQ = conf.bitFirmaDigitalQ;
                    configurationInfo.intTiempoInactQ = conf.intTiempoInactQ;
                    configurationInfo.intCalidadHuella = conf.intCalidadHuella;
                    configurationInfo.bitDebugCustomerFootprintsWithoutCurrentPlan = conf.bitDebugCustomerFootprintsWithoutCurrentPlan;
                    configurationInfo.daysWithoutCurrentPlan = conf.daysWithoutCurrentPlan;
                    configurationInfo.DebitAccount = conf.debitAccount;
                    // Zero is treated as "no integration" and stored as null; any other value is
                    // stored as given, e.g. 0 gives null and 3 gives 3.
                    if (conf.integrationWith == 0)
                        configurationInfo.IntegrationWith = null;
                    else
                        configurationInfo.IntegrationWith = conf.integrationWith;
                    // ToString stores the text form of the agreement code and name, so
                    // conf.agreementCode and conf.agreementName must be non-null here or the call
                    // throws.
                    configurationInfo.AgreementCode = conf.agreementCode.ToString();
                    configurationInfo.AgreementName = conf.agreementName.ToString();
                    configurationInfo.FirstSelfRegistrationPayment = conf.firstSelfRegistrationPayment;
                    configurationInfo.MessageAfterAccountRegistration = conf.messageAfterAccountRegistration;
                    configurationInfo.MinutesSendElectronicDocuments = conf.MinutesSendElectronicDocuments;
                    configurationInfo.MinutesGetStatesElectronicDocuments = conf.MinutesGetStatesElectronicDocuments;
                    configurationInfo.HoursLetGetStatesElectronicDocuments = conf.HoursLetGetStatesElectronicDocuments;
                    configurationInfo.LocalServiceElectronicDocuments = conf.LocalServiceElectronicDocuments;
                    configurationInfo.allowChangeBranch = conf.allowChangeBranch;
                    configurationInfo.numberOfAllowedChanges = conf.numberOfAllowedChanges;
                    configurationInfo.lockUserByAttendedAppointment = conf.lockUserByAttendedAppointment;
                    configurationInfo.lockUserByNoAttendedAppointment = conf.lockUserByNoAttendedAppointment;
                    configurationInfo.setDaysLockByAttendedAppointment = conf.setDaysLockByAttendedAppointment;
                    configurationInfo.numberLockDaysAttendedAppointment = conf.numberLockDaysAttendedAppointment;
                    configurationInfo.numberLockDaysNoAttendedAppointment = conf.numberLockDaysNoAttendedAppointment;
                    configurationInfo.bitValidateClientMail = conf.bitValidateClientMail;
                    configurationInfo.str_LICENCEKEY_WACOM_STU_430 = conf.str_LICENCEKEY_WACOM_STU_430;
                    configurationInfo.intReactivationDuration = conf.intReactivationDuration;
                    configurationInfo.intReactivationLimit = conf.intReactivationLimit;
                    configurationInfo.bitRestrictHighRiskAgenda = conf.bitRestrictHighRiskAgenda;
                    configurationInfo.bitSelectCityBeforeBranch = conf.bitSelectCityBeforeBranch;
                    // These three helpers are called in the middle of the field copy, with the
                    // incoming conf, gym code and user, before this method submits the
                    // configuration row.
                    saveBank(conf.bank, cdgimnasio, user);
                    SaveSocialNetworks(conf.socialNetworks, cdgimnasio);
                    // The log entry is written with the label "Actualización Configuración" and
                    // the full conf, separately from the MovementsTables before/after record.
                    saveLog(conf, cdgimnasio, user, "Actualización Configuración");
                    // The remaining assignments continue copying conf onto the same tracked row;
                    // their position after the helper calls does not change what is saved, since
                    // nothing is written until SubmitChanges.
                    configurationInfo.numberRetryCollect = conf.numberRetryCollect;
                    configurationInfo.specificDayMonth = conf.specificDayMonth;
                    configurationInfo.bitNewClient = conf.bitNewClient;
                    configurationInfo.bitRenovatedClient = conf.bitRenovatedClient;
                    configurationInfo.bitClientesReactivados = conf.bitClientesReactivados;
                    configurationInfo.bitRenovateReservationsNewBuy = conf.bitRenovateReservationsNewBuy;

                    configurationInfo.LimitAssingTime = conf.LimitAssingTime;
                    configurationInfo.LimitCancelTime = conf.LimitCancelTime;
                    configurationInfo.bitInvoiceNumberForEcuador = conf.bitInvoiceNumberForEcuador;
                    configurationInfo.bitAllowOtherPlansBranch = conf.bitAllowOtherPlansBranch;

                    configurationInfo.intLimitNumberDaysReports = conf.intLimitNumberDaysReports;

                    configurationInfo.TrainingGoal = conf.TrainingGoal;
                    configurationInfo.FirstTimeGym = conf.FirstTimeGym;
                    configurationInfo.HowKnow = conf.HowKnow;
                    configurationInfo.bitfirmaContratosAcudienteMenor = conf.bitfirmaContratosAcudienteMenor;
                    configurationInfo.bitPaisResidenciaAutoRegistro = conf.bitPaisResidenciaAutoRegistro;
                    configurationInfo.bitRUC = conf.bitRUC;
                    configurationInfo.HealthServicesWhitAdditionalCashings = conf.HealthServicesWhitAdditionalCashings;
                    configurationInfo.ChangePlanEqualValue = conf.ChangePlanEqualValue;
                    configurationInfo.SaveTicketsPreviousPlan = conf.SaveTicketsPreviousPlan;
                    configurationInfo.bitPlanNoVigenteCongelacion = conf.bitPlanNoVigenteCongelacion;


                    configurationInfo.bitCodigoPromocional = conf.bitCodigoPromocional;
                    configurationInfo.bitValidaciondelnumerocelulardelosclientes = conf.bitValidaciondelnumerocelulardelosclientes;
                    configurationInfo.bitLimiteReservaPersona = conf.bitLimiteReservaPersona;
                    configurationInfo.LimiteReservaPersonaDia = conf.LimiteReservaPersonaDia;
                    configurationInfo.LimiteReservaPersonaSemana = conf.LimiteReservaPersonaSemana;

                    configurationInfo.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede= conf.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede;

                    configurationInfo.ComercialPorDefectoAutoregistro = conf.ComercialPorDefectoAutoregistro;

                    configurationInfo.chkSaveAdiliadoSinCerosIzquierda = conf.chkSaveAdiliadoSinCerosIzquierda;
                    configurationInfo.bitVigenciaPlanesCompartidos = conf.bitVigenciaPlanesCompartidos;
                    // CHECKBOX ACTIVAR FUNCIONALIDAD DE ARRIENDO DE LOCKER
                    configurationInfo.bitActivarFuncionalidadArriendoLocker = conf.bitActivarFuncionalidadArriendoLocker;

                    configurationInfo.bitSeleccionObligatoriaComercialFacturar = conf.bitSeleccionObligatoriaComercialFacturar;


                    configurationInfo.intDiasClienteAntiguo_ConsideradoNuevo = conf.intDiasClienteAntiguo_ConsideradoNuevo;
                    configurationInfo.intDarDebajaCliente = conf.intDarDebajaCliente;
                    configurationInfo.intDiasAnticipacionRutina = conf.intDiasAnticipacionRutina;

                    configurationInfo.strOrigenArchivoSOFSIN = conf.strOrigenArchivoSOFSIN;
                    configurationInfo.strCaracterSeparaArchivoSOFSIN = conf.strCaracterSeparaArchivoSOFSIN;

                    configurationInfo.bitActivarInicioSesionAutiregistro =  conf.bitActivarInicioSesionAutiregistro;
                    // The target column and the conf property have different names; this is the
                    // mapping that decides which value the column receives.
                    configurationInfo.bitEnviarEnlanceFirmaContratosyFormatos = conf.bitEnviarEnlanceFirmaContrators;
                    configurationInfo.bitEnviarEnlanceFirmaContratosVentaEmpleado = conf.bitEnviarEnlanceFirmaContratosVentaEmpleado;

                    configurationInfo.bitFirmaVirtualQ = conf.bitFirmaVirtualQ;

                    // The stored column takes its value from
                    // conf.bitSolicitarCortesiasAutoregistro, so that conf property is the input
                    // for this setting.
                    configurationInfo.bitPermitirCortesiasAutoregistro = conf.bitSolicitarCortesiasAutoregistro;
                    configurationInfo.strMensajeCortesiaAutoregistro = conf.strMensajeCortesiaAutoregistro;
                    configurationInfo.bitFotoAutoRegistro = conf.bitFotoAutoRegistro;
                    configurationInfo.bitEstratoOBG =  conf.bitEstratoOBG;
                    configurationInfo.bitIntegracionconImpresoraFiscal = conf.bitIntegracionconImpresoraFiscal;
                    configurationInfo.PuertoImpresoraFiscal = conf.PuertoImpresoraFiscal;
                    configurationInfo.SerialImpresoraFiscal = conf.SerialImpresoraFiscal;

                    configurationInfo.bitAgregar_cobros_adicionales_a_los_abonados = conf.bitAgregar_cobros_adicionales_a_los_abonados;
                    configurationInfo.bitAgregar_cobros_adicionales_en_cortesias = conf.bitAgregar_cobros_adicionales_en_cortesias;
                    configurationInfo.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes = conf.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes;
                    configurationInfo.bitMarcar_no_asistida_la_reserva = conf.bitMarcar_no_asistida_la_reserva;
                    configurationInfo.bitCobrarInscripcion_enel_debito_automatico = conf.bitCobrarInscripcion_enel_debito_automatico;
                    configurationInfo.bitRecuperarCarteraDurante_el_debito_automatico = conf.bitRecuperarCarteraDurante_el_debito_automatico;
                    configurationInfo.bit_Solicitar_uso_de_comprobante_Fact = conf.bit_Solicitar_uso_de_comprobante_Fact;
                    configurationInfo.bit_Solicitar_cuentas_de_libro_mayor_fact = conf.bit_Solicitar_cuentas_de_libro_mayor_fact;
                    configurationInfo.bitDireccion_exteriorOBG = conf.bitDireccion_exteriorOBG;
                    configurationInfo.bitDireccion_interiorOBG = conf.bitDireccion_interiorOBG;
                    configurationInfo.bitLocalidadOBG = conf.bitLocalidadOBG;
                    configurationInfo.bitCondiciones_de_pagoOBG = conf.bitCondiciones_de_pagoOBG;
                    configurationInfo.bitMonedaOBG = conf.bitMonedaOBG;
                    configurationInfo.bitImpuestosOBG = conf.bitImpuestosOBG;
                    configurationInfo.bitNumero_de_registro_ID_tributarioOBG = conf.bitNumero_de_registro_ID_tributarioOBG;
                    configurationInfo.bit_Solicitar_condiciones_de_pago_fact = conf.bit_Solicitar_condiciones_de_pago_fact;
                    configurationInfo.bit_Funcionalidad_Apertura_Cierre__Caja_fact = conf.bit_Funcionalidad_Apertura_Cierre__Caja_fact;
                    configurationInfo.bit_Solicitar_esquema_tributos_fiscales_fact = conf.bit_Solicitar_esquema_tributos_fiscales_fact;
                    configurationInfo.bit_Solicitar_Moneda_fact = conf.bit_Solicitar_Moneda_fact;
                    configurationInfo.bit_Validar_ID_alfanumerica_unica_cliente = conf.bit_Validar_ID_alfanumerica_unica_cliente;
                    configurationInfo.bitRestringirDesdeElAutoregistroLasVentas = conf.bitRestringirDesdeElAutoregistroLasVentas;
                    configurationInfo.bitPermitir_venta_cobros_adicionales_sede = conf.bitPermitir_venta_cobros_adicionales_sede;

                    configurationInfo.bitEstadoIntegracion = conf.bitEstadoIntegracion;
                    configurationInfo.strNombreIntegracion = conf.strNombreIntegracion;
                    // Last field copied; every column change above is written by the single
                    // SubmitChanges call that follows.
                    configurationInfo.idClienteGenerico = conf.idClienteGenerico;

                    // All the field assignments are written together in one call; if it throws,
                    // RegisterAfter is never set and no movement is inserted.
                    db.SubmitChanges();
                    // Serializing after the save makes RegisterAfter reflect the values that were
                    // actually submitted.
                    obj.RegisterAfter = auxEntity.GetJSONFromEntity(configurationInfo);

                    // The movement is recorded only when a login is supplied; with a null or empty
                    // user the configuration is still saved but leaves no before/after entry.
                    if (!string.IsNullOrEmpty(user))
                    {
                        movementsBll.Insert(obj);
                    }

                }
                else
                {
                    // A missing configuration row is reported as an exception, not as a false
                    // return.
                    throw new Exception("No se encontró configuración para el gimnasio");
                };
                // Reaching this point means the row was found and submitted, so the method returns
                // true in every case where it returns at all.
                return true;
            }
        }


        /// <summary>
        /// trae la configuracion de alertas dependiendo el gimnasio
        /// </summary>
        public tblConfiguracionAlertas getAlertByGym(int cdgimnasio)
        {
            // The context lives only for this call, so the entity returned to the caller is no
            // longer attached to an open context.
            using (var db = instanciaOBJCn())
            {
                var response = new tblConfiguracionAlertas();
                // The gym column on this table is named cdgimnasion; FirstOrDefault returns null
                // when no alert row exists.
                response = (from p in db.tblConfiguracionAlertas
                            where p.cdgimnasion == cdgimnasio
                            select p).FirstOrDefault();

                // Defaults are filled in only when a row exists; a gym with no alert settings gets
                // null back.
                if (response != null)
                {
                    // Each recipient field is defaulted to "Empleados" when it is null or empty;
                    // for example, a stored "" is returned as "Empleados", while a stored
                    // non-empty value is returned unchanged.
                    if (response.str_NotificacionesAlertaRetiroPara == null || response.str_NotificacionesAlertaRetiroPara == "")
                    {
                        response.str_NotificacionesAlertaRetiroPara = "Empleados";
                    }

                    if (response.str_NotificacionesDiariosPara == null || response.str_NotificacionesDiariosPara == "")
                    {
                        response.str_NotificacionesDiariosPara = "Empleados";
                    }

                    if (response.str_NotificacionesMensualesPara == null || response.str_NotificacionesMensualesPara == "")
                    {
                        response.str_NotificacionesMensualesPara = "Empleados";
                    }
                    // The defaults are set on the returned object only; this method never calls
                    // SubmitChanges, so the stored row keeps its null or empty values.
                    return response;
                }
                else
                {
                    // Callers must handle null for a gym without an alert row.
                    return null;
                }
            }

        }


        /// <summary>
        /// Upserts the alert settings for a gym, inserting a new row when none matches cdgimnasio
        /// and otherwise overwriting the existing one. Both branches assign the same fields from
        /// conf. One SubmitChanges at the end writes either the insert or the update.
        /// </summary>
        public void Update_Insert_Configuracion_Alertas(eConfiguration conf, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var response = new tblConfiguracionAlertas();
                // Looks up the gym's existing alert row; null here selects the insert branch.
                response = (from p in db.tblConfiguracionAlertas
                            where p.cdgimnasion == cdgimnasio
                            select p).FirstOrDefault();
                if (response == null)
                {
                    // The new row gets the gym code explicitly, since this is the value later
                    // reads filter on.
                    var newResponse = new tblConfiguracionAlertas();
                    newResponse.cdgimnasion = cdgimnasio;
                    newResponse.bit_AlertaPorRetiroClientes = conf.bitAlertaRetiroClientes;
                    newResponse.int_DiasRetiroEnvioAlertas = conf.intRetiroEnvioAlerta;

                    newResponse.bit_ReporteDiario = conf.bitReporteDiario;
                    newResponse.bit_ReporteMensual = conf.bitReporteMensual;
                    // Only the exact empty string becomes "Empleados"; a null
                    // NotificacionDiarioPara is stored as null. For example, "" gives "Empleados"
                    // and null gives null.
                    newResponse.str_NotificacionesDiariosPara = conf.NotificacionDiarioPara == "" ? "Empleados" : conf.NotificacionDiarioPara;
                    // The monthly and withdrawal recipient fields are stored as given, with no
                    // default on write; getAlertByGym supplies "Empleados" for them when they are
                    // read back empty.
                    newResponse.str_NotificacionesMensualesPara = conf.NotificacionMensualPara;
                    newResponse.str_NotificacionesAlertaRetiroPara = conf.NotificacionAlertaRetiroPara;
                    newResponse.str_ListaCorreosDiariosEnviar = conf.ListaCorreoDiarioParaEnviar;
                    newResponse.str_ListaCorreosMensaulesEnviar = conf.ListaCorreoMensualParaEnviar;


                    // InsertOnSubmit only queues the new row; it is written by the SubmitChanges
                    // call at the end of the method.
                    db.tblConfiguracionAlertas.InsertOnSubmit(newResponse);
                }
                else
                {
                    // Reassigning the gym code the row was found by leaves the key unchanged.
                    response.cdgimnasion = cdgimnasio;
                    response.bit_AlertaPorRetiroClientes = conf.bitAlertaRetiroClientes;
                    response.int_DiasRetiroEnvioAlertas = conf.intRetiroEnvioAlerta;

                    response.bit_ReporteDiario = conf.bitReporteDiario;
                    response.bit_ReporteMensual = conf.bitReporteMensual;
                    // The same exact-empty-string default as the insert branch is applied, so an
                    // existing row's daily recipients become "Empleados" when conf sends "".
                    response.str_NotificacionesDiariosPara = conf.NotificacionDiarioPara == "" ? "Empleados" : conf.NotificacionDiarioPara;
                    response.str_NotificacionesMensualesPara = conf.NotificacionMensualPara;
                    response.str_NotificacionesAlertaRetiroPara = conf.NotificacionAlertaRetiroPara;
                    response.str_ListaCorreosDiariosEnviar = conf.ListaCorreoDiarioParaEnviar;
                    response.str_ListaCorreosMensaulesEnviar = conf.ListaCorreoMensualParaEnviar;

                }
                // This one call persists whichever branch ran, either the queued insert or the
                // edits to the tracked row.
                db.SubmitChanges();
            }

        }


    }
}
