<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfEntrenamientoPersonalizado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Entrenamiento personalizado</h3>
<div id="filtrosInforme">
<label for="fechaDesde">Desde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">Hasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="nitempresa">Empresa (0: todas)</label> <input type="text" id="nitempresa" data-parametro="nitempresa" value="0" onchange="sucursales()" />
<label for="idSucursal">Sucursal (0: todas)</label> <select id="idSucursal" data-parametro="idSucursal" data-tipo="entero"><option value="0">Todas</option></select>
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
<script>
// The branches of the company whose nit the form names, from the page's own web method.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
function sucursales() {
    $('#idSucursal').find('option:gt(0)').remove();
    lista('CargarSucursales', { nit: $('#nitempresa').val() }, '#idSucursal', 'Value', 'Description');
}
sucursales();
</script>
</asp:Content>
