<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_RealizarEjercicio" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<p>Cliente <%: nombre %> (<%: strIdentificacion %>), rutina <%: strRutina %>, día <%: strDia %>; en el gimnasio desde hace <%: tiempoHora %> h <%: tiempoMinuto %> min <%: tiempoSegundo %> s</p>
<h3 id="hTitulo"><%: titulo %></h3>
<p>Series <span id="spnSeries"><%: series %></span>, repeticiones <span id="spnRepeticiones"><%: repeticiones %></span>, duración <span id="spnDuracion"><%: duracion %></span>,
descanso <span id="spnDescanso"><%: tiempoDescanso %></span>, circuito <span id="spnCircuito"><%: circuito %></span></p>
<p id="pDescripcion"><%: descripcion %></p>
<p><a id="lnkVideo" href="<%: rutaVideo %>">Video del ejercicio</a> Tips: <span id="spnTips"></span></p>
<p>Medición (tipo <span id="spnMedicion"></span>): Tiempo <input type="number" id="txtTiempo" value="0" /> Peso <input type="number" id="txtPeso" value="0" />
Distancia <input type="number" id="txtDistancia" value="0" /> Repeticiones <input type="number" id="txtRepeticiones" value="<%: repeticiones %>" />
<input type="button" value="Guardar registro" onclick="guardarRegistro()" />
<input type="button" value="Siguiente ejercicio" onclick="siguiente()" />
<input type="button" value="Volver al plan" onclick="volver()" /></p>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The exercise of the query (identificacion, Rutina, Dia, Ejercicio) as the page's code reads it; its web methods give the
  // exercise's tips and measuring type, record what the client did and answer the next exercise of the day ("!!!"-separated:
  // video, title, series, repetitions, time, description, rest, exercise, circuit, ...) or "OK" when the day is done.
  var cliente = '<%= HttpUtility.JavaScriptStringEncode(strIdentificacion ?? "") %>', rutina = '<%= HttpUtility.JavaScriptStringEncode(strRutina ?? "") %>',
      dia = '<%= HttpUtility.JavaScriptStringEncode(strDia ?? "") %>', hechos = ['<%= HttpUtility.JavaScriptStringEncode(ejerciciosRealizados ?? "") %>'], circuito = <%= circuito %>;
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'RealizarEjercicio.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function actual() { return hechos[hechos.length - 1]; }
  function datosEjercicio() {
    metodo('cargarTips', { ejercicio: actual() }, function (r) { $('#spnTips').text(r || ''); });
    metodo('cargarTipoMedicionEjercicio', { strEjercicio: hechos.join(',') }, function (r) { $('#spnMedicion').text(r || ''); });
  }
  $(function () { if (actual()) datosEjercicio(); });
  function entero(id) { return parseInt($(id).val(), 10) || 0; }
  function guardarRegistro() {
    metodo('guardarRegistroEntrenamiento', { identificacion: cliente, intRutina: parseInt(rutina, 10), strEjercicio: hechos.join(','), intDia: parseInt(dia, 10),
      intTiempo: entero('#txtTiempo'), intPeso: entero('#txtPeso'), intDistancia: entero('#txtDistancia'), intRepeticiones: entero('#txtRepeticiones') },
      function (r) { $('#divMensaje').text(r || 'Registro guardado'); });
  }
  function siguiente() {
    metodo('cargarEjercicioClienteDia', { strRutina: rutina, strDia: dia, strEjercicios: hechos.join(','), circuito: circuito }, function (r) {
      if (r === 'OK') { $('#divMensaje').text('Terminó los ejercicios del día'); return; }
      var d = r.split('!!!');
      $('#lnkVideo').attr('href', d[0]); $('#hTitulo').text(d[1]); $('#spnSeries').text(d[2]); $('#spnRepeticiones').text(d[3]); $('#txtRepeticiones').val(d[3]);
      $('#spnDuracion').text(d[4]); $('#pDescripcion').text(d[5]); $('#spnDescanso').text(d[6]); $('#spnCircuito').text(d[8]);
      hechos.push(d[7]); circuito = parseInt(d[8], 10) || 0; $('#divMensaje').text(''); datosEjercicio();
    });
  }
  function volver() { window.location = 'RealizarPlanEntrenamiento.aspx?cedula=' + encodeURIComponent(cliente) + '&planEnt=' + encodeURIComponent(rutina) + '&Dia=' + encodeURIComponent(dia) + '&nombre=<%= HttpUtility.UrlEncode(nombre ?? "") %>'; }
</script>
</asp:Content>
