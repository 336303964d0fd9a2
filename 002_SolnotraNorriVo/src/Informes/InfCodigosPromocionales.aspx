<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfCodigosPromocionales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Códigos promocionales</h3>
<div id="filtrosInforme">
<label for="fechaInicio">Desde</label> <input type="date" id="fechaInicio" data-parametro="fechaInicio" />
<label for="fechaFin">Hasta</label> <input type="date" id="fechaFin" data-parametro="fechaFin" />
<label for="tipoCodigo">Tipo (0: todos, 1: convenio, 2: referido)</label> <select id="tipoCodigo" data-parametro="tipoCodigo" data-tipo="entero"><option value="0">Todos</option></select>
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#sucursal')"><%= ListEmpresa %></select>
<label for="sucursal">Sucursal</label> <select id="sucursal" data-parametro="sucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="codigo">Código (vacío: todos)</label> <input type="text" id="codigo" data-parametro="codigo" />
<label for="ddlcomercialEmpleado">Vendedor (0: todos)</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInformeCodigosPromocionales')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods: the codes' kinds (cargarMaestroCodigos) and the sellers.
llamarPagina('cargarMaestroCodigos', {}, function (filas) {
    $.each(filas || [], function (i, o) { $('#tipoCodigo').append($('<option>').val(o.CodigoID).text(o.CodigoID)); });
});
llamarPagina('GetDropDownInformation', { ddlName: 'Seller' }, function (filas) {
    $.each(filas || [], function (i, o) { $('#ddlcomercialEmpleado').append($('<option>').val(o.Value).text(o.Description)); });
});
</script>
</asp:Content>
