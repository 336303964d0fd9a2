<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.PlanEntrenamiento.Cliente_PlanEntrenamiento_PlanEntrenamiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Mi plan de entrenamiento</h3>
<div id="divRutina"></div>
<p><a id="lnkDescarga" href="#">Descargar mi plan de entrenamiento</a>
<asp:LinkButton ID="btEnviarCorreo" Text="Enviar correo" runat="server" OnClick="btEnviarCorreo_Click"></asp:LinkButton></p>
<script type="text/javascript">
  // The page's code leaves the member's last routine in window.idRutina; its web method CargarInformacionRutina answers the
  // routine, its exercises and goals and the member, shown here by day; the download page takes the gym and the member.
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function fecha(v) { var m = /\/Date\((-?\d+)\)\//.exec(v || ''); return m ? new Date(parseInt(m[1], 10)).toISOString().substring(0, 10) : (v || ''); }
  $(function () {
    if (!window.idRutina) { $('#divRutina').text('No tiene un plan de entrenamiento asignado'); $('#lnkDescarga').hide(); return; }
    $.ajax({ type: 'POST', url: 'PlanEntrenamiento.aspx/CargarInformacionRutina', data: JSON.stringify({ idRutina: window.idRutina }), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) {
        var info = r.d, rutina = info.rutina, nombres = {};
        $.each(info.objetivos || [], function (i, o) { nombres[o.idObjetivo] = o.nombre; });
        $('#lnkDescarga').attr('href', 'descargaEntrenamiento.aspx?id=' + rutina.idEmpresa + '&cli=' + encodeURIComponent(info.cliente.identificacion));
        $('#divRutina').html('<p>' + texto(info.cliente.nombre) + ': ' + texto(rutina.nombre) + ', ' + texto(rutina.dias) + ' días, vigente hasta ' + texto(fecha(rutina.fechaV)) + '</p>' +
          '<p>Objetivos: ' + texto($.map(rutina.objetivos || [], function (id) { return nombres[id]; }).join(', ') || 'ninguno') + '</p><p>' + texto(rutina.Comentarios) + '</p>' +
          '<table><tr><th>Día</th><th>Secuencia</th><th>Ejercicio</th><th>Grupo muscular</th><th>Tipo</th><th>Circuito</th><th>Series</th><th>Repeticiones</th><th>Peso</th><th>Tiempo</th><th>Descanso</th></tr>' +
          $.map(rutina.ejercicios || [], function (e) {
            return '<tr><td>' + texto(e.intDia) + '</td><td>' + texto(e.intSecuencia) + '</td><td>' + texto(e.nombreEjercicio) + '</td><td>' + texto(e.nombreGrupoMuscular) + '</td><td>' + texto(e.nombreTipoEjercicio) +
              '</td><td>' + texto(e.intCircuito) + '</td><td>' + texto(e.intSeries) + '</td><td>' + texto(e.intRepeticiones) + '</td><td>' + texto(e.floPeso) + '</td><td>' + texto(e.intTiempo) + '</td><td>' + texto(e.intDescanso) + '</td></tr>';
          }).join('') + '</table>');
      })
      .fail(function (x) { MostrarError((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  });
</script>
</asp:Content>
