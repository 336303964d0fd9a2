<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_ReservarCita" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Reservar cita médica</h3>
<p>Gimnasio <input type="text" id="txtGimnasio" value="1" /> Sede <input type="text" id="txtSede" value="1" /> Identificación <input type="text" id="txtCliente" /></p>
<p><input type="button" id="btnProfesionales" value="Cargar profesionales" onclick="profesionales()" /> Profesional <select id="selProfesional"></select>
<input type="button" id="btnCalendario" value="Ver citas disponibles" onclick="calendario('FillCalendar', $('#selProfesional').val())" /></p>
<p><input type="button" id="btnProfesiones" value="Cargar especialidades" onclick="profesiones()" /> Especialidad <select id="selProfesion"></select>
<input type="button" id="btnCalendarioProfesion" value="Ver citas disponibles de la especialidad" onclick="calendario('FillCalendarByProfesion', $('#selProfesion').val())" /></p>
<div id="divCitas"></div>
<p>Cita elegida: <span id="spCita"></span> <input type="button" id="btnReservar" value="Reservar cita" onclick="reservar()" />
<input type="button" id="btnPrefactura" value="¿Tengo una prefactura?" onclick="prefactura()" /></p>
<div id="divMensaje"></div>
<script type="text/javascript">
  // LoadProfessional / LoadProfessionsServer fill the choices, FillCalendar / FillCalendarByProfesion give the free slots,
  // SaveReserve books the chosen one (date yyyy-MM-dd, hours HH:mm:ss), ValidatePreInvoice tells whether the client owes a pre-invoice.
  var elegida = null;
  $(function () { var id = new URLSearchParams(location.search).get('id'); if (id) $('#txtGimnasio').val(id); });
  function llamar(metodo, datos, alTerminar) {
    $.ajax({ type: 'POST', url: location.pathname.replace(/^\/+/, '/') + '/' + metodo, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); }).fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function gim() { return parseInt($('#txtGimnasio').val(), 10); }
  function sede() { return parseInt($('#txtSede').val(), 10); }
  function llenar(sel, l) { $(sel).empty().append($.map(l || [], function (o) { return $('<option>').val(o.key).text(o.value); })); }
  function profesionales() { llamar('LoadProfessional', { idGym: gim(), idBranch: sede(), idClient: $('#txtCliente').val() }, function (l) { llenar('#selProfesional', l); }); }
  function profesiones() { llamar('LoadProfessionsServer', { idGym: gim() }, function (l) { llenar('#selProfesion', l); }); }
  function calendario(metodo, id) {
    llamar(metodo, { idGym: gim(), idBranch: sede(), idProfessional: id || '' }, function (l) {
      if (!l || !l.length) { $('#divCitas').text('No hay citas disponibles'); return; }
      $('#divCitas').empty().append($.map(l, function (c) {
        return $('<p>').append($('<a href="#">').text(c.start.replace('T', ' ') + ' - ' + c.end.split('T')[1] + ' ' + (c.title || '')).click(function () {
          elegida = { profesional: c.profesorP || $('#selProfesional').val(), fecha: c.start.substring(0, 10), inicio: c.start.substring(11), fin: c.end.substring(11) };
          $('#spCita').text(c.start.replace('T', ' ')); return false;
        }));
      }));
    });
  }
  function reservar() {
    if (!elegida) { $('#divMensaje').text('Elija una cita disponible'); return; }
    llamar('SaveReserve', { idGym: gim(), idBranch: sede(), idClient: $('#txtCliente').val(), professionalId: elegida.profesional, date: elegida.fecha, startHour: elegida.inicio, endHour: elegida.fin },
      function (m) { $('#divMensaje').text(m); });
  }
  function prefactura() { llamar('ValidatePreInvoice', { gymId: gim(), clientId: $('#txtCliente').val() }, function (n) { $('#divMensaje').text('Prefactura: ' + n); }); }
</script>
</asp:Content>
