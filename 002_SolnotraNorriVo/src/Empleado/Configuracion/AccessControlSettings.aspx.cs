/*
 * Serves the access-control settings page for a logged-in employee. The page load checks for a
 * session. Static web methods, called by the client script, fill the branch dropdown, list one
 * summary row per stored configuration of the employee's gym, load one configuration for editing,
 * and save a new or edited one. Every web method reads the session object stored under "Empleado"
 * and passes its gym id to the business-layer classes, so the gym always comes from the session
 * and never from the request. Data loaded for editing passes through GetRealValues, which replaces
 * nullable columns with plain values and defaults. Data to be saved passes through ValidateData
 * before Insert or Update runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Collections.Generic;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using static NorriVo.Core.Entidades.eZonas;
using System.Web.Script.Services;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using NorriVo.Core.DAL;
using com.suprema.BioMini;
namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public class Empleado_Configuracion_AccessControlSettings : System.Web.UI.Page
    {
        /// <summary>
        /// The session check runs only on the first GET; postbacks skip it. Any exception raised
        /// here is rethrown to the page pipeline.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // When the check returns false, the rest of the first load is skipped.
                    if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion()) { return; }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        #region "[ Events ]"

        /// <summary>
        /// Builds key/value pairs for the dropdown named by selectId. Only "ddlBranch" is handled:
        /// it lists the gym's branches with the branch id as key and the name as value. Any other
        /// id throws. A missing session returns null rather than an empty list, so the caller must
        /// handle null, an error and an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetDataSelect(string selectId)
        {
            ObjSession objSession = new ObjSession();
            SucursalesBll bllS = new SucursalesBll();
            List<EKeyValue> lista = new List<EKeyValue>();
            List<gim_sucursales> listaS = new List<gim_sucursales>();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Returning null here, rather than throwing as Save does, gives the client an empty
            // response instead of an error.
            if (objSession == null) { return null; }

            switch (selectId)
            {
                case "ddlBranch":
                    // The branches are filtered by the session gym only, so every branch of that
                    // gym is listed whatever its state.
                    listaS = bllS.listaSucursalesByGym(objSession.cdgimnasio);
                    break;
                default:
                    throw new Exception("Error al consultar los maestros.");
            }

            // A null or empty branch list falls through and yields an empty list, not null.
            if (listaS != null && listaS.Count > 0)
            {
                foreach (gim_sucursales item in listaS)
                {
                    EKeyValue dataInfo = new EKeyValue();
                    // Both parts are sent as strings; for example, branch 7 named "Centro" becomes
                    // key "7" and value "Centro".
                    dataInfo.key = item.suc_intpkIdentificacion.ToString();
                    dataInfo.value = item.suc_strNombre.ToString();
                    lista.Add(dataInfo);
                }
            }

            return lista;
        }

        /// <summary>
        /// Returns the summary rows for the configuration grid. The result is null both when there
        /// is no session and when the gym has no configurations, because GetAccessControlSettings
        /// returns null for an empty result.
        /// </summary>
        [WebMethod]
        public static List<eAccessControlSettings> GetDataToTableConfigurations()
        {
            ObjSession objSession = new ObjSession();
            List<eAccessControlSettings> lista = new List<eAccessControlSettings>();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return null; }

            lista = GetAccessControlSettings(objSession.cdgimnasio);
            return lista;
        }

        /// <summary>
        /// Loads one configuration of the session gym by id for the edit form.
        /// </summary>
        [WebMethod]
        public static gim_configuracion_ingreso GetDataConfigurationToEdit(int configId)
        {
            ObjSession objSession = new ObjSession();
            gim_configuracion_ingreso configuration = new gim_configuracion_ingreso();
            gim_configuracion_ingreso configuration_aux = new gim_configuracion_ingreso();
            ConfiguracionIngresoBll configIngresoBll = new ConfiguracionIngresoBll();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return null; }

            // The lookup is scoped by gym as well as by id, so an id belonging to another gym is
            // looked up only within the session gym.
            configuration_aux = configIngresoBll.GetConfigurationById(objSession.cdgimnasio, configId);
            // When no record is found, the freshly constructed, default-valued object is returned
            // instead of null, so the form still receives an object.
            if (configuration_aux != null)
            {
                // The record is not sent as read; nulls are first replaced by defaults that the
                // form can display.
                configuration = GetRealValues(configuration_aux);
            }

            return configuration;
        }

        /// <summary>
        /// Validates a configuration and stores it under the session gym. A missing session throws,
        /// unlike the read methods, so the client gets an error message. The action "new" inserts
        /// and "edit" updates. Any other action, or a null config, returns false without writing.
        /// The string comparison is case-sensitive, so "New" also returns false.
        /// </summary>
        [WebMethod]
        public static bool Save(gim_configuracion_ingreso config, string action)
        {
            ConfiguracionIngresoBll configIngresoBll = new ConfiguracionIngresoBll();
            gim_configuracion_ingreso configuration = new gim_configuracion_ingreso();

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("Debe iniciar sesión."); }

            if (config != null)
            {
                // ValidateData throws when no branch is chosen, so invalid data stops before
                // Insert or Update.
                ValidateData(config); // Primero validamos los datos
                if (action == "new")
                {
                    // The gym id is passed separately from the session, not taken from the posted
                    // config.
                    configIngresoBll.Insert(config, objSession.cdgimnasio);
                    return true;
                }
                else if (action == "edit")
                {
                    configIngresoBll.Update(config, objSession.cdgimnasio);
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }

        #endregion

        #region "[ Methods ]"

        /// <summary>
        /// Throws a user-facing message when no branch is chosen; a branch id of 0 means nothing
        /// was selected.
        /// </summary>
        private static void ValidateData(gim_configuracion_ingreso config)
        {
            if (config.intfkSucursal == 0 || config.intfkSucursal.ToString() == string.Empty)
            {
                throw new Exception("Debe seleccionar la sucursal.");
            }
        }

        /// <summary>
        /// Copies a stored configuration field by field into a new object. Each nullable bool
        /// becomes false, each nullable int becomes 0 and each null string becomes empty, so the
        /// edit form receives no nulls. A few fields get form defaults instead. A null aux yields a
        /// default-constructed object. Any field not assigned here keeps the value a new
        /// gim_configuracion_ingreso starts with, so a new column must be added to this list to
        /// reach the form.
        /// </summary>
        private static gim_configuracion_ingreso GetRealValues(gim_configuracion_ingreso aux)
        {
            gim_configuracion_ingreso config = new gim_configuracion_ingreso();
            if (aux != null)
            {
                // Each line follows the same pattern of reading the nullable source field and
                // writing the plain value.
                config.bitSucActiva = ReturnValueBool(aux.bitSucActiva);
                // When the branch key is null or 0, the branch id is parsed from
                // strIdentificadorUno instead. For example, intfkSucursal null and
                // strIdentificadorUno "12" gives 12. Convert.ToInt32 gives 0 for a null identifier
                // and throws FormatException for non-numeric text.
                config.intfkSucursal = ReturnValueInt(aux.intfkSucursal) == 0 ? Convert.ToInt32(aux.strIdentificadorUno) : ReturnValueInt(aux.intfkSucursal);
                config.bitValideContrato = ReturnValueBool(aux.bitValideContrato);
                config.bitConsentimientoInformado = ReturnValueBool(aux.bitConsentimientoInformado);
                config.bitConsentimientoDatosBiometricos = ReturnValueBool(aux.bitConsentimientoDatosBiometricos);
                config.bitDatosVirtualesUsuario = ReturnValueBool(aux.bitDatosVirtualesUsuario);
                config.bitAccesoDiscapacitados = ReturnValueBool(aux.bitAccesoDiscapacitados);
                config.bitAccesoPorReservaWeb = ReturnValueBool(aux.bitAccesoPorReservaWeb);
                config.bitAntipassbackEntrada = ReturnValueBool(aux.bitAntipassbackEntrada);
                config.bitBaseDatosSQLServer = ReturnValueBool(aux.bitBaseDatosSQLServer);
                config.bitBloqueoCita = ReturnValueBool(aux.bitBloqueoCita);
                config.bitBloqueoCitaNoCumplidaMSW = ReturnValueBool(aux.bitBloqueoCitaNoCumplidaMSW);
                config.bitBloqueoClienteNoApto = ReturnValueBool(aux.bitBloqueoClienteNoApto);
                config.bitBloqueoNoAutorizacionMenor = ReturnValueBool(aux.bitBloqueoNoAutorizacionMenor);
                config.bitBloqueoNoDisentimento = ReturnValueBool(aux.bitBloqueoNoDisentimento);
                config.bitCambiarEstadoTiqueteClase = ReturnValueBool(aux.bitCambiarEstadoTiqueteClase);
                config.bitComplices_CortxIngs = ReturnValueBool(aux.bitComplices_CortxIngs);
                config.bitComplices_DescuentoTiq = ReturnValueBool(aux.bitComplices_DescuentoTiq);
                config.bitConsultaInfoCita = ReturnValueBool(aux.bitConsultaInfoCita);
                config.bitEsperarHuellaActualizar = ReturnValueBool(aux.bitEsperarHuellaActualizar);
                config.bitFirmarContratoAlEnrolar = ReturnValueBool(aux.bitFirmarContratoAlEnrolar);
                config.bitGenerarContratoPDFyEnviar = ReturnValueBool(aux.bitGenerarContratoPDFyEnviar);
                config.bitImagenSOLNOTRA = ReturnValueBool(aux.bitImagenSOLNOTRA);
                config.bitImprimirHoraReserva = ReturnValueBool(aux.bitImprimirHoraReserva);
                config.bitIngresoAbreDesdeTouch = ReturnValueBool(aux.bitIngresoAbreDesdeTouch);
                config.bitIngresoEmpSinPlan = ReturnValueBool(aux.bitIngresoEmpSinPlan);
                config.bitIngresoMiniTouch = ReturnValueBool(aux.bitIngresoMiniTouch);
                config.bitIngresoTecladoHuella = ReturnValueBool(aux.bitIngresoTecladoHuella);
                config.bitMensajeCumpleanos = ReturnValueBool(aux.bitMensajeCumpleanos);
                config.bitMultiplesPlanesVig = ReturnValueBool(aux.bitMultiplesPlanesVig);
                config.bitNoValidarHuella = ReturnValueBool(aux.bitNoValidarHuella);
                config.bitNo_Validar_Entrada_En_Salida = ReturnValueBool(aux.bitNo_Validar_Entrada_En_Salida);
                config.bitPermitirBorrarHuella = ReturnValueBool(aux.bitPermitirBorrarHuella);
                config.bitReplicaImgsTCAM7000 = ReturnValueBool(aux.bitReplicaImgsTCAM7000);
                config.bitSolo1HuellaxCliente = ReturnValueBool(aux.bitSolo1HuellaxCliente);
                config.bitTiqueteClaseAsistido_alImprimir = ReturnValueBool(aux.bitTiqueteClaseAsistido_alImprimir);
                config.bitTrabajarConDBEnOtroEquipo = ReturnValueBool(aux.bitTrabajarConDBEnOtroEquipo);
                config.bitValidarPlanYReservaWeb = ReturnValueBool(aux.bitValidarPlanYReservaWeb);
                config.bitValideContratoPorFactura = ReturnValueBool(aux.bitValideContratoPorFactura);
                config.blnEntradaCumpleConPlan = ReturnValueBool(aux.blnEntradaCumpleConPlan);
                config.blnEntradaCumpleSinPlan = ReturnValueBool(aux.blnEntradaCumpleSinPlan);
                config.blnLimpiarDescripcionAdicionales = ReturnValueBool(aux.blnLimpiarDescripcionAdicionales);
                config.blnPermiteIngresosAdicionales = ReturnValueBool(aux.blnPermiteIngresosAdicionales);
                config.blnPermitirIngresoPantalla = ReturnValueBool(aux.blnPermitirIngresoPantalla);
                config.intCalidadHuella = ReturnValueInt(aux.intCalidadHuella);
                config.intComplices_Plan_CortxIngs = ReturnValueInt(aux.intComplices_Plan_CortxIngs);
                config.intDiasEntreCitaNoRiesgo = ReturnValueInt(aux.intDiasEntreCitaNoRiesgo);
                config.intDiasEntreCitaRiesgo = ReturnValueInt(aux.intDiasEntreCitaRiesgo);
                config.intDiasGraciaClientes = ReturnValueInt(aux.intDiasGraciaClientes);
                config.intdiassincita_bloqueoing = ReturnValueInt(aux.intdiassincita_bloqueoing);
                config.intentradas_sincita_bloqueoing = ReturnValueInt(aux.intentradas_sincita_bloqueoing);
                config.intMinutosAntesReserva = ReturnValueInt(aux.intMinutosAntesReserva);
                config.intMinutosDescontarTiquetes = ReturnValueInt(aux.intMinutosDescontarTiquetes);
                config.intMinutosDespuesReserva = ReturnValueInt(aux.intMinutosDespuesReserva);
                config.intMinutosNoReingreso = ReturnValueInt(aux.intMinutosNoReingreso);
                config.intNivelSeguirdadLectorUSB = ReturnValueInt(aux.intNivelSeguirdadLectorUSB);
                config.intNumeroDiasActualizacionHuella = ReturnValueInt(aux.intNumeroDiasActualizacionHuella);
                config.intPasoFinalAutoregistroWeb = ReturnValueInt(aux.intPasoFinalAutoregistroWeb);
                config.intRangoHoraPrint = ReturnValueInt(aux.intRangoHoraPrint);
                config.intTiempoActualizaIngresos = ReturnValueInt(aux.intTiempoActualizaIngresos);
                config.intTiempoDuermeHiloEnviaComandoSalida = ReturnValueInt(aux.intTiempoDuermeHiloEnviaComandoSalida);
                config.intTiempoEspaciadoTramasReplicaImgsTCAM7000 = ReturnValueInt(aux.intTiempoEspaciadoTramasReplicaImgsTCAM7000);
                config.intTiempoMaximoEnvioImgsTCAM7000 = ReturnValueInt(aux.intTiempoMaximoEnvioImgsTCAM7000);
                config.intTiempoParaLimpiarPantalla = ReturnValueInt(aux.intTiempoParaLimpiarPantalla);
                config.intTiempoPingContinuoTCAM7000 = ReturnValueInt(aux.intTiempoPingContinuoTCAM7000);
                config.intTiempoPulso = ReturnValueInt(aux.intTiempoPulso);
                config.intTiempoReplicaHuellasTCAM7000 = ReturnValueInt(aux.intTiempoReplicaHuellasTCAM7000);
                config.intTiempoReplicaImgsTCAM7000 = ReturnValueInt(aux.intTiempoReplicaImgsTCAM7000);
                config.intTiempoValidaSiAbrePuerta = ReturnValueInt(aux.intTiempoValidaSiAbrePuerta);
                config.intTimeOutLector = ReturnValueInt(aux.intTimeOutLector);
                config.intTipoUbicacionTeclado = ReturnValueInt(aux.intTipoUbicacionTeclado);
                config.intUbicacionTeclasTeclado = ReturnValueInt(aux.intUbicacionTeclasTeclado);
                config.intVelocidadPuerto = ReturnValueInt(aux.intVelocidadPuerto);
                config.strClave = ReturnValueString(aux.strClave);
                // An empty main colour defaults to "FFFFFF". ReturnValueString is called twice,
                // once for the test and once for the value.
                config.strColorPpal = ReturnValueString(aux.strColorPpal) == string.Empty ? "FFFFFF" : ReturnValueString(aux.strColorPpal);
                config.strIdentificadorDos = ReturnValueString(aux.strIdentificadorDos);
                config.strIdentificadorUno = ReturnValueString(aux.strIdentificadorUno);
                // An empty security level, COM port or entry type becomes the text "Seleccione"
                // instead of an empty string.
                config.strNivelSeguridad = ReturnValueString(aux.strNivelSeguridad) == string.Empty ? "Seleccione" : ReturnValueString(aux.strNivelSeguridad);
                config.strPuertoCom = ReturnValueString(aux.strPuertoCom) == string.Empty ? "Seleccione" : ReturnValueString(aux.strPuertoCom);
                config.strRutaArchivoGymsoftNet = ReturnValueString(aux.strRutaArchivoGymsoftNet);
                config.strRutaFoto = ReturnValueString(aux.strRutaFoto);
                config.strRutaGuiaMarcacion = ReturnValueString(aux.strRutaGuiaMarcacion);
                config.strRutaNombreBanner = ReturnValueString(aux.strRutaNombreBanner);
                config.strRutaNombreLogo = ReturnValueString(aux.strRutaNombreLogo);
                config.strTextoMensajeCortxIngs = ReturnValueString(aux.strTextoMensajeCortxIngs);
                config.strTextoMensajeCumpleanos = ReturnValueString(aux.strTextoMensajeCumpleanos);
                config.strTipoIdenTributaria = ReturnValueString(aux.strTipoIdenTributaria);
                config.strTipoIngreso = ReturnValueString(aux.strTipoIngreso) == string.Empty ? "Seleccione" : ReturnValueString(aux.strTipoIngreso);
                // Unlike strPuertoCom, the exit port has no "Seleccione" default and stays empty
                // when null.
                config.strPuertoComSalida = ReturnValueString(aux.strPuertoComSalida);
                config.bitValidarHuellaMarcacionSDKAPI = ReturnValueBool(aux.bitValidarHuellaMarcacionSDKAPI);
                // The copy uses the property names exactly as the entity declares them, accented
                // ones included.
                config.Validación_de_huella_de_marcación_con_SDK_del_webserver = ReturnValueBool(aux.Validación_de_huella_de_marcación_con_SDK_del_webserver);
                config.bitValidarConfiguracionIngresoWeb = ReturnValueBool(aux.bitValidarConfiguracionIngresoWeb);
                config.intTimeoutValidarHuellaMarcacionSDKAPI = ReturnValueInt(aux.intTimeoutValidarHuellaMarcacionSDKAPI);
                config.Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver = ReturnValueInt(aux.Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver);
                config.timeGetPendingActions = ReturnValueInt(aux.timeGetPendingActions);
                config.timeRemoveFingerprints = ReturnValueInt(aux.timeRemoveFingerprints);
                config.timeTerminalConnections = ReturnValueInt(aux.timeTerminalConnections);
                config.intTiempoEsperaRespuestaReplicaHuellasTCAM7000 = ReturnValueInt(aux.intTiempoEsperaRespuestaReplicaHuellasTCAM7000);
                config.timeWaitResponseReplicateUsers = ReturnValueInt(aux.timeWaitResponseReplicateUsers);
                config.timeWaitResponseDeleteFingerprint = ReturnValueInt(aux.timeWaitResponseDeleteFingerprint);
                config.timeWaitResponseDeleteUser = ReturnValueInt(aux.timeWaitResponseDeleteUser);
                config.timeResetDownloadEvents = ReturnValueInt(aux.timeResetDownloadEvents);
                config.timeRemoveUsers = ReturnValueInt(aux.timeRemoveUsers);
                config.timeDowndloadEvents = ReturnValueInt(aux.timeDowndloadEvents);
                config.timeHourSync = ReturnValueInt(aux.timeHourSync);
                config.quantityAppAccessControlSimultaneous = ReturnValueInt(aux.quantityAppAccessControlSimultaneous);
                config.bitImprimirReservasDispTiq = ReturnValueBool(aux.bitImprimirReservasDispTiq);
                config.bitGenerarCodigoQRdeingresoparavalidarLocalmente = ReturnValueBool(aux.bitGenerarCodigoQRdeingresoparavalidarLocalmente);
                config.bitCargadecarnetdevacunaciondeCOVID19 = ReturnValueBool(aux.bitCargadecarnetdevacunaciondeCOVID19);
            }

            return config;
        }

        // Métodos para retornar el valor al objeto
        private static bool ReturnValueBool(bool? value)
        {
            // Null maps to false; true and false pass through unchanged.
            return value != null && Convert.ToBoolean(value);
        }

        private static int ReturnValueInt(int? value)
        {
            // Null maps to 0, so a missing number and a stored 0 look the same to the form.
            return value == null ? 0 : Convert.ToInt32(value);
        }

        private static string ReturnValueString(object value)
        {
            // Takes object so that any field can be passed; a non-null value uses its ToString and
            // null becomes an empty string.
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Builds one grid row per stored configuration of the gym. Each row makes a separate
        /// branch lookup for its name, so n configurations cause n extra business-layer calls.
        /// Returns null when the business layer returns null or an empty list.
        /// </summary>
        private static List<eAccessControlSettings> GetAccessControlSettings(int gymId)
        {
            ConfiguracionIngresoBll configIngresoBll = new ConfiguracionIngresoBll();
            List<eAccessControlSettings> lista = new List<eAccessControlSettings>();
            List<gim_configuracion_ingreso> listaConfig = new List<gim_configuracion_ingreso>();

            listaConfig = configIngresoBll.GetConfigurations(gymId); // Obtenemos la configuración

            if (listaConfig != null && listaConfig.Count > 0)
            {
                foreach (gim_configuracion_ingreso item in listaConfig)
                {
                    eAccessControlSettings objAccessControlSettings = new eAccessControlSettings();
                    // Both branchId and id are set from intfkSucursal, so the row id is the branch
                    // key. Convert.ToInt32 turns a null key into 0.
                    objAccessControlSettings.branchId = Convert.ToInt32(item.intfkSucursal);
                    // The name comes from the branch whose id is parsed from strIdentificadorUno,
                    // not from intfkSucursal. An id with no matching branch gives an empty name.
                    objAccessControlSettings.branchName = GetBranchName(gymId, Convert.ToInt32(item.strIdentificadorUno));
                    // Grid flags become display text: "SI"/"NO" here and "ACTIVO"/"INACTIVO" for
                    // the state. A null value counts as false.
                    objAccessControlSettings.employeeWithoutPlan = item.bitIngresoEmpSinPlan != null && Convert.ToBoolean(item.bitIngresoEmpSinPlan) ? "SI" : "NO";
                    // Null grace days and null no-reentry minutes both show as 0.
                    objAccessControlSettings.giftDays = Convert.ToInt32(item.intDiasGraciaClientes == null ? 0 : item.intDiasGraciaClientes);
                    objAccessControlSettings.id = Convert.ToInt32(item.intfkSucursal);
                    objAccessControlSettings.noReentryTime = Convert.ToInt32(item.intMinutosNoReingreso == null ? 0 : item.intMinutosNoReingreso);
                    objAccessControlSettings.state = !Convert.ToBoolean(item.bitSucActiva == null ? false : item.bitSucActiva) ? "INACTIVO" : "ACTIVO";
                    // These four consent and contract flags stay booleans for the client, with
                    // null as false.
                    objAccessControlSettings.bitConsentimientoDatosBiometricos = Convert.ToBoolean(item.bitConsentimientoDatosBiometricos == null ? false : item.bitConsentimientoDatosBiometricos);
                    objAccessControlSettings.bitConsentimientoInformado = Convert.ToBoolean(item.bitConsentimientoInformado == null ? false : item.bitConsentimientoInformado);
                    objAccessControlSettings.bitDatosVirtualesUsuario = Convert.ToBoolean(item.bitDatosVirtualesUsuario == null ? false : item.bitDatosVirtualesUsuario);
                    objAccessControlSettings.bitValideContrato = Convert.ToBoolean(item.bitValideContrato == null ? false : item.bitValideContrato);
                    lista.Add(objAccessControlSettings);
                }
            }
            else { return null; }

            if (lista.Count > 0)
            {
                return lista;
            }
            else { return null; }
        }

        /// <summary>
        /// Returns the branch name for the given gym and branch id, or an empty string when
        /// GetBranchById returns null. The gym id is passed both to the SucursalesBll constructor
        /// and to the lookup.
        /// </summary>
        private static string GetBranchName(int gymId, int branchId)
        {
            gim_sucursales objBranch = new gim_sucursales();
            SucursalesBll sucursalesBll = new SucursalesBll(gymId);
            string sedeName = string.Empty;
            objBranch = sucursalesBll.GetBranchById(branchId, gymId);

            if (objBranch != null)
            {
                sedeName = objBranch.suc_strNombre;
            }

            return sedeName;
        }

        #endregion
    }    
}
