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
<div id="resultadoInforme"></div>
</asp:Content>
