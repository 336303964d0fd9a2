<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfProyeccionClientes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Proyección de clientes</h3>
<div id="filtrosInforme">
<label for="fechaDesde">Desde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">Hasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#idSucursal')"><%= ListEmpresa %></select>
<label for="idSucursal">Sucursal</label> <select id="idSucursal" data-parametro="idSucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="consolidado">Consolidado</label> <input type="checkbox" id="consolidado" data-parametro="consolidado" checked="checked" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInforme')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // One block for each row of the answer: its figures and its lists.
  var mostrarBloque = mostrarInforme;
  mostrarInforme = function (datos) {
    if (!datos || !datos.length) { mostrarBloque(datos); return; }
    var todo = $('<div>');
    $.each(datos, function (i, s) { mostrarBloque(s); todo.append($('#resultadoInforme').children().detach()); });
    $('#resultadoInforme').empty().append(todo);
  };
</script>
</asp:Content>
