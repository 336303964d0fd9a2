<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfDemograficosObjetivos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe demográfico y de objetivos</h3>
<div id="filtrosInforme">
<label for="fechaDesde">Desde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">Hasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#idSucursal')"><%= ListEmpresa %></select>
<label for="idSucursal">Sucursal</label> <select id="idSucursal" data-parametro="idSucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="consolidado">Consolidado</label> <input type="checkbox" id="consolidado" data-parametro="consolidado" checked="checked" />
<label for="incluirFactura">Facturas</label> <input type="checkbox" id="incluirFactura" data-parametro="incluirFactura" checked="checked" />
<label for="incluirCortesia">Cortesías</label> <input type="checkbox" id="incluirCortesia" data-parametro="incluirCortesia" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInforme')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // One block for each branch of the answer: its counts and its lists.
  var mostrarBloque = mostrarInforme;
  mostrarInforme = function (datos) {
    if (!datos || !datos.length) { mostrarBloque(datos); return; }
    var todo = $('<div>');
    $.each(datos, function (i, s) { mostrarBloque(s); todo.append($('#resultadoInforme').children().detach()); });
    $('#resultadoInforme').empty().append(todo);
  };
</script>
</asp:Content>
