/*
 * Reads one gym's settings from the configuration tables and maps them into the DTOs the screens
 * and app use, and writes a few of those settings back. Each public method opens its own data
 * context through instanciaOBJCn in a using block and looks up the gym's row by cdgimnasio with
 * FirstOrDefault. It then copies the columns across, mostly turning nullable columns into false, 0
 * or "". getConfiguration builds the largest object: it maps the whole tblConfiguracion row, then
 * calls GetAccountTypes, GetTabletConfigurations (on its own open context), getAppconfigurations
 * and the bank and accounting lookups for the same gym. Update and Update2 reload the row in a
 * fresh context before changing it, because the entities returned by the read methods belong to
 * contexts that are already disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Suprema;
using NorriVo.Core.DAL;
using NorriVo.Core.Huella;
using NorriVo.Core.Entidades;
using System.Data;
using NorriVo.Core.RecuperarCartera;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        /// <summary>
        /// Always returns an object, never null. With a row, the flags, module titles and images
        /// are copied from it; without one, a fixed set of defaults is used. getConfiguration calls
        /// this while its own context is still open, so two contexts are alive at once during that
        /// call.
        /// </summary>
        public eAppConfigurations getAppconfigurations(int cdgimnasio)
        {
            // The context lives only for this call. Every value the DTO needs is read and copied
            // before disposal, including the image bytes turned into strings.
            using (var cnx = instanciaOBJCn())
            {
                // Created before the lookup so both branches fill the same object. Any property
                // that neither branch sets keeps the value eAppConfigurations gives it by default.
                var DataAppConfiguration = new eAppConfigurations();
                // FirstOrDefault takes one row per gym. If a gym has duplicate rows, which one
                // comes back depends on the database's row order.
                var parametrosConfigApp = (from x in cnx.AppConfiguration
                                           where x.cdgimnasio == cdgimnasio
                                           select x).FirstOrDefault();


                if (parametrosConfigApp != null)
                {
                    // The flag is copied as stored. There is no null-to-false step here, unlike
                    // the defaults branch below.
                    DataAppConfiguration.hideObjectives = parametrosConfigApp.hideObjectives;

                    // Each module comes as a pair, a show flag and the title the app displays for
                    // it. Both are copied straight from the row.
                    DataAppConfiguration.showModuleTrainer = parametrosConfigApp.showModuleTrainer;
                    DataAppConfiguration.textModuleTrainer = parametrosConfigApp.textModuleTrainer;

                    DataAppConfiguration.showModuleHealth = parametrosConfigApp.showModuleHealth;
                    DataAppConfiguration.textModuleHealth = parametrosConfigApp.textModuleHealth;

                    DataAppConfiguration.showModuleClasses = parametrosConfigApp.showModuleClasses;
                    DataAppConfiguration.textModuleClasses = parametrosConfigApp.textModuleClasses;

                    DataAppConfiguration.showModuleAliances = parametrosConfigApp.showModuleAliances;
                    DataAppConfiguration.textModuleAliances = parametrosConfigApp.textModuleAliances;

                    DataAppConfiguration.showModuleAcademy = parametrosConfigApp.showModuleAcademy;
                    DataAppConfiguration.textModuleAcademy = parametrosConfigApp.textModuleAcademy;

                    // Copied as stored, like the module flags. In the defaults branch this setting
                    // is off.
                    DataAppConfiguration.bitRedirectAutoregisterWithoutAcademiaVirtual = parametrosConfigApp.bitRedirectAutoregisterWithoutAcademiaVirtual;

                    // The null check has to come before ToArray; a null column leaves
                    // imgToReplaceObjectives at its default. Base64 turns every 3 bytes into 4
                    // characters, so a 30000-byte image becomes 40000 characters after the
                    // 22-character prefix.
                    if (parametrosConfigApp.imgToReplaceObjectives != null)
                    {
                        byte[] image = parametrosConfigApp.imgToReplaceObjectives.ToArray();
                        if (image.Length != 0)
                        {
                            // Every stored image gets a jpg data-URI prefix, whatever its real
                            // format. An empty array is skipped, so the property keeps its
                            // default.
                            DataAppConfiguration.imgToReplaceObjectives = "data:image/jpg;base64," + Convert.ToBase64String(image);
                        }
                    }

                    // The alliance card image follows the same rules as the objectives image: null
                    // or empty leaves the default, otherwise a base64 data URI with the jpg
                    // prefix.
                    if (parametrosConfigApp.imgAliancesCard != null)
                    {
                        byte[] image = parametrosConfigApp.imgAliancesCard.ToArray();
                        if (image.Length != 0)
                        {
                            DataAppConfiguration.imgAliancesCard = "data:image/jpg;base64," + Convert.ToBase64String(image);
                        }
                    }
                }
                else
                {
                    // These defaults apply only when the gym has no AppConfiguration row: trainer,
                    // classes and health are shown, while alliances, academy and redirect stay
                    // off. The module titles are left unset in that case.
                    DataAppConfiguration.showModuleTrainer = true;
                    DataAppConfiguration.showModuleClasses = true;
                    DataAppConfiguration.showModuleHealth = true;
                    DataAppConfiguration.showModuleAliances = false;
                    DataAppConfiguration.showModuleAcademy = false;
                    DataAppConfiguration.hideObjectives = false;
                    DataAppConfiguration.bitRedirectAutoregisterWithoutAcademiaVirtual = false;

                }

                return DataAppConfiguration;
            }

        }

        /// <summary>
        /// Returns the replacement window names (Spanish and English) for one gym. It is never
        /// null: a gym with no gim_ventanas_app_reemplazo row still gets a fresh
        /// eVentanaAppReemplazo.
        /// </summary>
        public eVentanaAppReemplazo getNamesVentanasApp(int cdgimnasio)
        {
            using (var cnx = instanciaOBJCn())
            {
                var DataNamesVentanas = new eVentanaAppReemplazo();

                // If a gym has several rows, FirstOrDefault picks one, so only that row's names
                // come back.
                var ventanaConfigApp = (from x in cnx.gim_ventanas_app_reemplazo
                                        where x.cdgimnasio == cdgimnasio
                                        select x).FirstOrDefault();

                // With no row, the returned object keeps its default names, and no record is
                // created.
                if (ventanaConfigApp != null)
                {
                    DataNamesVentanas.nombreEsp = ventanaConfigApp.nombreEsp;
                    DataNamesVentanas.nombreIng = ventanaConfigApp.nombreIng;
                }

                return DataNamesVentanas;
            }
        }
        /// <summary>
        /// Returns the debit-account view of the gym's configuration, or null when tblConfiguracion
        /// has no row for it. The bank and account types are not read from the row; they come from
        /// separate calls keyed by the same cdgimnasio.
        /// </summary>
        public eConfiguration getConfigurationDebitAccount(int cdgimnasio)

        {
            using (var cnx = instanciaOBJCn())
            {

                // Created before the query because the projection below calls getBankByGym on it
                // for the returned row.
                BankDebitAccountBll bankDebitAccountBll = new BankDebitAccountBll();

                // With no row for the gym, the projection never runs, so neither getBankByGym nor
                // GetAccountTypes is called. agreementCode has no fallback and can come back null.
                // For example, a DebitAccount of null gives debitAccount false, and an
                // IntegrationWith of 2 gives integrationWith 2.
                var dataInitial = (from c in cnx.tblConfiguracion
                                   where c.cdgimnasio == cdgimnasio
                                   select new eConfiguration
                                   {
                                       // The Convert.ToBoolean and null checks run inside the LINQ
                                       // to SQL projection. Each nullable column falls back to
                                       // false, "" or 0 instead of leaving null in the DTO.
                                       debitAccount = Convert.ToBoolean(c.DebitAccount == null ? false : c.DebitAccount),
                                       bank = bankDebitAccountBll.getBankByGym(cdgimnasio),
                                       checkingAccount = Convert.ToBoolean(c.CheckingAccount == null ? false : c.CheckingAccount),
                                       firstSelfRegistrationPayment = Convert.ToBoolean(c.FirstSelfRegistrationPayment == null ? false : c.FirstSelfRegistrationPayment),
                                       messageAfterAccountRegistration = c.MessageAfterAccountRegistration == null ? "" : c.MessageAfterAccountRegistration,
                                       agreementCode = c.AgreementCode,
                                       accountTypesList = GetAccountTypes(cdgimnasio),
                                       integrationWith = Convert.ToInt32(c.IntegrationWith == null ? 0 : c.IntegrationWith)
                                   }).FirstOrDefault();

                // Callers have to handle null here, because a gym with no configuration row gives
                // no object at all.
                return dataInitial;

            }

        }

        /// <summary>
        /// The gym's whole configuration as the screens use it: the tblConfiguracion row mapped
        /// back onto eConfiguration (the reverse of updateConfiguration, with the same column
        /// pairings), plus the debit-account banks and account types. Nullable columns fall back
        /// to false, 0 or "". A gym with no configuration row gives null.
        /// </summary>
        public eConfiguration getConfiguration(int cdgimnasio)
        {
            // This context stays open for the whole initializer, because GetTabletConfigurations
            // runs its queries on it before the using block ends.
            using (var cnx = instanciaOBJCn())
            {
                tblConfiguracion c = (from configuracion in cnx.tblConfiguracion
                                      where configuracion.cdgimnasio == cdgimnasio
                                      select configuracion).FirstOrDefault();
                // The early return comes before any helper lookup, so a gym with no row causes no
                // bank, account-type, tablet, accounting or app-configuration queries.
                if (c == null)
                    return null;

                // Needed only for the bank lookup near the end of the initializer.
                BankDebitAccountBll bankDebitAccountBll = new BankDebitAccountBll();
                // Columns written as "?? default(...)" become false or 0 when null. Columns copied
                // bare, such as strMsgDataAuthorization, agreementCode,
                // messageAfterAccountRegistration or intReactivationDuration, keep whatever the
                // row holds, null included; unlike getConfigurationDebitAccount, a null message is
                // not turned into "". A few properties differ in name from their columns:
                // stayPlans takes applyTermPlan, creditInscription takes
                // applyCreditRegistrationPlan, additionalDataSelfRegistration takes
                // bitAddDataAutoRegister, bitEnviarEnlanceFirmaContrators takes
                // bitEnviarEnlanceFirmaContratosyFormatos, and bitSolicitarCortesiasAutoregistro
                // takes bitPermitirCortesiasAutoregistro. The initializer assigns members in the
                // order written, so the row's fields are set first and then the bank, account
                // types, tablets, accounting setup and app configuration are fetched one after
                // another.
                eConfiguration conf = new eConfiguration
                {
                    cdgimnasio = c.cdgimnasio,
                    bitOnlyBranchWeb = c.bitOnlyBranchWeb ?? default(bool),
                    bitOnlyPlanWeb = c.bitOnlyPlanWeb ?? default(bool),
                    bitDataAuthorization = c.bitDataAuthorization ?? default(bool),
                    bitEliminarRestriccionDuracionCongelaciones = c.bitEliminarRestriccionDuracionCongelaciones,
                    bitExigirAcudiente = c.bitExigirAcudiente ?? default(bool),
                    bitGuardarWsPRIVOTEC = c.bitGuardarWsPRIVOTEC ?? default(bool),
                    bitIdentificacionString = c.bitIdentificacionString ?? default(bool),
                    bitModoPRIVOTEC = c.bitModoPRIVOTEC ?? default(bool),
                    bitSolicitarPerfilCreditos = c.bitSolicitarPerfilCreditos,
                    informarCreditosPendientes = c.informarCreditosPendientes ?? default(bool),
                    intAnosMayoriaEdad = c.intAnosMayoriaEdad ?? default(int),
                    intDiasBloqueoCancelacionDA = c.intDiasBloqueoCancelacionDA,
                    intTopeTiempoDiasCredito = c.intTopeTiempoDiasCredito,
                    MostrarProductoIndividualFactImpresa = c.MostrarProductoIndividualFactImpresa ?? default(bool),
                    strContrasenaPRIVOTEC = c.strContrasenaPRIVOTEC,
                    strMsgDataAuthorization = c.strMsgDataAuthorization,
                    strMsgFingerprintAuthorization = c.strMsgFingerprintAuthorization,
                    strUsuarioPRIVOTEC = c.strUsuarioPRIVOTEC,
                    TamañoMaximoImgComprobantePago = Convert.ToInt32(c.TamañoMaximoImgComprobantePago ?? 0),
                    con_bitClientsFilter = c.con_bitClientsFilter ?? default(bool),
                    intTimeCloseSessionRALTERO = c.intTimeCloseSessionRALTERO ?? default(int),
                    bitSolicitudEncuestaMedicaPorPeriodos = c.bitSolicitudEncuestaMedicaPorPeriodos ?? default(bool),
                    intPeriodosEncuestaMedicaPorPeriodos = c.intPeriodosEncuestaMedicaPorPeriodos ?? default(int),
                    bitFotoOBG = c.bitFotoOBG ?? default(bool),
                    bitNovedadOBG = c.bitNovedadOBG ?? default(bool),
                    bitEpsOBG = c.bitEpsOBG ?? default(bool),
                    bitEmailOBG = c.bitEmailOBG ?? default(bool),
                    bitTelefonoOBG = c.bitTelefonoOBG ?? default(bool),
                    bitCelularOBG = c.bitCelularOBG ?? default(bool),
                    bitDireccionOBG = c.bitDireccionOBG ?? default(bool),
                    bitBarrioOBG = c.bitBarrioOBG ?? default(bool),
                    bitPaisOBG = c.bitPaisOBG ?? default(bool),
                    bitDepartamentoOBG = c.bitDepartamentoOBG ?? default(bool),
                    bitCiudadOBG = c.bitCiudadOBG ?? default(bool),
                    bitTecladovirtualQ = c.bitTecladovirtualQ ?? default(bool),
                    strMensajefinQ = c.strMensajefinQ,
                    bitFirmaHuellaQ = c.bitFirmaHuellaQ ?? default(bool),
                    bitFirmaDigitalQ = c.bitFirmaDigitalQ ?? default(bool),
                    intTiempoInactQ = c.intTiempoInactQ ?? default(int),
                    intCalidadHuella = c.intCalidadHuella ?? default(int),
                    bitDebugCustomerFootprintsWithoutCurrentPlan = c.bitDebugCustomerFootprintsWithoutCurrentPlan ?? default(bool),
                    daysWithoutCurrentPlan = c.daysWithoutCurrentPlan ?? default(int),
                    debitAccount = c.DebitAccount ?? default(bool),
                    integrationWith = c.IntegrationWith ?? default(int),
                    agreementCode = c.AgreementCode,
                    agreementName = c.AgreementName,
                    firstSelfRegistrationPayment = c.FirstSelfRegistrationPayment ?? default(bool),
                    messageAfterAccountRegistration = c.MessageAfterAccountRegistration,
                    MinutesSendElectronicDocuments = c.MinutesSendElectronicDocuments ?? default(int),
                    MinutesGetStatesElectronicDocuments = c.MinutesGetStatesElectronicDocuments ?? default(int),
                    HoursLetGetStatesElectronicDocuments = c.HoursLetGetStatesElectronicDocuments ?? default(int),
                    LocalServiceElectronicDocuments = c.LocalServiceElectronicDocuments ?? default(bool),
                    allowChangeBranch = c.allowChangeBranch ?? default(bool),
                    numberOfAllowedChanges = c.numberOfAllowedChanges ?? default(int),
                    lockUserByAttendedAppointment = c.lockUserByAttendedAppointment ?? default(bool),
                    lockUserByNoAttendedAppointment = c.lockUserByNoAttendedAppointment ?? default(bool),
                    setDaysLockByAttendedAppointment = c.setDaysLockByAttendedAppointment ?? default(bool),
                    numberLockDaysAttendedAppointment = c.numberLockDaysAttendedAppointment ?? default(int),
                    numberLockDaysNoAttendedAppointment = c.numberLockDaysNoAttendedAppointment ?? default(int),
                    bitValidateClientMail = c.bitValidateClientMail ?? default(bool),
                    str_LICENCEKEY_WACOM_STU_430 = c.str_LICENCEKEY_WACOM_STU_430,
                    intReactivationDuration = c.intReactivationDuration,
                    intReactivationLimit = c.intReactivationLimit,
                    bitRestrictHighRiskAgenda = c.bitRestrictHighRiskAgenda,
                    bitSelectCityBeforeBranch = c.bitSelectCityBeforeBranch,
                    numberRetryCollect = c.numberRetryCollect ?? default(int),
                    specificDayMonth = c.specificDayMonth ?? default(int),
                    bitNewClient = c.bitNewClient ?? default(bool),
                    bitRenovatedClient = c.bitRenovatedClient ?? default(bool),
                    bitClientesReactivados = c.bitClientesReactivados ?? default(bool),
                    bitRenovateReservationsNewBuy = c.bitRenovateReservationsNewBuy ?? default(bool),
                    LimitAssingTime = c.LimitAssingTime ?? default(int),
                    LimitCancelTime = c.LimitCancelTime ?? default(int),
                    bitInvoiceNumberForEcuador = c.bitInvoiceNumberForEcuador ?? default(bool),
                    bitAllowOtherPlansBranch = c.bitAllowOtherPlansBranch,
                    intLimitNumberDaysReports = c.intLimitNumberDaysReports ?? default(int),
                    TrainingGoal = c.TrainingGoal ?? default(bool),
                    FirstTimeGym = c.FirstTimeGym ?? default(bool),
                    HowKnow = c.HowKnow ?? default(bool),
                    bitfirmaContratosAcudienteMenor = c.bitfirmaContratosAcudienteMenor,
                    bitPaisResidenciaAutoRegistro = c.bitPaisResidenciaAutoRegistro,
                    bitRUC = c.bitRUC,
                    HealthServicesWhitAdditionalCashings = c.HealthServicesWhitAdditionalCashings ?? default(bool),
                    ChangePlanEqualValue = c.ChangePlanEqualValue ?? default(bool),
                    SaveTicketsPreviousPlan = c.SaveTicketsPreviousPlan ?? default(bool),
                    bitPlanNoVigenteCongelacion = c.bitPlanNoVigenteCongelacion ?? default(bool),
                    bitCodigoPromocional = c.bitCodigoPromocional ?? default(bool),
                    bitValidaciondelnumerocelulardelosclientes = c.bitValidaciondelnumerocelulardelosclientes ?? default(bool),
                    bitLimiteReservaPersona = c.bitLimiteReservaPersona ?? default(bool),
                    LimiteReservaPersonaDia = c.LimiteReservaPersonaDia ?? default(int),
                    LimiteReservaPersonaSemana = c.LimiteReservaPersonaSemana ?? default(int),
                    bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede = c.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede ?? default(bool),
                    ComercialPorDefectoAutoregistro = c.ComercialPorDefectoAutoregistro,
                    chkSaveAdiliadoSinCerosIzquierda = c.chkSaveAdiliadoSinCerosIzquierda,
                    bitVigenciaPlanesCompartidos = c.bitVigenciaPlanesCompartidos,
                    bitActivarFuncionalidadArriendoLocker = c.bitActivarFuncionalidadArriendoLocker,
                    bitSeleccionObligatoriaComercialFacturar = c.bitSeleccionObligatoriaComercialFacturar,
                    intDiasClienteAntiguo_ConsideradoNuevo = c.intDiasClienteAntiguo_ConsideradoNuevo,
                    intDarDebajaCliente = c.intDarDebajaCliente,
                    intDiasAnticipacionRutina = c.intDiasAnticipacionRutina,
                    strOrigenArchivoSOFSIN = c.strOrigenArchivoSOFSIN,
                    strCaracterSeparaArchivoSOFSIN = c.strCaracterSeparaArchivoSOFSIN,
                    bitActivarInicioSesionAutiregistro = c.bitActivarInicioSesionAutiregistro,
                    bitEnviarEnlanceFirmaContrators = c.bitEnviarEnlanceFirmaContratosyFormatos,
                    bitEnviarEnlanceFirmaContratosVentaEmpleado = c.bitEnviarEnlanceFirmaContratosVentaEmpleado,
                    bitFirmaVirtualQ = c.bitFirmaVirtualQ,
                    bitSolicitarCortesiasAutoregistro = c.bitPermitirCortesiasAutoregistro,
                    strMensajeCortesiaAutoregistro = c.strMensajeCortesiaAutoregistro,
                    bitFotoAutoRegistro = c.bitFotoAutoRegistro,
                    bitEstratoOBG = c.bitEstratoOBG,
                    bitIntegracionconImpresoraFiscal = c.bitIntegracionconImpresoraFiscal ?? default(bool),
                    PuertoImpresoraFiscal = c.PuertoImpresoraFiscal,
                    SerialImpresoraFiscal = c.SerialImpresoraFiscal,
                    bitAgregar_cobros_adicionales_a_los_abonados = c.bitAgregar_cobros_adicionales_a_los_abonados ?? default(bool),
                    bitAgregar_cobros_adicionales_en_cortesias = c.bitAgregar_cobros_adicionales_en_cortesias ?? default(bool),
                    bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes = c.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes ?? default(bool),
                    bitMarcar_no_asistida_la_reserva = c.bitMarcar_no_asistida_la_reserva ?? default(bool),
                    bitCobrarInscripcion_enel_debito_automatico = c.bitCobrarInscripcion_enel_debito_automatico ?? default(bool),
                    bitRecuperarCarteraDurante_el_debito_automatico = c.bitRecuperarCarteraDurante_el_debito_automatico ?? default(bool),
                    bit_Solicitar_uso_de_comprobante_Fact = c.bit_Solicitar_uso_de_comprobante_Fact ?? default(bool),
                    bit_Solicitar_cuentas_de_libro_mayor_fact = c.bit_Solicitar_cuentas_de_libro_mayor_fact ?? default(bool),
                    bitDireccion_exteriorOBG = c.bitDireccion_exteriorOBG ?? default(bool),
                    bitDireccion_interiorOBG = c.bitDireccion_interiorOBG ?? default(bool),
                    bitLocalidadOBG = c.bitLocalidadOBG ?? default(bool),
                    bitCondiciones_de_pagoOBG = c.bitCondiciones_de_pagoOBG ?? default(bool),
                    bitMonedaOBG = c.bitMonedaOBG ?? default(bool),
                    bitImpuestosOBG = c.bitImpuestosOBG ?? default(bool),
                    bitNumero_de_registro_ID_tributarioOBG = c.bitNumero_de_registro_ID_tributarioOBG ?? default(bool),
                    bit_Solicitar_condiciones_de_pago_fact = c.bit_Solicitar_condiciones_de_pago_fact ?? default(bool),
                    bit_Funcionalidad_Apertura_Cierre__Caja_fact = c.bit_Funcionalidad_Apertura_Cierre__Caja_fact ?? default(bool),
                    bit_Solicitar_esquema_tributos_fiscales_fact = c.bit_Solicitar_esquema_tributos_fiscales_fact ?? default(bool),
                    bit_Solicitar_Moneda_fact = c.bit_Solicitar_Moneda_fact ?? default(bool),
                    bit_Validar_ID_alfanumerica_unica_cliente = c.bit_Validar_ID_alfanumerica_unica_cliente ?? default(bool),
                    bitRestringirDesdeElAutoregistroLasVentas = c.bitRestringirDesdeElAutoregistroLasVentas,
                    bitPermitir_venta_cobros_adicionales_sede = c.bitPermitir_venta_cobros_adicionales_sede ?? default(bool),
                    bitEstadoIntegracion = c.bitEstadoIntegracion ?? default(bool),
                    strNombreIntegracion = c.strNombreIntegracion,
                    idClienteGenerico = c.idClienteGenerico,
                    stayPlans = c.applyTermPlan == null ? false : Convert.ToBoolean(c.applyTermPlan),
                    creditInscription = c.applyCreditRegistrationPlan == null ? false : Convert.ToBoolean(c.applyCreditRegistrationPlan),
                    additionalDataSelfRegistration = c.bitAddDataAutoRegister == null ? false : Convert.ToBoolean(c.bitAddDataAutoRegister),
                    bank = bankDebitAccountBll.getBankByGym(cdgimnasio),
                    accountTypesList = GetAccountTypes(cdgimnasio),
                    tabletConfigurations = GetTabletConfigurations(cnx, cdgimnasio),
                    TabletConfigurationMaestroInterfacesContables = new InterfacesContablesBll(cdgimnasio).GetTabletConfigurationMaestroInterfacesContables(cdgimnasio),
                    appConfigurations = getAppconfigurations(cdgimnasio)
                };
                // The object combines this context's row with the results of the helper calls;
                // none of it stays attached to cnx after disposal.
                return conf;
            }
        }

        /// <summary>
        /// The gym's TabletConfiguration rows as the settings page saves them (saveTabletsConfigurations),
        /// with the names of their branch, form and tablet. A gym with none gives an empty list.
        /// </summary>
        private List<eTabletConfiguration> GetTabletConfigurations(AbstractEntityDataContext cnx, int cdgimnasio)
        {
            // Uses the caller's context rather than opening one, so it has to be called while that
            // context is still undisposed. All four lists are loaded into memory first and joined
            // afterwards.
            var filas = (from t in cnx.TabletConfiguration
                         where t.cdgimnasio == cdgimnasio
                         select t).ToList();
            // Branch names are limited to this gym. A configuration whose branchId belongs to no
            // branch of this gym gets a null branch name instead of an error.
            var sedes = (from s in cnx.gim_sucursales
                         where s.cdgimnasio == cdgimnasio
                         select new { s.suc_intpkIdentificacion, s.suc_strNombre }).ToList();
            // Forms and tablets are loaded in full, with no gym filter, because the matching below
            // goes only by formId and tabletId.
            var formularios = (from f in cnx.TabletForms select new { f.formId, f.description }).ToList();
            var tablets = (from x in cnx.Tablets select new { x.tabletId, x.description }).ToList();

            // Each name is found by a linear scan of the loaded list, and FirstOrDefault gives
            // null when no id matches. For example, 4 configuration rows against 50 tablets means
            // at most 200 comparisons for the tablet names.
            return filas.Select(t => new eTabletConfiguration
            {
                id = t.id,
                cdgimnasio = t.cdgimnasio,
                branchId = t.branchId,
                branch = sedes.Where(s => s.suc_intpkIdentificacion == t.branchId).Select(s => s.suc_strNombre).FirstOrDefault(),
                formId = t.formId,
                form = formularios.Where(f => f.formId == t.formId).Select(f => f.description).FirstOrDefault(),
                tabletId = t.tabletId,
                tablet = tablets.Where(x => x.tabletId == t.tabletId).Select(x => x.description).FirstOrDefault()
            }).ToList();
        }

        /// <summary>
        /// Turns the gym's selected account types into key/value pairs for the configuration DTOs.
        /// Both getConfiguration and getConfigurationDebitAccount use it.
        /// </summary>
        private List<EKeyValue> GetAccountTypes(int cdgimnasio)
        {
            Gym_Account_TypesBll gym_Account_TypesBll = new Gym_Account_TypesBll();
            List<EKeyValue> accountTypesList = new List<EKeyValue>();
            DataTable dtAccountTypes = new DataTable();
            dtAccountTypes = gym_Account_TypesBll.GetSelectedAccountTypesByGym(cdgimnasio);
            // Checking for null before reading Rows keeps a missing table from throwing. In both
            // the null and the empty case, the loop is skipped and the empty list is returned.
            if (dtAccountTypes != null && dtAccountTypes.Rows.Count > 0)
            {
                foreach (DataRow drAccountType in dtAccountTypes.Rows)
                {
                    // A new pair is made for every row, but only rows that pass the isCheck test
                    // are added, so unchecked rows leave nothing in the list.
                    EKeyValue eKeyValue = new EKeyValue();
                    // Only rows flagged isCheck become entries. Key and value come from the id and
                    // account_type_description columns as text. A null table or one with no rows
                    // gives an empty list, never null.
                    if (Convert.ToBoolean(drAccountType["isCheck"]))
                    {
                        // ToString on a DBNull cell gives an empty string, so a checked row with
                        // no description adds an entry whose value is "".
                        eKeyValue.key = drAccountType["id"].ToString();
                        eKeyValue.value = drAccountType["account_type_description"].ToString();
                        accountTypesList.Add(eKeyValue);
                    }
                }
            }
            // The entries keep the table's row order. For example, rows (1, checked), (2,
            // unchecked), (3, checked) give two entries, with keys "1" and "3".
            return accountTypesList;

        }

        /// <summary>
        /// A smaller read than getConfiguration: it returns only the gym id, the plan and
        /// self-registration flags, and the report day limit, with no helper lookups. It returns
        /// null when the gym has no row.
        /// </summary>
        public eConfiguration getInitialConfiguration(int gymID)
        {
            using (var cnx = instanciaOBJCn())
            {
                // The null checks give fixed defaults. For example, an applyTermPlan of null gives
                // stayPlans false, and an intLimitNumberDaysReports of 30 gives 30.
                var dataInitial = (from c in cnx.tblConfiguracion
                                   where c.cdgimnasio == gymID
                                   select new eConfiguration
                                   {
                                       cdgimnasio = c.cdgimnasio,
                                       stayPlans = c.applyTermPlan == null ? false : Convert.ToBoolean(c.applyTermPlan),
                                       creditInscription = c.applyCreditRegistrationPlan == null ? false : Convert.ToBoolean(c.applyCreditRegistrationPlan),
                                       additionalDataSelfRegistration = c.bitAddDataAutoRegister == null ? false : Convert.ToBoolean(c.bitAddDataAutoRegister),
                                       intLimitNumberDaysReports = c.intLimitNumberDaysReports == null ? 0 : Convert.ToInt32(c.intLimitNumberDaysReports)
                                   }).FirstOrDefault();

                return dataInitial;
            }

        }

        /// <summary>
        /// Returns the raw tblConfiguracion entity rather than a DTO. Its context is disposed on
        /// return, so changing the returned object saves nothing; Update and Update2 reload the row
        /// themselves.
        /// </summary>
        public tblConfiguracion ParametrosConfigObj(int cdgimnasio)
        {
            using (var cnx = instanciaOBJCn())
            {
                var parametrosConfig = new tblConfiguracion();
                // Ids of zero or below skip the query and return a new, unsaved tblConfiguracion
                // with default fields. A positive id that matches no row returns null instead.
                if (cdgimnasio > 0)
                {
                    // For example, gym 15 with a row gives that row, gym 15 without one gives
                    // null, and gym 0 gives the empty object built above.
                    parametrosConfig = (from configuracion in cnx.tblConfiguracion
                                        where configuracion.cdgimnasio == cdgimnasio
                                        select configuracion).FirstOrDefault();
                    return parametrosConfig;
                }
                else
                {
                    return parametrosConfig;
                }

            }

        }

        /// <summary>
        /// Tells whether the gym stores client identifications as text, using the
        /// bitIdentificacionString column.
        /// </summary>
        public bool ValidarIdentificacionString(int cdgimnasio)
        {
            // This creates a second ConfiguracionBll for the given gym instead of using this
            // instance.
            ConfiguracionBll Configuracion = new ConfiguracionBll(cdgimnasio);
            var configGimnasio = new tblConfiguracion();
            configGimnasio = Configuracion.ParametrosConfigObj(cdgimnasio);
            // ParametrosConfigObj returns null for a positive id with no row, which this check
            // catches. For an id of zero or below it returns a new object whose column is left
            // unset, and that case ends in the inner null branch.
            if (configGimnasio != null)
            {
                // If the gym has no row, or the column is null, the answer is false.
                if (configGimnasio.bitIdentificacionString != null)
                {
                    // The value goes through ToString, so Convert.ToBoolean parses "True" or
                    // "False".
                    return Convert.ToBoolean(configGimnasio.bitIdentificacionString.ToString());
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Update applyTermPlan and applyCreditRegistrationPlan
        /// </summary>
        /// <param name="conf"></param>
        /// <returns></returns>
        public bool Update(tblConfiguracion conf)
        {
            // Changes are made on the entity this context loads and tracks, so SubmitChanges sees
            // them. Passing in an entity from another context would not do that.
            using (var cnx = instanciaOBJCn())
            {
                var configGimnasio = new tblConfiguracion();
                // The match is by conf.cdgimnasio alone. Only the three plan and self-registration
                // fields plus bits_replica are copied; the rest of conf is ignored.
                configGimnasio = (from configuracion in cnx.tblConfiguracion
                                  where configuracion.cdgimnasio == conf.cdgimnasio
                                  select configuracion).FirstOrDefault();
                // Nothing is written when the gym has no row, so the caller learns from the false
                // return that the settings were not saved.
                if (configGimnasio != null)
                {
                    // Every save sets this thirty-character string of '1's, no matter which
                    // settings changed; Update2 writes the same value.
                    configGimnasio.bits_replica = "111111111111111111111111111111";
                    configGimnasio.applyTermPlan = conf.applyTermPlan;
                    configGimnasio.applyCreditRegistrationPlan = conf.applyCreditRegistrationPlan;
                    configGimnasio.bitAddDataAutoRegister = conf.bitAddDataAutoRegister;
                    // Sends all the field changes on the loaded row at once. Since nothing here
                    // catches errors, any database failure reaches the caller instead of giving
                    // false.
                    cnx.SubmitChanges();
                    return true;
                }
                else
                {
                    // A missing row is reported as false and nothing is inserted, unlike Update2.
                    return false;
                }
            }




        }
        /// <summary>
        /// Saves the general settings fields from conf onto the gym's row, or inserts conf when the
        /// row is missing; both paths return true. Many columns read by getConfiguration, such as
        /// bitPaisOBG, bitCiudadOBG, DebitAccount or the electronic document timers, are not in
        /// this list and keep their stored values.
        /// </summary>
        public bool Update2(tblConfiguracion conf)
        {


            using (var cnx = instanciaOBJCn())
            {
                var configGimnasio = new tblConfiguracion();
                // The lookup, like Update's, goes by conf.cdgimnasio alone, so conf's other key
                // fields play no part in finding the row.
                configGimnasio = (from configuracion in cnx.tblConfiguracion
                                  where configuracion.cdgimnasio == conf.cdgimnasio
                                  select configuracion).FirstOrDefault();
                if (configGimnasio != null)
                {

                    // Every listed field is overwritten from conf, nulls included. Callers must
                    // send the full set of current values, or the settings they leave out are
                    // cleared.
                    configGimnasio.bitOnlyBranchWeb = conf.bitOnlyBranchWeb;
                    // applyTermPlan is set again further down from the same source. The two writes
                    // agree, so removing either one leaves the result unchanged.
                    configGimnasio.applyTermPlan = conf.applyTermPlan;
                    // From here on, each column is copied from the property of the same name on
                    // conf. No type conversion or null defaulting is applied.
                    configGimnasio.bitDataAuthorization = conf.bitDataAuthorization;
                    configGimnasio.bitExigirAcudiente = conf.bitExigirAcudiente;
                    configGimnasio.bitGuardarWsPRIVOTEC = conf.bitGuardarWsPRIVOTEC;
                    configGimnasio.bitIdentificacionString = conf.bitIdentificacionString;
                    configGimnasio.bitModoPRIVOTEC = conf.bitModoPRIVOTEC;
                    configGimnasio.bitSolicitarPerfilCreditos = conf.bitSolicitarPerfilCreditos;
                    configGimnasio.con_bitClientsFilter = conf.con_bitClientsFilter;
                    // The replica and modified markers come from the caller as well, so the caller
                    // decides how they are set on each save.
                    configGimnasio.bool_modificado_replica = conf.bool_modificado_replica;
                    configGimnasio.conf_modificado = conf.conf_modificado;
                    configGimnasio.informarCreditosPendientes = conf.informarCreditosPendientes;
                    configGimnasio.intAnosMayoriaEdad = conf.intAnosMayoriaEdad;
                    configGimnasio.intDiasBloqueoCancelacionDA = conf.intDiasBloqueoCancelacionDA;
                    configGimnasio.intTopeTiempoDiasCredito = conf.intTopeTiempoDiasCredito;
                    configGimnasio.MostrarProductoIndividualFactImpresa = conf.MostrarProductoIndividualFactImpresa;
                    // The PRIVOTEC user and password are copied as given; an empty or null value
                    // from the caller replaces the stored one.
                    configGimnasio.strContrasenaPRIVOTEC = conf.strContrasenaPRIVOTEC;
                    configGimnasio.strMsgDataAuthorization = conf.strMsgDataAuthorization;
                    configGimnasio.strMsgFingerprintAuthorization = conf.strMsgFingerprintAuthorization;
                    configGimnasio.strUsuarioPRIVOTEC = conf.strUsuarioPRIVOTEC;
                    configGimnasio.TamañoMaximoImgComprobantePago = conf.TamañoMaximoImgComprobantePago;
                    // Set together with the rest of the fields, so it goes into the same
                    // SubmitChanges as the settings.
                    configGimnasio.bits_replica = "111111111111111111111111111111";
                    configGimnasio.applyTermPlan = conf.applyTermPlan;
                    configGimnasio.applyCreditRegistrationPlan = conf.applyCreditRegistrationPlan;
                    configGimnasio.bitAddDataAutoRegister = conf.bitAddDataAutoRegister;
                    // The session timeout and the periodic medical survey settings are saved as a
                    // group of three. The period count is written even when the survey flag is
                    // off.
                    configGimnasio.intTimeCloseSessionRALTERO = conf.intTimeCloseSessionRALTERO;
                    configGimnasio.bitSolicitudEncuestaMedicaPorPeriodos = conf.bitSolicitudEncuestaMedicaPorPeriodos;
                    configGimnasio.intPeriodosEncuestaMedicaPorPeriodos = conf.intPeriodosEncuestaMedicaPorPeriodos;
                    // The required-field flags written here stop at bitBarrioOBG. Later ones such
                    // as bitPaisOBG, bitDepartamentoOBG or bitEstratoOBG are not touched by this
                    // method.
                    configGimnasio.bitFotoOBG = conf.bitFotoOBG;
                    configGimnasio.bitNovedadOBG = conf.bitNovedadOBG;
                    configGimnasio.bitEpsOBG = conf.bitEpsOBG;
                    configGimnasio.bitEmailOBG = conf.bitEmailOBG;
                    configGimnasio.bitTelefonoOBG = conf.bitTelefonoOBG;
                    configGimnasio.bitCelularOBG = conf.bitCelularOBG;
                    configGimnasio.bitDireccionOBG = conf.bitDireccionOBG;
                    configGimnasio.bitBarrioOBG = conf.bitBarrioOBG;
                    configGimnasio.bitValidateClientMail = conf.bitValidateClientMail;
                    configGimnasio.str_LICENCEKEY_WACOM_STU_430 = conf.str_LICENCEKEY_WACOM_STU_430;


                    // Only these two automatic-debit options are saved here. The other debit
                    // settings, such as DebitAccount or IntegrationWith, are left as stored.
                    configGimnasio.bitCobrarInscripcion_enel_debito_automatico = conf.bitCobrarInscripcion_enel_debito_automatico;
                    configGimnasio.bitRecuperarCarteraDurante_el_debito_automatico = conf.bitRecuperarCarteraDurante_el_debito_automatico;
                    configGimnasio.bit_Validar_ID_alfanumerica_unica_cliente = conf.bit_Validar_ID_alfanumerica_unica_cliente;




                    // All the field assignments above reach the database together in this one
                    // call.
                    cnx.SubmitChanges();
                    return true;
                }
                else
                {
                    // When no row exists for conf.cdgimnasio, a new record is created from conf
                    // instead, so this path also returns true. Update2 therefore never reports a
                    // missing gym the way Update does.
                    this.Insert(conf);

                    // The true return does not depend on anything Insert returns, so callers
                    // cannot tell an update from an insert by the result.
                    return true;
                }
            }

        }

    }
}
