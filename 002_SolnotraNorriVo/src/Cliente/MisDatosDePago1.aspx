<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_MisDatosDePago1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<script>
// The page's own script: an answer that names the gateway's page (PageRedirect: the card's subscription) goes there.
var mostrarRespuesta = mostrarInforme;
mostrarInforme = function (datos) {
    mostrarRespuesta(datos);
    if (datos && datos.PageRedirect) location.href = datos.PageRedirect;
};
</script>
<div id="resultadoInforme"></div>
<fieldset id="m_GetDatosPago"><legend>GetDatosPago</legend>
<input type="button" value="GetDatosPago" onclick="consultarInforme('GetDatosPago', '#m_GetDatosPago')" />
</fieldset>
<fieldset id="m_GetAllTokenByIdentificacion"><legend>GetAllTokenByIdentificacion</legend>
<input type="button" value="GetAllTokenByIdentificacion" onclick="consultarInforme('GetAllTokenByIdentificacion', '#m_GetAllTokenByIdentificacion')" />
</fieldset>
<fieldset id="m_SaveActiveDebAuto"><legend>SaveActiveDebAuto</legend>
<label for="SaveActiveDebAuto_debAuto_idDebitoAutomatico">debAuto.idDebitoAutomatico</label> <input type="number" id="SaveActiveDebAuto_debAuto_idDebitoAutomatico" data-parametro="debAuto.idDebitoAutomatico" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_idPlan">debAuto.idPlan</label> <input type="number" id="SaveActiveDebAuto_debAuto_idPlan" data-parametro="debAuto.idPlan" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_idSucursal">debAuto.idSucursal</label> <input type="number" id="SaveActiveDebAuto_debAuto_idSucursal" data-parametro="debAuto.idSucursal" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_estado">debAuto.estado</label> <input type="checkbox" id="SaveActiveDebAuto_debAuto_estado" data-parametro="debAuto.estado" />
<label for="SaveActiveDebAuto_debAuto_token">debAuto.token</label> <input type="text" id="SaveActiveDebAuto_debAuto_token" data-parametro="debAuto.token" />
<label for="SaveActiveDebAuto_debAuto_fechaSiguienteCobro">debAuto.fechaSiguienteCobro</label> <input type="text" id="SaveActiveDebAuto_debAuto_fechaSiguienteCobro" data-parametro="debAuto.fechaSiguienteCobro" />
<label for="SaveActiveDebAuto_debAuto_plan">debAuto.plan</label> <input type="text" id="SaveActiveDebAuto_debAuto_plan" data-parametro="debAuto.plan" />
<label for="SaveActiveDebAuto_debAuto_sucursal">debAuto.sucursal</label> <input type="text" id="SaveActiveDebAuto_debAuto_sucursal" data-parametro="debAuto.sucursal" />
<label for="SaveActiveDebAuto_debAuto_medioPago">debAuto.medioPago</label> <input type="text" id="SaveActiveDebAuto_debAuto_medioPago" data-parametro="debAuto.medioPago" />
<label for="SaveActiveDebAuto_debAuto_identificacion">debAuto.identificacion</label> <input type="text" id="SaveActiveDebAuto_debAuto_identificacion" data-parametro="debAuto.identificacion" />
<input type="button" value="SaveActiveDebAuto" onclick="consultarInforme('SaveActiveDebAuto', '#m_SaveActiveDebAuto')" />
</fieldset>
<fieldset id="m_GetMotivosCancelacion"><legend>GetMotivosCancelacion</legend>
<input type="button" value="GetMotivosCancelacion" onclick="consultarInforme('GetMotivosCancelacion', '#m_GetMotivosCancelacion')" />
</fieldset>
<fieldset id="m_CancelarDebitoAutomatico"><legend>CancelarDebitoAutomatico</legend>
<label for="CancelarDebitoAutomatico_debAutoId">debAutoId</label> <input type="number" id="CancelarDebitoAutomatico_debAutoId" data-parametro="debAutoId" data-tipo="entero" value="0" />
<label for="CancelarDebitoAutomatico_comentario">comentario</label> <input type="text" id="CancelarDebitoAutomatico_comentario" data-parametro="comentario" />
<label for="CancelarDebitoAutomatico_motivos">motivos</label> <textarea id="CancelarDebitoAutomatico_motivos" data-parametro="motivos" data-tipo="json"></textarea>
<input type="button" value="CancelarDebitoAutomatico" onclick="consultarInforme('CancelarDebitoAutomatico', '#m_CancelarDebitoAutomatico')" />
</fieldset>
<fieldset id="m_GetTipoIdentificacion"><legend>GetTipoIdentificacion</legend>
<input type="button" value="GetTipoIdentificacion" onclick="consultarInforme('GetTipoIdentificacion', '#m_GetTipoIdentificacion')" />
</fieldset>
<fieldset id="m_GetDataClient"><legend>GetDataClient</legend>
<input type="button" value="GetDataClient" onclick="consultarInforme('GetDataClient', '#m_GetDataClient')" />
</fieldset>
</asp:Content>
