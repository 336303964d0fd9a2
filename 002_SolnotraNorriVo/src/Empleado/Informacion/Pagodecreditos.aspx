<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Pagodecreditos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_Cliente"><legend>Cliente</legend>
<label for="Cliente_cc">Identificación</label> <input type="text" id="Cliente_cc" data-parametro="cc" />
<input type="button" value="Buscar cliente" onclick="consultarInforme('cargarClientesGen', '#m_Cliente')" />
<input type="button" value="Créditos del cliente" onclick="consultarInforme('CargarDetalle', '#m_Cliente')" />
<input type="button" value="Créditos en mora" onclick="consultarInforme('CargarDetalleValidacion', '#m_Cliente')" />
</fieldset>
<fieldset id="m_GuardarPago"><legend>Pagar crédito</legend>
<label for="GuardarPago_forma">Forma de pago</label> <select id="GuardarPago_forma"><%= ListFormaP %></select>
<label for="GuardarPago_credito">Crédito</label> <input type="number" id="GuardarPago_credito" />
<label for="GuardarPago_valor">Valor</label> <input type="number" id="GuardarPago_valor" />
<input type="hidden" id="GuardarPago_dato" data-parametro="dato" />
<input type="button" value="Guardar pago" onclick="$('#GuardarPago_dato').val(JSON.stringify([{ getFormaPago: $('#GuardarPago_forma').val(), dato: [{ getcodigo: $('#GuardarPago_credito').val(), getValor: $('#GuardarPago_valor').val() }] }])); consultarInforme('GuardarPago', '#m_GuardarPago')" />
<span id="m_SavePayment"><label for="SavePayment_branchId">Sede del crédito</label> <input type="number" id="SavePayment_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="Guardar pago en la sede del crédito" onclick="$('#GuardarPago_dato').val(JSON.stringify([{ getFormaPago: $('#GuardarPago_forma').val(), dato: [{ getcodigo: $('#GuardarPago_credito').val(), getValor: $('#GuardarPago_valor').val() }] }])); consultarInforme('SavePayment', '#m_GuardarPago')" /></span>
</fieldset>
<fieldset id="m_GetCreditInformation"><legend>Cuotas de un crédito</legend>
<label for="GetCreditInformation_clientId">Cliente</label> <input type="text" id="GetCreditInformation_clientId" data-parametro="clientId" />
<label for="GetCreditInformation_branchCreditId">Sede</label> <input type="number" id="GetCreditInformation_branchCreditId" data-parametro="branchCreditId" data-tipo="entero" value="0" />
<label for="GetCreditInformation_invoiceCreditId">Factura</label> <input type="number" id="GetCreditInformation_invoiceCreditId" data-parametro="invoiceCreditId" data-tipo="entero" value="0" />
<input type="button" value="Ver cuotas" onclick="consultarInforme('GetCreditInformation', '#m_GetCreditInformation')" />
</fieldset>
<fieldset id="m_ValidatePendingFees"><legend>Cuotas pendientes del cliente</legend>
<label for="ValidatePendingFees_clientId">Cliente</label> <input type="text" id="ValidatePendingFees_clientId" data-parametro="clientId" />
<input type="button" value="¿Tiene cuotas pendientes?" onclick="consultarInforme('ValidatePendingFees', '#m_ValidatePendingFees')" />
</fieldset>
<fieldset id="m_CargarDatosParaImpr"><legend>Recibo del último pago</legend>
<input type="button" value="Datos para imprimir" onclick="consultarInforme('CargarDatosParaImpr', '#m_CargarDatosParaImpr')" />
</fieldset>
<fieldset id="m_GuardarPagoF"><legend>Cambiar fecha de pago</legend>
<label for="GuardarPagoF_credito">Crédito</label> <input type="number" id="GuardarPagoF_credito" />
<label for="GuardarPagoF_fecha">Fecha</label> <input type="date" id="GuardarPagoF_fecha" />
<label for="GuardarPagoF_motivo">Motivo</label> <select class="motivos" id="GuardarPagoF_motivo"><option value="">Ninguno</option></select>
<input type="hidden" id="GuardarPagoF_dato" data-parametro="dato" />
<input type="button" value="Guardar fecha" onclick="$('#GuardarPagoF_dato').val(JSON.stringify([{ dato: [{ getcodigo: $('#GuardarPagoF_credito').val(), getFecha: $('#GuardarPagoF_fecha').val(), getMotivo: $('#GuardarPagoF_motivo').val() }] }])); consultarInforme('GuardarPagoF', '#m_GuardarPagoF')" />
</fieldset>
<fieldset id="m_cargarTablaPrincipal"><legend>Pagos de créditos de la sede</legend>
<input type="button" value="Ver pagos" onclick="consultarInforme('cargarTablaPrincipal', '#m_cargarTablaPrincipal')" />
</fieldset>
<fieldset id="m_CargarDetallePago"><legend>Detalle de un pago</legend>
<label for="CargarDetallePago_cre_numero">Número</label> <input type="text" id="CargarDetallePago_cre_numero" data-parametro="cre_numero" />
<label for="CargarDetallePago_sucursal">Sede</label> <input type="number" id="CargarDetallePago_sucursal" data-parametro="sucursal" data-tipo="entero" />
<input type="button" value="Ver detalle" onclick="consultarInforme('CargarDetallePago', '#m_CargarDetallePago')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The gym's reasons (the page's own GetMotivos) in the reason lists.
$(function () {
    llamarPagina('GetMotivos', {}, function (lista) {
        $.each(lista || [], function (i, m) { $('select.motivos').append($('<option>').val(m.mot_Descripcion).text(m.mot_Descripcion)); });
    });
});
</script>
</asp:Content>
