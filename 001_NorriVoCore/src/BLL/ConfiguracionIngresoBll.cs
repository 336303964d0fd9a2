/*
 * Reads, checks and saves the per-branch entry settings stored in gim_configuracion_ingreso,
 * always through a data context built for the gym given to the constructor. The read methods
 * filter rows by gym and, where asked, by branch (intfkSucursal), and return null or an empty list
 * when nothing matches. GetConfigurationByIdcc turns a branch's settings into a gate for a
 * client's entry: it looks up the client's signed documents through ContratoBll and the client
 * record through ClientesBll, and returns either "OK" or a Spanish message saying why entry is
 * refused. Insert and Update form an upsert pair: each looks for the row by gym and branch and
 * hands off to the other when the row is in the other state. Every successful write also records a
 * movement through MovementsBll with JSON snapshots of the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.ServiceModel;
using System.ServiceModel;
using Suprema;
using System.Data;
using NorriVo.Core.DTO;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Each public method opens and disposes its own data context, so an instance holds no state
    /// other than the gym code chosen at construction and can be reused across calls.
    /// </summary>
    public class ConfiguracionIngresoBll
    {
        /// <summary>
        /// Gym code that decides which data context is opened; 0 means the default one. It is
        /// separate from the gymId arguments the methods use to filter rows, so the two can differ.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Leaves the gym code at 0, so every query goes through the default data context.
        /// </summary>
        public ConfiguracionIngresoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Stores the gym code so every query opens a data context built for that gym.
        /// </summary>
        public ConfiguracionIngresoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a fresh data context for each call; callers wrap it in using so it is disposed
        /// when they return. With _cdgimnasio = 0 the parameterless constructor is used; with, for
        /// example, 12 the gym-specific constructor gets 12.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero is the marker set by the parameterless constructor, so it selects the default
            // context rather than being passed on as a gym code.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Returns the first row for the gym, whatever its branch, or null when the gym has none.
        /// When a gym has rows for several branches, the row returned is whichever one the query
        /// yields first, so use GetConfigurationById when the branch matters.
        /// </summary>
        public gim_configuracion_ingreso GetConfiguracion(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_configuracion_ingreso.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns every branch row for the gym as a list. The list is empty, not null, when the
        /// gym has no rows. ToList runs the query before the context is disposed at the end of the
        /// using block.
        /// </summary>
        public List<gim_configuracion_ingreso> GetConfigurations(int gymId)
        {
            using (var objCn = instanciaOBJCn())
            {
                //Se inicializa la lista.
                List<gim_configuracion_ingreso> result = new List<gim_configuracion_ingreso>();

                //Se consulta la configuración del ingreso dada la sucursal.
                result = objCn.gim_configuracion_ingreso.Where(ic => ic.cdgimnasio == gymId).ToList();

                //Se devuelve el resultado.
                return result;
            }
        }

        /// <summary>
        /// Returns the single row for a gym and branch pair, or null when that branch has no
        /// settings. Insert and Update use the same gym plus branch key to find the row they write.
        /// </summary>
        public gim_configuracion_ingreso GetConfigurationById(int gymId, int branchId)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_configuracion_ingreso.FirstOrDefault(ic => ic.cdgimnasio == gymId && ic.intfkSucursal == branchId);
            }
        }

        /// <summary>
        /// Checks whether the client with identification cc may enter the given branch. Returns the
        /// string "OK" on success and otherwise a Spanish message that callers can show as is. The
        /// checks stop at the first failure, in this order: branch settings missing, cc empty,
        /// contract, informed consent, biometric consent, then the client's profile data. A check
        /// whose flag is off or null is skipped.
        /// </summary>
        public string GetConfigurationByIdcc(int gymId, int branchId, string cc)
        {
            using (var objCn = instanciaOBJCn())
            {
                //Se inicializan las variables a utilizar. 
                gim_configuracion_ingreso objResult = new gim_configuracion_ingreso();
                

                //Se Obtiene la configuración del ingreso.
                objResult = objCn.gim_configuracion_ingreso.FirstOrDefault(ic => ic.cdgimnasio == gymId && ic.intfkSucursal == branchId);
                // Missing settings are reported before cc is looked at, so an empty cc for an
                // unconfigured branch still gets this message rather than the identification
                // message.
                if (objResult == null)
                {
                    return "No se encotró ninguna configuración del gimnasio registrada.";
                }

                //Se validan los campos correspondientes.
                bool blnValideContrato = objResult.bitValideContrato.HasValue && Convert.ToBoolean(objResult.bitValideContrato);
                // As with the contract flag above, a null column counts as off. Only a stored true
                // turns on its check.
                bool blnConsentimientoInformado = objResult.bitConsentimientoInformado.HasValue && Convert.ToBoolean(objResult.bitConsentimientoInformado);
                bool blnConsentimientoDatosBiometricos = objResult.bitConsentimientoDatosBiometricos.HasValue && Convert.ToBoolean(objResult.bitConsentimientoDatosBiometricos);
                bool blnDatosVirtualesUsuario = objResult.bitDatosVirtualesUsuario.HasValue && Convert.ToBoolean(objResult.bitDatosVirtualesUsuario);

                //Se Inicializa el bll de los contratos y se valida si se debe hacer el llamado del mismo. 
                ContratoBll bllContrato = new ContratoBll(gymId);

                // All document and profile checks need the client's identification. An empty or
                // null cc falls to the else branch and is refused.
                if (!string.IsNullOrEmpty(cc)) 
                {
                    if (blnValideContrato) 
                    {
                        gim_detalle_contrato Contrato = new gim_detalle_contrato();
                        // Document type 1 is the contract. A null result means no matching signed
                        // record was found, so entry is refused before the consent checks run.
                        Contrato = bllContrato.ConsultaContratoCliente(gymId, cc.Trim(), 1);
                        if (Contrato == null)
                        {
                            return "No se encontró la firma de los contratos. No se le permitirá el ingreso hasta que no firme los contratos.";
                        }
                    }
                    if (blnConsentimientoInformado) 
                    {
                        gim_detalle_contrato Consentimiento = new gim_detalle_contrato();
                        // Same lookup as the contract check, with document type 3 for the informed
                        // consent.
                        Consentimiento = bllContrato.ConsultaContratoCliente(gymId, cc.Trim(), 3);
                        if (Consentimiento == null)
                        {
                            return "No se encontró la firma del Consentimiento Informado. No se le permitirá el ingreso hasta que no firme el contrato.";
                        }

                    }
                    if (blnConsentimientoDatosBiometricos)
                    {
                        gim_detalle_contrato ConsentimientoBiometrico = new gim_detalle_contrato();
                        // Same lookup with document type 5 for the biometric data consent. This is
                        // the last document check before the profile data check.
                        ConsentimientoBiometrico = bllContrato.ConsultaContratoCliente(gymId, cc.Trim(), 5);
                        if (ConsentimientoBiometrico == null)
                        {
                            return "No se encontró la firma del Consentimiento de datos biométricos. No se le permitirá el ingreso hasta que no firme el contrato.";
                        }
                    }
                    // Profile check: every required client field that is missing is collected into
                    // one message instead of stopping at the first. msjResult starts empty, and
                    // each field adds either a full opening phrase (when nothing was added yet) or
                    // a comma-led fragment.
                    if (blnDatosVirtualesUsuario) 
                    {
                        string msjResult = "";
                        ClientesBll bllCliente = new ClientesBll(gymId);
                        gim_clientes cliente = new gim_clientes();
                        // The client is looked up with the trimmed identification and the same
                        // gym. A null result ends the check with its own message.
                        cliente = bllCliente.GetClienteByIdentificacion(cc.Trim(), gymId);
                        if (cliente == null)
                        {
                            return "No se encontraron los datos del cliente.";
                        }

                        // Each block below follows the same pattern: a null, empty or zero value
                        // counts as missing. For example, if only the name and the email are
                        // missing, msjResult becomes "Se debe configurar el nombre, el correo
                        // electrónico". The blocks run in a fixed order, so the fields always
                        // appear in that order in the message.
                        if (cliente.cli_tipo_identifi == null || cliente.cli_tipo_identifi == 0)
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el tipo de identificación";
                            }
                            else
                            {
                                msjResult += ", el tipo de identificación";
                            }
                        }
                        if (cliente.cli_identifi == null || cliente.cli_identifi == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el número de identificación";
                            }
                            else
                            {
                                msjResult += ", el número de identificación";
                            }
                        }
                        if (cliente.cli_nombres == null || cliente.cli_nombres == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el nombre";
                            }
                            else
                            {
                                msjResult += ", el nombre";
                            }
                        }
                        if (cliente.cli_primer_apellido == null || cliente.cli_primer_apellido == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el apellido";
                            }
                            else
                            {
                                msjResult += ", el apellido";
                            }
                        }
                        if (cliente.cli_direccio == null || cliente.cli_direccio == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar la dirección";
                            }
                            else
                            {
                                msjResult += ", la dirección";
                            }
                        }
                        if (cliente.cli_telefono == null || cliente.cli_telefono == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el número de teléfono";
                            }
                            else
                            {
                                msjResult += ", el número de teléfono";
                            }
                        }
                        if (cliente.cli_celular == null || cliente.cli_celular == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el número de celular";
                            }
                            else
                            {
                                msjResult += ", el número de celular";
                            }
                        }
                        if (cliente.cli_mail == null || cliente.cli_mail == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el correo electrónico";
                            }
                            else
                            {
                                msjResult += ", el correo electrónico";
                            }
                        }
                        // The birth date is checked only for null, since it has no empty or zero
                        // form in this check.
                        if (cliente.cli_fecha_nacimien == null)
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar la fecha de nacimiento";
                            }
                            else
                            {
                                msjResult += ", la fecha de nacimiento";
                            }
                        }
                        if (cliente.cli_sexo == null || cliente.cli_sexo == 0)
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el género";
                            }
                            else
                            {
                                msjResult += ", el género";
                            }
                        }
                        if (cliente.cli_intepsc == null || cliente.cli_intepsc == 0)
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar la EPS";
                            }
                            else
                            {
                                msjResult += ", la EPS";
                            }
                        }
                        if (cliente.cli_cod_como_supo == null || cliente.cli_cod_como_supo == 0)
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar el campo como supo";
                            }
                            else
                            {
                                msjResult += ", el campo como supo";
                            }
                        }
                        // The last three fields are about the emergency contact. Their opening
                        // phrases say "en caso de emergencia", so the sentence reads correctly
                        // when one of them is the first missing field.
                        if (cliente.cli_acudiente == null || cliente.cli_acudiente == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar en caso de emergencia el nombre del contacto";
                            }
                            else
                            {
                                msjResult += ", el nombre del contacto en caso de emergencia";
                            }
                        }
                        if (cliente.cli_telefono_emergencia == null || cliente.cli_telefono_emergencia == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar en caso de emergencia el teléfono del contacto";
                            }
                            else
                            {
                                msjResult += ", el teléfono del contacto de emergencia";
                            }
                        }
                        if (cliente.cli_rh == null || cliente.cli_rh == "")
                        {
                            if (msjResult == "")
                            {
                                msjResult += "Se debe configurar en caso de emergencia el RH";
                            }
                            else
                            {
                                msjResult += ", el RH";
                            }
                        }

                        // Any collected text means at least one field was missing. The fixed
                        // closing sentence is added after a period, for example "Se debe
                        // configurar el nombre. No se le permitirá el ingreso...".
                        if (msjResult.Trim() != String.Empty)
                        {
                            return msjResult + ". No se le permitirá el ingreso hasta que no termine de configurar los datos del cliente.";
                        }
                    }
                }
                else 
                {
                    // Reached only when cc is null or empty, and only after a settings row was
                    // found.
                    return "No se encontro la identificación del cliente.";
                }

                // Reached when every enabled check passed, or when no check was enabled. Callers
                // must compare against this exact string.
                return "OK";
            }
        }

        /// <summary>
        /// Saves a new settings row for the branch in config.intfkSucursal, or updates it through
        /// Update when one already exists. The fields set below are written onto the caller's
        /// object before the lookup, so they also reach Update on that path. The object itself is
        /// handed to the data context on insert.
        /// </summary>
        public void Insert(gim_configuracion_ingreso config, int gymId)
        {
            using (var objCn = instanciaOBJCn())
            {
                // The replication marker string and the modified flag are set the same way here
                // and in Update, so both paths mark the row the same way.
                config.bits_replica = "111111111111111111111111111111";
                config.conf_modificado = true;
                // The gymId argument replaces any gym code already on config, so the row is stored
                // and looked up under that gym.
                config.cdgimnasio = gymId;
                config.strIdentificadorDos = "Ingreso";
                // The first identifier holds the branch id as text, for example branch 4 gives
                // "4". The second is the fixed label "Ingreso".
                config.strIdentificadorUno = config.intfkSucursal.ToString();
                // The existence check uses the same gym plus branch key as Update, which decides
                // between the insert and the hand-off to Update.
                var objResul = objCn.gim_configuracion_ingreso.FirstOrDefault(ic => ic.cdgimnasio == gymId && ic.intfkSucursal == Convert.ToInt32(config.intfkSucursal));
                if (objResul == null)
                {
                    // The insert is queued on this context and written by SubmitChanges. The
                    // movement below is recorded only after the write returns without an
                    // exception.
                    objCn.gim_configuracion_ingreso.InsertOnSubmit(config);
                    objCn.SubmitChanges();

                    //Se inserta en el movimiento del sistema el registro.
                    MovementsBll movimiento = new MovementsBll(config.cdgimnasio);
                    string cedula = movimiento.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                    var jconvert = new ConvertEntityToJSON<gim_configuracion_ingreso>();
                    var objJsonA = string.Empty;
                    // For an insert there is no earlier state, so the before snapshot is the empty
                    // string and the after snapshot is config as saved.
                    var objJsonD = jconvert.GetJSONFromEntity(config);
                    // Records the insert as operation "I" for the gym, with the table name, a
                    // label, and both JSON snapshots.
                    movimiento.InsertMovement("gim_configuracion_ingreso", "Fechas especiales (profesión)", "I", config.cdgimnasio, objJsonA, objJsonD);


                }
                else
                {
                    // The row already exists, so the fields are copied onto it instead. Update
                    // opens its own context while this one is still open.
                    Update(config, gymId);
                }
            }
        }

        /// <summary>
        /// Copies config's values onto the stored row for gymId and config.intfkSucursal, saves it,
        /// and records a "U" movement with before and after JSON. When no row exists, it hands off
        /// to Insert, which inserts and does not come back here.
        /// </summary>
        public void Update(gim_configuracion_ingreso config, int gymId)
        {
            using (var objCn = instanciaOBJCn())
            {
                var objResul = new gim_configuracion_ingreso();
                // The stored row is loaded through this context, so changes to its properties are
                // tracked and written by SubmitChanges.
                objResul = objCn.gim_configuracion_ingreso.FirstOrDefault(ic => ic.cdgimnasio == gymId && ic.intfkSucursal == config.intfkSucursal);

                // A missing row goes to the else branch, so a call on a branch that has no
                // settings yet creates it.
                if (objResul != null)
                {
                    //Se inserta en el movimiento del sistema el registro.
                    MovementsBll movimiento = new MovementsBll(objResul.cdgimnasio);
                    string cedula = movimiento.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                    var jconvert = new ConvertEntityToJSON<gim_configuracion_ingreso>();
                    // The before snapshot must be taken here, before any property is changed,
                    // because the assignments below change this same object and would make the
                    // before and after snapshots the same.
                    var objJsonA = jconvert.GetJSONFromEntity(objResul);

                    //Se Actualiza la configuración. 
                    objResul.bitBloqueoCita = config.bitBloqueoCita;
                    objResul.bitIngresoEmpSinPlan = config.bitIngresoEmpSinPlan;
                    objResul.bitSucActiva = config.bitSucActiva;
                    objResul.blnEntradaCumpleConPlan = config.blnEntradaCumpleConPlan;
                    objResul.blnEntradaCumpleSinPlan = config.blnEntradaCumpleSinPlan;
                    objResul.blnLimpiarDescripcionAdicionales = config.blnLimpiarDescripcionAdicionales;
                    objResul.blnPermiteIngresosAdicionales = config.blnPermiteIngresosAdicionales;
                    objResul.blnPermitirIngresoPantalla = config.blnPermitirIngresoPantalla;
                    objResul.conf_modificado = config.conf_modificado;
                    objResul.intDiasEntreCitaNoRiesgo = config.intDiasEntreCitaNoRiesgo;
                    objResul.intDiasEntreCitaRiesgo = config.intDiasEntreCitaRiesgo;
                    objResul.intDiasGraciaClientes = config.intDiasGraciaClientes;
                    objResul.intdiassincita_bloqueoing = config.intdiassincita_bloqueoing;
                    objResul.intentradas_sincita_bloqueoing = config.intentradas_sincita_bloqueoing;
                    // The row was found by this branch value, so the branch field is set to the
                    // value it already has. The gym code is not copied and stays as stored.
                    objResul.intfkSucursal = config.intfkSucursal;
                    objResul.intMinutosDescontarTiquetes = config.intMinutosDescontarTiquetes;
                    objResul.intMinutosNoReingreso = config.intMinutosNoReingreso;
                    objResul.intTiempoPulso = config.intTiempoPulso;
                    objResul.intVelocidadPuerto = config.intVelocidadPuerto;
                    objResul.strIdentificadorDos = config.strIdentificadorDos;
                    objResul.strIdentificadorUno = config.strIdentificadorUno;
                    objResul.strPuertoCom = config.strPuertoCom;
                    objResul.strRutaFoto = config.strRutaFoto;
                    objResul.strTipoIngreso = config.strTipoIngreso;
                    // These two lines come after the copy of config.conf_modificado above, so the
                    // stored row always ends with the modified flag true and the replication
                    // marker reset, whatever config held.
                    objResul.bits_replica = "111111111111111111111111111111";
                    objResul.conf_modificado = true;
                    objResul.bitValideContrato = config.bitValideContrato;
                    objResul.bitConsentimientoInformado = config.bitConsentimientoInformado;
                    objResul.bitConsentimientoDatosBiometricos = config.bitConsentimientoDatosBiometricos;
                    objResul.bitDatosVirtualesUsuario = config.bitDatosVirtualesUsuario;
                    objResul.bitValidarHuellaMarcacionSDKAPI = config.bitValidarHuellaMarcacionSDKAPI;
                    objResul.bitValidarConfiguracionIngresoWeb = config.bitValidarConfiguracionIngresoWeb;
                    objResul.intTimeoutValidarHuellaMarcacionSDKAPI = config.intTimeoutValidarHuellaMarcacionSDKAPI;
                    objResul.strPuertoComSalida = config.strPuertoComSalida;
                    objResul.bitBloqueoCitaNoCumplidaMSW = config.bitBloqueoCitaNoCumplidaMSW;
                    objResul.bitBloqueoClienteNoApto = config.bitBloqueoClienteNoApto;
                    objResul.bitBloqueoNoDisentimento = config.bitBloqueoNoDisentimento;
                    objResul.bitBloqueoNoAutorizacionMenor = config.bitBloqueoNoAutorizacionMenor;
                    objResul.bitConsultaInfoCita = config.bitConsultaInfoCita;
                    objResul.bitImprimirHoraReserva = config.bitImprimirHoraReserva;
                    objResul.bitAccesoPorReservaWeb = config.bitAccesoPorReservaWeb;
                    objResul.bitValidarPlanYReservaWeb = config.bitValidarPlanYReservaWeb;
                    objResul.bitValideContratoPorFactura = config.bitValideContratoPorFactura;
                    objResul.intMinutosAntesReserva = config.intMinutosAntesReserva;
                    objResul.intMinutosDespuesReserva = config.intMinutosDespuesReserva;
                    objResul.intdiassincita_bloqueoing = config.intdiassincita_bloqueoing;
                    objResul.intentradas_sincita_bloqueoing = config.intentradas_sincita_bloqueoing;
                    objResul.bitIngresoTecladoHuella = config.bitIngresoTecladoHuella;
                    objResul.strClave = config.strClave;
                    objResul.strNivelSeguridad = config.strNivelSeguridad;
                    objResul.bitPermitirBorrarHuella = config.bitPermitirBorrarHuella;
                    objResul.bitIngresoMiniTouch = config.bitIngresoMiniTouch;
                    objResul.bitTrabajarConDBEnOtroEquipo = config.bitTrabajarConDBEnOtroEquipo;
                    objResul.strRutaNombreLogo = config.strRutaNombreLogo;
                    objResul.intUbicacionTeclasTeclado = config.intUbicacionTeclasTeclado;
                    objResul.bitBaseDatosSQLServer = config.bitBaseDatosSQLServer;
                    objResul.intTiempoParaLimpiarPantalla = config.intTiempoParaLimpiarPantalla;
                    objResul.intTipoUbicacionTeclado = config.intTipoUbicacionTeclado;
                    objResul.strRutaNombreBanner = config.strRutaNombreBanner;
                    objResul.bitIngresoAbreDesdeTouch = config.bitIngresoAbreDesdeTouch;
                    objResul.intNivelSeguirdadLectorUSB = config.intNivelSeguirdadLectorUSB;
                    objResul.intTimeOutLector = config.intTimeOutLector;
                    objResul.intTiempoDuermeHiloEnviaComandoSalida = config.intTiempoDuermeHiloEnviaComandoSalida;
                    objResul.bitMensajeCumpleanos = config.bitMensajeCumpleanos;
                    objResul.intTiempoActualizaIngresos = config.intTiempoActualizaIngresos;
                    objResul.intTiempoValidaSiAbrePuerta = config.intTiempoValidaSiAbrePuerta;
                    objResul.strRutaArchivoAllenorNet = config.strRutaArchivoAllenorNet;
                    objResul.bitComplices_CortxIngs = config.bitComplices_CortxIngs;
                    objResul.bitComplices_DescuentoTiq = config.bitComplices_DescuentoTiq;
                    objResul.intRangoHoraPrint = config.intRangoHoraPrint;
                    objResul.strTextoMensajeCumpleanos = config.strTextoMensajeCumpleanos;
                    objResul.bitSolo1HuellaxCliente = config.bitSolo1HuellaxCliente;
                    objResul.bitMultiplesPlanesVig = config.bitMultiplesPlanesVig;
                    objResul.intComplices_Plan_CortxIngs = config.intComplices_Plan_CortxIngs;
                    objResul.strTextoMensajeCortxIngs = config.strTextoMensajeCortxIngs;
                    objResul.bitImagenSOLNOTRA = config.bitImagenSOLNOTRA;
                    objResul.strColorPpal = config.strColorPpal;
                    objResul.strRutaGuiaMarcacion = config.strRutaGuiaMarcacion;
                    objResul.intPasoFinalAutoregistroWeb = config.intPasoFinalAutoregistroWeb;
                    objResul.bitTiqueteClaseAsistido_alImprimir = config.bitTiqueteClaseAsistido_alImprimir;
                    objResul.bitAntipassbackEntrada = config.bitAntipassbackEntrada;
                    objResul.bitReplicaImgsTCAM7000 = config.bitReplicaImgsTCAM7000;
                    objResul.intTiempoReplicaImgsTCAM7000 = config.intTiempoReplicaImgsTCAM7000;
                    objResul.bitAccesoDiscapacitados = config.bitAccesoDiscapacitados;
                    objResul.intTiempoEspaciadoTramasReplicaImgsTCAM7000 = config.intTiempoEspaciadoTramasReplicaImgsTCAM7000;
                    objResul.intTiempoMaximoEnvioImgsTCAM7000 = config.intTiempoMaximoEnvioImgsTCAM7000;
                    objResul.intCalidadHuella = config.intCalidadHuella;
                    objResul.bitEsperarHuellaActualizar = config.bitEsperarHuellaActualizar;
                    objResul.bitFirmarContratoAlEnrolar = config.bitFirmarContratoAlEnrolar;
                    objResul.bitGenerarContratoPDFyEnviar = config.bitGenerarContratoPDFyEnviar;
                    objResul.intNumeroDiasActualizacionHuella = config.intNumeroDiasActualizacionHuella;
                    objResul.bitNoValidarHuella = config.bitNoValidarHuella;
                    objResul.intTiempoReplicaHuellasTCAM7000 = config.intTiempoReplicaHuellasTCAM7000;
                    objResul.intTiempoPingContinuoTCAM7000 = config.intTiempoPingContinuoTCAM7000;
                    objResul.strTipoIdenTributaria = config.strTipoIdenTributaria;
                    objResul.bitNo_Validar_Entrada_En_Salida = config.bitNo_Validar_Entrada_En_Salida;
                    objResul.strPuertoCom = config.strPuertoCom;
                    objResul.intVelocidadPuerto = config.intVelocidadPuerto;
                    objResul.intTiempoPulso = config.intTiempoPulso;
                    objResul.strPuertoComSalida = config.strPuertoComSalida;
                    objResul.bitValidarHuellaMarcacionSDKAPI = config.bitValidarHuellaMarcacionSDKAPI;
                    objResul.Validación_de_huella_de_marcación_con_SDK_del_webserver = config.Validación_de_huella_de_marcación_con_SDK_del_webserver;
                    objResul.bitValidarConfiguracionIngresoWeb = config.bitValidarConfiguracionIngresoWeb;
                    objResul.intTimeoutValidarHuellaMarcacionSDKAPI = config.intTimeoutValidarHuellaMarcacionSDKAPI;
                    objResul.Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver = config.Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver;
                    objResul.bitCambiarEstadoTiqueteClase = config.bitCambiarEstadoTiqueteClase;
                    objResul.timeGetPendingActions = config.timeGetPendingActions;
                    objResul.timeRemoveFingerprints = config.timeRemoveFingerprints;
                    objResul.timeTerminalConnections = config.timeTerminalConnections;
                    objResul.intTiempoEsperaRespuestaReplicaHuellasTCAM7000 = config.intTiempoEsperaRespuestaReplicaHuellasTCAM7000;
                    objResul.timeWaitResponseReplicateUsers = config.timeWaitResponseReplicateUsers;
                    objResul.timeWaitResponseDeleteFingerprint = config.timeWaitResponseDeleteFingerprint;
                    objResul.timeWaitResponseDeleteUser = config.timeWaitResponseDeleteUser;
                    objResul.timeResetDownloadEvents = config.timeResetDownloadEvents;
                    objResul.timeRemoveUsers = config.timeRemoveUsers;
                    objResul.timeDowndloadEvents = config.timeDowndloadEvents;
                    objResul.timeHourSync = config.timeHourSync;
                    objResul.quantityAppAccessControlSimultaneous = config.quantityAppAccessControlSimultaneous;
                    objResul.bitImprimirReservasDispTiq = config.bitImprimirReservasDispTiq;
                    objResul.bitGenerarCodigoQRdeingresoparavalidarLocalmente = config.bitGenerarCodigoQRdeingresoparavalidarLocalmente;
                    objResul.bitCargadecarnetdevacunaciondeCOVID19 = config.bitCargadecarnetdevacunaciondeCOVID19;
                    // One SubmitChanges writes every changed column. The movement below is
                    // recorded only if it returns without an exception.
                    objCn.SubmitChanges();

                    //Se envia los datos del movimiento. 
                    var objJsonD = jconvert.GetJSONFromEntity(objResul);
                    // The after snapshot (built on the line above from the saved row) and the
                    // before snapshot from the start are recorded as operation "U" under the row's
                    // own gym code.
                    movimiento.InsertMovement("gim_configuracion_ingreso", "Configuración de ingreso", "U", objResul.cdgimnasio, objJsonA, objJsonD);
                }
                else
                {
                    // Insert runs its own lookup again. It inserts when the row is still missing
                    // and only calls back into Update if the row has appeared in the meantime.
                    Insert(config, gymId);
                }

            }
        }
    }
}
