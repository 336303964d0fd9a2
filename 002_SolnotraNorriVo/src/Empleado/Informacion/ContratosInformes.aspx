<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_ContratosInformes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de contratos</h3>
<div id="filtrosInforme">
<label for="rpt_Fechadesde">Desde</label> <input type="date" id="rpt_Fechadesde" data-parametro="rpt.Fechadesde" />
<label for="rpt_Fechahasta">Hasta</label> <input type="date" id="rpt_Fechahasta" data-parametro="rpt.Fechahasta" />
<label for="rpt_identificacion">Cliente (vacío: todos)</label> <input type="text" id="rpt_identificacion" data-parametro="rpt.identificacion" />
<label for="rpt_empresa">Empresa</label> <select id="rpt_empresa" onchange="sucursales()"><%= ListEmpresa %></select>
<label for="rpt_sucursales">Sucursal</label> <select id="rpt_sucursales" data-parametro="rpt.sucursales" data-tipo="entero"><option value="0">Todas</option></select>
<label for="rpt_tipocontrato">Tipo de contrato</label> <select id="rpt_tipocontrato" data-parametro="rpt.tipocontrato" data-tipo="entero"><%= ListTipocontrato %></select>
<label for="rpt_comercial">Vendedor</label> <select id="rpt_comercial" data-parametro="rpt.ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('CargarReporte')" />
<fieldset id="m_GetContractsToPrint"><legend>Imprimir contratos</legend>
<label for="GetContractsToPrint_lista">Números de los contratos (separados por coma)</label> <input type="text" id="GetContractsToPrint_lista" />
<input type="hidden" id="GetContractsToPrint_json" data-parametro="contractsToPrint" data-tipo="json" />
<input type="button" value="Contratos para imprimir" onclick="$('#GetContractsToPrint_json').val(JSON.stringify($.map($('#GetContractsToPrint_lista').val().split(','), function (n) { return parseInt(n, 10); }))); consultarInforme('GetContractsToPrint', '#m_GetContractsToPrint')" />
</fieldset>
<fieldset id="m_Preguntas"><legend>Preguntas de un contrato</legend>
<label for="Preguntas_cdcontrato">Contrato</label> <input type="number" id="Preguntas_cdcontrato" data-parametro="cdcontrato" data-tipo="entero" value="0" />
<input type="button" value="Ver preguntas" onclick="consultarInforme('Preguntas', '#m_Preguntas')" />
</fieldset>
<fieldset id="m_CargarDatos"><legend>Encabezado del informe</legend>
<input type="button" value="Encabezado del informe" onclick="consultarInforme('CargarDatos', '#m_CargarDatos')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The filters' lists from the page's own methods: the chosen company's branches (CargarSucursales) and the sellers
// (GetDropDownInformation 'Seller').
function opciones(destino, metodo, datos) {
    llamarPagina(metodo, datos, function (lista) {
        $(destino).find('option:gt(0)').remove();
        $.each(lista || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
function sucursales() { opciones('#rpt_sucursales', 'CargarSucursales', { nit: $('#rpt_empresa').val() || '' }); }
$(function () { sucursales(); opciones('#rpt_comercial', 'GetDropDownInformation', { ddlName: 'Seller' }); });
</script>
</asp:Content>
