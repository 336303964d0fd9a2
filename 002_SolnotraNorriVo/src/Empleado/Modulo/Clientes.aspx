<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_Clientes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarClientes"><legend>Buscar clientes</legend>
<input type="hidden" data-parametro="sucursal" data-tipo="entero" value="0" />
<input type="hidden" data-parametro="tipo" data-tipo="entero" value="1" />
<label for="cargarClientes_identificacion">Identificación</label> <input type="text" id="cargarClientes_identificacion" data-parametro="identificacion" />
<label for="cargarClientes_nombre">Nombre</label> <input type="text" id="cargarClientes_nombre" data-parametro="nombre" />
<label for="cargarClientes_correo">Correo</label> <input type="text" id="cargarClientes_correo" data-parametro="correo" />
<label for="cargarClientes_celular">Celular</label> <input type="text" id="cargarClientes_celular" data-parametro="celular" />
<input type="hidden" data-parametro="comercial" value="" />
<input type="button" value="Buscar" onclick="consultarInforme('cargarClientes', '#m_cargarClientes')" />
</fieldset>
<fieldset id="m_Cliente"><legend>Un cliente</legend>
<label for="Cliente_id">Identificación</label> <input type="text" id="Cliente_id" data-parametro="id" />
<input type="button" value="Ver ficha" onclick="consultarInforme('cargarEditarClientes', '#m_Cliente')" />
</fieldset>
<fieldset id="m_Planes"><legend>Planes y facturas del cliente</legend>
<label for="Planes_identificacion">Identificación</label> <input type="text" id="Planes_identificacion" data-parametro="identificacion" />
<input type="button" value="Plan actual" onclick="consultarInforme('ConsultaPlanActual', '#m_Planes')" />
</fieldset>
<fieldset id="m_Fechas"><legend>Facturas entre dos fechas</legend>
<label for="Planes_fechadesde">Desde</label> <input type="date" id="Planes_fechadesde" data-parametro="fechadesde" />
<label for="Planes_fechahasta">Hasta</label> <input type="date" id="Planes_fechahasta" data-parametro="fechahasta" />
<input type="button" value="Facturas" onclick="consultarInforme('ConsultaFacturasCliente', '#m_Planes, #m_Fechas')" />
</fieldset>
<fieldset id="m_GuardarCambiodeId"><legend>Cambiar identificación</legend>
<label for="GuardarCambiodeId_identificacionActual">Actual</label> <input type="text" id="GuardarCambiodeId_identificacionActual" data-parametro="identificacionActual" />
<label for="GuardarCambiodeId_identificacionNueva">Nueva</label> <input type="text" id="GuardarCambiodeId_identificacionNueva" data-parametro="identificacionNueva" />
<input type="button" value="Cambiar" onclick="consultarInforme('GuardarCambiodeId', '#m_GuardarCambiodeId')" />
</fieldset>
<fieldset id="m_GetFamilyGroupByClientId"><legend>Grupo familiar</legend>
<label for="GetFamilyGroupByClientId_id">Identificación del cliente</label> <input type="text" id="GetFamilyGroupByClientId_id" data-parametro="id" />
<input type="button" value="Ver grupo familiar" onclick="consultarInforme('GetFamilyGroupByClientId', '#m_GetFamilyGroupByClientId')" />
</fieldset>
<fieldset id="m_AddFamilyGroup"><legend>Guardar grupo familiar</legend>
<label for="AddFamilyGroup_miembros">Identificaciones de los integrantes (separadas por coma, el titular primero)</label> <input type="text" id="AddFamilyGroup_miembros" />
<input type="hidden" id="AddFamilyGroup_jsonGroup" data-parametro="jsonGroup" data-tipo="json" />
<label for="AddFamilyGroup_gim_gf_bitControlIngreso">Controlar ingresos</label> <input type="checkbox" id="AddFamilyGroup_gim_gf_bitControlIngreso" data-parametro="gim_gf_bitControlIngreso" />
<label for="AddFamilyGroup_gim_gf_intNumlIngresos">Número de ingresos</label> <input type="number" id="AddFamilyGroup_gim_gf_intNumlIngresos" data-parametro="gim_gf_intNumlIngresos" data-tipo="entero" value="0" />
<input type="button" value="Guardar grupo familiar" onclick="$('#AddFamilyGroup_jsonGroup').val(JSON.stringify($.map($('#AddFamilyGroup_miembros').val().split(','), $.trim))); consultarInforme('AddFamilyGroup', '#m_AddFamilyGroup')" />
</fieldset>
<fieldset id="m_EnviarContratos"><legend>Enviar contratos por correo</legend>
<label for="EnviarContratos_cc">Identificación del cliente</label> <input type="text" id="EnviarContratos_cc" data-parametro="List[].CC" />
<input type="button" value="Enviar contratos" onclick="consultarInforme('EnviarContratos', '#m_EnviarContratos')" />
</fieldset>
<fieldset id="m_Puntos"><legend>Programa de puntos</legend>
<span id="Puntos_a"><label for="Puntos_identificacion">Identificación del cliente</label> <input type="number" id="Puntos_identificacion" data-parametro="identificacion" data-tipo="entero" value="0" /></span>
<span id="Puntos_b"><label for="Puntos_idPrograma">Programa</label> <input type="number" id="Puntos_idPrograma" data-parametro="idPrograma" data-tipo="entero" value="0" /></span>
<label for="Puntos_idEncabezado">Encabezado</label> <input type="number" id="Puntos_idEncabezado" data-parametro="idEncabezado" data-tipo="entero" value="0" />
<input type="button" value="Programas del cliente" onclick="consultarInforme('cargarProgramaPuntos', '#Puntos_a')" />
<input type="button" value="Historial de puntos" onclick="consultarInforme('consultarHistorialPuntos', '#m_Puntos')" />
<input type="button" value="Puntos por redimir" onclick="consultarInforme('consultarPuntosRedimir', '#Puntos_a, #Puntos_b')" />
</fieldset>
<fieldset id="m_guardarPuntosRedimir"><legend>Redimir puntos</legend>
<label for="guardarPuntosRedimir_datos">Puntos (JSON: [{"identificacion":"...","idPrograma":1,"puntos":10}])</label> <input type="text" id="guardarPuntosRedimir_datos" data-parametro="datosPuntosRedimir" />
<label for="guardarPuntosRedimir_total">Total de puntos</label> <input type="text" id="guardarPuntosRedimir_total" data-parametro="TotalPuntos" />
<input type="button" value="Redimir puntos" onclick="consultarInforme('guardarPuntosRedimir', '#m_guardarPuntosRedimir')" />
</fieldset>
<fieldset id="m_Ficha2"><legend>Más datos del cliente</legend>
<label for="Ficha2_id">Identificación</label> <input type="text" id="Ficha2_id" data-parametro="id idPersona" />
<input type="button" value="Historial de pesaje" onclick="consultarInforme('consultarHistoricoPesaje', '#m_Ficha2')" />
<input type="button" value="Datos de paciente" onclick="consultarInforme('cargarInfoPaciente', '#m_Ficha2')" />
<input type="button" value="Carné" onclick="consultarInforme('convertImageCarnet', '#m_Ficha2')" />
<input type="button" value="Foto" onclick="consultarInforme('convertImage3', '#m_Ficha2')" />
<input type="button" value="Autorización de menor" onclick="consultarInforme('convertImage2', '#m_Ficha2')" />
</fieldset>
<fieldset id="m_EliminarDatosdeCliente"><legend>Eliminar los datos de un cliente</legend>
<label for="EliminarDatosdeCliente_identificacion">Identificación</label> <input type="text" id="EliminarDatosdeCliente_identificacion" data-parametro="identificacion" />
<input type="button" value="Eliminar datos del cliente" onclick="consultarInforme('EliminarDatosdeCliente', '#m_EliminarDatosdeCliente')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
