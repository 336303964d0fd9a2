<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Administration.ClientsWithVigentPlan" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="epsId">epsId</label> <input type="number" id="epsId" data-parametro="epsId" data-tipo="entero" value="0" />
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="includeInvoices">includeInvoices</label> <input type="checkbox" id="includeInvoices" data-parametro="includeInvoices" checked="checked" />
<label for="includeCourtesy">includeCourtesy</label> <input type="checkbox" id="includeCourtesy" data-parametro="includeCourtesy" />
<label for="company">company</label> <select id="company" data-parametro="company" onchange="sucursalesInforme(this, '#branchId')"><%= ListEmpresa %></select>
<label for="BitUnificarPlanesVigentesPorCliente">BitUnificarPlanesVigentesPorCliente</label> <input type="checkbox" id="BitUnificarPlanesVigentesPorCliente" data-parametro="BitUnificarPlanesVigentesPorCliente" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
<label for="tipoContrato">tipoContrato</label> <select id="tipoContrato" data-parametro="tipoContrato" data-tipo="entero"><option value="0">Todos</option></select>
<label for="estadoFirmaContrato">estadoFirmaContrato</label> <input type="number" id="estadoFirmaContrato" data-parametro="estadoFirmaContrato" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport', '#filtrosInforme')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('GetDropDownInformation', {'ddlName': 'Seller'}, '#ddlcomercialEmpleado', 'Value', 'Description');
lista('GetTiposContrato', {}, '#tipoContrato', 'key', 'value');
</script>
</asp:Content>
