<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Calendario" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>Sede <select id="selSucursal" onchange="cargarClases()"><%= ListSucursal %></select>
Clase <select id="selClase"><option value="0">SELECCIONE</option></select></p>
<p>Identificación del cliente <input type="text" id="txtCedula" list="listaClientes" /><datalist id="listaClientes"></datalist>
Intensidad <select id="selIntensidad"><option>Alta</option><option selected="selected">Media</option><option>Baja</option></select>
Posición <select id="selUbicacion"><option value="0">Sin posición</option></select>
Reserva periódica desde <input type="date" id="txtPeriodicaDesde" /> hasta <input type="date" id="txtPeriodicaHasta" />
<input type="button" id="btnHorarios" value="Ver horarios" onclick="cargarHorarios()" />
<input type="button" id="btnReservasCliente" value="Reservas del cliente" onclick="cargarReservas()" /></p>
<p id="pReserva" style="display:none"><span id="spnReserva"></span> <input type="button" id="btnConfirmar" value="Confirmar reserva" onclick="confirmarReserva()" /></p>
<div id="divMensaje"></div>
<div id="divHorarios"></div>
<div id="divReservas"></div>
<script type="text/javascript">
  // The page's web methods: GetDropDownInformation('Clases', branch) gives the branch's classes, GetEvens3 the class's
  // sessions of this month, cargarDatosReserva the client's booking data of a session (for a class with positions its
  // rows and columns), GuardarDatosReserva books the client into it (with the client's current plan, cdplusu 0),
  // ConsultaReservasClientes lists the client's active bookings and GuardarDatosAnulacion cancels one.
  function metodo(nombre, datos, alTerminar) {
    $('#divMensaje').text('');
    $.ajax({ type: 'POST', url: 'Calendario.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function cargarClases() {
    var suc = parseInt($('#selSucursal').val(), 10) || 0;
    $('#selClase').html('<option value="0">SELECCIONE</option>');
    if (suc == 0) return;
    metodo('GetDropDownInformation', { ddlName: 'Clases', intsucursal: suc }, function (clases) {
      $.each(clases || [], function (i, c) { $('#selClase').append($('<option>').val(c.Value).text(c.Description)); });
    });
  }
  var eventos = [];
  function cargarHorarios() {
    var hoy = new Date();
    $('#pReserva').hide();
    $('#selUbicacion').html('<option value="0">Sin posición</option>');
    metodo('GetEvens3', { sucursal: parseInt($('#selSucursal').val(), 10) || 0, cdclass: parseInt($('#selClase').val(), 10), cdProfesional: 0,
      mes: String(hoy.getMonth() + 1), year: String(hoy.getFullYear()) }, function (lista) {
      eventos = lista || [];
      $('#divHorarios').html($.map(eventos, function (ev, i) {
        return '<p>' + texto(ev.start) + ' - ' + texto(ev.end) + ' ' + texto(ev.title) + ' <input type="button" value="Reservar" onclick="reservar(' + i + ')" /> <a href="' + enlaceReservas(ev) + '">Reservas de la sesión</a> <a href="' + enlaceAsistencia(ev) + '">Asistencia</a> <input type="button" value="Posiciones ocupadas" onclick="cargarUbicaciones(' + i + ')" /> <input type="button" value="Reserva periódica" onclick="reservaPeriodica(' + i + ')" /> <input type="button" value="Cupos" onclick="cupos(' + i + ')" /></p>';
      }).join(''));
    });
  }
  // The session's bookings and each client's state (Empleado_EstadosCliente: the class, the timetable, the day and the class's name).
  function enlaceReservas(ev) {
    return '/Empleado/Empleado_EstadosCliente.aspx?cdclase=' + encodeURIComponent($('#selClase').val()) + '&cdhorario_clase=' + encodeURIComponent(ev.cdhorario_clase) +
      '&cdfecha_clase=' + encodeURIComponent((ev.start || '').split(/[ T]/)[0]) + '&claseNombre=' + encodeURIComponent(ev.title || '') +
      '&id=' + encodeURIComponent(new URLSearchParams(window.location.search).get('id') || '');
  }
  // The session's attendance (Empleado_AsistenciaCliente: the class, the session's day and its starting hour, the class's name).
  function enlaceAsistencia(ev) {
    var inicio = (ev.start || '').split(/[ T]/);
    return '/Empleado/Empleado_AsistenciaCliente.aspx?cdclase=' + encodeURIComponent($('#selClase').val()) + '&cdfecha_clase=' + encodeURIComponent(inicio[0]) +
      '&cdhorario_clase=' + encodeURIComponent((inicio[1] || '').substring(0, 5)) + '&claseNombre=' + encodeURIComponent(ev.title || '') +
      '&id=' + encodeURIComponent(new URLSearchParams(window.location.search).get('id') || '');
  }
  // A session chosen: its booking data for the client, and the positions it offers: for a class with positions, its own,
  // 1 to rows x columns as the member's booking page numbers them, less those taken (cargarDatosUbicaciones); else none.
  var sesionElegida = -1;
  function reservar(i) {
    var ev = eventos[i], sesion = (ev.start || '').replace('T', ' ').substring(0, 16) + ':00';
    var clase = { getcdclase: $('#selClase').val(), getFechaHora: sesion, getcdhorario_clase: String(ev.cdhorario_clase), getFecha: sesion, getHora: sesion };
    $('#pReserva').hide();
    metodo('cargarDatosReserva', { dato: JSON.stringify([$.extend({ getIdCliente: $('#txtCedula').val() }, clase)]) }, function (lista) {
      var d = (lista || [])[0] || {};
      metodo('cargarDatosUbicaciones', { dato: JSON.stringify([clase]) }, function (ocupadas) {
        var tomadas = $.map(ocupadas || [], function (u) { return u.UBICACION; });
        $('#selUbicacion').empty();
        if (d.UBICACION == 'SI') {
          for (var n = 1; n <= d.fila * d.col; n++) if ($.inArray(n, tomadas) < 0) $('#selUbicacion').append($('<option>').val(n).text(n));
        } else {
          $('#selUbicacion').append($('<option>').val('0').text('Sin posición'));
        }
        sesionElegida = i;
        $('#spnReserva').text(d.CLIENTE + ': ' + d.CLASE + ' ' + d.FechaReserva + ' ' + d.HORA_INICIO + ', cupos ' + d.CUPOS + ', tiquetes ' + d.TIQUETES +
          (d.UBICACION == 'SI' ? ', posiciones ' + d.fila + ' x ' + d.col : ''));
        $('#pReserva').show();
      });
    });
  }
  function confirmarReserva() {
    var ev = eventos[sesionElegida], inicio = (ev.start || '').split(/[ T]/), fin = (ev.end || '').split(/[ T]/);
    var dia = inicio[0].split('-');
    var dato = [{ getCedula: $('#txtCedula').val(), getcdhorario_clase: String(ev.cdhorario_clase), getFecha: dia.length == 3 ? dia[2] + '/' + dia[1] + '/' + dia[0] : inicio[0],
      getClase: ev.title, getIntensidad: $('#selIntensidad').val(), getUbicacion: $('#selUbicacion').val() || '0', getHorai: inicio[1] || '', getHoraf: fin[1] || '',
      getProfesor: ev.profesorP || ' ', getPlanActua: '0', getEspecial: 'false', getDataType: 'Factura' }];
    metodo('GuardarDatosReserva', { dato: JSON.stringify(dato) }, function (r) {
      $('#pReserva').hide();
      cargarReservas();
      $('#divMensaje').text(r.Respuesta ? 'Reserva ' + r.NumeroReserva + ': ' + r.Clase + ' ' + r.FechaInicio : 'No se realizó la reserva');
    });
  }
  function cargarReservas() {
    metodo('ConsultaReservasClientes', { dato: JSON.stringify([{ getIdCliente: $('#txtCedula').val() }]) }, function (lista) {
      $('#divReservas').html('<table><tr><th>Reserva</th><th>Clase</th><th>Fecha</th><th>Profesor</th><th>Estado</th><th></th></tr>' + $.map(lista || [], function (r) {
        return '<tr><td>' + texto(r.idreserva) + '</td><td>' + texto(r.Clase) + '</td><td>' + texto(r.Fecha_clase) + '</td><td>' + texto(r.Profesor) + '</td><td>' + texto(r.Estado) +
          '</td><td><input type="button" value="Anular" onclick="anular(\'' + r.idreserva + '\')" /> <input type="button" value="Asistió" onclick="asistencia(\'' + r.idreserva + '\')" /></td></tr>';
      }).join('') + '</table>');
    });
  }
  // The session's taken positions (cargarDatosUbicaciones) and a booking's attendance (GuardarDatosAsit).
  function cargarUbicaciones(i) {
    var ev = eventos[i], sesion = (ev.start || '').replace('T', ' ').substring(0, 16) + ':00';
    metodo('cargarDatosUbicaciones', { dato: JSON.stringify([{ getcdclase: $('#selClase').val(), getFechaHora: sesion, getcdhorario_clase: String(ev.cdhorario_clase), getFecha: sesion, getHora: sesion }]) },
      function (lista) {
        $('#divMensaje').text('Posiciones ocupadas: ' + ($.map(lista || [], function (u) { return u.UBICACION + ' (' + u.CLIENTE + ')'; }).join(', ') || 'ninguna'));
      });
  }
  function asistencia(id) {
    var dato = [{ getReservas: id, getcdhorario_clase: '0', getobservacion: 'Asistencia registrada en el calendario', getEstado: 'Asistio' }];
    metodo('GuardarDatosAsit', { dato: JSON.stringify(dato) }, function () { cargarReservas(); });
  }
  // The session (its weekday's timetable) booked each week from one date to another (GetEvensCalendarioR gives the
  // class's sessions at that hour in the span, ReservaPeriodica books those of the session's weekday with the client's
  // current plan).
  function reservaPeriodica(i) {
    var ev = eventos[i], inicio = (ev.start || '').split(/[ T]/), fin = (ev.end || '').split(/[ T]/);
    metodo('GetEvensCalendarioR', { fechaDesde: $('#txtPeriodicaDesde').val(), FechaHasta: $('#txtPeriodicaHasta').val(), reservaMasiva: false, cc: $('#txtCedula').val(),
      horaini: (inicio[1] || '').substring(0, 5), horafin: (fin[1] || '').substring(0, 5), cdClase: parseInt($('#selClase').val(), 10) }, function (lista) {
      var dia = new Date(inicio[0] + 'T00:00:00').getDay();
      var sesiones = $.grep(lista || [], function (s) { return new Date(s.start.split(/[ T]/)[0] + 'T00:00:00').getDay() == dia; });
      metodo('ReservaPeriodica', { lista: JSON.stringify(sesiones), ubicacion: $('#selUbicacion').val() || '0', intensidad: $('#selIntensidad').val(), cli_identifi: $('#txtCedula').val(),
        cdhorario_clase: String(ev.cdhorario_clase), cdPlusu: '0', typoPlan: 'Factura' }, function (r) { cargarReservas(); $('#divMensaje').text((r || []).join(' / ')); });
    });
  }
  // The session's free places (cargarDatosClases: a row per taken place, none when nobody booked it, and then the class's
  // capacity, the session's free and taken places as the list gave them), and the gym's clients for the identification box (cargarClientes).
  function cupos(i) {
    var ev = eventos[i], sesion = (ev.start || '').replace('T', ' ').substring(0, 16) + ':00';
    metodo('cargarDatosClases', { dato: JSON.stringify([{ getcdclase: $('#selClase').val(), getFechaHora: sesion, getcdhorario_clase: String(ev.cdhorario_clase), getFecha: sesion, getHora: sesion }]) },
      function (lista) {
        var c = (lista || [])[0] || { CUPOS: ev.cupo + ev.cantEst1 };
        $('#divMensaje').text(ev.title + ' ' + sesion + ': cupos disponibles ' + c.CUPOS);
      });
  }
  $(function () {
    metodo('cargarClientes', {}, function (lista) {
      $.each(lista || [], function (i, c) { $('#listaClientes').append($('<option>').val($.trim(c.idDocumento)).text(c.nombre)); });
    });
  });
  function anular(id) {
    var dato = [{ getReservas: id, getobservacion: 'Anulada por el gimnasio', getEstado: 'Anulada' }];
    metodo('GuardarDatosAnulacion', { dato: JSON.stringify(dato) }, function () { cargarReservas(); });
  }
</script>
</asp:Content>
