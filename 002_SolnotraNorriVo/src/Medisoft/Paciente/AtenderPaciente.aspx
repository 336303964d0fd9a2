<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.AtenderPaciente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<h3>Atender pacientes</h3>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarAgenda"><legend>Mi agenda de citas</legend>
<input type="button" value="Consultar mi agenda" onclick="llamarPagina('cargarAgenda', {}, mostrarAgenda)" />
</fieldset>
<script type="text/javascript">
  // Each appointment's address (url: the patient's clinical history of that appointment) opens as a link.
  function mostrarAgenda(citas) {
    mostrarInforme(citas);
    $('#resultadoInforme td').filter(function () { return /^HistoriaClinica\.aspx\?/.test($(this).text()); }).each(function () {
      $(this).html($('<a>').attr('href', $(this).text()).text('Abrir la historia clínica'));
    });
  }
</script>
<p><a href="DetalleHistoriaClinica.aspx?id=1">Citas de un paciente</a></p>
<p>La cita se atiende en el módulo médico: <a href="../../Empleado/ModuloMedico/ModuloMedico.aspx?id=1">Módulo médico</a></p>
<div id="resultadoInforme"></div>
</asp:Content>
