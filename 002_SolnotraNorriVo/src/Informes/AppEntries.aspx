<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.AppEntries" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="strNit">strNit</label> <input type="text" id="strNit" data-parametro="strNit" value="0" />
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todos</option></select>
<label for="clientId">clientId</label> <input type="text" id="clientId" data-parametro="clientId" value="" />
<label for="initialDate">initialDate</label> <input type="date" id="initialDate" data-parametro="initialDate" />
<label for="finalDate">finalDate</label> <input type="date" id="finalDate" data-parametro="finalDate" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetAppEntries', '#filtrosInforme')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('GetDropDownInformation', {'ddlName': 'Seller'}, '#ddlcomercialEmpleado', 'Value', 'Description');
lista('GetDropDownInformation', {'ddlName': 'BranchOffices'}, '#branchId', 'Value', 'Description');
</script>
</asp:Content>
