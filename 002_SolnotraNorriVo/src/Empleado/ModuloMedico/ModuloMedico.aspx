<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.ModuloMedico.Empleado_ModuloMedico_ModuloMedico" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Módulo médico</h3>
<p>Cliente (nombre o identificación) <input type="text" id="txtFiltro" /> <input type="button" id="btnBuscar" value="Buscar clientes" onclick="buscar()" /></p>
<div id="divClientes"></div>
<div id="divCitas"></div>
<p><input type="button" id="btnPendientes" value="Clientes con historia clínica pendiente" onclick="pendientes()" /></p>
<div id="divPendientes"></div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's web methods: getClientsFilter finds clients, getAppointmentMedical gives the signed-in professional's
  // appointments of a client (attended through the clinical history, type 1), getClientsWithPendingsCH the clients whose
  // history the professional left open (type 2, a consultation without appointment).
  var gimnasio = new URLSearchParams(location.search).get('id') || '1';
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: location.pathname.replace(/^\/+/, '/') + '/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function historia(parametros, texto) { return $('<a>').attr('href', 'HistoriaClinica.aspx?id=' + gimnasio + '&' + parametros).text(texto); }
  function buscar() {
    metodo('getClientsFilter', { filter: $('#txtFiltro').val() }, function (l) {
      $('#divCitas').empty();
      if (!l || !l.length) { $('#divClientes').text('No se encontraron clientes'); return; }
      $('#divClientes').empty().append($('<table>').append('<tr><th>Identificación</th><th>Nombre</th><th></th><th></th></tr>', $.map(l, function (c) {
        var id = c.key || String(c.id);
        return $('<tr>').append($('<td>').text(id), $('<td>').text(c.value),
          $('<td>').append($('<input type="button" value="Ver sus citas">').click(function () { citas(id); })),
          $('<td>').append(historia('type=2&idClient=' + encodeURIComponent(id), 'Consulta sin cita')));
      })));
    });
  }
  function citas(cliente) {
    metodo('getAppointmentMedical', { idClient: cliente }, function (l) {
      if (!l || !l.length) { $('#divCitas').text('El cliente no tiene citas con usted'); return; }
      $('#divCitas').empty().append($('<table>').append('<tr><th>Cita</th><th>Fecha</th><th>Hora</th><th></th></tr>', $.map(l, function (c) {
        return $('<tr>').append($('<td>').text(c.id), $('<td>').text(c.date), $('<td>').text(c.startTime + ' - ' + c.endTime),
          $('<td>').append(historia('type=1&idAppointment=' + c.id, 'Atender')));
      })));
    });
  }
  function pendientes() {
    metodo('getClientsWithPendingsCH', {}, function (l) {
      if (!l || !l.length) { $('#divPendientes').text('No hay historias pendientes'); return; }
      $('#divPendientes').empty().append($('<table>').append($.map(l, function (c) {
        var id = c.key || String(c.id);
        return $('<tr>').append($('<td>').text(id), $('<td>').text(c.value), $('<td>').append(historia('type=2&idClient=' + encodeURIComponent(id), 'Continuar la historia')));
      })));
    });
  }
</script>
</asp:Content>
