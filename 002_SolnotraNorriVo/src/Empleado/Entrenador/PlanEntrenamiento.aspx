<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_PlanEntrenamiento1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Plantillas de planes de entrenamiento</h3>
<p>Nombre de la plantilla <input type="text" id="txtDescripcion" />
Ciclo <input type="text" id="txtCiclo" />
Orientado a <select id="ddlOrientado"><option value="3">Todos</option><option value="1">Masculino</option><option value="2">Femenino</option></select>
Días <input type="text" id="txtDias" value="1" />
Tipo de rutina <input type="number" id="txtTipoRutina" value="1" />
Objetivos <select id="ddlObjetivos" multiple="multiple"></select></p>
<fieldset><legend>Ejercicios de la plantilla</legend>
Grupo muscular <select id="ddlGrupo" onchange="cargarEjercicios()"><option value="0">Todos</option></select>
Ejercicio <select id="ddlEjercicio"></select>
Tipo <select id="ddlTipo"><option>Flexibilidad</option><option selected="selected">Fuerza</option><option>Cardio</option></select>
Día <input type="number" id="txtDia" value="1" />
Secuencia <input type="number" id="txtSecuencia" value="1" />
Circuito <input type="number" id="txtCircuito" value="0" />
Series <input type="number" id="txtSeries" value="3" />
Repeticiones <input type="number" id="txtRepeticiones" value="10" />
Peso <input type="number" id="txtPeso" value="0" />
Tiempo <input type="number" id="txtTiempo" value="0" />
Descanso <input type="number" id="txtDescanso" value="0" />
<input type="button" value="Agregar ejercicio" onclick="agregarEjercicio()" />
<div id="divEjercicios"></div>
</fieldset>
<p><input type="button" value="Guardar plantilla" onclick="guardarRutina()" />
<input type="button" value="Nueva plantilla" onclick="nuevaRutina()" />
<input type="button" value="Listar plantillas" onclick="cargarRutinas('')" />
Para el cliente (identificación) <input type="text" id="txtCliente" /> <input type="button" value="Plantillas para el cliente" onclick="cargarRutinas($('#txtCliente').val())" /></p>
<div id="divMensaje"></div>
<div id="divRutinas"></div>
<div id="divRutina"></div>
<script type="text/javascript">
  // The page's web methods: GuardarRutina(json) saves a template routine with its exercises (each one's type by name, day,
  // sequence and the rest) and goals; CargarRutinas and CargarRutinasParaCliente list templates; CargarInformacionPlantilla
  // loads one to edit, whose pictures come from ObtenerListaDeEjercicios and ImagenABase64 (LogoABase64: the gym's logo);
  // HabilitarRutina and EliminarRutina act on one; the lists come from CargarGruposMusculares, CargarEjercicios, CargarObjetivos.
  var rutinaId = 0, ejercicios = [];
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'PlanEntrenamiento.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function opciones(lista, valor, nombre) { return $.map(lista || [], function (o) { return '<option value="' + texto(o[valor]) + '">' + texto(o[nombre]) + '</option>'; }).join(''); }
  function entero(id) { return parseInt($(id).val(), 10) || 0; }
  $(function () {
    metodo('CargarGruposMusculares', {}, function (l) { $('#ddlGrupo').append(opciones(l, 'id', 'nombre')); });
    metodo('CargarObjetivos', {}, function (l) { $('#ddlObjetivos').html(opciones(l, 'id', 'nombre')); });
    cargarEjercicios();
  });
  function cargarEjercicios() {
    metodo('CargarEjercicios', { grupo: parseInt($('#ddlGrupo').val(), 10) }, function (l) { $('#ddlEjercicio').html(opciones(l, 'id', 'nombre')); });
  }
  function agregarEjercicio() {
    if (!$('#ddlEjercicio').val()) { $('#divMensaje').text('Seleccione un ejercicio'); return; }
    ejercicios.push({ Id: 0, IdRutina: rutinaId, IdEjercicio: parseInt($('#ddlEjercicio').val(), 10), nombre: $('#ddlEjercicio option:selected').text(), NombreTipoEjercicio: $('#ddlTipo').val(),
      Dia: entero('#txtDia'), Secuencia: entero('#txtSecuencia'), Circuito: entero('#txtCircuito'), Series: entero('#txtSeries'), Repeticiones: entero('#txtRepeticiones'),
      Peso: parseFloat($('#txtPeso').val()) || 0, Tiempo: entero('#txtTiempo'), Descanso: entero('#txtDescanso'), Intensidad: '', Pulso: '', Carga: '', Velocidad: 0 });
    mostrarEjercicios();
  }
  function quitarEjercicio(i) { ejercicios.splice(i, 1); mostrarEjercicios(); }
  function mostrarEjercicios() {
    $('#divEjercicios').html('<table><tr><th>Ejercicio</th><th></th><th>Tipo</th><th>Día</th><th>Secuencia</th><th>Circuito</th><th>Series</th><th>Repeticiones</th><th>Peso</th><th>Tiempo</th><th>Descanso</th><th></th></tr>' +
      $.map(ejercicios, function (e, i) {
        return '<tr><td>' + texto(e.nombre) + '</td><td><img alt="" data-ejercicio="' + e.IdEjercicio + '" /></td><td>' + texto(e.NombreTipoEjercicio) + '</td><td>' + e.Dia + '</td><td>' + e.Secuencia + '</td><td>' + e.Circuito + '</td><td>' + e.Series +
          '</td><td>' + e.Repeticiones + '</td><td>' + e.Peso + '</td><td>' + e.Tiempo + '</td><td>' + e.Descanso + '</td><td><input type="button" value="Quitar" onclick="quitarEjercicio(' + i + ')" /></td></tr>';
      }).join('') + '</table>');
  }
  function nuevaRutina() { rutinaId = 0; ejercicios = []; mostrarEjercicios(); $('#txtDescripcion, #txtCiclo').val(''); $('#divRutina').empty(); }
  function guardarRutina() {
    var rutina = { Id: rutinaId, Descripcion: $('#txtDescripcion').val(), Ciclo: $('#txtCiclo').val(), Orientado: parseInt($('#ddlOrientado').val(), 10), DiasRutina: entero('#txtDias'),
      Activo: true, TipoRutina: entero('#txtTipoRutina'), Ejercicios: ejercicios, Objetivos: $.map($('#ddlObjetivos').val() || [], function (v) { return parseInt(v, 10); }) };
    metodo('GuardarRutina', { json: rutina }, function (r) {
      if (r.solicitudExitosa > 0) rutinaId = r.solicitudExitosa;
      $('#divMensaje').text(r.solicitudExitosa > 0 ? 'Plantilla ' + r.solicitudExitosa + ' guardada' + (r.mensaje ? ' (' + r.mensaje + ')' : '') : r.mensaje);
      cargarRutinas('');
    });
  }
  function cargarRutinas(cliente) {
    metodo(cliente ? 'CargarRutinasParaCliente' : 'CargarRutinas', cliente ? { cliente: cliente } : {}, function (lista) {
      $('#divRutinas').html('<table><tr><th>Plantilla</th><th>Ciclo</th><th>Orientado</th><th>Días</th><th>Activa</th><th>Encargado</th><th></th></tr>' + $.map(lista || [], function (f) {
        return '<tr><td>' + texto(f.descripcion) + '</td><td>' + texto(f.ciclo) + '</td><td>' + texto(f.orientado) + '</td><td>' + texto(f.diasRutina) + '</td><td>' + texto(f.activo) + '</td><td>' + texto(f.encargado) +
          '</td><td><input type="button" value="Ver / editar" onclick="cargarRutina(' + f.id + ')" />' +
          '<input type="button" value="' + (f.activo ? 'Inhabilitar' : 'Habilitar') + '" onclick="habilitarRutina(' + f.id + ', ' + !f.activo + ')" />' +
          '<input type="button" value="Eliminar" onclick="eliminarRutina(' + f.id + ')" /></td></tr>';
      }).join('') + '</table>');
    });
  }
  function cargarRutina(id) {
    metodo('CargarInformacionPlantilla', { idRutina: id }, function (r) {
      rutinaId = r.id; $('#txtDescripcion').val(r.descripcion); $('#txtCiclo').val(r.ciclo); $('#ddlOrientado').val(String(r.orientado || 3)); $('#txtDias').val(r.diasRutina);
      $('#txtTipoRutina').val(r.tipoRutina); $('#ddlObjetivos').val($.map(r.objetivos || [], String));
      ejercicios = $.map(r.ejercicios || [], function (e) {
        return { Id: e.id, IdRutina: e.idRutina, IdEjercicio: e.idEjercicio, nombre: e.nombreEjercicio, NombreTipoEjercicio: e.nombreTipoEjercicio, Dia: e.dia, Secuencia: e.secuencia, Circuito: e.circuito,
          Series: e.series, Repeticiones: e.repeticiones, Peso: e.peso, Tiempo: e.tiempo, Descanso: e.descanso, Intensidad: e.intensidad, Pulso: e.pulso, Carga: e.carga, Velocidad: e.velocidad };
      });
      mostrarEjercicios();
      $('#divRutina').html('<img id="imgLogo" alt="" /> Editando la plantilla ' + r.id + ' (' + texto(r.descripcion) + ')');
      metodo('LogoABase64', { encabezado: true, modoCliente: false }, function (logo) { if (logo) $('#imgLogo').attr('src', logo); });
      metodo('ObtenerListaDeEjercicios', { ids: $.map(ejercicios, function (e) { return e.IdEjercicio; }) }, function (l) {
        $.each(l || [], function (i, iv) {
          if (iv.Imagen) metodo('ImagenABase64', { urlImagen: '../..' + iv.Imagen, encabezado: true, modoCliente: false }, function (img) { if (img) $('img[data-ejercicio="' + iv.Id + '"]').attr('src', img); });
        });
      });
    });
  }
  function habilitarRutina(id, habilitar) {
    metodo('HabilitarRutina', { idRutina: id, habilitado: habilitar }, function (l) { $('#divMensaje').text((l || []).length ? l.join('; ') : 'Plantilla ' + (habilitar ? 'habilitada' : 'inhabilitada')); cargarRutinas(''); });
  }
  function eliminarRutina(id) {
    if (!confirm('¿Eliminar la plantilla ' + id + '?')) return;
    metodo('EliminarRutina', { idRutina: id }, function (r) { $('#divMensaje').text(r || 'Plantilla eliminada'); if (id === rutinaId) nuevaRutina(); cargarRutinas(''); });
  }
</script>
</asp:Content>
