<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_AsignacionRutinaRespaldo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>Buscar cliente (identificación o nombre) <input type="text" id="txtBuscarCliente" />
<input type="button" value="Buscar cliente" onclick="buscarCliente()" /> <select id="ddlClientes" onchange="$('#txtCliente').val(this.value)"></select></p>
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
<input type="button" id="btnBuscarRutinas" value="Buscar rutinas" onclick="cargarRutinas()" /></p>
<p>Empresa <select id="ddlEmpresa" onchange="cargarSucursales()"><%= ListEmpresa %></select> Sede <select id="ddlSede"><option value="0">Todas</option></select>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" /> Entrenador (identificación) <input type="text" id="txtEmpleado" /> Rutina <input type="text" id="txtFiltroRutina" /></p>
<div id="divMensaje"></div>
<div id="divRutinas"></div>
<div id="divRutina"></div>
<script type="text/javascript">
  // The page's web methods: GuardarRutina(json, cliente, plantilla) saves a routine for the client, with its exercises
  // (each one's type by name, day, sequence, circuit, series and the rest) and goals; CargarRutinas lists the routines
  // with the page's filters; CargarInformacionRutina loads one to edit; HabilitarRutina, EliminarRutina and
  // EnviarCorreoCliente act on one; the lists come from CargarGruposMusculares, CargarEjercicios, CargarObjetivos,
  // BuscarClienteFiltrado, CargarSucursales and ConsultarEjerciciosCYR.
  var rutinaId = 0, ejercicios = [];
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'Empleado_Entrenador_AsignacionRutinaRespaldo.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function opciones(lista, valor, nombre) { return $.map(lista || [], function (o) { return '<option value="' + texto(o[valor]) + '">' + texto(o[nombre]) + '</option>'; }).join(''); }
  function entero(id) { return parseInt($(id).val(), 10) || 0; }
  $(function () {
    metodo('CargarGruposMusculares', {}, function (l) { $('#ddlGrupo').append(opciones(l, 'id', 'nom')); });
    metodo('CargarObjetivos', {}, function (l) { $('#ddlObjetivos').html(opciones(l, 'id', 'nom')); });
    cargarEjercicios();
  });
  function cargarEjercicios() {
    metodo('CargarEjercicios', { grupo: parseInt($('#ddlGrupo').val(), 10) }, function (l) { $('#ddlEjercicio').html(opciones(l, 'id_item', 'titulo')); });
  }
  function cargarSucursales() {
    metodo('CargarSucursales', { nit: $('#ddlEmpresa').val() }, function (l) { $('#ddlSede').html('<option value="0">Todas</option>' + opciones(l, 'Value', 'Description')); });
  }
  function buscarCliente() {
    metodo('BuscarClienteFiltrado', { strCedNombre: $('#txtBuscarCliente').val() }, function (l) {
      $('#ddlClientes').html('<option value="">(' + (l || []).length + ' clientes)</option>' + $.map(l || [], function (c) { return '<option value="' + texto(c.id) + '">' + texto(c.id + ' ' + c.nombre) + '</option>'; }).join(''));
    });
  }
  function ejerciciosCYR() {
    metodo('ConsultarEjerciciosCYR', { cliente: $('#txtCliente').val() }, function (r) {
      function lista(l) { return $.map(l || [], function (e) { return texto(e.strDescripcion + ' (' + e.strNombreGrupoMuscular + ') ' + (e.nota || '')); }).join('; ') || 'ninguno'; }
      $('#divMensaje').html('Contraindicados: ' + lista(r.contraindicados) + '<br />Recomendados: ' + lista(r.recomendados));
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
      if (r.rutinaID > 0) rutinaId = r.rutinaID;
      $('#divMensaje').text(r.rutinaID > 0 ? 'Rutina ' + r.rutinaID + ' guardada' + (r.mensaje ? ' (' + r.mensaje + ')' : '') : r.mensaje);
      cargarRutinas();
    });
  }
  function cargarRutinas() {
    metodo('CargarRutinas', { strNit: $('#ddlEmpresa').val() === '0' ? '' : $('#ddlEmpresa').val(), IdBranch: parseInt($('#ddlSede').val(), 10) || 0, initialDate: $('#txtDesde').val(), finalDate: $('#txtHasta').val(),
      Identificacion: $('#txtCliente').val(), Employee: $('#txtEmpleado').val(), descripcion: $('#txtFiltroRutina').val() }, function (lista) {
      $('#divRutinas').html('<table><tr><th>Cliente</th><th>Rutina</th><th>Ciclo</th><th>Días</th><th>Activa</th><th>Asignó</th><th></th></tr>' + $.map(lista || [], function (f) {
        var id = parseInt(f.detalleRutina.PkIntRutina, 10), ru = f.detalleRutina;
        return '<tr><td>' + texto(f.cliente.nombreCliente) + '</td><td>' + texto(ru.descripcion) + '</td><td>' + texto(ru.ciclo) + '</td><td>' + texto(ru.diasRutinasTotales) +
          '</td><td>' + texto(ru.activa) + '</td><td>' + texto(f.infoEmpleado.nombreEmpleado) + '</td><td><input type="button" value="Ver / editar" onclick="cargarRutina(' + id + ')" />' +
          '<input type="button" value="' + (ru.activa ? 'Inhabilitar' : 'Habilitar') + '" onclick="habilitarRutina(' + id + ', ' + !ru.activa + ')" />' +
          '<input type="button" value="Eliminar" onclick="eliminarRutina(' + id + ')" />' +
          '<input type="button" value="Enviar correo" onclick="enviarCorreo(\'' + texto(f.cliente.identificacion) + '\')" /></td></tr>';
      }).join('') + '</table>');
    });
  }
  function cargarRutina(id) {
    metodo('CargarInformacionRutina', { idRutina: id }, function (r) {
      rutinaId = r.PkIntRutina; $('#txtDescripcion').val(r.descripcion); $('#txtCiclo').val(r.ciclo); $('#txtDias').val(r.diasRutinasTotales);
      $('#txtVigencia').val((r.datVigencia || '').replace(/-/g, '/')); $('#txtComentarios').val(r.comentarios); $('#ddlObjetivos').val($.map(r.objetivos || [], String));
      ejercicios = $.map(r.ejercicios || [], function (e) {
        return { Id: e.idPkRutinaEjercicio, IdRutina: e.idFkRutina, IdEjercicio: e.idFkEjercicio, nombre: e.nombreEjercicio, NombreTipoEjercicio: e.tipoEjercicioNombre, Dia: e.dia, Secuencia: e.secuencia, Circuito: e.circuito,
          Series: e.series, Repeticiones: e.repeticiones, Peso: e.peso, Tiempo: e.duracion, Descanso: e.rest, Intensidad: e.strIntensidad, Pulso: e.intPulso, Carga: e.carga, Velocidad: e.speed };
      });
      mostrarEjercicios();
      $('#divRutina').text('Editando la rutina ' + r.PkIntRutina + ' (' + r.descripcion + ')');
    });
  }
  function habilitarRutina(id, habilitar) {
    metodo('HabilitarRutina', { idRutina: id, habilitado: habilitar }, function (l) { $('#divMensaje').text((l || []).length ? l.join('; ') : 'Rutina ' + (habilitar ? 'habilitada' : 'inhabilitada')); cargarRutinas(); });
  }
  function eliminarRutina(id) {
    if (!confirm('¿Eliminar la rutina ' + id + '?')) return;
    metodo('EliminarRutina', { idRutina: id }, function (r) { $('#divMensaje').text(r || 'Rutina eliminada'); if (id === rutinaId) nuevaRutina(); cargarRutinas(); });
  }
  function enviarCorreo(cliente) {
    metodo('EnviarCorreoCliente', { Id: cliente, fileContent: '' }, function (r) { $('#divMensaje').text(r); });
  }
</script>
</asp:Content>
