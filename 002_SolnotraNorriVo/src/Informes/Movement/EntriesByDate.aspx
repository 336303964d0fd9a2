<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Movement.EntriesByDate" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#branchId, #GetEntriesByClient_branchId')"><%= ListEmpresa %></select>
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="epsId">epsId</label> <input type="number" id="epsId" data-parametro="epsId" data-tipo="entero" value="0" />
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="clientId">clientId</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="plan">plan</label> <input type="text" id="plan" data-parametro="plan" value="" />
<label for="initialHour">initialHour</label> <input type="time" id="initialHour" data-parametro="initialHour" value="00:00" />
<label for="finalHour">finalHour</label> <input type="time" id="finalHour" data-parametro="finalHour" value="23:59" />
<label for="filterByPlan">filterByPlan</label> <input type="checkbox" id="filterByPlan" data-parametro="filterByPlan" />
<label for="groupByClient">groupByClient</label> <input type="checkbox" id="groupByClient" data-parametro="groupByClient" />
<label for="includeEmployee">includeEmployee</label> <input type="checkbox" id="includeEmployee" data-parametro="includeEmployee" />
<label for="onlyAgreement">onlyAgreement</label> <input type="checkbox" id="onlyAgreement" data-parametro="onlyAgreement" />
<label for="includeOnlyEmployee">includeOnlyEmployee</label> <input type="checkbox" id="includeOnlyEmployee" data-parametro="includeOnlyEmployee" />
<label for="groupId">groupId</label> <select id="groupId" data-parametro="groupId" data-tipo="entero"><option value="0">Todos</option></select>
<label for="groupEntriesByClient">groupEntriesByClient</label> <input type="checkbox" id="groupEntriesByClient" data-parametro="groupEntriesByClient" />
<label for="groupByWeek">groupByWeek</label> <input type="checkbox" id="groupByWeek" data-parametro="groupByWeek" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport', '#filtrosInforme')" />
<fieldset id="m_GetEntriesByClient"><legend>Entradas del cliente</legend>
<label for="GetEntriesByClient_clientId">clientId</label> <input type="text" id="GetEntriesByClient_clientId" data-parametro="clientId" />
<label for="GetEntriesByClient_dateEntry">dateEntry</label> <input type="text" id="GetEntriesByClient_dateEntry" data-parametro="dateEntry" />
<label for="GetEntriesByClient_invoiceId">invoiceId</label> <input type="number" id="GetEntriesByClient_invoiceId" data-parametro="invoiceId" data-tipo="entero" value="0" />
<label for="GetEntriesByClient_branchId">branchId</label> <select id="GetEntriesByClient_branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<input type="button" value="Entradas del cliente" onclick="consultarInforme('GetEntriesByClient', '#m_GetEntriesByClient')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('GetDropDownInformation', {'ddlName': 'Seller'}, '#ddlcomercialEmpleado', 'Value', 'Description');
lista('GetGroup', {}, '#groupId', 'key', 'value');
</script>
</asp:Content>
