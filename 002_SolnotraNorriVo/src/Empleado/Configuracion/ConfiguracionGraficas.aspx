<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGraficas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<h3>Configuración de gráficas</h3>
<input type="button" value="Consultar gráficas" onclick="cargarGraficasPagina()" />
<table id="tblGraficas" border="1"></table>
<fieldset id="m_guardarGraficas">
<input type="hidden" id="guardarGraficas_Graficas" data-parametro="Graficas" />
<input type="button" value="Guardar gráficas" onclick="guardarGraficasPagina()" />
</fieldset>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The page's web methods: cargarGraficas lists the charts with the gym's choices; guardarGraficas takes the chosen
  // charts as the JSON text of a table (id, descripcion, colorIdeal, colorActual, colorAnterior1, colorAnterior2, orden).
  var camposGrafica = [['Informacion', 'descripcion', 'Información'], ['ColorIdeal', 'colorIdeal', 'Color ideal'], ['ColorActual', 'colorActual', 'Color actual'],
    ['ColorAnterior1', 'colorAnterior1', 'Color anterior 1'], ['ColorAnterior2', 'colorAnterior2', 'Color anterior 2'], ['Orden', 'orden', 'Orden']];
  function cargarGraficasPagina() {
    $.ajax({ type: 'POST', url: window.location.pathname + '/cargarGraficas', data: '{}', contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) {
        var t = $('#tblGraficas').empty(), h = $('<tr>').append($('<th>').text('Mostrar'), $('<th>').text('Gráfica'));
        $.each(camposGrafica, function (i, c) { h.append($('<th>').text(c[2])); });
        t.append(h);
        $.each(r.d || [], function (i, g) {
          var tr = $('<tr>').attr('data-id', g.idGrafica);
          tr.append($('<td>').append($('<input type="checkbox" class="mostrar">').prop('checked', g.Activo === '1')), $('<td>').text(g.Descripcion));
          $.each(camposGrafica, function (j, c) { tr.append($('<td>').append($('<input type="text">').attr('data-campo', c[1]).val(g[c[0]]))); });
          t.append(tr);
        });
      })
      .fail(function (x) { MostrarError(x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
  function guardarGraficasPagina() {
    var filas = [];
    $('#tblGraficas tr[data-id]').each(function () {
      if (!$(this).find('.mostrar').is(':checked')) return;
      var f = { id: $(this).attr('data-id') };
      $(this).find('[data-campo]').each(function () { f[$(this).attr('data-campo')] = $(this).val(); });
      filas.push(f);
    });
    $('#guardarGraficas_Graficas').val(JSON.stringify(filas));
    consultarInforme('guardarGraficas', '#m_guardarGraficas');
  }
</script>
</asp:Content>
