<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Informes_InfReservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="strNit">Empresa</label> <select id="strNit" data-parametro="strNit" onchange="cargarSedes()"><%= ListEmpresa %></select>
<label for="branchId">Sede</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><%= ListSucursal %></select>
<label for="clientId">Cliente</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="initialDate">Desde</label> <input type="date" id="initialDate" data-parametro="initialDate" />
<label for="finalDate">Hasta</label> <input type="date" id="finalDate" data-parametro="finalDate" />
<label for="initialHour">Hora inicial</label> <input type="time" id="initialHour" data-parametro="initialHour" value="" />
<label for="finalHour">Hora final</label> <input type="time" id="finalHour" data-parametro="finalHour" value="" />
<label for="GClass">Clase</label> <select id="GClass" data-parametro="GClass"><option value="0">Todas</option></select>
<label for="coach">Profesor</label> <select id="coach" data-parametro="coach"><option value="0">Todos</option></select>
<label for="state">Estado</label> <input type="text" id="state" data-parametro="state" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getDataToReport')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
// The filters' lists from the page's web methods: the company's branches (GetBranches; every company: the gym's branches,
// GetDropDownInformation 'BranchOffices'), the gym's classes (GetDataGroupClass) and teachers (GetDataCoach).
function lista(metodo, datos, destino, clave, texto) {
    $.ajax({ type: 'POST', url: 'Informes_InfReservas.aspx/' + metodo, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (r) { $.each(r.d || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); }); });
}
function cargarSedes() {
    var nit = $('#strNit').val();
    $('#branchId').html('<option value="0">Todas</option>');
    if (nit == '0') lista('GetDropDownInformation', { ddlName: 'BranchOffices' }, '#branchId', 'Value', 'Description');
    else lista('GetBranches', { strNit: nit }, '#branchId', 'Value', 'Description');
}
$(function () { lista('GetDataGroupClass', {}, '#GClass', 'key', 'value'); lista('GetDataCoach', {}, '#coach', 'key', 'value'); });
</script>
</asp:Content>
