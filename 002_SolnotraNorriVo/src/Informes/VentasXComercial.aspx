<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.VentasXComercial" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="nit">nit</label> <select id="nit" data-parametro="nit"><%= ListEmpresa %></select>
<label for="idSucursal">idSucursal</label> <select id="idSucursal" data-parametro="idSucursal" data-tipo="entero"><option value="0">Todos</option></select>
<label for="fechaDesde">fechaDesde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">fechaHasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="idAsesor">idAsesor</label> <select id="idAsesor" data-parametro="idAsesor"><option value="0">Todos</option></select>
<label for="incDetalleFact">incDetalleFact</label> <input type="checkbox" id="incDetalleFact" data-parametro="incDetalleFact" />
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
lista('cargarAsesores', {}, '#idAsesor', 'identificacion', 'nombre');
lista('cargarSucursales', {}, '#idSucursal', 'id', 'nombre');
</script>
</asp:Content>
