<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformedePasivosModulo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="strNit">strNit</label> <input type="text" id="strNit" data-parametro="strNit" value="0" onchange="sedes()" />
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="clientId">clientId</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="initialDate">initialDate</label> <input type="date" id="initialDate" data-parametro="initialDate" />
<label for="finalDate">finalDate</label> <input type="date" id="finalDate" data-parametro="finalDate" />
<label for="cmbFiltroPlan">cmbFiltroPlan</label> <select id="cmbFiltroPlan" data-parametro="cmbFiltroPlan"><option value="0">Todos</option></select>
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('CargarInformePasivos')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods: the company's branches (every company: the gym's branches,
// GetDropDownInformation 'BranchOffices'), the active plans and the sellers.
function lista(metodo, datos, destino) {
    llamarPagina(metodo, datos, function (filas) {
        $(destino).find('option:gt(0)').remove();
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
function sedes() {
    var nit = $('#strNit').val();
    if (nit == '0') lista('GetDropDownInformation', { ddlName: 'BranchOffices' }, '#branchId');
    else lista('GetBranches', { strNit: nit }, '#branchId');
}
sedes();
lista('ConsultaPlanesActivos', { nit: $('#strNit').val() }, '#cmbFiltroPlan');
lista('GetDropDownInformation', { ddlName: 'Seller' }, '#ddlcomercialEmpleado');
</script>
</asp:Content>
