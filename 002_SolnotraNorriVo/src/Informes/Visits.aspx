<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Visits" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de visitas</h3>
<div id="filtrosInforme">
<label for="startDate">Desde</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">Hasta</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="visitorId">Visitante</label> <input type="text" id="visitorId" data-parametro="visitorId" />
<label for="whoRegistered">Registró (identificación del empleado)</label> <input type="text" id="whoRegistered" data-parametro="whoRegistered" />
<label for="visitedPerson">Visitado (identificación del empleado)</label> <input type="text" id="visitedPerson" data-parametro="visitedPerson" />
<label for="company">Empresa</label> <select id="company" data-parametro="company" onchange="sucursalesInforme(this, '#idsucursal')"><%= ListEmpresa %></select>
<label for="idsucursal">Sucursal</label> <select id="idsucursal" data-parametro="idsucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetVisitsToReport', '#filtrosInforme')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('GetDropDownInformation', {'ddlName': 'Seller'}, '#ddlcomercialEmpleado', 'Value', 'Description');
</script>
</asp:Content>
