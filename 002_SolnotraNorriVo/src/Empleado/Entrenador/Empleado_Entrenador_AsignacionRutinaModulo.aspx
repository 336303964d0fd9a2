<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_AsignacionRutinaModulo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>Buscar cliente (identificación o nombre) <input type="text" id="txtBuscarCliente" />
<input type="button" value="Buscar cliente" onclick="buscarCliente()" /> <input type="button" value="Todos los clientes" onclick="todosLosClientes()" />
<select id="ddlClientes" onchange="$('#txtCliente').val(this.value)"></select></p>
<p>Identificación del cliente <input type="text" id="txtCliente" />
Nombre de la rutina <input type="text" id="txtDescripcion" />
Ciclo <input type="text" id="txtCiclo" />
Días <input type="text" id="txtDias" value="1" />
Vigencia <input type="text" id="txtVigencia" placeholder="dd/mm/aaaa" />
Comentarios <input type="text" id="txtComentarios" />
Objetivos <select id="ddlObjetivos" multiple="multiple"></select></p>
<fieldset><legend>Ejercicios de la rutina</legend>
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
<input type="button" value="Ejercicios contraindicados y recomendados del cliente" onclick="ejerciciosCYR()" />
<div id="divEjercicios"></div>
</fieldset>
<p><input type="button" id="btnGuardarRutina" value="Guardar rutina" onclick="guardarRutina()" />
<input type="button" value="Nueva rutina" onclick="nuevaRutina()" />
<input type="button" id="btnBuscarRutinas" value="Buscar rutinas (del cliente; vacío: todas)" onclick="cargarRutinas()" /></p>
<div id="divMensaje"></div>
<div id="divRutinas"></div>
<div id="divRutina"></div>
<script type="text/javascript">
  // The page's web methods: GuardarRutina(json, cliente, plantilla) saves a routine for the client with its exercises
  // (each one's type by name, day, sequence, circuit, series and the rest) and goals; CargarRutinas(cedula) lists the
  // client's routines (all, with no client); CargarInformacionRutina loads one to edit; HabilitarRutina, EliminarRutina
  // and EnviarCorreoCliente act on one; the lists come from CargarGruposMusculares, CargarEjercicios, CargarObjetivos,
  // ConsultarClientes, BuscarClienteFiltrado and ConsultarEjerciciosCYR.
  var rutinaId = 0, ejercicios = [];
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'Empleado_Entrenador_AsignacionRutinaModulo.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function opciones(lista, valor, nombre) { return $.map(lista || [], function (o) { return '<option value="' + texto(o[valor]) + '">' + texto(o[nombre]) + '</option>'; }).join(''); }
  function entero(id) { return parseInt($(id).val(), 10) || 0; }
  $(function () {
    metodo('CargarGruposMusculares', {}, function (l) { $('#ddlGrupo').append(opciones(l, 'intID', 'Grupo')); });
    metodo('CargarObjetivos', {}, function (l) { $('#ddlObjetivos').html(opciones(l, 'intID', 'strObjetivo')); });
    cargarEjercicios();
  });
  function cargarEjercicios() {
    metodo('CargarEjercicios', { grupo: parseInt($('#ddlGrupo').val(), 10) }, function (l) { $('#ddlEjercicio').html(opciones(l, 'idEjercicio', 'strEjercicio')); });
  }
  function clientes(l) {
    $('#ddlClientes').html('<option value="">(' + (l || []).length + ' clientes)</option>' + $.map(l || [], function (c) { return '<option value="' + texto(c.cli_identifi) + '">' + texto(c.cli_identifi + ' ' + c.nombreApellido) + '</option>'; }).join(''));
  }
  function buscarCliente() { metodo('BuscarClienteFiltrado', { strCedNombre: $('#txtBuscarCliente').val() }, clientes); }
  function todosLosClientes() { metodo('ConsultarClientes', {}, clientes); }
  function ejerciciosCYR() {
    metodo('ConsultarEjerciciosCYR', { cliente: $('#txtCliente').val() }, function (r) {
      function lista(l) { return $.map(l || [], function (e) { return texto(e.nombre + ' (' + e.grupoMuscular + ') ' + (e.nota || '')); }).join('; ') || 'ninguno'; }
      $('#divMensaje').html('Contraindicados: ' + lista(r.Contraindicaciones) + '<br />Recomendados: ' + lista(r.Recomendaciones));
    });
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
    $('#divEjercicios').html('<table><tr><th>Ejercicio</th><th>Tipo</th><th>Día</th><th>Secuencia</th><th>Circuito</th><th>Series</th><th>Repeticiones</th><th>Peso</th><th>Tiempo</th><th>Descanso</th><th></th></tr>' +
      $.map(ejercicios, function (e, i) {
        return '<tr><td>' + texto(e.nombre) + '</td><td>' + texto(e.NombreTipoEjercicio) + '</td><td>' + e.Dia + '</td><td>' + e.Secuencia + '</td><td>' + e.Circuito + '</td><td>' + e.Series +
          '</td><td>' + e.Repeticiones + '</td><td>' + e.Peso + '</td><td>' + e.Tiempo + '</td><td>' + e.Descanso + '</td><td><input type="button" value="Quitar" onclick="quitarEjercicio(' + i + ')" /></td></tr>';
      }).join('') + '</table>');
  }
  function nuevaRutina() { rutinaId = 0; ejercicios = []; mostrarEjercicios(); $('#txtDescripcion, #txtCiclo, #txtVigencia, #txtComentarios').val(''); $('#divRutina').empty(); }
  function guardarRutina() {
    var rutina = { Id: rutinaId, Descripcion: $('#txtDescripcion').val(), Ciclo: $('#txtCiclo').val(), DiasRutina: entero('#txtDias'),
      Activo: true, TipoRutina: 1, Comentarios: $('#txtComentarios').val(), SolicitaMedicion: false, Medicion: 0, Vigencia: $('#txtVigencia').val(),
      Ejercicios: ejercicios, Objetivos: $.map($('#ddlObjetivos').val() || [], function (v) { return parseInt(v, 10); }) };
    metodo('GuardarRutina', { json: rutina, cliente: $('#txtCliente').val(), plantilla: 0 }, function (r) {
      if (r.codigo > 0) rutinaId = r.codigo;
      $('#divMensaje').text(r.codigo > 0 ? 'Rutina ' + r.codigo + ' guardada' + (r.alerta ? ' (' + r.alerta + ')' : '') : r.alerta);
      cargarRutinas();
    });
  }
  function cargarRutinas() {
    metodo('CargarRutinas', { cedula: $('#txtCliente').val() }, function (lista) {
      $('#divRutinas').html('<table><tr><th>Cliente</th><th>Rutina</th><th>Ciclo</th><th>Días</th><th>Activa</th><th></th></tr>' + $.map(lista || [], function (f) {
        var id = parseInt(f.rutina.idRutina, 10);
        return '<tr><td>' + texto(f.cliente.cedula + ' ' + f.cliente.nombre) + '</td><td>' + texto(f.rutina.nombre) + '</td><td>' + texto(f.rutina.ciclo) + '</td><td>' + texto(f.rutina.dias) +
          '</td><td>' + texto(f.rutina.estado) + '</td><td><input type="button" value="Ver / editar" onclick="cargarRutina(' + id + ')" />' +
          '<input type="button" value="' + (f.rutina.estado ? 'Inhabilitar' : 'Habilitar') + '" onclick="habilitarRutina(' + id + ', ' + !f.rutina.estado + ')" />' +
          '<input type="button" value="Eliminar" onclick="eliminarRutina(' + id + ')" />' +
          '<input type="button" value="Enviar correo" onclick="enviarCorreo(\'' + texto(f.cliente.cedula) + '\')" /></td></tr>';
      }).join('') + '</table>');
    });
  }
  function cargarRutina(id) {
    metodo('CargarInformacionRutina', { idRutina: id }, function (r) {
      rutinaId = r.intPKRutina; $('#txtDescripcion').val(r.strDescripcion); $('#txtCiclo').val(r.strCiclo); $('#txtDias').val(r.intDiasRutina);
      $('#txtVigencia').val((r.datVigencia || '').replace(/-/g, '/')); $('#txtComentarios').val(r.strComentarios); $('#ddlObjetivos').val($.map(r.lstObjetivos || [], String));
      ejercicios = $.map(r.lstEjercicios || [], function (e) {
        return { Id: e.intPKRutinaEjercicio, IdRutina: e.intFKRutina, IdEjercicio: e.intFKEjercicio, nombre: e.nombreEjercicio, NombreTipoEjercicio: e.nombreTipoEjercicio, Dia: e.intDia, Secuencia: e.intSecuencia,
          Circuito: e.intCircuito, Series: e.intSeries, Repeticiones: e.intRepeticiones, Peso: e.floPeso, Tiempo: e.intTiempo, Descanso: e.intDescanso, Intensidad: e.strIntensidad, Pulso: e.intPulso, Carga: e.intCarga, Velocidad: e.intVelocidad };
      });
      mostrarEjercicios();
      $('#divRutina').text('Editando la rutina ' + r.intPKRutina + ' (' + r.strDescripcion + ')');
    });
  }
  function habilitarRutina(id, habilitar) {
    metodo('HabilitarRutina', { idRutina: id, habilitado: habilitar }, function (l) { $('#divMensaje').text((l || []).length ? l.join('; ') : 'Rutina ' + (habilitar ? 'habilitada' : 'inhabilitada')); cargarRutinas(); });
  }
  function eliminarRutina(id) {
    if (!confirm('¿Eliminar la rutina ' + id + '?')) return;
    metodo('EliminarRutina', { idRutina: id }, function (r) { $('#divMensaje').text(r || 'Rutina eliminada'); if (id === rutinaId) nuevaRutina(); cargarRutinas(); });
  }
  function enviarCorreo(cliente) { metodo('EnviarCorreoCliente', { Id: cliente }, function (r) { $('#divMensaje').text(r); }); }
</script>
</asp:Content>
