<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.SignContracts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<label for="empleado">Empleado</label> <select id="empleado"><%= ListEmpleado %></select>
<input type="hidden" id="cdGym" value="<%= cdGym %>" />
<fieldset id="m_GetContractTypes"><legend>GetContractTypes</legend>
<input type="button" value="GetContractTypes" onclick="consultarInforme('GetContractTypes', '#m_GetContractTypes')" />
</fieldset>
<fieldset id="m_ConsultaClienteV"><legend>ConsultaClienteV</legend>
<label for="ConsultaClienteV_identificacion">identificacion</label> <input type="text" id="ConsultaClienteV_identificacion" data-parametro="identificacion" />
<label for="ConsultaClienteV_tipo">tipo</label> <input type="text" id="ConsultaClienteV_tipo" data-parametro="tipo" />
<label for="ConsultaClienteV_bitfirmaContratosAcudienteMenor">bitfirmaContratosAcudienteMenor</label> <input type="checkbox" id="ConsultaClienteV_bitfirmaContratosAcudienteMenor" data-parametro="bitfirmaContratosAcudienteMenor" />
<label for="ConsultaClienteV_intAnosMayoriaEdad">intAnosMayoriaEdad</label> <input type="number" id="ConsultaClienteV_intAnosMayoriaEdad" data-parametro="intAnosMayoriaEdad" data-tipo="entero" value="0" />
<input type="button" value="ConsultaClienteV" onclick="consultarInforme('ConsultaClienteV', '#m_ConsultaClienteV')" />
</fieldset>
<fieldset id="m_FacturaListCliente"><legend>FacturaListCliente</legend>
<label for="FacturaListCliente_identificacion">identificacion</label> <input type="text" id="FacturaListCliente_identificacion" data-parametro="identificacion" />
<label for="FacturaListCliente_tipo">tipo</label> <input type="number" id="FacturaListCliente_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<input type="button" value="FacturaListCliente" onclick="consultarInforme('FacturaListCliente', '#m_FacturaListCliente')" />
</fieldset>
<fieldset id="m_DetalleContrato"><legend>DetalleContrato</legend>
<label for="DetalleContrato_tipo">tipo</label> <input type="number" id="DetalleContrato_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="DetalleContrato_identificacion">identificacion</label> <input type="text" id="DetalleContrato_identificacion" data-parametro="identificacion" />
<input type="button" value="DetalleContrato" onclick="consultarInforme('DetalleContrato', '#m_DetalleContrato')" />
</fieldset>
<fieldset id="m_DetalleContratoPlan"><legend>DetalleContratoPlan</legend>
<label for="DetalleContratoPlan_tipo">tipo</label> <input type="number" id="DetalleContratoPlan_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="DetalleContratoPlan_identificacion">identificacion</label> <input type="text" id="DetalleContratoPlan_identificacion" data-parametro="identificacion" />
<label for="DetalleContratoPlan_codplan">codplan</label> <input type="number" id="DetalleContratoPlan_codplan" data-parametro="codplan" data-tipo="entero" value="0" />
<input type="button" value="DetalleContratoPlan" onclick="consultarInforme('DetalleContratoPlan', '#m_DetalleContratoPlan')" />
</fieldset>
<fieldset id="m_DetalleContratoDatosBiometricos"><legend>DetalleContratoDatosBiometricos</legend>
<label for="DetalleContratoDatosBiometricos_tipo">tipo</label> <input type="number" id="DetalleContratoDatosBiometricos_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="DetalleContratoDatosBiometricos_identificacion">identificacion</label> <input type="text" id="DetalleContratoDatosBiometricos_identificacion" data-parametro="identificacion" />
<input type="button" value="DetalleContratoDatosBiometricos" onclick="consultarInforme('DetalleContratoDatosBiometricos', '#m_DetalleContratoDatosBiometricos')" />
</fieldset>
<fieldset id="m_Preguntas"><legend>Preguntas</legend>
<label for="Preguntas_cdcontrato">cdcontrato (cont_codigo de DetalleContrato)</label> <input type="number" id="Preguntas_cdcontrato" data-parametro="cdcontrato" data-tipo="entero" value="0" />
<input type="button" value="Preguntas" onclick="cargarPreguntas()" />
</fieldset>
<fieldset id="m_CobroAdicionalListCliente"><legend>CobroAdicionalListCliente</legend>
<label for="CobroAdicionalListCliente_nfactura">nfactura</label> <input type="text" id="CobroAdicionalListCliente_nfactura" data-parametro="nfactura" />
<input type="button" value="CobroAdicionalListCliente" onclick="consultarInforme('CobroAdicionalListCliente', '#m_CobroAdicionalListCliente')" />
</fieldset>
<fieldset id="m_getConfigurationServer"><legend>getConfigurationServer</legend>
<input type="button" value="getConfigurationServer" onclick="consultarInforme('getConfigurationServer', '#m_getConfigurationServer')" />
</fieldset>
<fieldset id="m_actualizarAcudiente"><legend>actualizarAcudiente</legend>
<label for="actualizarAcudiente_identificacion">identificacion</label> <input type="text" id="actualizarAcudiente_identificacion" data-parametro="identificacion" />
<label for="actualizarAcudiente_IdAcudiente">IdAcudiente</label> <input type="text" id="actualizarAcudiente_IdAcudiente" data-parametro="IdAcudiente" />
<input type="button" value="actualizarAcudiente" onclick="consultarInforme('actualizarAcudiente', '#m_actualizarAcudiente')" />
</fieldset>
<fieldset id="m_GuardarActualizar"><legend>GuardarActualizar</legend>
<label for="GuardarActualizar_jsonClase_tipo">tipo</label> <input type="text" id="GuardarActualizar_jsonClase_tipo" data-parametro="jsonClase.tipo" />
<label for="GuardarActualizar_jsonClase_dtcont_doc_cliente">dtcont_doc_cliente</label> <input type="number" step="any" id="GuardarActualizar_jsonClase_dtcont_doc_cliente" data-parametro="jsonClase.dtcont_doc_cliente" data-tipo="numero" value="0" />
<label for="GuardarActualizar_jsonClase_chkSignvalue">chkSignvalue</label> <input type="checkbox" id="GuardarActualizar_jsonClase_chkSignvalue" data-parametro="jsonClase.chkSignvalue" />
<label for="GuardarActualizar_jsonClase_chkFingerprintValue">chkFingerprintValue</label> <input type="checkbox" id="GuardarActualizar_jsonClase_chkFingerprintValue" data-parametro="jsonClase.chkFingerprintValue" />
<label for="GuardarActualizar_jsonClase_chkFirmaVirtual">chkFirmaVirtual</label> <input type="checkbox" id="GuardarActualizar_jsonClase_chkFirmaVirtual" data-parametro="jsonClase.chkFirmaVirtual" />
<label for="GuardarActualizar_jsonClase_dtcont_firma_cliente">dtcont_firma_cliente</label> <input type="file" id="GuardarActualizar_jsonClase_dtcont_firma_cliente" data-parametro="jsonClase.dtcont_firma_cliente" />
<label for="GuardarActualizar_jsonClase_dtcont_txtContrato">dtcont_txtContrato</label> <input type="text" id="GuardarActualizar_jsonClase_dtcont_txtContrato" data-parametro="jsonClase.dtcont_txtContrato" />
<label for="GuardarActualizar_jsonClase_bits_replica">bits_replica</label> <input type="text" id="GuardarActualizar_jsonClase_bits_replica" data-parametro="jsonClase.bits_replica" value="1" />
<div id="cuestionarioPreguntas"></div>
<input type="hidden" id="GuardarActualizar_jsonClase_cuestionario" data-parametro="jsonClase.cuestionario" />
<input type="hidden" id="GuardarActualizar_jsonClase_cuestionarioRespuesta" data-parametro="jsonClase.cuestionarioRespuesta" />
<label for="GuardarActualizar_jsonClase_dtcont_huella_cliente">dtcont_huella_cliente</label> <input type="file" id="GuardarActualizar_jsonClase_dtcont_huella_cliente" data-parametro="jsonClase.dtcont_huella_cliente" />
<label for="GuardarActualizar_jsonClase_Id_Acudiente">Id_Acudiente</label> <input type="text" id="GuardarActualizar_jsonClase_Id_Acudiente" data-parametro="jsonClase.Id_Acudiente" />
<label for="GuardarActualizar_jsonClase_nombre_Acudiente">nombre_Acudiente</label> <input type="text" id="GuardarActualizar_jsonClase_nombre_Acudiente" data-parametro="jsonClase.nombre_Acudiente" />
<input type="button" value="GuardarActualizar" onclick="llenarCuestionario(); consultarInforme('GuardarActualizar', '#m_GuardarActualizar')" />
</fieldset>
<fieldset id="m_EnvioCorreoContratoFirmaVirtual"><legend>EnvioCorreoContratoFirmaVirtual</legend>
<label for="EnvioCorreoContratoFirmaVirtual_identificacion">identificacion</label> <input type="text" id="EnvioCorreoContratoFirmaVirtual_identificacion" data-parametro="identificacion" />
<input type="button" value="EnvioCorreoContratoFirmaVirtual" onclick="consultarInforme('EnvioCorreoContratoFirmaVirtual', '#m_EnvioCorreoContratoFirmaVirtual')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The contract's questions (the page's own Preguntas) with a yes/no choice each; the signing sends their codes and the
// answers chosen (true/false), '|'-separated in the same order, as the code's DetallePreguntas reads them.
function cargarPreguntas() {
    llamarPagina('Preguntas', { cdcontrato: parseInt($('#Preguntas_cdcontrato').val() || '0', 10) }, function (preguntas) {
        var destino = $('#cuestionarioPreguntas').empty();
        $.each(preguntas || [], function (i, p) {
            destino.append($('<label>').text(p.preg_descripcion + ' ').append($('<select>').attr('data-pregunta', p.preg_codigo)
                .append($('<option>').val('true').text('Sí'), $('<option>').val('false').text('No'))), ' ');
        });
        if (!destino.children().length) destino.text('El contrato no tiene preguntas');
    });
}
function llenarCuestionario() {
    var preguntas = $('#cuestionarioPreguntas select');
    $('#GuardarActualizar_jsonClase_cuestionario').val(preguntas.map(function () { return $(this).attr('data-pregunta'); }).get().join('|'));
    $('#GuardarActualizar_jsonClase_cuestionarioRespuesta').val(preguntas.map(function () { return $(this).val(); }).get().join('|'));
}
</script>
</asp:Content>
