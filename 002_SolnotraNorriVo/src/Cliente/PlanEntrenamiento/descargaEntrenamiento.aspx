<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.PlanEntrenamiento.Cliente_PlanEntrenamiento_DescargaEntrenamiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divPlan"></div>
<p><input type="button" id="btnDescargar" value="Descargar" onclick="descargar()" /></p>
<script type="text/javascript">
  // The page's code leaves the member's last routine in window.idRutina (the gym and the member come in the mail's link,
  // ?id=&cli=); its web methods CargarInformacionRutina (the routine, its exercises, goals, pictures and the member),
  // LogoABase64 and ImagenABase64 (the gym's logo and each exercise's picture as data URLs) make the plan, which
  // "Descargar" saves as a file.
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function fecha(v) { var m = /\/Date\((-?\d+)\)\//.exec(v || ''); return m ? new Date(parseInt(m[1], 10)).toISOString().substring(0, 10) : (v || ''); }
  function metodo(nombre, datos) {
    return $.ajax({ type: 'POST', url: 'descargaEntrenamiento.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .then(function (r) { return r.d; });
  }
  $(function () {
    if (!window.idRutina) { $('#divPlan').text('No tiene un plan de entrenamiento asignado'); $('#btnDescargar').hide(); return; }
    metodo('CargarInformacionRutina', { idRutina: window.idRutina }).done(function (info) {
      var rutina = info.rutina, nombres = {}, imagenes = {};
      $.each(info.objetivos || [], function (i, o) { nombres[o.idObjetivo] = o.nombre; });
      $('#divPlan').html('<img id="imgLogo" alt="" /><h3>Plan de entrenamiento de ' + texto(info.cliente.nombre) + '</h3>' +
        '<p>' + texto(rutina.nombre) + ' (' + texto(rutina.tipo) + '), ' + texto(rutina.dias) + ' días, vigente hasta ' + texto(fecha(rutina.fechaV)) + '</p>' +
        '<p>Objetivos: ' + texto($.map(rutina.objetivos || [], function (id) { return nombres[id]; }).join(', ') || 'ninguno') + '</p><p>' + texto(rutina.Comentarios) + '</p>' +
        '<table border="1"><tr><th>Día</th><th>Secuencia</th><th>Ejercicio</th><th></th><th>Grupo muscular</th><th>Tipo</th><th>Circuito</th><th>Series</th><th>Repeticiones</th><th>Peso</th><th>Tiempo</th><th>Descanso</th></tr>' +
        $.map(rutina.ejercicios || [], function (e) {
          return '<tr><td>' + texto(e.intDia) + '</td><td>' + texto(e.intSecuencia) + '</td><td>' + texto(e.nombreEjercicio) + '</td><td><img alt="" data-ejercicio="' + texto(e.idEjercicio) + '" /></td><td>' + texto(e.nombreGrupoMuscular) +
            '</td><td>' + texto(e.nombreTipoEjercicio) + '</td><td>' + texto(e.intCircuito) + '</td><td>' + texto(e.intSeries) + '</td><td>' + texto(e.intRepeticiones) + '</td><td>' + texto(e.floPeso) +
            '</td><td>' + texto(e.intTiempo) + '</td><td>' + texto(e.intDescanso) + '</td></tr>';
        }).join('') + '</table>');
      metodo('LogoABase64', { encabezado: true, modoCliente: true }).done(function (logo) { if (logo) $('#imgLogo').attr('src', logo); });
      $.each(info.imagenesVideos || [], function (i, iv) {
        if (iv.Imagen) metodo('ImagenABase64', { urlImagen: '../..' + iv.Imagen, encabezado: true, modoCliente: true }).done(function (img) { if (img) $('img[data-ejercicio="' + iv.Id + '"]').attr('src', img); });
      });
    }).fail(function (x) { MostrarError((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  });
  function descargar() {
    var hoy = new Date(), nombre = 'Mi_plan_de_entrenamiemto_' + hoy.getFullYear() + '-' + (hoy.getMonth() + 1) + '-' + hoy.getDate() + '.html';
    var archivo = new Blob(['<!DOCTYPE html><html><head><meta charset="utf-8"><title>' + nombre + '</title></head><body>' + $('#divPlan').html() + '</body></html>'], { type: 'text/html' });
    var enlace = document.createElement('a');
    enlace.href = URL.createObjectURL(archivo); enlace.download = nombre;
    document.body.appendChild(enlace); enlace.click(); document.body.removeChild(enlace);
  }
</script>
</asp:Content>
