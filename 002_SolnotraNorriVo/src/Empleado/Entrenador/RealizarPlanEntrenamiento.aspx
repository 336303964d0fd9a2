<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_RealizarPlanEntrenamiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<p>Clientes con rutina (elija uno):</p>
<table id="tblClientes"><%= datosGrid %></table>
<p>Cliente <input type="text" id="txtCedula" value="<%: identiInicial %>" /> <span id="spnNombre"><%: nombreInicial %></span>
Rutina <input type="number" id="txtRutina" value="<%: codigoRutina %>" /> Día <input type="number" id="txtDia" value="<%: string.IsNullOrEmpty(dia) ? "1" : dia %>" />
<input type="button" value="Ver ejercicios del día" onclick="cargarDia()" />
<input type="button" value="Registrar entrada" onclick="marcar('insertarMarcacion')" />
<input type="button" value="Registrar salida" onclick="marcar('actualizarMarcacion')" /></p>
<div id="divMensaje"></div>
<p>Pulse la imagen (Realizar) de un ejercicio para realizarlo.</p>
<div id="divEjercicios"></div>
<script type="text/javascript">
  // The page's code lists the clients with a routine (each row's data-id: the routine); its web methods answer the
  // day's exercises as markup (each picture calls fotoImagen(exercise), "!!!", then 1 when the client is inside the
  // gym today) and record the client's entry and exit; an exercise is done on RealizarEjercicio.
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: 'RealizarPlanEntrenamiento.aspx/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { $('#divMensaje').text((x.responseJSON && x.responseJSON.Message) || x.statusText); });
  }
  $(function () {
    $('#tblClientes tr').css('cursor', 'pointer').click(function () {
      var t = $(this).text(), i = t.lastIndexOf('-');
      $('#txtCedula').val(t.substring(i + 1).trim()); $('#spnNombre').text(t.substring(0, i)); $('#txtRutina').val($(this).attr('data-id')); cargarDia();
    });
    if ($('#txtCedula').val() && $('#txtRutina').val()) cargarDia();
  });
  function cargarDia() {
    metodo('cargarEjercicioClienteDia', { dia: $('#txtDia').val(), identificacion: $('#txtCedula').val(), rutina: parseInt($('#txtRutina').val(), 10) || 0 }, function (r) {
      var partes = (r || '').split('!!!');
      $('#divEjercicios').html(partes[0]);
      $('#divEjercicios img').attr('alt', 'Realizar');
      $('#divMensaje').text(partes[1] === '1' ? 'El cliente tiene una entrada de hoy sin salida' : 'El cliente no tiene una entrada de hoy sin salida');
    });
  }
  function marcar(nombre) { metodo(nombre, { identificacion: $('#txtCedula').val() }, function (r) { $('#divMensaje').text(r || 'Registrado'); cargarDia(); }); }
  function fotoImagen(ejercicio) {
    window.location = 'RealizarEjercicio.aspx?identificacion=' + encodeURIComponent($('#txtCedula').val()) + '&Rutina=' + encodeURIComponent($('#txtRutina').val()) +
      '&Dia=' + encodeURIComponent($('#txtDia').val()) + '&Ejercicio=' + ejercicio + '&nombre=' + encodeURIComponent($('#spnNombre').text());
  }
</script>
</asp:Content>
