<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_AccessControlSettings" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDataSelect"><legend>GetDataSelect</legend>
<label for="GetDataSelect_selectId">selectId</label> <input type="text" id="GetDataSelect_selectId" data-parametro="selectId" />
<input type="button" value="GetDataSelect" onclick="consultarInforme('GetDataSelect', '#m_GetDataSelect')" />
</fieldset>
<fieldset id="m_GetDataToTableConfigurations"><legend>GetDataToTableConfigurations</legend>
<input type="button" value="GetDataToTableConfigurations" onclick="consultarInforme('GetDataToTableConfigurations', '#m_GetDataToTableConfigurations')" />
</fieldset>
<fieldset id="m_GetDataConfigurationToEdit"><legend>GetDataConfigurationToEdit</legend>
<label for="GetDataConfigurationToEdit_configId">configId</label> <input type="number" id="GetDataConfigurationToEdit_configId" data-parametro="configId" data-tipo="entero" value="0" />
<input type="button" value="GetDataConfigurationToEdit" onclick="consultarInforme('GetDataConfigurationToEdit', '#m_GetDataConfigurationToEdit')" />
</fieldset>
<fieldset id="m_Save"><legend>Save</legend>
<label for="Save_config_cdgimnasio">cdgimnasio</label> <input type="number" id="Save_config_cdgimnasio" data-parametro="config.cdgimnasio" data-tipo="entero" value="0" />
<label for="Save_config_strIdentificadorUno">strIdentificadorUno</label> <input type="text" id="Save_config_strIdentificadorUno" data-parametro="config.strIdentificadorUno" />
<label for="Save_config_strIdentificadorDos">strIdentificadorDos</label> <input type="text" id="Save_config_strIdentificadorDos" data-parametro="config.strIdentificadorDos" />
<label for="Save_config_blnEntradaCumpleConPlan">blnEntradaCumpleConPlan</label> <input type="checkbox" id="Save_config_blnEntradaCumpleConPlan" data-parametro="config.blnEntradaCumpleConPlan" />
<label for="Save_config_blnEntradaCumpleSinPlan">blnEntradaCumpleSinPlan</label> <input type="checkbox" id="Save_config_blnEntradaCumpleSinPlan" data-parametro="config.blnEntradaCumpleSinPlan" />
<label for="Save_config_intMinutosDescontarTiquetes">intMinutosDescontarTiquetes</label> <input type="number" id="Save_config_intMinutosDescontarTiquetes" data-parametro="config.intMinutosDescontarTiquetes" data-tipo="entero" data-nulo="" />
<label for="Save_config_strTipoIngreso">strTipoIngreso</label> <input type="text" id="Save_config_strTipoIngreso" data-parametro="config.strTipoIngreso" />
<label for="Save_config_blnPermitirIngresoPantalla">blnPermitirIngresoPantalla</label> <input type="checkbox" id="Save_config_blnPermitirIngresoPantalla" data-parametro="config.blnPermitirIngresoPantalla" />
<label for="Save_config_blnPermiteIngresosAdicionales">blnPermiteIngresosAdicionales</label> <input type="checkbox" id="Save_config_blnPermiteIngresosAdicionales" data-parametro="config.blnPermiteIngresosAdicionales" />
<label for="Save_config_blnLimpiarDescripcionAdicionales">blnLimpiarDescripcionAdicionales</label> <input type="checkbox" id="Save_config_blnLimpiarDescripcionAdicionales" data-parametro="config.blnLimpiarDescripcionAdicionales" />
<label for="Save_config_strPuertoCom">strPuertoCom</label> <input type="text" id="Save_config_strPuertoCom" data-parametro="config.strPuertoCom" />
<label for="Save_config_intVelocidadPuerto">intVelocidadPuerto</label> <input type="number" id="Save_config_intVelocidadPuerto" data-parametro="config.intVelocidadPuerto" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoPulso">intTiempoPulso</label> <input type="number" id="Save_config_intTiempoPulso" data-parametro="config.intTiempoPulso" data-tipo="entero" data-nulo="" />
<label for="Save_config_intfkSucursal">intfkSucursal</label> <input type="number" id="Save_config_intfkSucursal" data-parametro="config.intfkSucursal" data-tipo="entero" value="0" />
<label for="Save_config_strRutaFoto">strRutaFoto</label> <input type="text" id="Save_config_strRutaFoto" data-parametro="config.strRutaFoto" />
<label for="Save_config_bitIngresoEmpSinPlan">bitIngresoEmpSinPlan</label> <input type="checkbox" id="Save_config_bitIngresoEmpSinPlan" data-parametro="config.bitIngresoEmpSinPlan" />
<label for="Save_config_intMinutosNoReingreso">intMinutosNoReingreso</label> <input type="number" id="Save_config_intMinutosNoReingreso" data-parametro="config.intMinutosNoReingreso" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitBloqueoCita">bitBloqueoCita</label> <input type="checkbox" id="Save_config_bitBloqueoCita" data-parametro="config.bitBloqueoCita" />
<label for="Save_config_bitSucActiva">bitSucActiva</label> <input type="checkbox" id="Save_config_bitSucActiva" data-parametro="config.bitSucActiva" />
<label for="Save_config_intdiassincita_bloqueoing">intdiassincita_bloqueoing</label> <input type="number" id="Save_config_intdiassincita_bloqueoing" data-parametro="config.intdiassincita_bloqueoing" data-tipo="entero" data-nulo="" />
<label for="Save_config_intentradas_sincita_bloqueoing">intentradas_sincita_bloqueoing</label> <input type="number" id="Save_config_intentradas_sincita_bloqueoing" data-parametro="config.intentradas_sincita_bloqueoing" data-tipo="entero" data-nulo="" />
<label for="Save_config_intDiasGraciaClientes">intDiasGraciaClientes</label> <input type="number" id="Save_config_intDiasGraciaClientes" data-parametro="config.intDiasGraciaClientes" data-tipo="entero" data-nulo="" />
<label for="Save_config_intDiasEntreCitaRiesgo">intDiasEntreCitaRiesgo</label> <input type="number" id="Save_config_intDiasEntreCitaRiesgo" data-parametro="config.intDiasEntreCitaRiesgo" data-tipo="entero" data-nulo="" />
<label for="Save_config_intDiasEntreCitaNoRiesgo">intDiasEntreCitaNoRiesgo</label> <input type="number" id="Save_config_intDiasEntreCitaNoRiesgo" data-parametro="config.intDiasEntreCitaNoRiesgo" data-tipo="entero" data-nulo="" />
<label for="Save_config_conf_modificado">conf_modificado</label> <input type="checkbox" id="Save_config_conf_modificado" data-parametro="config.conf_modificado" />
<label for="Save_config_timeGetPendingActions">timeGetPendingActions</label> <input type="number" id="Save_config_timeGetPendingActions" data-parametro="config.timeGetPendingActions" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeRemoveFingerprints">timeRemoveFingerprints</label> <input type="number" id="Save_config_timeRemoveFingerprints" data-parametro="config.timeRemoveFingerprints" data-tipo="entero" data-nulo="" />
<label for="Save_config_bits_replica">bits_replica</label> <input type="text" id="Save_config_bits_replica" data-parametro="config.bits_replica" />
<label for="Save_config_bitValideContrato">bitValideContrato</label> <input type="checkbox" id="Save_config_bitValideContrato" data-parametro="config.bitValideContrato" />
<label for="Save_config_bitConsentimientoInformado">bitConsentimientoInformado</label> <input type="checkbox" id="Save_config_bitConsentimientoInformado" data-parametro="config.bitConsentimientoInformado" />
<label for="Save_config_bitConsentimientoDatosBiometricos">bitConsentimientoDatosBiometricos</label> <input type="checkbox" id="Save_config_bitConsentimientoDatosBiometricos" data-parametro="config.bitConsentimientoDatosBiometricos" />
<label for="Save_config_bitDatosVirtualesUsuario">bitDatosVirtualesUsuario</label> <input type="checkbox" id="Save_config_bitDatosVirtualesUsuario" data-parametro="config.bitDatosVirtualesUsuario" />
<label for="Save_config_Validación_de_huella_de_marcación_con_SDK_del_webserver">Validación_de_huella_de_marcación_con_SDK_del_webserver</label> <input type="checkbox" id="Save_config_Validación_de_huella_de_marcación_con_SDK_del_webserver" data-parametro="config.Validación_de_huella_de_marcación_con_SDK_del_webserver" />
<label for="Save_config_Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver">Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver</label> <input type="number" id="Save_config_Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver" data-parametro="config.Timeout_Validación_de_huella_de_marcación_con_SDK_del_webserver" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitBloqueoCitaNoCumplidaMSW">bitBloqueoCitaNoCumplidaMSW</label> <input type="checkbox" id="Save_config_bitBloqueoCitaNoCumplidaMSW" data-parametro="config.bitBloqueoCitaNoCumplidaMSW" />
<label for="Save_config_bitBloqueoClienteNoApto">bitBloqueoClienteNoApto</label> <input type="checkbox" id="Save_config_bitBloqueoClienteNoApto" data-parametro="config.bitBloqueoClienteNoApto" />
<label for="Save_config_bitBloqueoNoDisentimento">bitBloqueoNoDisentimento</label> <input type="checkbox" id="Save_config_bitBloqueoNoDisentimento" data-parametro="config.bitBloqueoNoDisentimento" />
<label for="Save_config_bitBloqueoNoAutorizacionMenor">bitBloqueoNoAutorizacionMenor</label> <input type="checkbox" id="Save_config_bitBloqueoNoAutorizacionMenor" data-parametro="config.bitBloqueoNoAutorizacionMenor" />
<label for="Save_config_bitConsultaInfoCita">bitConsultaInfoCita</label> <input type="checkbox" id="Save_config_bitConsultaInfoCita" data-parametro="config.bitConsultaInfoCita" />
<label for="Save_config_bitImprimirHoraReserva">bitImprimirHoraReserva</label> <input type="checkbox" id="Save_config_bitImprimirHoraReserva" data-parametro="config.bitImprimirHoraReserva" />
<label for="Save_config_bitCambiarEstadoTiqueteClase">bitCambiarEstadoTiqueteClase</label> <input type="checkbox" id="Save_config_bitCambiarEstadoTiqueteClase" data-parametro="config.bitCambiarEstadoTiqueteClase" />
<label for="Save_config_bitAccesoPorReservaWeb">bitAccesoPorReservaWeb</label> <input type="checkbox" id="Save_config_bitAccesoPorReservaWeb" data-parametro="config.bitAccesoPorReservaWeb" />
<label for="Save_config_bitValidarPlanYReservaWeb">bitValidarPlanYReservaWeb</label> <input type="checkbox" id="Save_config_bitValidarPlanYReservaWeb" data-parametro="config.bitValidarPlanYReservaWeb" />
<label for="Save_config_intMinutosAntesReserva">intMinutosAntesReserva</label> <input type="number" id="Save_config_intMinutosAntesReserva" data-parametro="config.intMinutosAntesReserva" data-tipo="entero" data-nulo="" />
<label for="Save_config_intMinutosDespuesReserva">intMinutosDespuesReserva</label> <input type="number" id="Save_config_intMinutosDespuesReserva" data-parametro="config.intMinutosDespuesReserva" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitValideContratoPorFactura">bitValideContratoPorFactura</label> <input type="checkbox" id="Save_config_bitValideContratoPorFactura" data-parametro="config.bitValideContratoPorFactura" />
<label for="Save_config_bitResetLocalWhiteList">bitResetLocalWhiteList</label> <input type="checkbox" id="Save_config_bitResetLocalWhiteList" data-parametro="config.bitResetLocalWhiteList" />
<label for="Save_config_strPuertoComSalida">strPuertoComSalida</label> <input type="text" id="Save_config_strPuertoComSalida" data-parametro="config.strPuertoComSalida" />
<label for="Save_config_bitIngresoTecladoHuella">bitIngresoTecladoHuella</label> <input type="checkbox" id="Save_config_bitIngresoTecladoHuella" data-parametro="config.bitIngresoTecladoHuella" />
<label for="Save_config_strClave">strClave</label> <input type="text" id="Save_config_strClave" data-parametro="config.strClave" />
<label for="Save_config_strNivelSeguridad">strNivelSeguridad</label> <input type="text" id="Save_config_strNivelSeguridad" data-parametro="config.strNivelSeguridad" />
<label for="Save_config_bitPermitirBorrarHuella">bitPermitirBorrarHuella</label> <input type="checkbox" id="Save_config_bitPermitirBorrarHuella" data-parametro="config.bitPermitirBorrarHuella" />
<label for="Save_config_strRutaNombreLogo">strRutaNombreLogo</label> <input type="text" id="Save_config_strRutaNombreLogo" data-parametro="config.strRutaNombreLogo" />
<label for="Save_config_bitIngresoMiniTouch">bitIngresoMiniTouch</label> <input type="checkbox" id="Save_config_bitIngresoMiniTouch" data-parametro="config.bitIngresoMiniTouch" />
<label for="Save_config_intUbicacionTeclasTeclado">intUbicacionTeclasTeclado</label> <input type="number" id="Save_config_intUbicacionTeclasTeclado" data-parametro="config.intUbicacionTeclasTeclado" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitTrabajarConDBEnOtroEquipo">bitTrabajarConDBEnOtroEquipo</label> <input type="checkbox" id="Save_config_bitTrabajarConDBEnOtroEquipo" data-parametro="config.bitTrabajarConDBEnOtroEquipo" />
<label for="Save_config_bitBaseDatosSQLServer">bitBaseDatosSQLServer</label> <input type="checkbox" id="Save_config_bitBaseDatosSQLServer" data-parametro="config.bitBaseDatosSQLServer" />
<label for="Save_config_intTiempoParaLimpiarPantalla">intTiempoParaLimpiarPantalla</label> <input type="number" id="Save_config_intTiempoParaLimpiarPantalla" data-parametro="config.intTiempoParaLimpiarPantalla" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTipoUbicacionTeclado">intTipoUbicacionTeclado</label> <input type="number" id="Save_config_intTipoUbicacionTeclado" data-parametro="config.intTipoUbicacionTeclado" data-tipo="entero" data-nulo="" />
<label for="Save_config_strRutaNombreBanner">strRutaNombreBanner</label> <input type="text" id="Save_config_strRutaNombreBanner" data-parametro="config.strRutaNombreBanner" />
<label for="Save_config_bitIngresoAbreDesdeTouch">bitIngresoAbreDesdeTouch</label> <input type="checkbox" id="Save_config_bitIngresoAbreDesdeTouch" data-parametro="config.bitIngresoAbreDesdeTouch" />
<label for="Save_config_intNivelSeguirdadLectorUSB">intNivelSeguirdadLectorUSB</label> <input type="number" id="Save_config_intNivelSeguirdadLectorUSB" data-parametro="config.intNivelSeguirdadLectorUSB" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTimeOutLector">intTimeOutLector</label> <input type="number" id="Save_config_intTimeOutLector" data-parametro="config.intTimeOutLector" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoDuermeHiloEnviaComandoSalida">intTiempoDuermeHiloEnviaComandoSalida</label> <input type="number" id="Save_config_intTiempoDuermeHiloEnviaComandoSalida" data-parametro="config.intTiempoDuermeHiloEnviaComandoSalida" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoActualizaIngresos">intTiempoActualizaIngresos</label> <input type="number" id="Save_config_intTiempoActualizaIngresos" data-parametro="config.intTiempoActualizaIngresos" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoValidaSiAbrePuerta">intTiempoValidaSiAbrePuerta</label> <input type="number" id="Save_config_intTiempoValidaSiAbrePuerta" data-parametro="config.intTiempoValidaSiAbrePuerta" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitMensajeCumpleanos">bitMensajeCumpleanos</label> <input type="checkbox" id="Save_config_bitMensajeCumpleanos" data-parametro="config.bitMensajeCumpleanos" />
<label for="Save_config_strRutaArchivoAllenorNet">strRutaArchivoAllenorNet</label> <input type="text" id="Save_config_strRutaArchivoAllenorNet" data-parametro="config.strRutaArchivoAllenorNet" />
<label for="Save_config_intRangoHoraPrint">intRangoHoraPrint</label> <input type="number" id="Save_config_intRangoHoraPrint" data-parametro="config.intRangoHoraPrint" data-tipo="entero" data-nulo="" />
<label for="Save_config_strTextoMensajeCumpleanos">strTextoMensajeCumpleanos</label> <input type="text" id="Save_config_strTextoMensajeCumpleanos" data-parametro="config.strTextoMensajeCumpleanos" />
<label for="Save_config_bitComplices_CortxIngs">bitComplices_CortxIngs</label> <input type="checkbox" id="Save_config_bitComplices_CortxIngs" data-parametro="config.bitComplices_CortxIngs" />
<label for="Save_config_bitComplices_DescuentoTiq">bitComplices_DescuentoTiq</label> <input type="checkbox" id="Save_config_bitComplices_DescuentoTiq" data-parametro="config.bitComplices_DescuentoTiq" />
<label for="Save_config_strTextoMensajeCortxIngs">strTextoMensajeCortxIngs</label> <input type="text" id="Save_config_strTextoMensajeCortxIngs" data-parametro="config.strTextoMensajeCortxIngs" />
<label for="Save_config_intComplices_Plan_CortxIngs">intComplices_Plan_CortxIngs</label> <input type="number" id="Save_config_intComplices_Plan_CortxIngs" data-parametro="config.intComplices_Plan_CortxIngs" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitMultiplesPlanesVig">bitMultiplesPlanesVig</label> <input type="checkbox" id="Save_config_bitMultiplesPlanesVig" data-parametro="config.bitMultiplesPlanesVig" />
<label for="Save_config_bitSolo1HuellaxCliente">bitSolo1HuellaxCliente</label> <input type="checkbox" id="Save_config_bitSolo1HuellaxCliente" data-parametro="config.bitSolo1HuellaxCliente" />
<label for="Save_config_bitImagenSOLNOTRA">bitImagenSOLNOTRA</label> <input type="checkbox" id="Save_config_bitImagenSOLNOTRA" data-parametro="config.bitImagenSOLNOTRA" />
<label for="Save_config_strColorPpal">strColorPpal</label> <input type="text" id="Save_config_strColorPpal" data-parametro="config.strColorPpal" />
<label for="Save_config_strRutaGuiaMarcacion">strRutaGuiaMarcacion</label> <input type="text" id="Save_config_strRutaGuiaMarcacion" data-parametro="config.strRutaGuiaMarcacion" />
<label for="Save_config_intPasoFinalAutoregistroWeb">intPasoFinalAutoregistroWeb</label> <input type="number" id="Save_config_intPasoFinalAutoregistroWeb" data-parametro="config.intPasoFinalAutoregistroWeb" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitTiqueteClaseAsistido_alImprimir">bitTiqueteClaseAsistido_alImprimir</label> <input type="checkbox" id="Save_config_bitTiqueteClaseAsistido_alImprimir" data-parametro="config.bitTiqueteClaseAsistido_alImprimir" />
<label for="Save_config_bitAntipassbackEntrada">bitAntipassbackEntrada</label> <input type="checkbox" id="Save_config_bitAntipassbackEntrada" data-parametro="config.bitAntipassbackEntrada" />
<label for="Save_config_bitReplicaImgsTCAM7000">bitReplicaImgsTCAM7000</label> <input type="checkbox" id="Save_config_bitReplicaImgsTCAM7000" data-parametro="config.bitReplicaImgsTCAM7000" />
<label for="Save_config_intTiempoReplicaImgsTCAM7000">intTiempoReplicaImgsTCAM7000</label> <input type="number" id="Save_config_intTiempoReplicaImgsTCAM7000" data-parametro="config.intTiempoReplicaImgsTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoEspaciadoTramasReplicaImgsTCAM7000">intTiempoEspaciadoTramasReplicaImgsTCAM7000</label> <input type="number" id="Save_config_intTiempoEspaciadoTramasReplicaImgsTCAM7000" data-parametro="config.intTiempoEspaciadoTramasReplicaImgsTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoMaximoEnvioImgsTCAM7000">intTiempoMaximoEnvioImgsTCAM7000</label> <input type="number" id="Save_config_intTiempoMaximoEnvioImgsTCAM7000" data-parametro="config.intTiempoMaximoEnvioImgsTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_intCalidadHuella">intCalidadHuella</label> <input type="number" id="Save_config_intCalidadHuella" data-parametro="config.intCalidadHuella" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitAccesoDiscapacitados">bitAccesoDiscapacitados</label> <input type="checkbox" id="Save_config_bitAccesoDiscapacitados" data-parametro="config.bitAccesoDiscapacitados" />
<label for="Save_config_bitNo_Validar_Entrada_En_Salida">bitNo_Validar_Entrada_En_Salida</label> <input type="checkbox" id="Save_config_bitNo_Validar_Entrada_En_Salida" data-parametro="config.bitNo_Validar_Entrada_En_Salida" />
<label for="Save_config_bitEsperarHuellaActualizar">bitEsperarHuellaActualizar</label> <input type="checkbox" id="Save_config_bitEsperarHuellaActualizar" data-parametro="config.bitEsperarHuellaActualizar" />
<label for="Save_config_intNumeroDiasActualizacionHuella">intNumeroDiasActualizacionHuella</label> <input type="number" id="Save_config_intNumeroDiasActualizacionHuella" data-parametro="config.intNumeroDiasActualizacionHuella" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitFirmarContratoAlEnrolar">bitFirmarContratoAlEnrolar</label> <input type="checkbox" id="Save_config_bitFirmarContratoAlEnrolar" data-parametro="config.bitFirmarContratoAlEnrolar" />
<label for="Save_config_bitGenerarContratoPDFyEnviar">bitGenerarContratoPDFyEnviar</label> <input type="checkbox" id="Save_config_bitGenerarContratoPDFyEnviar" data-parametro="config.bitGenerarContratoPDFyEnviar" />
<label for="Save_config_strTipoIdenTributaria">strTipoIdenTributaria</label> <input type="text" id="Save_config_strTipoIdenTributaria" data-parametro="config.strTipoIdenTributaria" />
<label for="Save_config_bitNoValidarHuella">bitNoValidarHuella</label> <input type="checkbox" id="Save_config_bitNoValidarHuella" data-parametro="config.bitNoValidarHuella" />
<label for="Save_config_intTiempoReplicaHuellasTCAM7000">intTiempoReplicaHuellasTCAM7000</label> <input type="number" id="Save_config_intTiempoReplicaHuellasTCAM7000" data-parametro="config.intTiempoReplicaHuellasTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoPingContinuoTCAM7000">intTiempoPingContinuoTCAM7000</label> <input type="number" id="Save_config_intTiempoPingContinuoTCAM7000" data-parametro="config.intTiempoPingContinuoTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitValidarHuellaMarcacionSDKAPI">bitValidarHuellaMarcacionSDKAPI</label> <input type="checkbox" id="Save_config_bitValidarHuellaMarcacionSDKAPI" data-parametro="config.bitValidarHuellaMarcacionSDKAPI" />
<label for="Save_config_intTimeoutValidarHuellaMarcacionSDKAPI">intTimeoutValidarHuellaMarcacionSDKAPI</label> <input type="number" id="Save_config_intTimeoutValidarHuellaMarcacionSDKAPI" data-parametro="config.intTimeoutValidarHuellaMarcacionSDKAPI" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitValidarConfiguracionIngresoWeb">bitValidarConfiguracionIngresoWeb</label> <input type="checkbox" id="Save_config_bitValidarConfiguracionIngresoWeb" data-parametro="config.bitValidarConfiguracionIngresoWeb" />
<label for="Save_config_timeTerminalConnections">timeTerminalConnections</label> <input type="number" id="Save_config_timeTerminalConnections" data-parametro="config.timeTerminalConnections" data-tipo="entero" data-nulo="" />
<label for="Save_config_intTiempoEsperaRespuestaReplicaHuellasTCAM7000">intTiempoEsperaRespuestaReplicaHuellasTCAM7000</label> <input type="number" id="Save_config_intTiempoEsperaRespuestaReplicaHuellasTCAM7000" data-parametro="config.intTiempoEsperaRespuestaReplicaHuellasTCAM7000" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeWaitResponseReplicateUsers">timeWaitResponseReplicateUsers</label> <input type="number" id="Save_config_timeWaitResponseReplicateUsers" data-parametro="config.timeWaitResponseReplicateUsers" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeWaitResponseDeleteFingerprint">timeWaitResponseDeleteFingerprint</label> <input type="number" id="Save_config_timeWaitResponseDeleteFingerprint" data-parametro="config.timeWaitResponseDeleteFingerprint" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeWaitResponseDeleteUser">timeWaitResponseDeleteUser</label> <input type="number" id="Save_config_timeWaitResponseDeleteUser" data-parametro="config.timeWaitResponseDeleteUser" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeResetDownloadEvents">timeResetDownloadEvents</label> <input type="number" id="Save_config_timeResetDownloadEvents" data-parametro="config.timeResetDownloadEvents" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeRemoveUsers">timeRemoveUsers</label> <input type="number" id="Save_config_timeRemoveUsers" data-parametro="config.timeRemoveUsers" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeDowndloadEvents">timeDowndloadEvents</label> <input type="number" id="Save_config_timeDowndloadEvents" data-parametro="config.timeDowndloadEvents" data-tipo="entero" data-nulo="" />
<label for="Save_config_timeHourSync">timeHourSync</label> <input type="number" id="Save_config_timeHourSync" data-parametro="config.timeHourSync" data-tipo="entero" data-nulo="" />
<label for="Save_config_quantityAppAccessControlSimultaneous">quantityAppAccessControlSimultaneous</label> <input type="number" id="Save_config_quantityAppAccessControlSimultaneous" data-parametro="config.quantityAppAccessControlSimultaneous" data-tipo="entero" data-nulo="" />
<label for="Save_config_bitImprimirReservasDispTiq">bitImprimirReservasDispTiq</label> <input type="checkbox" id="Save_config_bitImprimirReservasDispTiq" data-parametro="config.bitImprimirReservasDispTiq" />
<label for="Save_config_bitGenerarCodigoQRdeingresoparavalidarLocalmente">bitGenerarCodigoQRdeingresoparavalidarLocalmente</label> <input type="checkbox" id="Save_config_bitGenerarCodigoQRdeingresoparavalidarLocalmente" data-parametro="config.bitGenerarCodigoQRdeingresoparavalidarLocalmente" />
<label for="Save_config_bitCargadecarnetdevacunaciondeCOVID19">bitCargadecarnetdevacunaciondeCOVID19</label> <input type="checkbox" id="Save_config_bitCargadecarnetdevacunaciondeCOVID19" data-parametro="config.bitCargadecarnetdevacunaciondeCOVID19" />
<label for="Save_config_strRutaArchivoGymsoftNet">strRutaArchivoGymsoftNet</label> <input type="text" id="Save_config_strRutaArchivoGymsoftNet" data-parametro="config.strRutaArchivoGymsoftNet" />
<label for="Save_action">action</label> <input type="text" id="Save_action" data-parametro="action" />
<input type="button" value="Save" onclick="consultarInforme('Save', '#m_Save')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
