/*
 * Stores a gym's general configuration and the data that goes with it. insertConfiguration copies
 * an eConfiguration onto a new tblConfiguracion row. It then replaces the gym's debit-account
 * banks and social networks, updates one branch's e-mail, inserts the row through Insert and
 * writes a readable transaction log through saveLog. saveInitialConfiguration and
 * saveEditInitialConfiguration create or update only the access-control and timing subset of the
 * row, matched on cdgimnasio. Insert and InsertApp submit a row, then record an "I" movement
 * holding a JSON snapshot when a session employee login is available. Each database method opens
 * its own context from instanciaOBJCn and disposes it when the using block ends.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        /// <summary>
        /// Returns true whenever it finishes; any failure reaches the caller as an exception from
        /// one of the calls. The bank, social-network and branch-mail writes run before
        /// this.Insert, each through its own component, and nothing here wraps them in one
        /// transaction. So an exception from Insert or saveLog leaves those earlier writes in
        /// place.
        /// </summary>
        public bool insertConfiguration(eConfiguration conf, int cdgimnasio, string user)
        {
            using (var db = instanciaOBJCn())
            {
                // The row is filled property by property from conf. Any property not assigned
                // below is left as the entity was constructed, so a new eConfiguration field is
                // only stored once it gets its own line here.
                tblConfiguracion confIU = new tblConfiguracion();
                confIU.bitOnlyBranchWeb = conf.bitOnlyBranchWeb;
                confIU.bitOnlyPlanWeb = conf.bitOnlyPlanWeb;
                confIU.bitDataAuthorization = conf.bitDataAuthorization;
                confIU.bitEliminarRestriccionDuracionCongelaciones = conf.bitEliminarRestriccionDuracionCongelaciones;
                confIU.bitExigirAcudiente = conf.bitExigirAcudiente;
                confIU.bitGuardarWsPRIVOTEC = conf.bitGuardarWsPRIVOTEC;
                confIU.bitIdentificacionString = conf.bitIdentificacionString;
                confIU.bitModoPRIVOTEC = conf.bitModoPRIVOTEC;
                confIU.bitSolicitarPerfilCreditos = conf.bitSolicitarPerfilCreditos;
                // The replication flags come from a fixed literal, not from conf, so every row
                // inserted here starts with the same value.
                confIU.bits_replica = "11111111111111111111111111111111111111";
                // The session field starts empty on a fresh configuration row.
                confIU.tempSesion = "";
                confIU.cdgimnasio = cdgimnasio;
                confIU.informarCreditosPendientes = conf.informarCreditosPendientes;
                confIU.intAnosMayoriaEdad = conf.intAnosMayoriaEdad;
                confIU.intDiasBloqueoCancelacionDA = conf.intDiasBloqueoCancelacionDA;
                confIU.intTopeTiempoDiasCredito = conf.intTopeTiempoDiasCredito;
                confIU.MostrarProductoIndividualFactImpresa = conf.MostrarProductoIndividualFactImpresa;
                confIU.strContrasenaPRIVOTEC = conf.strContrasenaPRIVOTEC;
                confIU.strMsgDataAuthorization = conf.strMsgDataAuthorization;
                confIU.strMsgFingerprintAuthorization = conf.strMsgFingerprintAuthorization;
                confIU.strUsuarioPRIVOTEC = conf.strUsuarioPRIVOTEC;
                // The source value is of another numeric type, so it is cast explicitly to fit the
                // double column.
                confIU.TamañoMaximoImgComprobantePago = (double)conf.TamañoMaximoImgComprobantePago;
                confIU.con_bitClientsFilter = conf.con_bitClientsFilter;
                confIU.intTimeCloseSessionRALTERO = conf.intTimeCloseSessionRALTERO;
                confIU.bitSolicitudEncuestaMedicaPorPeriodos = conf.bitSolicitudEncuestaMedicaPorPeriodos;
                confIU.intPeriodosEncuestaMedicaPorPeriodos = conf.intPeriodosEncuestaMedicaPorPeriodos;
                confIU.bitFotoOBG = conf.bitFotoOBG;
                confIU.bitNovedadOBG = conf.bitNovedadOBG;
                confIU.bitEpsOBG = conf.bitEpsOBG;
                confIU.bitEmailOBG = conf.bitEmailOBG;
                confIU.bitTelefonoOBG = conf.bitTelefonoOBG;
                confIU.bitCelularOBG = conf.bitCelularOBG;
                confIU.bitDireccionOBG = conf.bitDireccionOBG;
                confIU.bitBarrioOBG = conf.bitBarrioOBG;
                confIU.bitDebugCustomerFootprintsWithoutCurrentPlan = conf.bitDebugCustomerFootprintsWithoutCurrentPlan;
                confIU.daysWithoutCurrentPlan = conf.daysWithoutCurrentPlan;
                confIU.cdgimnasio = cdgimnasio;
                confIU.DebitAccount = conf.debitAccount;
                // An integrationWith of 0 means no integration was picked and is stored as null.
                // For example, 0 becomes null and 3 stays 3. saveLog applies the same 0 test to
                // decide whether to print "Seleccione" or look up a bank name.
                confIU.IntegrationWith = (conf.integrationWith == 0) ? null : (int?)conf.integrationWith;
                // If agreementCode or agreementName is a null reference, ToString throws here.
                // That would happen before saveBank runs at 72, so nothing would have been written
                // yet.
                confIU.AgreementCode = conf.agreementCode.ToString();
                confIU.AgreementName = conf.agreementName.ToString();
                confIU.FirstSelfRegistrationPayment = conf.firstSelfRegistrationPayment;
                confIU.MessageAfterAccountRegistration = conf.messageAfterAccountRegistration;
                confIU.allowChangeBranch = conf.allowChangeBranch;
                confIU.numberOfAllowedChanges = conf.numberOfAllowedChanges;
                confIU.lockUserByAttendedAppointment = conf.lockUserByAttendedAppointment;
                confIU.lockUserByNoAttendedAppointment = conf.lockUserByNoAttendedAppointment;
                confIU.setDaysLockByAttendedAppointment = conf.setDaysLockByAttendedAppointment;
                confIU.numberLockDaysAttendedAppointment = conf.numberLockDaysAttendedAppointment;
                confIU.numberLockDaysNoAttendedAppointment = conf.numberLockDaysNoAttendedAppointment;
                confIU.MinutesSendElectronicDocuments = conf.MinutesSendElectronicDocuments;
                confIU.MinutesGetStatesElectronicDocuments = conf.MinutesGetStatesElectronicDocuments;
                confIU.HoursLetGetStatesElectronicDocuments = conf.HoursLetGetStatesElectronicDocuments;
                confIU.LocalServiceElectronicDocuments = conf.LocalServiceElectronicDocuments;
                // Replaces the gym's bank list: all existing rows are deleted, then each entry of
                // conf.bank is inserted. An empty list leaves the gym with no banks, and a null
                // list throws after the delete has run.
                this.saveBank(conf.bank, cdgimnasio, user);
                // Replaces the gym's social networks in the same delete-then-insert way. An empty
                // list clears them all.
                this.SaveSocialNetworks(conf.socialNetworks, cdgimnasio);
                // Only updates a branch that already exists. An idSucursal that is not found for
                // this gym changes nothing and raises no error.
                this.saveEmailBranch(conf.idSucursal, conf.email, cdgimnasio);
                confIU.numberRetryCollect = conf.numberRetryCollect;
                confIU.bitValidateClientMail = conf.bitValidateClientMail;
                confIU.str_LICENCEKEY_WACOM_STU_430 = conf.str_LICENCEKEY_WACOM_STU_430;
                confIU.intReactivationDuration = conf.intReactivationDuration;
                confIU.intReactivationLimit = conf.intReactivationLimit;
                confIU.bitRestrictHighRiskAgenda = conf.bitRestrictHighRiskAgenda;
                confIU.bitSelectCityBeforeBranch = conf.bitSelectCityBeforeBranch;
                confIU.specificDayMonth = conf.specificDayMonth;
                confIU.bitNewClient = conf.bitNewClient;
                confIU.bitRenovatedClient = conf.bitRenovatedClient;
                confIU.bitClientesReactivados = conf.bitClientesReactivados;
                confIU.bitRenovateReservationsNewBuy = conf.bitRenovateReservationsNewBuy;
                confIU.LimitAssingTime = conf.LimitAssingTime;
                confIU.LimitCancelTime = conf.LimitCancelTime;
                confIU.bitInvoiceNumberForEcuador = conf.bitInvoiceNumberForEcuador;
                confIU.bitAllowOtherPlansBranch = conf.bitAllowOtherPlansBranch;
                confIU.intLimitNumberDaysReports = conf.intLimitNumberDaysReports;
                confIU.TrainingGoal = conf.TrainingGoal;
                confIU.FirstTimeGym = conf.FirstTimeGym;
                confIU.HowKnow = conf.HowKnow;
                confIU.bitPaisResidenciaAutoRegistro = conf.bitPaisResidenciaAutoRegistro;
                confIU.bitRUC = conf.bitRUC;
                confIU.bitfirmaContratosAcudienteMenor = conf.bitfirmaContratosAcudienteMenor;
                confIU.HealthServicesWhitAdditionalCashings = conf.HealthServicesWhitAdditionalCashings;
                confIU.ChangePlanEqualValue = conf.ChangePlanEqualValue;
                confIU.SaveTicketsPreviousPlan = conf.SaveTicketsPreviousPlan;
                confIU.bitValidaciondelnumerocelulardelosclientes = conf.bitValidaciondelnumerocelulardelosclientes;
                confIU.bitLimiteReservaPersona = conf.bitLimiteReservaPersona;
                confIU.LimiteReservaPersonaDia = conf.LimiteReservaPersonaDia;
                confIU.LimiteReservaPersonaSemana = conf.LimiteReservaPersonaSemana;
                confIU.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede = conf.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede;
                confIU.ComercialPorDefectoAutoregistro = conf.ComercialPorDefectoAutoregistro;
                confIU.chkSaveAdiliadoSinCerosIzquierda = conf.chkSaveAdiliadoSinCerosIzquierda;
                confIU.bitVigenciaPlanesCompartidos = conf.bitVigenciaPlanesCompartidos;
                //Funcionalidad arriendo de lockers
                confIU.bitActivarFuncionalidadArriendoLocker = conf.bitActivarFuncionalidadArriendoLocker;
                confIU.bitSeleccionObligatoriaComercialFacturar = conf.bitSeleccionObligatoriaComercialFacturar;
                confIU.intDiasClienteAntiguo_ConsideradoNuevo = conf.intDiasClienteAntiguo_ConsideradoNuevo;
                confIU.intDarDebajaCliente = conf.intDarDebajaCliente;
                confIU.intDiasAnticipacionRutina = conf.intDiasAnticipacionRutina;
                confIU.strOrigenArchivoSOFSIN = conf.strOrigenArchivoSOFSIN;
                confIU.strCaracterSeparaArchivoSOFSIN = conf.strCaracterSeparaArchivoSOFSIN;
                confIU.bitActivarInicioSesionAutiregistro = conf.bitActivarInicioSesionAutiregistro;
                // The source and target property names differ here and at 121, so renaming either
                // side must keep these pairings.
                confIU.bitEnviarEnlanceFirmaContratosyFormatos = conf.bitEnviarEnlanceFirmaContrators;
                confIU.bitEnviarEnlanceFirmaContratosVentaEmpleado = conf.bitEnviarEnlanceFirmaContratosVentaEmpleado;
                confIU.bitFirmaVirtualQ = conf.bitFirmaVirtualQ;
                confIU.bitPermitirCortesiasAutoregistro = conf.bitSolicitarCortesiasAutoregistro;
                confIU.strMensajeCortesiaAutoregistro = conf.strMensajeCortesiaAutoregistro;
                confIU.bitFotoAutoRegistro = conf.bitFotoAutoRegistro;
                confIU.bitEstratoOBG = conf.bitEstratoOBG;
                confIU.bitAgregar_cobros_adicionales_a_los_abonados = conf.bitAgregar_cobros_adicionales_a_los_abonados;
                confIU.bitAgregar_cobros_adicionales_en_cortesias = conf.bitAgregar_cobros_adicionales_en_cortesias;
                confIU.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes = conf.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes;
                confIU.bitMarcar_no_asistida_la_reserva = conf.bitMarcar_no_asistida_la_reserva;
                confIU.bitCobrarInscripcion_enel_debito_automatico = conf.bitCobrarInscripcion_enel_debito_automatico;
                confIU.bitRecuperarCarteraDurante_el_debito_automatico = conf.bitRecuperarCarteraDurante_el_debito_automatico;
               
                confIU.bit_Solicitar_uso_de_comprobante_Fact=conf.bit_Solicitar_uso_de_comprobante_Fact;
                confIU.bit_Solicitar_cuentas_de_libro_mayor_fact=conf.bit_Solicitar_cuentas_de_libro_mayor_fact;
                confIU.bitDireccion_exteriorOBG=conf.bitDireccion_exteriorOBG;
                confIU.bitDireccion_interiorOBG=conf.bitDireccion_interiorOBG;
                confIU.bitLocalidadOBG=conf.bitLocalidadOBG;
                confIU.bitCondiciones_de_pagoOBG=conf.bitCondiciones_de_pagoOBG;
                confIU.bitMonedaOBG=conf.bitMonedaOBG;
                confIU.bitImpuestosOBG=conf.bitImpuestosOBG;
                confIU.bitNumero_de_registro_ID_tributarioOBG=conf.bitNumero_de_registro_ID_tributarioOBG;
                confIU.bit_Solicitar_Moneda_fact=conf.bit_Solicitar_Moneda_fact;
                confIU.bit_Solicitar_esquema_tributos_fiscales_fact=conf.bit_Solicitar_esquema_tributos_fiscales_fact;
                confIU.bit_Solicitar_condiciones_de_pago_fact=conf.bit_Solicitar_condiciones_de_pago_fact;
                confIU.bit_Funcionalidad_Apertura_Cierre__Caja_fact=conf.bit_Funcionalidad_Apertura_Cierre__Caja_fact;
                confIU.bit_Validar_ID_alfanumerica_unica_cliente= conf.bit_Validar_ID_alfanumerica_unica_cliente;
                confIU.bitPermitir_venta_cobros_adicionales_sede= conf.bitPermitir_venta_cobros_adicionales_sede;
                confIU.bitRestringirDesdeElAutoregistroLasVentas = conf.bitRestringirDesdeElAutoregistroLasVentas;
                confIU.bitEstadoIntegracion = conf.bitEstadoIntegracion;
                confIU.strNombreIntegracion = conf.strNombreIntegracion;
                confIU.idClienteGenerico = conf.idClienteGenerico;
                // Insert commits the row and may add a movement record. Only after that does
                // saveLog run, so no log entry is written if the insert throws.
                this.Insert(confIU);
                // The log text is built from conf, not confIU, so it shows the input values. For
                // example, integrationWith 0 is logged as "Seleccione" even though the row stores
                // null.
                saveLog(conf, cdgimnasio, user, "Inserción configuración");

                return true;
            }
        }

        /// <summary>
        /// Creates the first configuration row for conf.cdgimnasio. The primary key is set
        /// explicitly to 1 rather than taken from conf. The credit day limit is forced to 0 and the
        /// credit profile flag to false, whatever conf holds. Unlike Insert, this records no
        /// movement and no transaction log.
        /// </summary>
        public void saveInitialConfiguration(eConfiguration conf)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblConfiguracion obj = new tblConfiguracion()
                {
                    intpkIdConfiguracion = 1,
                    bits_replica = "111111111111111111111111111111",
                    tempSesion = "",
                    applyTermPlan = conf.stayPlans,
                    applyCreditRegistrationPlan = conf.creditInscription,
                    bitAddDataAutoRegister = conf.additionalDataSelfRegistration,
                    cdgimnasio = conf.cdgimnasio,
                    intTopeTiempoDiasCredito = 0,
                    bitSolicitarPerfilCreditos = false,
                    intLimitNumberDaysReports = conf.intLimitNumberDaysReports,
                    bitIngressWhiteList = conf.accessControlWhiteList,
                    intTimeGetWhiteList = conf.timeGetWhiteList,
                    intTimeInsertEntries = conf.timeInsertEntries,
                    intTimeGetConfiguration = conf.timeConfiguration,
                    intTimeGetClientMessages = conf.timeClientMessages,
                    intTimeGetTerminal = conf.timeGetTerminals,
                    allowAlterWhiteListWithTriggerRALTERO = conf.allowAlterWhiteListWithTriggerRALTERO,
                    allowWhiteListOnTCAM = conf.allowWhiteListOnTCAM,
                    intTimeInsertWhiteListOnTCAM = conf.timeInsertWhiteListOnTCAM
                };
                // InsertOnSubmit only queues the entity; SubmitChanges on the next line is what
                // writes it to the database.
                db.tblConfiguracion.InsertOnSubmit(obj);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Updates the initial-configuration subset of the gym's existing row and leaves every
        /// other column as stored. It throws when the gym has no configuration row. The replication
        /// flags are reset to a fixed literal on each edit.
        /// </summary>
        public void saveEditInitialConfiguration(eConfiguration conf)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblConfiguracion obj = new tblConfiguracion();
                // The row returned by this query is tracked by db, so the property changes below
                // are what SubmitChanges persists. The object created on the line above is simply
                // replaced.
                obj = db.tblConfiguracion.Where(configuracion => configuracion.cdgimnasio == conf.cdgimnasio).FirstOrDefault();

                if (obj == null)
                {
                    // The message includes the gym code so the caller can tell which gym lacked a
                    // row.
                    throw new Exception("No se encontró configuración para el gimnasio:" + conf.cdgimnasio);
                }
                obj.bits_replica = "111111111111111111111111111111";
                obj.applyTermPlan = conf.stayPlans;
                obj.applyCreditRegistrationPlan = conf.creditInscription;
                obj.bitAddDataAutoRegister = conf.additionalDataSelfRegistration;
                obj.intLimitNumberDaysReports = conf.intLimitNumberDaysReports;
                obj.bitIngressWhiteList = conf.accessControlWhiteList;
                obj.intTimeGetWhiteList = conf.timeGetWhiteList;
                obj.intTimeInsertEntries = conf.timeInsertEntries;
                obj.intTimeGetConfiguration = conf.timeConfiguration;
                obj.intTimeGetClientMessages = conf.timeClientMessages;
                obj.intTimeGetTerminal = conf.timeGetTerminals;
                obj.allowAlterWhiteListWithTriggerRALTERO = conf.allowAlterWhiteListWithTriggerRALTERO;
                obj.allowWhiteListOnTCAM = conf.allowWhiteListOnTCAM;
                obj.intTimeInsertWhiteListOnTCAM = conf.timeInsertWhiteListOnTCAM;
                // Only the tracked entity's changed properties are written. No movement or log
                // entry is recorded for this edit.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Throws when any configuration row already exists for the gym and returns quietly
        /// otherwise. It opens its own context just for this check.
        /// </summary>
        private void validateUniqueRecord(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblConfiguracion obj = db.tblConfiguracion.Where(conf => conf.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (obj != null)
                {
                    throw new Exception("Ya existe una configuración para el gimnasio con el código " + cdgimnasio +
                        " asociado.");
                }
            }
        }

        /// <summary>
        /// The inverse check: it throws when the gym has no configuration row.
        /// </summary>
        private void validateExistRecord(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblConfiguracion obj = db.tblConfiguracion.Where(conf => conf.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (obj == null)
                {
                    throw new Exception("No existe una configuración para el gimnasio con el código " + cdgimnasio +
                        " asociado.");
                }
            }
        }

        /// <summary>
        /// Builds one Spanish description of the main settings and stores it as a LogTransaction.
        /// Booleans are written as "Verdadero" or "False". The PRIVOTEC password is never logged in
        /// clear: a non-empty value becomes "********" and an empty or null one becomes an empty
        /// string.
        /// </summary>
        private void saveLog(eConfiguration conf, int cdgimnasio, string user, string transaction)
        {
            string informationMailBranch = "";
            gim_sucursales branchIU = new gim_sucursales();
            SucursalesBll branchBll = new SucursalesBll();
            // Looks up the branch whose e-mail was just saved. A null result simply leaves the
            // branch part out of the description.
            branchIU = branchBll.GetSucursalById(conf.idSucursal, cdgimnasio);
            if (branchIU!=null)
            {
                // With a branch named Norte, this appends ", Sucursal cuenta correo: Norte,
                // E-mail: " followed by conf.email.
                informationMailBranch = ", Sucursal cuenta correo: " + branchIU.suc_strNombre + ", E-mail: " + conf.email;
            }
            
            string informationDebitAccount = "";
            // A value of 0 means no integration was selected. Any other value is resolved to a
            // bank name through BankBll.get, and if that returns null, reading name throws.
            if (conf.integrationWith == 0)
            {
                informationDebitAccount += ", Integración con: Seleccione";
            }
            else
            {
                BankBll bankBll = new BankBll();
                eBank bankE = new eBank();
                bankE = bankBll.get(conf.integrationWith);
                informationDebitAccount += ", Integración con: " + bankE.name;
            }
            // A null agreementCode, agreementName or messageAfterAccountRegistration makes these
            // ToString calls throw. In insertConfiguration the first two would already have thrown
            // at 57.
            informationDebitAccount += ", Código del convenio: " + conf.agreementCode.ToString();
            informationDebitAccount += ", Nombre del convenio: " + conf.agreementName.ToString();
            informationDebitAccount += ", Requerir primer pago en Auto registro: " + (conf.firstSelfRegistrationPayment ? "Verdadero" : "False");
            informationDebitAccount += ", Mensaje posterior a la inscripción de la cuenta: " + conf.messageAfterAccountRegistration.ToString();
            informationDebitAccount += ", Cuenta de Ahorros: " + (conf.savingAccount ? "Verdadero" : "False");
            informationDebitAccount += ", Cuenta de Corriente: " + (conf.checkingAccount ? "Verdadero" : "False");
            informationDebitAccount += ", Bancos para inscripción y cobros: [";
            String list = "";
            int i = 0;
            // The counter i places a comma between names but not after the last one. Banks A, B
            // and C give "[A, B, C]"; an empty list gives "[]".
            foreach (eBank item in conf.bank)
            {
                list += item.name;
                if (i < conf.bank.Count - 1)
                    list += ", ";
                i++;
            }
            informationDebitAccount += list + "]";

            // String values such as strUsuarioPRIVOTEC and the two authorization texts are turned
            // into text with ToString, so a null in any of them throws before the log entry is
            // written.
            String strInformation = "Permiso de autorización de créditos: " + (conf.bitSolicitarPerfilCreditos ? "Verdadero" : "False") +
                ", Mostrar una línea por cantidad en facturas impresas: " + (conf.MostrarProductoIndividualFactImpresa ? "Verdadero" : "False") +
                ", Exigir Acudiente: " + (conf.bitExigirAcudiente ? "Verdadero" : "False") + ", Informar créditos pendientes: " +
                (conf.informarCreditosPendientes ? "Verdadero" : "False") + ", Identificación Alfanumérica: " +
                (conf.bitIdentificacionString ? "Verdadero" : "False") + ", Planes sólo Web: " + (conf.bitOnlyPlanWeb ? "Verdadero" : "False") +
                ", Sucursales sólo Web: " + (conf.bitOnlyBranchWeb ? "Verdadero" : "False") +
                ", Activar filtro consulta clientes: " + (conf.con_bitClientsFilter ? "Verdadero" : "False") +
                ", Modo PRIVOTEC: " + (conf.bitModoPRIVOTEC ? "Verdadero" : "False") + ", Usuario PRIVOTEC: " + conf.strUsuarioPRIVOTEC.ToString() +
                ", Contraseña PRIVOTEC: " + (string.IsNullOrEmpty(conf.strContrasenaPRIVOTEC) ? "" : "********") + ", Obligatorio guardar con Web Service PRIVOTEC: " +
                (conf.bitGuardarWsPRIVOTEC ? "Verdadero" : "False") + ", Solicitud de encuesta médica por período: " +
                (conf.bitSolicitudEncuestaMedicaPorPeriodos ? "Verdadero" : "False") + ", Periodicidad (días): " + 
                conf.intPeriodosEncuestaMedicaPorPeriodos.ToString() + ", Tope de tiempo en días para los créditos: " +
                conf.intTopeTiempoDiasCredito.ToString() + ", Tamaño máximo en MB de la imagen del comprobante de pago: " +
                conf.TamañoMaximoImgComprobantePago.ToString() + ", Años mayoría de edad: " + conf.intAnosMayoriaEdad.ToString() +
                ", Días bloqueo cancelación débito automático: " + conf.intDiasBloqueoCancelacionDA.ToString() +
                ", Tiempo en Minutos para cierre de sesión por inactividad RALTERO: " + conf.intTimeCloseSessionRALTERO.ToString() +
                ", Solicitar autorización de datos: " + (conf.bitDataAuthorization ? "Verdadero" : "False") + ", Texto para autorización: " +
                conf.strMsgDataAuthorization.ToString() + ", Texto uso de huella: " + conf.strMsgFingerprintAuthorization.ToString() +
                informationMailBranch +
                " Debito a tu cuenta Activar: " + (conf.debitAccount ? "Verdadero" : "False") +
                informationDebitAccount;

            // Each entry is stamped with the local time from DateTime.Now and tagged with the
            // transaction label passed in by the caller.
            LogTransactionBll logTransactionBll = new LogTransactionBll();
            LogTransaction logBll = new LogTransaction();
            logBll.cdgimnasio = cdgimnasio;
            logBll.DateTransaction = DateTime.Now;
            logBll.Transaction = transaction;
            logBll.Description = strInformation;
            logBll.User = user;
            logTransactionBll.Insert(logBll);
        }

        /// <summary>
        /// Builds a gim_sucursales that only carries the gym code, branch id and e-mail to
        /// saveMailBranch. That object is never inserted; it only carries the lookup key and the
        /// new value.
        /// </summary>
        private void saveEmailBranch(int idSucursal, string email, int cdgimnasio)
        {
            SucursalesBll branchBll = new SucursalesBll();
            gim_sucursales conf = new gim_sucursales();
            conf.suc_intpkIdentificacion = idSucursal;
            conf.cdgimnasio = cdgimnasio;
            conf.suc_strMail = email;
            saveMailBranch(conf);
        }

        /// <summary>
        /// Looks the branch up by gym code and branch id. When no branch is found, nothing is
        /// changed and no error is raised. When one is found, only suc_strMail is overwritten, even
        /// with an empty or null value, and then submitted.
        /// </summary>
        public void saveMailBranch(gim_sucursales conf)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_sucursales objSearch = new gim_sucursales();
                objSearch = db.gim_sucursales.Where(s => s.cdgimnasio == conf.cdgimnasio && s.suc_intpkIdentificacion == conf.suc_intpkIdentificacion).FirstOrDefault();
                if (objSearch == null)
                {
                }
                else
                {
                    objSearch.suc_strMail = conf.suc_strMail;
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Returns null when the gym has no branch with that id. The entity comes back after its
        /// context has been disposed.
        /// </summary>
        public gim_sucursales getBranchById(int branchId, int gymId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_sucursales obj = db.gim_sucursales.Where(s => s.cdgimnasio == gymId && s.suc_intpkIdentificacion == branchId).FirstOrDefault();
                return obj;
            }
        }

        /// <summary>
        /// Delete-then-insert replacement of the gym's debit-account banks. Each new row is
        /// inserted with the given user. Because the delete runs first, a failure partway through
        /// the inserts leaves only the banks inserted before it.
        /// </summary>
        private void saveBank(List<eBank> bank, int cdgimnasio, String user)
        {
            deleteBank(cdgimnasio);
            BankDebitAccountBll bankBll = new BankDebitAccountBll();

            foreach (eBank item in bank)
            {
                bankBll.insert(item, cdgimnasio, user);
            }
        }

        /// <summary>
        /// Removes every social network of the gym, then inserts each given item. gymId is written
        /// onto each caller-supplied item before insertion, so the caller's objects are changed
        /// too.
        /// </summary>
        private void SaveSocialNetworks(List<eSocialNetwork> socialNetworks, int gymId)
        {
            Social_NetworksBll SNBLL = new Social_NetworksBll(gymId);
            SNBLL.DeleteSocialNetworksByGym(gymId);
            if(socialNetworks.Count > 0)
            {
                foreach(eSocialNetwork item in socialNetworks)
                {
                    item.gymId = gymId;
                    SNBLL.Insert(item);
                }
            }
        }

        /// <summary>
        /// Removes all debit-account bank rows for the gym; saveBank relies on this before
        /// inserting the new list.
        /// </summary>
        private void deleteBank(int cdgimnasio)
        {
            BankDebitAccountBll bankBll = new BankDebitAccountBll();
            bankBll.deleteByGym(cdgimnasio);
        }

        /// <summary>
        /// Commits the row first and audits it afterwards. By the time the movement is built, the
        /// insert is already saved, so an exception while reading the session employee does not
        /// undo it.
        /// </summary>
        public void Insert(tblConfiguracion confIU)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.tblConfiguracion.InsertOnSubmit(confIU);
                db.SubmitChanges();

                MovementsBll movementsBll = new MovementsBll(confIU.cdgimnasio);
                string loginModify = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                // The snapshot is taken after SubmitChanges, so RegisterAfter reflects the row as
                // submitted. RegisterBefore is empty because an insert has no earlier state.
                ConvertEntityToJSON<tblConfiguracion> jsonConfiguration = new ConvertEntityToJSON<tblConfiguracion>();
                MovementsTables movement = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "tblConfiguracion",
                    TableNameShow = "Configuración general",
                    TypeMovemnt = "I",
                    cdgimnasio = confIU.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonConfiguration.GetJSONFromEntity(confIU)
                };

                if (!string.IsNullOrEmpty(loginModify)) movementsBll.Insert(movement);
            }
        }
        /// <summary>
        /// Same commit-then-audit sequence as Insert, applied to an AppConfiguration row and
        /// recorded under the AppConfiguration table name. The movement is likewise skipped when
        /// there is no session login.
        /// </summary>
        public void InsertApp(AppConfiguration confIU)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.AppConfiguration.InsertOnSubmit(confIU);
                db.SubmitChanges();

                MovementsBll movementsBll = new MovementsBll(confIU.cdgimnasio);
                string loginModify = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<AppConfiguration> jsonConfiguration = new ConvertEntityToJSON<AppConfiguration>();
                MovementsTables movement = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "AppConfiguration",
                    TableNameShow = "Configuración app móvil",
                    TypeMovemnt = "I",
                    cdgimnasio = confIU.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonConfiguration.GetJSONFromEntity(confIU)
                };

                if (!string.IsNullOrEmpty(loginModify)) movementsBll.Insert(movement);
            }
        }
    }
}
