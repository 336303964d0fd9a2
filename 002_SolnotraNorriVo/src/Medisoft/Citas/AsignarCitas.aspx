<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.AsignarCitas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>Sede <select id="selSucursal"></select> Especialidad <select id="selEspecialidad"></select></p>
<p>Identificación del paciente <input type="text" id="txtCliente" />
Identificación del profesional <input type="text" id="txtProfesional" />
Fecha <input type="date" id="txtFecha" /> Hora inicial <input type="time" id="txtHoraInicial" /> Hora final <input type="time" id="txtHoraFinal" />
<input type="button" id="btnRegistrarCita" value="Registrar cita" onclick="registrarCita()" /></p>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's web methods: ConsultarSucursales and ConsultarProfesiones fill the branch and specialty choices,
  // registrarCita books the appointment (tipo 1, an appointment of a patient) and answers the page's message.
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'AsignarCitas.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function llenar(sel, lista) { $.each(lista || [], function (i, o) { $(sel).append($('<option>').val(o.Value).text(o.Description)); }); }
  $(function () {
    metodo('ConsultarSucursales', {}, function (l) { llenar('#selSucursal', l); });
    metodo('ConsultarProfesiones', {}, function (l) { llenar('#selEspecialidad', l); });
  });
  function registrarCita() {
    var fecha = $('#txtFecha').val();
    var dato = [{ tipo: '1', idCliente: $('#txtCliente').val(), idEspecialidad: $('#selEspecialidad').val() || '0', idProfesional: $('#txtProfesional').val(),
      nombreProfesional: $('#txtProfesional').val(), idSucursal: $('#selSucursal').val() || '0', fechaCita: fecha,
      horaInicial: fecha + ' ' + $('#txtHoraInicial').val(), horaFinal: fecha + ' ' + $('#txtHoraFinal').val() }];
    metodo('registrarCita', { dato: JSON.stringify(dato) }, function (m) { $('#divMensaje').text(m); });
  }
</script>
</asp:Content>
