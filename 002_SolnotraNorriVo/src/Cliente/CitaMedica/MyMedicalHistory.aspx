<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.CitaMedica.Cliente_HistoriaClinica_MyMedicalHistory" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Mi historia médica</h3>
<p>Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" />
<input type="button" id="btnConsultar" value="Consultar mis consultas" onclick="consultar()" /></p>
<div id="divConsultas"></div>
<p><input type="button" id="btnVer" value="Ver la impresión" onclick="imprimir()" /> <input type="button" id="btnImprimir" value="Imprimir" onclick="window.print()" /></p>
<div id="divMensaje"></div>
<div id="divImpresion"></div>
<script src="/Empleado/ModuloMedico/ImpresionHistoria.js"></script>
<script type="text/javascript">
  // The page's web methods: getMedicalHistoryRequest lists the member's consultations between two dates, getConsultationDetail gives
  // the print of the chosen ones and getSignature the professionals' signatures; the browser prints the page.
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: location.pathname.replace(/^\/+/, '/') + '/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  $(function () { var hoy = new Date().toISOString().substring(0, 10); $('#txtDesde').val(hoy.substring(0, 5) + '01-01'); $('#txtHasta').val(hoy); });
  function consultar() {
    metodo('getMedicalHistoryRequest', { initialDate: $('#txtDesde').val(), endDate: $('#txtHasta').val() + 'T23:59:59' }, function (l) {
      if (!l || !l.length) { $('#divConsultas').text('No hay consultas para mostrar'); return; }
      $('#divConsultas').empty().append($('<table>').append('<tr><th></th><th>Cita No.</th><th>Fecha</th><th>Especialidad</th><th>Profesional</th></tr>', $.map(l, function (c) {
        return $('<tr>').append($('<td>').append($('<input type="checkbox" class="consulta" checked="checked">').val(c.medicalConsultationID)), $('<td>').text(c.numberAppointment),
          $('<td>').text(c.consultationDate), $('<td>').text(c.speciality), $('<td>').text(c.professionalName));
      })));
    });
  }
  function imprimir() {
    var ids = $('.consulta:checked').map(function () { return parseInt($(this).val(), 10); }).get();
    if (!ids.length) { $('#divMensaje').text('Seleccione las consultas a imprimir'); return; }
    metodo('getConsultationDetail', { consultations: ids }, function (l) {
      $('#divImpresion').empty().append($.map(l || [], function (h) { return $('<div class="historia">').append(pintarHistoria(h)); }));
      metodo('getSignature', { consultations: ids }, function (f) { pintarFirmas('#divImpresion', f); });
    });
  }
</script>
</asp:Content>
