<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_DebitoAutomatico" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarRecurrencias"><legend>Débitos automáticos del cliente</legend>
<label for="cargarRecurrencias_identifi">Identificación</label> <input type="text" id="cargarRecurrencias_identifi" data-parametro="identifi" />
<label for="cargarRecurrencias_methodPayment">Medio</label> <select id="cargarRecurrencias_methodPayment" data-parametro="methodPayment" data-tipo="entero"><option value="1">Tarjeta de crédito</option><option value="2">Débito bancario</option><option value="3">Débito a cuenta</option><option value="4">Mercado Pago</option></select>
<label for="cargarRecurrencias_registrationState">Solo activos</label> <select id="cargarRecurrencias_registrationState" data-parametro="registrationState" data-tipo="entero"><option value="1">Sí</option><option value="0">No</option></select>
<input type="button" value="Consultar" onclick="consultarInforme('cargarRecurrencias', '#m_cargarRecurrencias')" />
</fieldset>
<fieldset id="m_Recurrencia"><legend>Un débito (idDebitoAutomatico y tipo de la lista)</legend>
<label for="Recurrencia_id">Id</label> <input type="number" id="Recurrencia_id" data-parametro="id" data-tipo="entero" />
<label for="Recurrencia_tipo">Tipo</label> <input type="text" id="Recurrencia_tipo" data-parametro="tipo" />
<input type="button" value="Ver detalle" onclick="consultarInforme('abrirDetalleDebitoAutomatico', '#m_Recurrencia')" />
</fieldset>
<fieldset id="m_Fecha"><legend>Cambiar fecha del siguiente cobro</legend>
<label for="Fecha_fecha">Siguiente cobro</label> <input type="date" id="Fecha_fecha" data-parametro="fecha" />
<input type="button" value="Cambiar fecha de cobro" onclick="consultarInforme('ActualizarFechaSiguienteCobro', '#m_Recurrencia, #m_Fecha')" />
</fieldset>
<fieldset id="m_Cancelar"><legend>Cancelar débito</legend>
<label for="Cancelar_comentarios">Comentarios</label> <input type="text" id="Cancelar_comentarios" data-parametro="comentarios" />
<input type="hidden" data-parametro="motivos" data-tipo="json" value="[]" />
<input type="button" value="Cancelar débito" onclick="consultarInforme('CancelarRecurrencia', '#m_Recurrencia, #m_Cancelar')" />
</fieldset>
<fieldset id="m_getAccountDebitAccountPending"><legend>Cuentas por inscribir en el banco</legend>
<input type="button" value="Consultar" onclick="consultarInforme('getAccountDebitAccountPending', '#m_getAccountDebitAccountPending')" />
</fieldset>
<fieldset id="m_CargaMasivaDebitosExcel"><legend>Carga masiva de débitos (Excel)</legend>
<label for="CargaMasivaDebitosExcel_BaseEncoding">BaseEncoding</label> <input type="file" id="CargaMasivaDebitosExcel_BaseEncoding" data-parametro="BaseEncoding" data-base64="" />
<input type="button" value="Carga masiva de débitos (Excel)" onclick="consultarInforme('CargaMasivaDebitosExcel', '#m_CargaMasivaDebitosExcel')" />
</fieldset>
<fieldset id="m_uploadResponseSubscription"><legend>Cargar respuesta del banco</legend>
<label for="uploadResponseSubscription_file64">file64</label> <input type="file" id="uploadResponseSubscription_file64" data-parametro="file64" data-base64="" />
<label for="uploadResponseSubscription_name">name</label> <input type="text" id="uploadResponseSubscription_name" data-parametro="name" />
<input type="button" value="Cargar respuesta del banco" onclick="consultarInforme('uploadResponseSubscription', '#m_uploadResponseSubscription')" />
</fieldset>
<fieldset id="m_updateSubscriptionDownload"><legend>Marcar cuentas descargadas</legend>
<label for="updateSubscriptionDownload_accounts">accounts</label> <textarea id="updateSubscriptionDownload_accounts" data-parametro="accounts" data-tipo="json"></textarea>
<input type="button" value="Marcar cuentas descargadas" onclick="consultarInforme('updateSubscriptionDownload', '#m_updateSubscriptionDownload')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
