<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Preferencias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombreCliente" runat="server"></asp:TextBox>
<h3>Mis preferencias de entrenamiento</h3>
<p>Días de entrenamiento a la semana <input type="number" id="txtDias" min="1" max="7" /></p>
<p>Horas de entrenamiento al día <input type="number" id="txtHoras" min="1" /></p>
<p><label><input type="checkbox" id="chkClases" /> Clases grupales</label></p>
<p><label><input type="checkbox" id="chkMusculacion" /> Ejercicios de musculación</label></p>
<p>Objetivos</p>
<div id="divObjetivos"></div>
<input type="button" id="btnGuardar" value="Guardar preferencias" onclick="guardar()" />
<script type="text/javascript">
  // The page's [WebMethod]s: objetivos() lists the gym's active goals; registrarPreferencia(dato) saves the preferences as
  // JSON text, a list whose first item carries diasEntreno, tiempoEntreno, clasesGrupales, ejerciciosMusculares and the
  // chosen goals' ids joined by commas (objetivos); it answers false when the save fails.
  function metodo(nombre, datos, alTerminar) {
    $.ajax({ type: 'POST', url: location.pathname + '/' + nombre, data: JSON.stringify(datos), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { alTerminar(r.d); })
      .fail(function (x) { abrirError('Error', x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
  metodo('objetivos', {}, function (lista) {
    var div = document.getElementById('divObjetivos');
    if (!lista || lista.length == 0) { div.innerText = 'El gimnasio no tiene objetivos configurados.'; return; }
    lista.forEach(function (o) {
      var l = document.createElement('label'), c = document.createElement('input');
      c.type = 'checkbox'; c.value = o.intPkObjetivo; c.className = 'objetivo';
      l.appendChild(c); l.appendChild(document.createTextNode(' ' + o.strDescripcion)); div.appendChild(l); div.appendChild(document.createElement('br'));
    });
  });
  function guardar() {
    var objetivos = $('.objetivo:checked').map(function () { return this.value; }).get().join(',');
    var dato = [{ diasEntreno: parseInt($('#txtDias').val(), 10) || 0, tiempoEntreno: parseInt($('#txtHoras').val(), 10) || 0,
                  clasesGrupales: $('#chkClases').is(':checked'), ejerciciosMusculares: $('#chkMusculacion').is(':checked'), objetivos: objetivos }];
    metodo('registrarPreferencia', { dato: JSON.stringify(dato) }, function (ok) {
      if (ok) location.href = '<%= ResolveUrl("~/Cliente/EscogerPlan.aspx") %>';
      else abrirError('Error', 'No se pudieron guardar las preferencias.');
    });
  }
</script>
</asp:Content>
