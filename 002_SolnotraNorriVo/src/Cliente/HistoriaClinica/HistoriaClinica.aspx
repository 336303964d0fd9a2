<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_HistoriaClinica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEmpresa" runat="server"></asp:HiddenField>
<h3>Mi historia clínica</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_CargarCitas"><legend>Mis citas</legend>
<input type="button" value="Consultar mis citas" onclick="misCitas()" />
</fieldset>
<script type="text/javascript">
  // Each appointment of the list (idCita: its consultation's code) opens its detail on the two detail pages.
  function misCitas() {
    llamarPagina('CargarCitas', {}, function (l) {
      mostrarInforme(l);
      $('#resultadoInforme tr').each(function (i) {
        if (i === 0) { $(this).append($('<th>').text('Detalle')); return; }
        var id = l[i - 1].idCita;
        $(this).append($('<td>').append($('<a>').attr('href', '/Cliente/HistoriaClinica/DetalleCita.aspx?idcita=' + id).text('Ver detalle'), ' ',
          $('<a>').attr('href', '/Cliente/CitaMedica/Cliente_HistoriaClinica_DetalleCita.aspx?idcita=' + id).text('Ver detalle de la cita médica')));
      });
    });
  }
</script>
<div id="resultadoInforme"></div>
</asp:Content>
