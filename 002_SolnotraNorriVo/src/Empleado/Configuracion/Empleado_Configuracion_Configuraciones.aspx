<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<fieldset id="m_getParametroServer"><legend>getParametroServer</legend>
<input type="button" value="getParametroServer" onclick="consultarInforme('getParametroServer', '#m_getParametroServer')" />
</fieldset>
<fieldset id="m_ConsultaTablaMaestroInterfacesContables"><legend>ConsultaTablaMaestroInterfacesContables</legend>
<input type="button" value="ConsultaTablaMaestroInterfacesContables" onclick="consultarInforme('ConsultaTablaMaestroInterfacesContables', '#m_ConsultaTablaMaestroInterfacesContables')" />
</fieldset>
<fieldset id="m_ConsultaTerminoSistemaReemplazo"><legend>ConsultaTerminoSistemaReemplazo</legend>
<input type="button" value="ConsultaTerminoSistemaReemplazo" onclick="consultarInforme('ConsultaTerminoSistemaReemplazo', '#m_ConsultaTerminoSistemaReemplazo')" />
</fieldset>
<fieldset id="m_AccionesTerminoSistemaReemplazo"><legend>AccionesTerminoSistemaReemplazo</legend>
<label for="AccionesTerminoSistemaReemplazo_Accion">Accion</label> <input type="text" id="AccionesTerminoSistemaReemplazo_Accion" data-parametro="Accion" />
<label for="AccionesTerminoSistemaReemplazo_id">id</label> <input type="number" id="AccionesTerminoSistemaReemplazo_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="AccionesTerminoSistemaReemplazo_descripcion">descripcion</label> <input type="text" id="AccionesTerminoSistemaReemplazo_descripcion" data-parametro="descripcion" />
<input type="button" value="AccionesTerminoSistemaReemplazo" onclick="consultarInforme('AccionesTerminoSistemaReemplazo', '#m_AccionesTerminoSistemaReemplazo')" />
</fieldset>
<fieldset id="m_ConsultaNameVentanaAppReemplazo"><legend>ConsultaNameVentanaAppReemplazo</legend>
<input type="button" value="ConsultaNameVentanaAppReemplazo" onclick="consultarInforme('ConsultaNameVentanaAppReemplazo', '#m_ConsultaNameVentanaAppReemplazo')" />
</fieldset>
<fieldset id="m_AccionesVentanaAppReemplazo"><legend>AccionesVentanaAppReemplazo</legend>
<label for="AccionesVentanaAppReemplazo_Accion">Accion</label> <input type="text" id="AccionesVentanaAppReemplazo_Accion" data-parametro="Accion" />
<label for="AccionesVentanaAppReemplazo_id">id</label> <input type="number" id="AccionesVentanaAppReemplazo_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="AccionesVentanaAppReemplazo_nombreEsp">nombreEsp</label> <input type="text" id="AccionesVentanaAppReemplazo_nombreEsp" data-parametro="nombreEsp" />
<label for="AccionesVentanaAppReemplazo_nombreIng">nombreIng</label> <input type="text" id="AccionesVentanaAppReemplazo_nombreIng" data-parametro="nombreIng" />
<input type="button" value="AccionesVentanaAppReemplazo" onclick="consultarInforme('AccionesVentanaAppReemplazo', '#m_AccionesVentanaAppReemplazo')" />
</fieldset>
<fieldset id="m_ConsultaCodigosNotaCreditos"><legend>ConsultaCodigosNotaCreditos</legend>
<input type="button" value="ConsultaCodigosNotaCreditos" onclick="consultarInforme('ConsultaCodigosNotaCreditos', '#m_ConsultaCodigosNotaCreditos')" />
</fieldset>
<fieldset id="m_AplicarCambiosCodigosNotaCreditos"><legend>AplicarCambiosCodigosNotaCreditos</legend>
<label for="AplicarCambiosCodigosNotaCreditos_datos_Id">Id</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_Id" data-parametro="datos.Id" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_Codigo">Codigo</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_Codigo" data-parametro="datos.Codigo" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_cdgimnasio">cdgimnasio</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_cdgimnasio" data-parametro="datos.cdgimnasio" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_NombreNumeracion">NombreNumeracion</label> <input type="text" id="AplicarCambiosCodigosNotaCreditos_datos_NombreNumeracion" data-parametro="datos.NombreNumeracion" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_NumeroInicialNC">NumeroInicialNC</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_NumeroInicialNC" data-parametro="datos.NumeroInicialNC" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_NumeroFinalNC">NumeroFinalNC</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_NumeroFinalNC" data-parametro="datos.NumeroFinalNC" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_NumeroActualNC">NumeroActualNC</label> <input type="number" id="AplicarCambiosCodigosNotaCreditos_datos_NumeroActualNC" data-parametro="datos.NumeroActualNC" data-tipo="entero" value="0" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_bitEstado">bitEstado</label> <input type="checkbox" id="AplicarCambiosCodigosNotaCreditos_datos_bitEstado" data-parametro="datos.bitEstado" />
<label for="AplicarCambiosCodigosNotaCreditos_datos_Tipo">Tipo</label> <input type="text" id="AplicarCambiosCodigosNotaCreditos_datos_Tipo" data-parametro="datos.Tipo" />
<input type="button" value="AplicarCambiosCodigosNotaCreditos" onclick="consultarInforme('AplicarCambiosCodigosNotaCreditos', '#m_AplicarCambiosCodigosNotaCreditos')" />
</fieldset>
<fieldset id="m_getTerminosistemaServer"><legend>getTerminosistemaServer</legend>
<input type="button" value="getTerminosistemaServer" onclick="consultarInforme('getTerminosistemaServer', '#m_getTerminosistemaServer')" />
</fieldset>
<fieldset id="m_getNombresVentanasAppServer"><legend>getNombresVentanasAppServer</legend>
<input type="button" value="getNombresVentanasAppServer" onclick="consultarInforme('getNombresVentanasAppServer', '#m_getNombresVentanasAppServer')" />
</fieldset>
<fieldset id="m_getCobroAdicionalesCuotaAdmin"><legend>getCobroAdicionalesCuotaAdmin</legend>
<input type="button" value="getCobroAdicionalesCuotaAdmin" onclick="consultarInforme('getCobroAdicionalesCuotaAdmin', '#m_getCobroAdicionalesCuotaAdmin')" />
</fieldset>
<fieldset id="m_GuardarCuotadeAdministracion"><legend>GuardarCuotadeAdministracion</legend>
<label for="GuardarCuotadeAdministracion_datos_intcodigo">intcodigo</label> <input type="number" id="GuardarCuotadeAdministracion_datos_intcodigo" data-parametro="datos.intcodigo" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_descripcion">descripcion</label> <input type="text" id="GuardarCuotadeAdministracion_datos_descripcion" data-parametro="datos.descripcion" />
<label for="GuardarCuotadeAdministracion_datos_codigoCobroAdicional">codigoCobroAdicional</label> <input type="number" id="GuardarCuotadeAdministracion_datos_codigoCobroAdicional" data-parametro="datos.codigoCobroAdicional" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_intPeriocidad">intPeriocidad</label> <input type="number" id="GuardarCuotadeAdministracion_datos_intPeriocidad" data-parametro="datos.intPeriocidad" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_intNumerodePeriodos">intNumerodePeriodos</label> <input type="number" id="GuardarCuotadeAdministracion_datos_intNumerodePeriodos" data-parametro="datos.intNumerodePeriodos" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_FechaAplica">FechaAplica</label> <input type="date" id="GuardarCuotadeAdministracion_datos_FechaAplica" data-parametro="datos.FechaAplica" data-tipo="fecha" />
<label for="GuardarCuotadeAdministracion_datos_FechaAplicaText">FechaAplicaText</label> <input type="text" id="GuardarCuotadeAdministracion_datos_FechaAplicaText" data-parametro="datos.FechaAplicaText" />
<label for="GuardarCuotadeAdministracion_datos_Estado">Estado</label> <input type="checkbox" id="GuardarCuotadeAdministracion_datos_Estado" data-parametro="datos.Estado" />
<label for="GuardarCuotadeAdministracion_datos_action">action</label> <input type="text" id="GuardarCuotadeAdministracion_datos_action" data-parametro="datos.action" />
<label for="GuardarCuotadeAdministracion_datos_usuario">usuario</label> <input type="text" id="GuardarCuotadeAdministracion_datos_usuario" data-parametro="datos.usuario" />
<label for="GuardarCuotadeAdministracion_datos_gymId">gymId</label> <input type="number" id="GuardarCuotadeAdministracion_datos_gymId" data-parametro="datos.gymId" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_intsucursal">intsucursal</label> <input type="number" id="GuardarCuotadeAdministracion_datos_intsucursal" data-parametro="datos.intsucursal" data-tipo="entero" value="0" />
<label for="GuardarCuotadeAdministracion_datos_DetallePeriodo">DetallePeriodo</label> <input type="text" id="GuardarCuotadeAdministracion_datos_DetallePeriodo" data-parametro="datos.DetallePeriodo" data-tipo="json" value='[{"intMesinicial":1,"intMesfinal":12,"intMescobro":1}]' />
<input type="button" value="GuardarCuotadeAdministracion" onclick="consultarInforme('GuardarCuotadeAdministracion', '#m_GuardarCuotadeAdministracion')" />
</fieldset>
<fieldset id="m_ConsultarTablaCuotadeAdministracion"><legend>ConsultarTablaCuotadeAdministracion</legend>
<input type="button" value="ConsultarTablaCuotadeAdministracion" onclick="consultarInforme('ConsultarTablaCuotadeAdministracion', '#m_ConsultarTablaCuotadeAdministracion')" />
</fieldset>
<fieldset id="m_EdicionCuotadeAdministracion"><legend>EdicionCuotadeAdministracion</legend>
<label for="EdicionCuotadeAdministracion_codigo">codigo</label> <input type="number" id="EdicionCuotadeAdministracion_codigo" data-parametro="codigo" data-tipo="entero" value="0" />
<input type="button" value="EdicionCuotadeAdministracion" onclick="consultarInforme('EdicionCuotadeAdministracion', '#m_EdicionCuotadeAdministracion')" />
</fieldset>
<fieldset id="m_ConsultartblConfiguracion"><legend>ConsultartblConfiguracion</legend>
<input type="button" value="ConsultartblConfiguracion" onclick="consultarInforme('ConsultartblConfiguracion', '#m_ConsultartblConfiguracion')" />
</fieldset>
<fieldset id="m_ObtenerDatosProrrateo"><legend>ObtenerDatosProrrateo</legend>
<input type="button" value="ObtenerDatosProrrateo" onclick="consultarInforme('ObtenerDatosProrrateo', '#m_ObtenerDatosProrrateo')" />
</fieldset>
<fieldset id="m_guardarPeriodos"><legend>guardarPeriodos</legend>
<label for="guardarPeriodos_dataReq">dataReq</label> <input type="text" id="guardarPeriodos_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="guardarPeriodos" onclick="consultarInforme('guardarPeriodos', '#m_guardarPeriodos')" />
</fieldset>
<fieldset id="m_cargarCobrosAdicionales"><legend>cargarCobrosAdicionales</legend>
<input type="button" value="cargarCobrosAdicionales" onclick="consultarInforme('cargarCobrosAdicionales', '#m_cargarCobrosAdicionales')" />
</fieldset>
<fieldset id="m_ConsultarSedes"><legend>ConsultarSedes</legend>
<input type="button" value="ConsultarSedes" onclick="consultarInforme('ConsultarSedes', '#m_ConsultarSedes')" />
</fieldset>
<fieldset id="m_guardarProgramasPuntos" data-texto="datosProgramaPuntos" data-arreglo=""><legend>Programa de puntos: crear o editar</legend>
<label>Guardar como <select data-parametro="datosProgramaPuntos.tipoGuardado"><option value="nuevo">nuevo</option><option value="editar">editar</option></select></label>
<label>Programa a editar (id) <input type="text" data-parametro="datosProgramaPuntos.idProgramaPuntos" value="0" /></label>
<label>Nombre <input type="text" data-parametro="datosProgramaPuntos.nombrePrograPuntos" /></label>
<label>Fecha inicial <input type="date" data-parametro="datosProgramaPuntos.fechaInicial" /></label>
<label>Fecha final <input type="date" data-parametro="datosProgramaPuntos.fechafinal" /></label>
<label>Fecha límite <input type="date" data-parametro="datosProgramaPuntos.fechaLimite" /></label>
<label>Acumular puntos por factura <input type="checkbox" data-parametro="datosProgramaPuntos.bitPuntosFacturaPuntos" /></label>
<label>Por cada (dinero) <input type="text" data-parametro="datosProgramaPuntos.cantidadDineroPuntos" value="0" /></label>
<label>Puntos por factura <input type="text" data-parametro="datosProgramaPuntos.cantPuntosFactura" value="0" /></label>
<label>Acumular puntos por ingresos <input type="checkbox" data-parametro="datosProgramaPuntos.bitProgramaPuntosIngresos" /></label>
<label>Número de ingresos <input type="text" data-parametro="datosProgramaPuntos.cantidadIngresosPuntos" value="0" /></label>
<label>Tipo (cada x ingresos) <input type="text" data-parametro="datosProgramaPuntos.tipoIngresoPuntos" value="0" /></label>
<label>Puntos por ingresos <input type="text" data-parametro="datosProgramaPuntos.cantidadPuntosIngreso" value="0" /></label>
<label>Activo <input type="checkbox" data-parametro="datosProgramaPuntos.estado" checked="checked" /></label>
<label>Sedes ([{"idSedePuntos":"1"}]) <input type="text" id="guardarProgramasPuntos_datosProgramaSede" data-parametro="datosProgramaSede" value='[{"idSedePuntos":"1"}]' /></label>
<label>Cobros adicionales ([{"idCobroAdicional":"1","valorPuntosCobroAdicional":"100"}]) <input type="text" id="guardarProgramasPuntos_datosProgramaCobrosAdicionales" data-parametro="datosProgramaCobrosAdicionales" value="[]" /></label>
<input type="button" value="Guardar programa de puntos" onclick="consultarInforme('guardarProgramasPuntos', '#m_guardarProgramasPuntos')" />
</fieldset>
<fieldset id="m_cargarProgramasPuntos"><legend>cargarProgramasPuntos</legend>
<input type="button" value="cargarProgramasPuntos" onclick="consultarInforme('cargarProgramasPuntos', '#m_cargarProgramasPuntos')" />
</fieldset>
<fieldset id="m_cargarDetallePuntos"><legend>cargarDetallePuntos</legend>
<label for="cargarDetallePuntos_idPrograma">idPrograma</label> <input type="text" id="cargarDetallePuntos_idPrograma" data-parametro="idPrograma" />
<input type="button" value="cargarDetallePuntos" onclick="consultarInforme('cargarDetallePuntos', '#m_cargarDetallePuntos')" />
</fieldset>
<fieldset id="m_getRangoEdad"><legend>getRangoEdad</legend>
<input type="button" value="getRangoEdad" onclick="consultarInforme('getRangoEdad', '#m_getRangoEdad')" />
</fieldset>
<fieldset id="m_getResultadoEvaluacion"><legend>getResultadoEvaluacion</legend>
<input type="button" value="getResultadoEvaluacion" onclick="consultarInforme('getResultadoEvaluacion', '#m_getResultadoEvaluacion')" />
</fieldset>
<fieldset id="m_getDatosEvaluacionAF"><legend>getDatosEvaluacionAF</legend>
<input type="button" value="getDatosEvaluacionAF" onclick="consultarInforme('getDatosEvaluacionAF', '#m_getDatosEvaluacionAF')" />
</fieldset>
<fieldset id="m_guardarEvaluacionAF"><legend>guardarEvaluacionAF</legend>
<label for="guardarEvaluacionAF_dataReq">dataReq</label> <input type="text" id="guardarEvaluacionAF_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="guardarEvaluacionAF" onclick="consultarInforme('guardarEvaluacionAF', '#m_guardarEvaluacionAF')" />
</fieldset>
<fieldset id="m_administrarDocumentosSoporte"><legend>administrarDocumentosSoporte</legend>
<label for="administrarDocumentosSoporte_dataReq">dataReq</label> <input type="text" id="administrarDocumentosSoporte_dataReq" data-parametro="dataReq" data-tipo="json" />
<input type="button" value="administrarDocumentosSoporte" onclick="consultarInforme('administrarDocumentosSoporte', '#m_administrarDocumentosSoporte')" />
</fieldset>
<fieldset id="m_obtenerDocumentosSoporte"><legend>obtenerDocumentosSoporte</legend>
<input type="button" value="obtenerDocumentosSoporte" onclick="consultarInforme('obtenerDocumentosSoporte', '#m_obtenerDocumentosSoporte')" />
</fieldset>
<fieldset id="m_obtenerDocumentoSoporteById"><legend>obtenerDocumentoSoporteById</legend>
<label for="obtenerDocumentoSoporteById_id">id</label> <input type="number" id="obtenerDocumentoSoporteById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="obtenerDocumentoSoporteById" onclick="consultarInforme('obtenerDocumentoSoporteById', '#m_obtenerDocumentoSoporteById')" />
</fieldset>
<fieldset id="m_ConsultaPrincipal"><legend>ConsultaPrincipal</legend>
<input type="button" value="ConsultaPrincipal" onclick="consultarInforme('ConsultaPrincipal', '#m_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_GetComercial"><legend>GetComercial</legend>
<input type="button" value="GetComercial" onclick="consultarInforme('GetComercial', '#m_GetComercial')" />
</fieldset>
<fieldset id="m_getAlertasGim"><legend>getAlertasGim</legend>
<input type="button" value="getAlertasGim" onclick="consultarInforme('getAlertasGim', '#m_getAlertasGim')" />
</fieldset>
<fieldset id="m_guardarConfiguracion"><legend>guardarConfiguracion</legend>
<label for="guardarConfiguracion_conf_bitSolicitarPerfilCreditos">bitSolicitarPerfilCreditos</label> <input type="checkbox" id="guardarConfiguracion_conf_bitSolicitarPerfilCreditos" data-parametro="conf.bitSolicitarPerfilCreditos" />
<label for="guardarConfiguracion_conf_MostrarProductoIndividualFactImpresa">MostrarProductoIndividualFactImpresa</label> <input type="checkbox" id="guardarConfiguracion_conf_MostrarProductoIndividualFactImpresa" data-parametro="conf.MostrarProductoIndividualFactImpresa" />
<label for="guardarConfiguracion_conf_bitExigirAcudiente">bitExigirAcudiente</label> <input type="checkbox" id="guardarConfiguracion_conf_bitExigirAcudiente" data-parametro="conf.bitExigirAcudiente" />
<label for="guardarConfiguracion_conf_bitEliminarRestriccionDuracionCongelaciones">bitEliminarRestriccionDuracionCongelaciones</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEliminarRestriccionDuracionCongelaciones" data-parametro="conf.bitEliminarRestriccionDuracionCongelaciones" />
<label for="guardarConfiguracion_conf_informarCreditosPendientes">informarCreditosPendientes</label> <input type="checkbox" id="guardarConfiguracion_conf_informarCreditosPendientes" data-parametro="conf.informarCreditosPendientes" />
<label for="guardarConfiguracion_conf_bitIdentificacionString">bitIdentificacionString</label> <input type="checkbox" id="guardarConfiguracion_conf_bitIdentificacionString" data-parametro="conf.bitIdentificacionString" />
<label for="guardarConfiguracion_conf_bitModoPRIVOTEC">bitModoPRIVOTEC</label> <input type="checkbox" id="guardarConfiguracion_conf_bitModoPRIVOTEC" data-parametro="conf.bitModoPRIVOTEC" />
<label for="guardarConfiguracion_conf_strUsuarioPRIVOTEC">strUsuarioPRIVOTEC</label> <input type="text" id="guardarConfiguracion_conf_strUsuarioPRIVOTEC" data-parametro="conf.strUsuarioPRIVOTEC" />
<label for="guardarConfiguracion_conf_strContrasenaPRIVOTEC">strContrasenaPRIVOTEC</label> <input type="text" id="guardarConfiguracion_conf_strContrasenaPRIVOTEC" data-parametro="conf.strContrasenaPRIVOTEC" />
<label for="guardarConfiguracion_conf_bitGuardarWsPRIVOTEC">bitGuardarWsPRIVOTEC</label> <input type="checkbox" id="guardarConfiguracion_conf_bitGuardarWsPRIVOTEC" data-parametro="conf.bitGuardarWsPRIVOTEC" />
<label for="guardarConfiguracion_conf_bitOnlyBranchWeb">bitOnlyBranchWeb</label> <input type="checkbox" id="guardarConfiguracion_conf_bitOnlyBranchWeb" data-parametro="conf.bitOnlyBranchWeb" />
<label for="guardarConfiguracion_conf_bitOnlyPlanWeb">bitOnlyPlanWeb</label> <input type="checkbox" id="guardarConfiguracion_conf_bitOnlyPlanWeb" data-parametro="conf.bitOnlyPlanWeb" />
<label for="guardarConfiguracion_conf_intDiasBloqueoCancelacionDA">intDiasBloqueoCancelacionDA</label> <input type="number" id="guardarConfiguracion_conf_intDiasBloqueoCancelacionDA" data-parametro="conf.intDiasBloqueoCancelacionDA" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_intTopeTiempoDiasCredito">intTopeTiempoDiasCredito</label> <input type="number" id="guardarConfiguracion_conf_intTopeTiempoDiasCredito" data-parametro="conf.intTopeTiempoDiasCredito" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_TamañoMaximoImgComprobantePago">TamañoMaximoImgComprobantePago</label> <input type="number" id="guardarConfiguracion_conf_TamañoMaximoImgComprobantePago" data-parametro="conf.TamañoMaximoImgComprobantePago" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_intAnosMayoriaEdad">intAnosMayoriaEdad</label> <input type="number" id="guardarConfiguracion_conf_intAnosMayoriaEdad" data-parametro="conf.intAnosMayoriaEdad" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitDataAuthorization">bitDataAuthorization</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDataAuthorization" data-parametro="conf.bitDataAuthorization" />
<label for="guardarConfiguracion_conf_strMsgDataAuthorization">strMsgDataAuthorization</label> <input type="text" id="guardarConfiguracion_conf_strMsgDataAuthorization" data-parametro="conf.strMsgDataAuthorization" />
<label for="guardarConfiguracion_conf_strMsgFingerprintAuthorization">strMsgFingerprintAuthorization</label> <input type="text" id="guardarConfiguracion_conf_strMsgFingerprintAuthorization" data-parametro="conf.strMsgFingerprintAuthorization" />
<label for="guardarConfiguracion_conf_con_bitClientsFilter">con_bitClientsFilter</label> <input type="checkbox" id="guardarConfiguracion_conf_con_bitClientsFilter" data-parametro="conf.con_bitClientsFilter" />
<label for="guardarConfiguracion_conf_intTimeCloseSessionRALTERO">intTimeCloseSessionRALTERO</label> <input type="number" id="guardarConfiguracion_conf_intTimeCloseSessionRALTERO" data-parametro="conf.intTimeCloseSessionRALTERO" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitSolicitudEncuestaMedicaPorPeriodos">bitSolicitudEncuestaMedicaPorPeriodos</label> <input type="checkbox" id="guardarConfiguracion_conf_bitSolicitudEncuestaMedicaPorPeriodos" data-parametro="conf.bitSolicitudEncuestaMedicaPorPeriodos" />
<label for="guardarConfiguracion_conf_intPeriodosEncuestaMedicaPorPeriodos">intPeriodosEncuestaMedicaPorPeriodos</label> <input type="number" id="guardarConfiguracion_conf_intPeriodosEncuestaMedicaPorPeriodos" data-parametro="conf.intPeriodosEncuestaMedicaPorPeriodos" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_idSucursal">idSucursal</label> <input type="number" id="guardarConfiguracion_conf_idSucursal" data-parametro="conf.idSucursal" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_email">email</label> <input type="text" id="guardarConfiguracion_conf_email" data-parametro="conf.email" />
<label for="guardarConfiguracion_conf_debitAccount">debitAccount</label> <input type="checkbox" id="guardarConfiguracion_conf_debitAccount" data-parametro="conf.debitAccount" />
<label for="guardarConfiguracion_conf_integrationWith">integrationWith</label> <input type="number" id="guardarConfiguracion_conf_integrationWith" data-parametro="conf.integrationWith" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_agreementCode">agreementCode</label> <input type="text" id="guardarConfiguracion_conf_agreementCode" data-parametro="conf.agreementCode" />
<label for="guardarConfiguracion_conf_agreementName">agreementName</label> <input type="text" id="guardarConfiguracion_conf_agreementName" data-parametro="conf.agreementName" />
<label for="guardarConfiguracion_conf_firstSelfRegistrationPayment">firstSelfRegistrationPayment</label> <input type="checkbox" id="guardarConfiguracion_conf_firstSelfRegistrationPayment" data-parametro="conf.firstSelfRegistrationPayment" />
<label for="guardarConfiguracion_conf_messageAfterAccountRegistration">messageAfterAccountRegistration</label> <input type="text" id="guardarConfiguracion_conf_messageAfterAccountRegistration" data-parametro="conf.messageAfterAccountRegistration" />
<label for="guardarConfiguracion_conf_savingAccount">savingAccount</label> <input type="checkbox" id="guardarConfiguracion_conf_savingAccount" data-parametro="conf.savingAccount" />
<label for="guardarConfiguracion_conf_checkingAccount">checkingAccount</label> <input type="checkbox" id="guardarConfiguracion_conf_checkingAccount" data-parametro="conf.checkingAccount" />
<label for="guardarConfiguracion_conf_answerPay">answerPay</label> <input type="text" id="guardarConfiguracion_conf_answerPay" data-parametro="conf.answerPay" />
<label for="guardarConfiguracion_conf_bitFotoOBG">bitFotoOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitFotoOBG" data-parametro="conf.bitFotoOBG" />
<label for="guardarConfiguracion_conf_bitNovedadOBG">bitNovedadOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitNovedadOBG" data-parametro="conf.bitNovedadOBG" />
<label for="guardarConfiguracion_conf_bitEpsOBG">bitEpsOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEpsOBG" data-parametro="conf.bitEpsOBG" />
<label for="guardarConfiguracion_conf_bitEmailOBG">bitEmailOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEmailOBG" data-parametro="conf.bitEmailOBG" />
<label for="guardarConfiguracion_conf_bitTelefonoOBG">bitTelefonoOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitTelefonoOBG" data-parametro="conf.bitTelefonoOBG" />
<label for="guardarConfiguracion_conf_bitCelularOBG">bitCelularOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitCelularOBG" data-parametro="conf.bitCelularOBG" />
<label for="guardarConfiguracion_conf_bitDireccionOBG">bitDireccionOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDireccionOBG" data-parametro="conf.bitDireccionOBG" />
<label for="guardarConfiguracion_conf_bitBarrioOBG">bitBarrioOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitBarrioOBG" data-parametro="conf.bitBarrioOBG" />
<label for="guardarConfiguracion_conf_numberRetryCollect">numberRetryCollect</label> <input type="number" id="guardarConfiguracion_conf_numberRetryCollect" data-parametro="conf.numberRetryCollect" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_stayPlans">stayPlans</label> <input type="checkbox" id="guardarConfiguracion_conf_stayPlans" data-parametro="conf.stayPlans" />
<label for="guardarConfiguracion_conf_creditInscription">creditInscription</label> <input type="checkbox" id="guardarConfiguracion_conf_creditInscription" data-parametro="conf.creditInscription" />
<label for="guardarConfiguracion_conf_additionalDataSelfRegistration">additionalDataSelfRegistration</label> <input type="checkbox" id="guardarConfiguracion_conf_additionalDataSelfRegistration" data-parametro="conf.additionalDataSelfRegistration" />
<label for="guardarConfiguracion_conf_cdgimnasio">cdgimnasio</label> <input type="number" id="guardarConfiguracion_conf_cdgimnasio" data-parametro="conf.cdgimnasio" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_MinutesSendElectronicDocuments">MinutesSendElectronicDocuments</label> <input type="number" id="guardarConfiguracion_conf_MinutesSendElectronicDocuments" data-parametro="conf.MinutesSendElectronicDocuments" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_MinutesGetStatesElectronicDocuments">MinutesGetStatesElectronicDocuments</label> <input type="number" id="guardarConfiguracion_conf_MinutesGetStatesElectronicDocuments" data-parametro="conf.MinutesGetStatesElectronicDocuments" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_HoursLetGetStatesElectronicDocuments">HoursLetGetStatesElectronicDocuments</label> <input type="number" id="guardarConfiguracion_conf_HoursLetGetStatesElectronicDocuments" data-parametro="conf.HoursLetGetStatesElectronicDocuments" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_LocalServiceElectronicDocuments">LocalServiceElectronicDocuments</label> <input type="checkbox" id="guardarConfiguracion_conf_LocalServiceElectronicDocuments" data-parametro="conf.LocalServiceElectronicDocuments" />
<label for="guardarConfiguracion_conf_allowChangeBranch">allowChangeBranch</label> <input type="checkbox" id="guardarConfiguracion_conf_allowChangeBranch" data-parametro="conf.allowChangeBranch" />
<label for="guardarConfiguracion_conf_numberOfAllowedChanges">numberOfAllowedChanges</label> <input type="number" id="guardarConfiguracion_conf_numberOfAllowedChanges" data-parametro="conf.numberOfAllowedChanges" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_lockUserByAttendedAppointment">lockUserByAttendedAppointment</label> <input type="checkbox" id="guardarConfiguracion_conf_lockUserByAttendedAppointment" data-parametro="conf.lockUserByAttendedAppointment" />
<label for="guardarConfiguracion_conf_setDaysLockByAttendedAppointment">setDaysLockByAttendedAppointment</label> <input type="checkbox" id="guardarConfiguracion_conf_setDaysLockByAttendedAppointment" data-parametro="conf.setDaysLockByAttendedAppointment" />
<label for="guardarConfiguracion_conf_numberLockDaysAttendedAppointment">numberLockDaysAttendedAppointment</label> <input type="number" id="guardarConfiguracion_conf_numberLockDaysAttendedAppointment" data-parametro="conf.numberLockDaysAttendedAppointment" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_lockUserByNoAttendedAppointment">lockUserByNoAttendedAppointment</label> <input type="checkbox" id="guardarConfiguracion_conf_lockUserByNoAttendedAppointment" data-parametro="conf.lockUserByNoAttendedAppointment" />
<label for="guardarConfiguracion_conf_numberLockDaysNoAttendedAppointment">numberLockDaysNoAttendedAppointment</label> <input type="number" id="guardarConfiguracion_conf_numberLockDaysNoAttendedAppointment" data-parametro="conf.numberLockDaysNoAttendedAppointment" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitTecladovirtualQ">bitTecladovirtualQ</label> <input type="checkbox" id="guardarConfiguracion_conf_bitTecladovirtualQ" data-parametro="conf.bitTecladovirtualQ" />
<label for="guardarConfiguracion_conf_intTiempoInactQ">intTiempoInactQ</label> <input type="number" id="guardarConfiguracion_conf_intTiempoInactQ" data-parametro="conf.intTiempoInactQ" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitFirmaHuellaQ">bitFirmaHuellaQ</label> <input type="checkbox" id="guardarConfiguracion_conf_bitFirmaHuellaQ" data-parametro="conf.bitFirmaHuellaQ" />
<label for="guardarConfiguracion_conf_bitFirmaDigitalQ">bitFirmaDigitalQ</label> <input type="checkbox" id="guardarConfiguracion_conf_bitFirmaDigitalQ" data-parametro="conf.bitFirmaDigitalQ" />
<label for="guardarConfiguracion_conf_strMensajefinQ">strMensajefinQ</label> <input type="text" id="guardarConfiguracion_conf_strMensajefinQ" data-parametro="conf.strMensajefinQ" />
<label for="guardarConfiguracion_conf_intCalidadHuella">intCalidadHuella</label> <input type="number" id="guardarConfiguracion_conf_intCalidadHuella" data-parametro="conf.intCalidadHuella" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitPaisOBG">bitPaisOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitPaisOBG" data-parametro="conf.bitPaisOBG" />
<label for="guardarConfiguracion_conf_bitDepartamentoOBG">bitDepartamentoOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDepartamentoOBG" data-parametro="conf.bitDepartamentoOBG" />
<label for="guardarConfiguracion_conf_bitCiudadOBG">bitCiudadOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitCiudadOBG" data-parametro="conf.bitCiudadOBG" />
<label for="guardarConfiguracion_conf_bitValidateClientMail">bitValidateClientMail</label> <input type="checkbox" id="guardarConfiguracion_conf_bitValidateClientMail" data-parametro="conf.bitValidateClientMail" />
<label for="guardarConfiguracion_conf_str_LICENCEKEY_WACOM_STU_430">str_LICENCEKEY_WACOM_STU_430</label> <input type="text" id="guardarConfiguracion_conf_str_LICENCEKEY_WACOM_STU_430" data-parametro="conf.str_LICENCEKEY_WACOM_STU_430" />
<label for="guardarConfiguracion_conf_accessControlWhiteList">accessControlWhiteList</label> <input type="checkbox" id="guardarConfiguracion_conf_accessControlWhiteList" data-parametro="conf.accessControlWhiteList" />
<label for="guardarConfiguracion_conf_timeGetWhiteList">timeGetWhiteList</label> <input type="number" id="guardarConfiguracion_conf_timeGetWhiteList" data-parametro="conf.timeGetWhiteList" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_timeInsertEntries">timeInsertEntries</label> <input type="number" id="guardarConfiguracion_conf_timeInsertEntries" data-parametro="conf.timeInsertEntries" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_timeConfiguration">timeConfiguration</label> <input type="number" id="guardarConfiguracion_conf_timeConfiguration" data-parametro="conf.timeConfiguration" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_timeClientMessages">timeClientMessages</label> <input type="number" id="guardarConfiguracion_conf_timeClientMessages" data-parametro="conf.timeClientMessages" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_timeGetTerminals">timeGetTerminals</label> <input type="number" id="guardarConfiguracion_conf_timeGetTerminals" data-parametro="conf.timeGetTerminals" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_allowAlterWhiteListWithTriggerRALTERO">allowAlterWhiteListWithTriggerRALTERO</label> <input type="checkbox" id="guardarConfiguracion_conf_allowAlterWhiteListWithTriggerRALTERO" data-parametro="conf.allowAlterWhiteListWithTriggerRALTERO" />
<label for="guardarConfiguracion_conf_allowWhiteListOnTCAM">allowWhiteListOnTCAM</label> <input type="checkbox" id="guardarConfiguracion_conf_allowWhiteListOnTCAM" data-parametro="conf.allowWhiteListOnTCAM" />
<label for="guardarConfiguracion_conf_timeInsertWhiteListOnTCAM">timeInsertWhiteListOnTCAM</label> <input type="number" id="guardarConfiguracion_conf_timeInsertWhiteListOnTCAM" data-parametro="conf.timeInsertWhiteListOnTCAM" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_intReactivationDuration">intReactivationDuration</label> <input type="number" id="guardarConfiguracion_conf_intReactivationDuration" data-parametro="conf.intReactivationDuration" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_intReactivationLimit">intReactivationLimit</label> <input type="number" id="guardarConfiguracion_conf_intReactivationLimit" data-parametro="conf.intReactivationLimit" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitRestrictHighRiskAgenda">bitRestrictHighRiskAgenda</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRestrictHighRiskAgenda" data-parametro="conf.bitRestrictHighRiskAgenda" />
<label for="guardarConfiguracion_conf_bitSelectCityBeforeBranch">bitSelectCityBeforeBranch</label> <input type="checkbox" id="guardarConfiguracion_conf_bitSelectCityBeforeBranch" data-parametro="conf.bitSelectCityBeforeBranch" />
<label for="guardarConfiguracion_conf_bitDebugCustomerFootprintsWithoutCurrentPlan">bitDebugCustomerFootprintsWithoutCurrentPlan</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDebugCustomerFootprintsWithoutCurrentPlan" data-parametro="conf.bitDebugCustomerFootprintsWithoutCurrentPlan" />
<label for="guardarConfiguracion_conf_daysWithoutCurrentPlan">daysWithoutCurrentPlan</label> <input type="number" id="guardarConfiguracion_conf_daysWithoutCurrentPlan" data-parametro="conf.daysWithoutCurrentPlan" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_specificDayMonth">specificDayMonth</label> <input type="number" id="guardarConfiguracion_conf_specificDayMonth" data-parametro="conf.specificDayMonth" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitNewClient">bitNewClient</label> <input type="checkbox" id="guardarConfiguracion_conf_bitNewClient" data-parametro="conf.bitNewClient" />
<label for="guardarConfiguracion_conf_bitRenovatedClient">bitRenovatedClient</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRenovatedClient" data-parametro="conf.bitRenovatedClient" />
<label for="guardarConfiguracion_conf_bitClientesReactivados">bitClientesReactivados</label> <input type="checkbox" id="guardarConfiguracion_conf_bitClientesReactivados" data-parametro="conf.bitClientesReactivados" />
<label for="guardarConfiguracion_conf_bitRenovateReservationsNewBuy">bitRenovateReservationsNewBuy</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRenovateReservationsNewBuy" data-parametro="conf.bitRenovateReservationsNewBuy" />
<label for="guardarConfiguracion_conf_LimitAssingTime">LimitAssingTime</label> <input type="number" id="guardarConfiguracion_conf_LimitAssingTime" data-parametro="conf.LimitAssingTime" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_LimitCancelTime">LimitCancelTime</label> <input type="number" id="guardarConfiguracion_conf_LimitCancelTime" data-parametro="conf.LimitCancelTime" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitInvoiceNumberForEcuador">bitInvoiceNumberForEcuador</label> <input type="checkbox" id="guardarConfiguracion_conf_bitInvoiceNumberForEcuador" data-parametro="conf.bitInvoiceNumberForEcuador" />
<label for="guardarConfiguracion_conf_bitAllowOtherPlansBranch">bitAllowOtherPlansBranch</label> <input type="checkbox" id="guardarConfiguracion_conf_bitAllowOtherPlansBranch" data-parametro="conf.bitAllowOtherPlansBranch" />
<label for="guardarConfiguracion_conf_intLimitNumberDaysReports">intLimitNumberDaysReports</label> <input type="number" id="guardarConfiguracion_conf_intLimitNumberDaysReports" data-parametro="conf.intLimitNumberDaysReports" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_TrainingGoal">TrainingGoal</label> <input type="checkbox" id="guardarConfiguracion_conf_TrainingGoal" data-parametro="conf.TrainingGoal" />
<label for="guardarConfiguracion_conf_FirstTimeGym">FirstTimeGym</label> <input type="checkbox" id="guardarConfiguracion_conf_FirstTimeGym" data-parametro="conf.FirstTimeGym" />
<label for="guardarConfiguracion_conf_HowKnow">HowKnow</label> <input type="checkbox" id="guardarConfiguracion_conf_HowKnow" data-parametro="conf.HowKnow" />
<label for="guardarConfiguracion_conf_bitPaisResidenciaAutoRegistro">bitPaisResidenciaAutoRegistro</label> <input type="checkbox" id="guardarConfiguracion_conf_bitPaisResidenciaAutoRegistro" data-parametro="conf.bitPaisResidenciaAutoRegistro" />
<label for="guardarConfiguracion_conf_bitRUC">bitRUC</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRUC" data-parametro="conf.bitRUC" />
<label for="guardarConfiguracion_conf_bitfirmaContratosAcudienteMenor">bitfirmaContratosAcudienteMenor</label> <input type="checkbox" id="guardarConfiguracion_conf_bitfirmaContratosAcudienteMenor" data-parametro="conf.bitfirmaContratosAcudienteMenor" />
<label for="guardarConfiguracion_conf_HealthServicesWhitAdditionalCashings">HealthServicesWhitAdditionalCashings</label> <input type="checkbox" id="guardarConfiguracion_conf_HealthServicesWhitAdditionalCashings" data-parametro="conf.HealthServicesWhitAdditionalCashings" />
<label for="guardarConfiguracion_conf_ChangePlanEqualValue">ChangePlanEqualValue</label> <input type="checkbox" id="guardarConfiguracion_conf_ChangePlanEqualValue" data-parametro="conf.ChangePlanEqualValue" />
<label for="guardarConfiguracion_conf_SaveTicketsPreviousPlan">SaveTicketsPreviousPlan</label> <input type="checkbox" id="guardarConfiguracion_conf_SaveTicketsPreviousPlan" data-parametro="conf.SaveTicketsPreviousPlan" />
<label for="guardarConfiguracion_conf_bitPlanNoVigenteCongelacion">bitPlanNoVigenteCongelacion</label> <input type="checkbox" id="guardarConfiguracion_conf_bitPlanNoVigenteCongelacion" data-parametro="conf.bitPlanNoVigenteCongelacion" />
<label for="guardarConfiguracion_conf_bitValidaciondelnumerocelulardelosclientes">bitValidaciondelnumerocelulardelosclientes</label> <input type="checkbox" id="guardarConfiguracion_conf_bitValidaciondelnumerocelulardelosclientes" data-parametro="conf.bitValidaciondelnumerocelulardelosclientes" />
<label for="guardarConfiguracion_conf_bitCodigoPromocional">bitCodigoPromocional</label> <input type="checkbox" id="guardarConfiguracion_conf_bitCodigoPromocional" data-parametro="conf.bitCodigoPromocional" />
<label for="guardarConfiguracion_conf_bitLimiteReservaPersona">bitLimiteReservaPersona</label> <input type="checkbox" id="guardarConfiguracion_conf_bitLimiteReservaPersona" data-parametro="conf.bitLimiteReservaPersona" />
<label for="guardarConfiguracion_conf_LimiteReservaPersonaDia">LimiteReservaPersonaDia</label> <input type="number" id="guardarConfiguracion_conf_LimiteReservaPersonaDia" data-parametro="conf.LimiteReservaPersonaDia" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_LimiteReservaPersonaSemana">LimiteReservaPersonaSemana</label> <input type="number" id="guardarConfiguracion_conf_LimiteReservaPersonaSemana" data-parametro="conf.LimiteReservaPersonaSemana" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede">bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede</label> <input type="checkbox" id="guardarConfiguracion_conf_bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede" data-parametro="conf.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede" />
<label for="guardarConfiguracion_conf_bitAlertaRetiroClientes">bitAlertaRetiroClientes</label> <input type="checkbox" id="guardarConfiguracion_conf_bitAlertaRetiroClientes" data-parametro="conf.bitAlertaRetiroClientes" />
<label for="guardarConfiguracion_conf_intRetiroEnvioAlerta">intRetiroEnvioAlerta</label> <input type="number" id="guardarConfiguracion_conf_intRetiroEnvioAlerta" data-parametro="conf.intRetiroEnvioAlerta" data-tipo="entero" value="0" />
<label for="guardarConfiguracion_conf_ComercialPorDefectoAutoregistro">ComercialPorDefectoAutoregistro</label> <input type="text" id="guardarConfiguracion_conf_ComercialPorDefectoAutoregistro" data-parametro="conf.ComercialPorDefectoAutoregistro" />
<label for="guardarConfiguracion_conf_chkSaveAdiliadoSinCerosIzquierda">chkSaveAdiliadoSinCerosIzquierda</label> <input type="checkbox" id="guardarConfiguracion_conf_chkSaveAdiliadoSinCerosIzquierda" data-parametro="conf.chkSaveAdiliadoSinCerosIzquierda" />
<label for="guardarConfiguracion_conf_bitVigenciaPlanesCompartidos">bitVigenciaPlanesCompartidos</label> <input type="checkbox" id="guardarConfiguracion_conf_bitVigenciaPlanesCompartidos" data-parametro="conf.bitVigenciaPlanesCompartidos" />
<label for="guardarConfiguracion_conf_bitActivarFuncionalidadArriendoLocker">bitActivarFuncionalidadArriendoLocker</label> <input type="checkbox" id="guardarConfiguracion_conf_bitActivarFuncionalidadArriendoLocker" data-parametro="conf.bitActivarFuncionalidadArriendoLocker" />
<label for="guardarConfiguracion_conf_bitSeleccionObligatoriaComercialFacturar">bitSeleccionObligatoriaComercialFacturar</label> <input type="checkbox" id="guardarConfiguracion_conf_bitSeleccionObligatoriaComercialFacturar" data-parametro="conf.bitSeleccionObligatoriaComercialFacturar" />
<label for="guardarConfiguracion_conf_intDiasClienteAntiguo_ConsideradoNuevo">intDiasClienteAntiguo_ConsideradoNuevo</label> <input type="number" id="guardarConfiguracion_conf_intDiasClienteAntiguo_ConsideradoNuevo" data-parametro="conf.intDiasClienteAntiguo_ConsideradoNuevo" data-tipo="entero" data-nulo="" />
<label for="guardarConfiguracion_conf_intDarDebajaCliente">intDarDebajaCliente</label> <input type="number" id="guardarConfiguracion_conf_intDarDebajaCliente" data-parametro="conf.intDarDebajaCliente" data-tipo="entero" data-nulo="" />
<label for="guardarConfiguracion_conf_intDiasAnticipacionRutina">intDiasAnticipacionRutina</label> <input type="number" id="guardarConfiguracion_conf_intDiasAnticipacionRutina" data-parametro="conf.intDiasAnticipacionRutina" data-tipo="entero" data-nulo="" />
<label for="guardarConfiguracion_conf_strOrigenArchivoSOFSIN">strOrigenArchivoSOFSIN</label> <input type="text" id="guardarConfiguracion_conf_strOrigenArchivoSOFSIN" data-parametro="conf.strOrigenArchivoSOFSIN" />
<label for="guardarConfiguracion_conf_strCaracterSeparaArchivoSOFSIN">strCaracterSeparaArchivoSOFSIN</label> <input type="text" id="guardarConfiguracion_conf_strCaracterSeparaArchivoSOFSIN" data-parametro="conf.strCaracterSeparaArchivoSOFSIN" />
<label for="guardarConfiguracion_conf_bitActivarInicioSesionAutiregistro">bitActivarInicioSesionAutiregistro</label> <input type="checkbox" id="guardarConfiguracion_conf_bitActivarInicioSesionAutiregistro" data-parametro="conf.bitActivarInicioSesionAutiregistro" />
<label for="guardarConfiguracion_conf_bitIntegracionconImpresoraFiscal">bitIntegracionconImpresoraFiscal</label> <input type="checkbox" id="guardarConfiguracion_conf_bitIntegracionconImpresoraFiscal" data-parametro="conf.bitIntegracionconImpresoraFiscal" />
<label for="guardarConfiguracion_conf_PuertoImpresoraFiscal">PuertoImpresoraFiscal</label> <input type="text" id="guardarConfiguracion_conf_PuertoImpresoraFiscal" data-parametro="conf.PuertoImpresoraFiscal" />
<label for="guardarConfiguracion_conf_SerialImpresoraFiscal">SerialImpresoraFiscal</label> <input type="text" id="guardarConfiguracion_conf_SerialImpresoraFiscal" data-parametro="conf.SerialImpresoraFiscal" />
<label for="guardarConfiguracion_conf_bitEnviarEnlanceFirmaContrators">bitEnviarEnlanceFirmaContrators</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEnviarEnlanceFirmaContrators" data-parametro="conf.bitEnviarEnlanceFirmaContrators" />
<label for="guardarConfiguracion_conf_bitEnviarEnlanceFirmaContratosVentaEmpleado">bitEnviarEnlanceFirmaContratosVentaEmpleado</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEnviarEnlanceFirmaContratosVentaEmpleado" data-parametro="conf.bitEnviarEnlanceFirmaContratosVentaEmpleado" />
<label for="guardarConfiguracion_conf_bitFirmaVirtualQ">bitFirmaVirtualQ</label> <input type="checkbox" id="guardarConfiguracion_conf_bitFirmaVirtualQ" data-parametro="conf.bitFirmaVirtualQ" />
<label for="guardarConfiguracion_conf_bitSolicitarCortesiasAutoregistro">bitSolicitarCortesiasAutoregistro</label> <input type="checkbox" id="guardarConfiguracion_conf_bitSolicitarCortesiasAutoregistro" data-parametro="conf.bitSolicitarCortesiasAutoregistro" />
<label for="guardarConfiguracion_conf_strMensajeCortesiaAutoregistro">strMensajeCortesiaAutoregistro</label> <input type="text" id="guardarConfiguracion_conf_strMensajeCortesiaAutoregistro" data-parametro="conf.strMensajeCortesiaAutoregistro" />
<label for="guardarConfiguracion_conf_bitFotoAutoRegistro">bitFotoAutoRegistro</label> <input type="checkbox" id="guardarConfiguracion_conf_bitFotoAutoRegistro" data-parametro="conf.bitFotoAutoRegistro" />
<label for="guardarConfiguracion_conf_intCodigoCortesiaAutoregistro">intCodigoCortesiaAutoregistro</label> <input type="number" id="guardarConfiguracion_conf_intCodigoCortesiaAutoregistro" data-parametro="conf.intCodigoCortesiaAutoregistro" data-tipo="entero" data-nulo="" />
<label for="guardarConfiguracion_conf_CortesiaAutoregistro">CortesiaAutoregistro</label> <input type="text" id="guardarConfiguracion_conf_CortesiaAutoregistro" data-parametro="conf.CortesiaAutoregistro" />
<label for="guardarConfiguracion_conf_bitAgregar_cobros_adicionales_a_los_abonados">bitAgregar_cobros_adicionales_a_los_abonados</label> <input type="checkbox" id="guardarConfiguracion_conf_bitAgregar_cobros_adicionales_a_los_abonados" data-parametro="conf.bitAgregar_cobros_adicionales_a_los_abonados" />
<label for="guardarConfiguracion_conf_bitEstratoOBG">bitEstratoOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEstratoOBG" data-parametro="conf.bitEstratoOBG" />
<label for="guardarConfiguracion_conf_bitMarcar_no_asistida_la_reserva">bitMarcar_no_asistida_la_reserva</label> <input type="checkbox" id="guardarConfiguracion_conf_bitMarcar_no_asistida_la_reserva" data-parametro="conf.bitMarcar_no_asistida_la_reserva" />
<label for="guardarConfiguracion_conf_bitCobrarInscripcion_enel_debito_automatico">bitCobrarInscripcion_enel_debito_automatico</label> <input type="checkbox" id="guardarConfiguracion_conf_bitCobrarInscripcion_enel_debito_automatico" data-parametro="conf.bitCobrarInscripcion_enel_debito_automatico" />
<label for="guardarConfiguracion_conf_bitRecuperarCarteraDurante_el_debito_automatico">bitRecuperarCarteraDurante_el_debito_automatico</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRecuperarCarteraDurante_el_debito_automatico" data-parametro="conf.bitRecuperarCarteraDurante_el_debito_automatico" />
<label for="guardarConfiguracion_conf_bit_Solicitar_uso_de_comprobante_Fact">bit_Solicitar_uso_de_comprobante_Fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Solicitar_uso_de_comprobante_Fact" data-parametro="conf.bit_Solicitar_uso_de_comprobante_Fact" />
<label for="guardarConfiguracion_conf_bit_Solicitar_cuentas_de_libro_mayor_fact">bit_Solicitar_cuentas_de_libro_mayor_fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Solicitar_cuentas_de_libro_mayor_fact" data-parametro="conf.bit_Solicitar_cuentas_de_libro_mayor_fact" />
<label for="guardarConfiguracion_conf_bitDireccion_exteriorOBG">bitDireccion_exteriorOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDireccion_exteriorOBG" data-parametro="conf.bitDireccion_exteriorOBG" />
<label for="guardarConfiguracion_conf_bitDireccion_interiorOBG">bitDireccion_interiorOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitDireccion_interiorOBG" data-parametro="conf.bitDireccion_interiorOBG" />
<label for="guardarConfiguracion_conf_bitLocalidadOBG">bitLocalidadOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitLocalidadOBG" data-parametro="conf.bitLocalidadOBG" />
<label for="guardarConfiguracion_conf_bitCondiciones_de_pagoOBG">bitCondiciones_de_pagoOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitCondiciones_de_pagoOBG" data-parametro="conf.bitCondiciones_de_pagoOBG" />
<label for="guardarConfiguracion_conf_bitMonedaOBG">bitMonedaOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitMonedaOBG" data-parametro="conf.bitMonedaOBG" />
<label for="guardarConfiguracion_conf_bitImpuestosOBG">bitImpuestosOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitImpuestosOBG" data-parametro="conf.bitImpuestosOBG" />
<label for="guardarConfiguracion_conf_bitNumero_de_registro_ID_tributarioOBG">bitNumero_de_registro_ID_tributarioOBG</label> <input type="checkbox" id="guardarConfiguracion_conf_bitNumero_de_registro_ID_tributarioOBG" data-parametro="conf.bitNumero_de_registro_ID_tributarioOBG" />
<label for="guardarConfiguracion_conf_bancoSeleccionado">bancoSeleccionado</label> <input type="text" id="guardarConfiguracion_conf_bancoSeleccionado" data-parametro="conf.bancoSeleccionado" />
<label for="guardarConfiguracion_conf_bit_Solicitar_condiciones_de_pago_fact">bit_Solicitar_condiciones_de_pago_fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Solicitar_condiciones_de_pago_fact" data-parametro="conf.bit_Solicitar_condiciones_de_pago_fact" />
<label for="guardarConfiguracion_conf_bit_Solicitar_Moneda_fact">bit_Solicitar_Moneda_fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Solicitar_Moneda_fact" data-parametro="conf.bit_Solicitar_Moneda_fact" />
<label for="guardarConfiguracion_conf_bit_Solicitar_esquema_tributos_fiscales_fact">bit_Solicitar_esquema_tributos_fiscales_fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Solicitar_esquema_tributos_fiscales_fact" data-parametro="conf.bit_Solicitar_esquema_tributos_fiscales_fact" />
<label for="guardarConfiguracion_conf_bit_Funcionalidad_Apertura_Cierre__Caja_fact">bit_Funcionalidad_Apertura_Cierre__Caja_fact</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Funcionalidad_Apertura_Cierre__Caja_fact" data-parametro="conf.bit_Funcionalidad_Apertura_Cierre__Caja_fact" />
<label for="guardarConfiguracion_conf_bit_Validar_ID_alfanumerica_unica_cliente">bit_Validar_ID_alfanumerica_unica_cliente</label> <input type="checkbox" id="guardarConfiguracion_conf_bit_Validar_ID_alfanumerica_unica_cliente" data-parametro="conf.bit_Validar_ID_alfanumerica_unica_cliente" />
<label for="guardarConfiguracion_conf_bitAgregar_cobros_adicionales_en_cortesias">bitAgregar_cobros_adicionales_en_cortesias</label> <input type="checkbox" id="guardarConfiguracion_conf_bitAgregar_cobros_adicionales_en_cortesias" data-parametro="conf.bitAgregar_cobros_adicionales_en_cortesias" />
<label for="guardarConfiguracion_conf_bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes">bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes</label> <input type="checkbox" id="guardarConfiguracion_conf_bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes" data-parametro="conf.bitReiniciar_intentos_de_cobro_al_comenzar_cada_mes" />
<label for="guardarConfiguracion_conf_strContratosFirmarAutoRegistro">strContratosFirmarAutoRegistro</label> <input type="text" id="guardarConfiguracion_conf_strContratosFirmarAutoRegistro" data-parametro="conf.strContratosFirmarAutoRegistro" />
<label for="guardarConfiguracion_conf_bitPermitir_venta_cobros_adicionales_sede">bitPermitir_venta_cobros_adicionales_sede</label> <input type="checkbox" id="guardarConfiguracion_conf_bitPermitir_venta_cobros_adicionales_sede" data-parametro="conf.bitPermitir_venta_cobros_adicionales_sede" />
<label for="guardarConfiguracion_conf_bitEstadoIntegracion">bitEstadoIntegracion</label> <input type="checkbox" id="guardarConfiguracion_conf_bitEstadoIntegracion" data-parametro="conf.bitEstadoIntegracion" />
<label for="guardarConfiguracion_conf_strNombreIntegracion">strNombreIntegracion</label> <input type="text" id="guardarConfiguracion_conf_strNombreIntegracion" data-parametro="conf.strNombreIntegracion" />
<label for="guardarConfiguracion_conf_bitRestringirDesdeElAutoregistroLasVentas">bitRestringirDesdeElAutoregistroLasVentas</label> <input type="checkbox" id="guardarConfiguracion_conf_bitRestringirDesdeElAutoregistroLasVentas" data-parametro="conf.bitRestringirDesdeElAutoregistroLasVentas" />
<label for="guardarConfiguracion_conf_slcTipoNotificacion">slcTipoNotificacion</label> <input type="text" id="guardarConfiguracion_conf_slcTipoNotificacion" data-parametro="conf.slcTipoNotificacion" />
<label for="guardarConfiguracion_conf_NotificacionDiarioPara">NotificacionDiarioPara</label> <input type="text" id="guardarConfiguracion_conf_NotificacionDiarioPara" data-parametro="conf.NotificacionDiarioPara" />
<label for="guardarConfiguracion_conf_NotificacionMensualPara">NotificacionMensualPara</label> <input type="text" id="guardarConfiguracion_conf_NotificacionMensualPara" data-parametro="conf.NotificacionMensualPara" />
<label for="guardarConfiguracion_conf_NotificacionAlertaRetiroPara">NotificacionAlertaRetiroPara</label> <input type="text" id="guardarConfiguracion_conf_NotificacionAlertaRetiroPara" data-parametro="conf.NotificacionAlertaRetiroPara" />
<label for="guardarConfiguracion_conf_ListaCorreoDiarioParaEnviar">ListaCorreoDiarioParaEnviar</label> <input type="text" id="guardarConfiguracion_conf_ListaCorreoDiarioParaEnviar" data-parametro="conf.ListaCorreoDiarioParaEnviar" />
<label for="guardarConfiguracion_conf_ListaCorreoMensualParaEnviar">ListaCorreoMensualParaEnviar</label> <input type="text" id="guardarConfiguracion_conf_ListaCorreoMensualParaEnviar" data-parametro="conf.ListaCorreoMensualParaEnviar" />
<label for="guardarConfiguracion_conf_bitReporteDiario">bitReporteDiario</label> <input type="checkbox" id="guardarConfiguracion_conf_bitReporteDiario" data-parametro="conf.bitReporteDiario" />
<label for="guardarConfiguracion_conf_bitReporteMensual">bitReporteMensual</label> <input type="checkbox" id="guardarConfiguracion_conf_bitReporteMensual" data-parametro="conf.bitReporteMensual" />
<label for="guardarConfiguracion_conf_idClienteGenerico">idClienteGenerico</label> <input type="text" id="guardarConfiguracion_conf_idClienteGenerico" data-parametro="conf.idClienteGenerico" />
<label for="guardarConfiguracion_conf_tabletConfigurations">tabletConfigurations (sede, formulario y tablet: [{"branchId":1,"formId":1,"tabletId":1}])</label> <input type="text" id="guardarConfiguracion_conf_tabletConfigurations" data-parametro="conf.tabletConfigurations" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_contractTypesQuiosco">contractTypesQuiosco ([1,4])</label> <input type="text" id="guardarConfiguracion_conf_contractTypesQuiosco" data-parametro="conf.contractTypesQuiosco" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_socialNetworks">socialNetworks</label> <input type="text" id="guardarConfiguracion_conf_socialNetworks" data-parametro="conf.socialNetworks" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_accountTypesList">accountTypesList</label> <input type="text" id="guardarConfiguracion_conf_accountTypesList" data-parametro="conf.accountTypesList" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_bank">bank</label> <input type="text" id="guardarConfiguracion_conf_bank" data-parametro="conf.bank" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_TabletConfigurationMaestroInterfacesContables">TabletConfigurationMaestroInterfacesContables</label> <input type="text" id="guardarConfiguracion_conf_TabletConfigurationMaestroInterfacesContables" data-parametro="conf.TabletConfigurationMaestroInterfacesContables" data-tipo="json" value="[]" />
<label for="guardarConfiguracion_conf_appConfigurations">appConfigurations</label> <input type="text" id="guardarConfiguracion_conf_appConfigurations" data-parametro="conf.appConfigurations" data-tipo="json" value="{}" />
<input type="button" value="guardarConfiguracion" onclick="consultarInforme('guardarConfiguracion', '#m_guardarConfiguracion')" />
</fieldset>
<fieldset id="m_selectBranches"><legend>selectBranches</legend>
<input type="button" value="selectBranches" onclick="consultarInforme('selectBranches', '#m_selectBranches')" />
</fieldset>
<fieldset id="m_selectBranchMail"><legend>selectBranchMail</legend>
<label for="selectBranchMail_idBranch">idBranch</label> <input type="number" id="selectBranchMail_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<input type="button" value="selectBranchMail" onclick="consultarInforme('selectBranchMail', '#m_selectBranchMail')" />
</fieldset>
<fieldset id="m_saveBranchMail"><legend>saveBranchMail</legend>
<label for="saveBranchMail_idBranch">idBranch</label> <input type="number" id="saveBranchMail_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<label for="saveBranchMail_email">email</label> <input type="text" id="saveBranchMail_email" data-parametro="email" />
<input type="button" value="saveBranchMail" onclick="consultarInforme('saveBranchMail', '#m_saveBranchMail')" />
</fieldset>
<fieldset id="m_GetDefaultAppId"><legend>GetDefaultAppId</legend>
<label for="GetDefaultAppId_socialNetworkId">socialNetworkId</label> <input type="number" id="GetDefaultAppId_socialNetworkId" data-parametro="socialNetworkId" data-tipo="entero" value="0" />
<input type="button" value="GetDefaultAppId" onclick="consultarInforme('GetDefaultAppId', '#m_GetDefaultAppId')" />
</fieldset>
<fieldset id="m_getBranchesServer"><legend>getBranchesServer</legend>
<input type="button" value="getBranchesServer" onclick="consultarInforme('getBranchesServer', '#m_getBranchesServer')" />
</fieldset>
<fieldset id="m_getFormsServer"><legend>getFormsServer</legend>
<input type="button" value="getFormsServer" onclick="consultarInforme('getFormsServer', '#m_getFormsServer')" />
</fieldset>
<fieldset id="m_getTabletsServer"><legend>getTabletsServer</legend>
<input type="button" value="getTabletsServer" onclick="consultarInforme('getTabletsServer', '#m_getTabletsServer')" />
</fieldset>
<fieldset id="m_GetContractTypes"><legend>GetContractTypes</legend>
<input type="button" value="GetContractTypes" onclick="consultarInforme('GetContractTypes', '#m_GetContractTypes')" />
</fieldset>
<fieldset id="m_getMaestroInterfacesContablesServer"><legend>getMaestroInterfacesContablesServer</legend>
<input type="button" value="getMaestroInterfacesContablesServer" onclick="consultarInforme('getMaestroInterfacesContablesServer', '#m_getMaestroInterfacesContablesServer')" />
</fieldset>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // guardarConfiguracion writes the whole settings row and its lists from the form: the form opens with the gym's
  // saved settings (ConsultaPrincipal: the row and its lists, the networks the gym has; GetContractTypes: the kiosk's).
  $(function () {
    $('#m_guardarConfiguracion [data-parametro^="conf."]').attr('data-respuesta', function () { return 'configuration.' + $(this).attr('data-parametro').substring(5); });
    cargarFormulario('ConsultaPrincipal', null, '#m_guardarConfiguracion');
    llamarMetodo('ConsultaPrincipal', null, function (datos) { $('#guardarConfiguracion_conf_socialNetworks').val(JSON.stringify($.map($.grep(datos.socialNetworks || [], function (r) { return r.isCheck; }), function (r) { return { id: r.id, applicationId: r.applicationId, applicationKey: r.applicationKey }; }))); });
    llamarMetodo('GetContractTypes', null, function (tipos) { $('#guardarConfiguracion_conf_contractTypesQuiosco').val(JSON.stringify($.map($.grep(tipos || [], function (t) { return t.isChecked; }), function (t) { return t.id; }))); });
  });
</script>
</asp:Content>
