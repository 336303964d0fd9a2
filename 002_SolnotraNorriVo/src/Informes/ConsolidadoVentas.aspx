<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ConsolidadoVentas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Consolidado de ventas</h3>
<div>
<label for="nit">Empresa</label> <select id="nit" onchange="sucursales()"><%= ListEmpresa %></select>
<label for="sucursal">Sucursal</label> <select id="sucursal"><option value="0">Todas</option></select>
<label for="desde">Desde</label> <input type="date" id="desde" />
<label for="hasta">Hasta</label> <input type="date" id="hasta" />
<label for="consolidado">Consolidado</label> <input type="checkbox" id="consolidado" checked="checked" />
<label for="formaPago">Forma de pago</label> <select id="formaPago"><option value="0">Todas</option></select>
</div>
<input type="button" value="Cantidades" onclick="informe('cargarInformeCantidades')" />
<input type="button" value="Ingresos" onclick="informe('cargarInformeIngresos')" />
<input type="button" value="Conceptos" onclick="llamar('getConceptos', {})" />
<div>
<label for="variable">Concepto (variable)</label> <input type="number" id="variable" value="6" />
<label for="plan">Plan (0: todos)</label> <input type="number" id="plan" value="0" />
<input type="button" value="Clientes del concepto" onclick="clientes()" />
<input type="button" value="Detalle por plan" onclick="porPlan()" />
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod]s: CargarSucursales fills the branches of the company chosen,
  // CargarFormasPago the payment methods; cargarInformeCantidades / cargarInformeIngresos answer a row for each concept
  // (its variable number), cargarClientes the clients behind a concept, GetPlanDetail its breakdown by plan.
  function llamar(metodo, datos, hecho) {
    $.ajax({ type: 'POST', url: window.location.pathname + '/' + metodo, data: JSON.stringify(datos),
             contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { (hecho || mostrarInforme)(r.d); })
      .fail(function (x) { MostrarError(x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
  function v(id) { return $('#' + id).val(); }
  function sucursales() {
    llamar('CargarSucursales', { nit: v('nit') }, function (lista) {
      $('#sucursal').html('<option value="0">Todas</option>');
      $.each(lista || [], function (i, s) { $('#sucursal').append($('<option>').val(s.Value).text(s.Description)); });
    });
  }
  function informe(metodo) {
    var datos = { idSucursal: parseInt(v('sucursal') || '0', 10), fechaDesde: v('desde'), fechaHasta: v('hasta'), consolidado: $('#consolidado').is(':checked'), nit: v('nit') };
    if (metodo == 'cargarInformeCantidades') datos.formaPago = parseInt(v('formaPago') || '0', 10);
    llamar(metodo, datos);
  }
  function clientes() {
    llamar('cargarClientes', { idVariable: parseInt(v('variable'), 10), idSucursal: parseInt(v('sucursal') || '0', 10), fechaDesde: v('desde'), fechaHasta: v('hasta'), planId: parseInt(v('plan') || '0', 10), nit: v('nit') });
  }
  function porPlan() {
    llamar('GetPlanDetail', { varId: parseInt(v('variable'), 10), branchId: parseInt(v('sucursal') || '0', 10), dateFrom: v('desde'), dateTo: v('hasta'), nit: v('nit') });
  }
  $(function () {
    sucursales();
    llamar('CargarFormasPago', {}, function (lista) {
      $.each(lista || [], function (i, f) { $('#formaPago').append($('<option>').val(f.pag_codigo).text(f.pag_descrip)); });
    });
  });
</script>
</asp:Content>
