<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.AsignarCitas_Old" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<p>Sede <asp:DropDownList ID="ddlSucursales" runat="server" OnSelectedIndexChanged="ddlSucursales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
Profesional <asp:DropDownList ID="ddlProfesionales" runat="server" OnSelectedIndexChanged="ddlProfesionales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
Especialidad <select id="selEspecialidad"><option value="1">Médico</option><option value="2">Fisioterapeuta</option><option value="3">Evaluador</option><option value="4">Nutricionista</option></select></p>
<p>Identificación del paciente <input type="text" id="txtCliente" />
Identificación del profesional <input type="text" id="txtProfesional" />
Fecha <input type="date" id="txtFecha" /> Hora inicial <input type="time" id="txtHoraInicial" /> Hora final <input type="time" id="txtHoraFinal" />
<input type="button" id="btnRegistrarCita" value="Registrar cita" onclick="registrarCita()" /></p>
<p><input type="button" id="btnDisponibles" value="Ver citas disponibles" onclick="disponibles()" /></p>
<div id="divDisponibles"></div>
<p>Cita bloqueada (id) <input type="text" id="txtCitaBloqueada" /> <input type="button" id="btnLiberar" value="Liberar cita bloqueada" onclick="liberar()" /></p>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's web methods (the branch is the page's own list): registrarCita books the appointment (tipo 1, an appointment of a patient) and answers the page's message.
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'AsignarCitas.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  // cargarCitasDisponibles: the free slots of the chosen specialty in the chosen branch; "Tomar" puts one in the form.
  function disponibles() {
    metodo('cargarCitasDisponibles', { dato: $('#selEspecialidad').val() || '0', dsucursal: parseInt($('select[name$=ddlSucursales]').val() || '0', 10) }, function (l) {
      var libres = $.grep(l || [], function (c) { return c.strEstado === 'Activo'; });
      if (!libres.length) { $('#divDisponibles').text('No hay citas disponibles'); return; }
      $('#divDisponibles').empty().append($('<table>').append($('<tr><th>Profesional</th><th>Inicio</th><th>Fin</th><th></th></tr>'), $.map(libres, function (c) {
        return $('<tr>').append($('<td>').text(c.title), $('<td>').text(c.start.replace('T', ' ')), $('<td>').text(c.end.replace('T', ' ')),
          $('<td>').append($('<input type="button" value="Tomar">').click(function () {
            $('#txtProfesional').val(c.profesorP); $('#txtFecha').val(c.start.substring(0, 10));
            $('#txtHoraInicial').val(c.start.substring(11, 16)); $('#txtHoraFinal').val(c.end.substring(11, 16));
          })));
      })));
    });
  }
  function liberar() { metodo('LiberarCitaBloqueada', { idcita: $('#txtCitaBloqueada').val() }, function (m) { $('#divMensaje').text(m); }); }
  function registrarCita() {
    var fecha = $('#txtFecha').val();
    var dato = [{ tipo: '1', idCliente: $('#txtCliente').val(), idEspecialidad: $('#selEspecialidad').val() || '0', idProfesional: $('#txtProfesional').val(),
      nombreProfesional: $('#txtProfesional').val(), idSucursal: $('select[name$=ddlSucursales]').val() || '0', fechaCita: fecha,
      horaInicial: fecha + ' ' + $('#txtHoraInicial').val(), horaFinal: fecha + ' ' + $('#txtHoraFinal').val() }];
    metodo('registrarCita', { dato: JSON.stringify(dato) }, function (m) { $('#divMensaje').text(m); });
  }
</script>
</asp:Content>
