<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfEntrenamientoPersonalizado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Entrenamiento personalizado</h3>
<div id="filtrosInforme">
<label for="fechaDesde">Desde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">Hasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="nitempresa">Empresa (0: todas)</label> <input type="text" id="nitempresa" data-parametro="nitempresa" value="0" />
<label for="idSucursal">Sucursal (0: todas)</label> <input type="number" id="idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<label for="consolidado">Consolidado</label> <input type="checkbox" id="consolidado" data-parametro="consolidado" />
<label for="onlySelled">Solo los vendidos</label> <input type="checkbox" id="onlySelled" data-parametro="onlySelled" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInforme')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // Each branch's row holds its charges (cobroAdicional): one line of the table for each branch and charge.
  var mostrarFilas = mostrarInforme;
  mostrarInforme = function (datos) {
    var filas = [];
    $.each(datos || [], function (i, s) { $.each(s.cobroAdicional || [], function (j, c) { filas.push({ sucursal: s.sucursal, cobroAdicional: c.cobroAdicional, cantidad: c.cantidad, valor: c.valor }); }); });
    mostrarFilas(filas);
  };
</script>
</asp:Content>
