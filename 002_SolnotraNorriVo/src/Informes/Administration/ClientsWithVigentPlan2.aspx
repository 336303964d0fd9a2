<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Administration.ClientsWithVigentPlan2" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="company">company</label> <select id="company" data-parametro="company" onchange="lista('CargarSucursales', { nit: this.value }, '#branchId', 'Value', 'Description')"><option value="0">Todas</option></select>
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="epsId">epsId</label> <select id="epsId" data-parametro="epsId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="includeInvoices">includeInvoices</label> <input type="checkbox" id="includeInvoices" data-parametro="includeInvoices" checked="checked" />
<label for="includeCourtesy">includeCourtesy</label> <input type="checkbox" id="includeCourtesy" data-parametro="includeCourtesy" />
<label for="BitUnificarPlanesVigentesPorCliente">BitUnificarPlanesVigentesPorCliente</label> <input type="checkbox" id="BitUnificarPlanesVigentesPorCliente" data-parametro="BitUnificarPlanesVigentesPorCliente" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
<label for="tipoContrato">tipoContrato</label> <select id="tipoContrato" data-parametro="tipoContrato" data-tipo="entero"><option value="0">Todos</option></select>
<label for="estadoFirmaContrato">estadoFirmaContrato</label> <input type="number" id="estadoFirmaContrato" data-parametro="estadoFirmaContrato" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport', '#filtrosInforme')" />
<fieldset id="m_getReportAdditionalIncome"><legend>getReportAdditionalIncome</legend>
<label for="ai_nitCompany">nitCompany</label> <select id="ai_nitCompany" data-parametro="JsonAdditional.nitCompany" onchange="lista('getBranchesServer', { nit: this.value }, '#ai_IdBranch', 'Value', 'Description')"><option value="0">Todas</option></select>
<label for="ai_IdBranch">IdBranch</label> <select id="ai_IdBranch" data-parametro="JsonAdditional.IdBranch" data-tipo="entero"><option value="0">Todas</option></select>
<label for="ai_startDate">startDate</label> <input type="date" id="ai_startDate" data-parametro="JsonAdditional.startDate" />
<label for="ai_endDate">endDate</label> <input type="date" id="ai_endDate" data-parametro="JsonAdditional.endDate" />
<label for="ai_startTime">startTime</label> <input type="datetime-local" id="ai_startTime" data-parametro="JsonAdditional.startTime" />
<label for="ai_endTime">endTime</label> <input type="datetime-local" id="ai_endTime" data-parametro="JsonAdditional.endTime" />
<input type="button" value="getReportAdditionalIncome" onclick="consultarInforme('getReportAdditionalIncome', '#m_getReportAdditionalIncome')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods: companies, their branches, sellers, EPS and contract types.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $(destino).find('option:gt(0)').remove();
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('getCompaniesServer', {}, '#company, #ai_nitCompany', 'Value', 'Description');
lista('GetDropDownInformation', { ddlName: 'Seller' }, '#ddlcomercialEmpleado', 'Value', 'Description');
lista('GetEPS', {}, '#epsId', 'key', 'value');
lista('GetTiposContrato', {}, '#tipoContrato', 'key', 'value');
</script>
</asp:Content>
