<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_AsignacionRutina" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>Identificación del cliente <input type="text" id="txtCliente" />
Nombre de la rutina <input type="text" id="txtDescripcion" />
Ciclo <input type="text" id="txtCiclo" />
Días <input type="text" id="txtDias" value="1" />
Vigencia <input type="text" id="txtVigencia" placeholder="dd/mm/aaaa" />
<input type="button" id="btnGuardarRutina" value="Guardar rutina" onclick="guardarRutina()" />
<input type="button" id="btnBuscarRutinas" value="Buscar rutinas" onclick="cargarRutinas()" /></p>
<div id="divMensaje"></div>
<div id="divRutinas"></div>
<script type="text/javascript">
  // The page's web methods: GuardarRutina(json, cliente, plantilla) saves a routine for the client (its header; exercises
  // and goals sent as none: Mono hands JSON arrays to the page as ArrayList, which the code casts to object[]);
  // CargarRutinas lists the routines with the page's filters (the client; branch, dates, employee, description open).
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'AsignacionRutina.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  function texto(v) { return $('<span>').text(v == null ? '' : v).html(); }
  function guardarRutina() {
    var rutina = { Id: 0, Descripcion: $('#txtDescripcion').val(), Ciclo: $('#txtCiclo').val(), DiasRutina: parseInt($('#txtDias').val(), 10) || 0,
      Activo: true, TipoRutina: 1, Comentarios: '', SolicitaMedicion: false, Medicion: 0, Vigencia: $('#txtVigencia').val(), Ejercicios: null, Objetivos: null };
    metodo('GuardarRutina', { json: rutina, cliente: $('#txtCliente').val(), plantilla: 0 }, function (r) {
      $('#divMensaje').text(r.id > 0 ? 'Rutina ' + r.id + ' guardada' + (r.mensaje ? ' (' + r.mensaje + ')' : '') : r.mensaje);
      cargarRutinas();
    });
  }
  function cargarRutinas() {
    metodo('CargarRutinas', { strNit: '', IdBranch: 0, initialDate: '', finalDate: '', Identificacion: $('#txtCliente').val(), Employee: '', descripcion: '' }, function (lista) {
      $('#divRutinas').html('<table><tr><th>Cliente</th><th>Rutina</th><th>Ciclo</th><th>Días</th><th>Activa</th><th>Asignó</th></tr>' + $.map(lista || [], function (f) {
        return '<tr><td>' + texto(f.cliente.nombre) + '</td><td>' + texto(f.rutina.nombre) + '</td><td>' + texto(f.rutina.ciclo) + '</td><td>' + texto(f.rutina.diasRutina) +
          '</td><td>' + texto(f.rutina.activo) + '</td><td>' + texto(f.empleado.nombre) + '</td></tr>';
      }).join('') + '</table>');
    });
  }
</script>
</asp:Content>
