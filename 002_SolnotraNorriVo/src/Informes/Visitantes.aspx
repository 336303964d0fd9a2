<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Visitantes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#idSucursal')"><%= ListEmpresa %></select>
<label for="idSucursal">idSucursal</label> <select id="idSucursal" data-parametro="idSucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="fechaDesde">fechaDesde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">fechaHasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="incluirCliente">incluirCliente</label> <input type="checkbox" id="incluirCliente" data-parametro="incluirCliente" checked="checked" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <select id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInforme', '#filtrosInforme')" />
<div id="resultadoInforme"></div>
<script>
// The form's lists from the page's own web methods.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
lista('cargarAsesores', {}, '#ddlcomercialEmpleado', 'identificacion', 'nombre');
</script>
</asp:Content>
