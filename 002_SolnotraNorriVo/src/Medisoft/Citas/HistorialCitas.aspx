<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.HistorialCitas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
Sede <asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList>
Profesional <asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList>
<asp:DropDownList ID="txtSucursal" runat="server"></asp:DropDownList>
Desde <asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox>
Hasta <asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox>
Estado <select id="selEstado"><option>Todas</option><option>Pendiente por atención</option><option>Atendida</option><option>Cancelada</option><option>No Asisitio</option></select>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultar()" />
<div id="divMensaje"></div>
<div id="divCitas"></div>
<script type="text/javascript">
  // The page's web methods: getBranchServer fills the branches, historialDeCitas lists the appointments with the
  // filters (state in the words the list shows, professional, dates dd/mm/aaaa, branch).
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'HistorialCitas.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  $(function () {
    var sel = $('[id$="ddlSucursales"]').html('<option value="">Todas</option>');
    metodo('getBranchServer', {}, function (l) { $.each(l || [], function (i, o) { sel.append($('<option>').val(o.id).text(o.value)); }); });
  });
  // EliminarCita cancels an appointment, CambiarAsistidoCita marks that the patient came; the list is read again.
  function cancelar(id) { metodo('EliminarCita', { idCita: String(id) }, function (m) { $('#divMensaje').text(m || ''); consultar(); }); }
  function asistio(id, paciente) { metodo('CambiarAsistidoCita', { idCita: String(id), idpaciente: paciente }, function (r) { $('#divMensaje').text(r ? 'La cita quedó como asistida' : 'No se pudo marcar la cita'); consultar(); }); }
  function consultar() {
    var dato = [{ filter_estado: $('#selEstado').val(), filter_prof: $('[id$="ddlProfesionales"]').val() || '-1', filter_fecha_desde: $('[id$="txtVigenciaInicial"]').val(),
      filter_fecha_hasta: $('[id$="txtVigenciaFinal"]').val(), filter_sucu: $('[id$="ddlSucursales"]').val() || '' }];
    metodo('historialDeCitas', { dato: JSON.stringify(dato) }, function (lista) {
      $('#divCitas').html('<table><tr><th>Paciente</th><th>Profesional</th><th>Especialidad</th><th>Fecha</th><th>Hora</th><th>Estado</th><th>Sede</th><th></th></tr>' + $.map(lista || [], function (c) {
        return '<tr><td>' + texto(c.nombrePaciente) + '</td><td>' + texto(c.nombreProfesional) + '</td><td>' + texto(c.especialidad) + '</td><td>' + texto(c.fechaCita) +
          '</td><td>' + texto(c.horaCita) + '</td><td>' + texto(c.estado) + '</td><td>' + texto(c.sucursal) + '</td><td>' +
          (c.estado === 'Pendiente por atención' ? '<input type="button" value="Cancelar cita" onclick="cancelar(' + c.idCita + ')" /> <input type="button" value="Marcar como asistida" onclick="asistio(' + c.idCita + ', \'' + texto(c.idPaciente) + '\')" />' : '') + '</td></tr>';
      }).join('') + '</table>');
    });
  }
</script>
</asp:Content>
