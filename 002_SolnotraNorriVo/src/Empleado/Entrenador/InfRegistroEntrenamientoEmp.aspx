<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_InfRegistroEntrenamientoEmp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<h3>Registro de entrenamiento de un cliente</h3>
<p>Cliente (identificación o nombre) <input type="text" id="txtBuscar" /> <input type="button" value="Buscar clientes con rutina" onclick="buscar()" />
<select id="ddlCliente" onchange="planes()"></select></p>
<p>Plan de entrenamiento <select id="ddlPlan"><option value="0"></option></select>
Ejercicio <select id="ddlEjercicio"><%= ejerciciosList %></select>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" />
<input type="button" value="Ver informe" onclick="informe()" /></p>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's web methods: ConsultarClientes(text) answers the clients with a routine (label: identification, value: name);
  // ConsultarPlanEntrenamiento(identificacion) the client's plans as options; the report opens presentacionInforme with
  // the client, plan, dates and exercise (0: all).
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'InfRegistroEntrenamientoEmp.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function buscar() {
    metodo('ConsultarClientes', { text: $('#txtBuscar').val() }, function (l) {
      $('#ddlCliente').html('<option value="">(' + (l || []).length + ' clientes)</option>' + $.map(l || [], function (c) { return '<option value="' + texto(c.label) + '">' + texto(c.label + ' ' + c.value) + '</option>'; }).join(''));
    });
  }
  function planes() { metodo('ConsultarPlanEntrenamiento', { identificacion: $('#ddlCliente').val() }, function (h) { $('#ddlPlan').html(h); }); }
  function informe() {
    if (!$('#ddlCliente').val()) { $('#divMensaje').text('Seleccione un cliente'); return; }
    window.open('presentacionInforme.aspx?cedula=' + encodeURIComponent($('#ddlCliente').val()) + '&plan=' + ($('#ddlPlan').val() || '0') + '&fechaDesde=' + $('#txtDesde').val() +
      '&fechaHasta=' + $('#txtHasta').val() + '&ejercicio=' + ($('#ddlEjercicio').val() || '0'));
  }
</script>
</asp:Content>
