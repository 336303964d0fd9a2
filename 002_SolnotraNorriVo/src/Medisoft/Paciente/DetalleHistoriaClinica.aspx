<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.DetalleHistoriaClinica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<h3>Detalle de la historia clínica</h3>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarDatosCita"><legend>Citas de un paciente</legend>
<label>Identificación del paciente <input type="text" data-parametro="identificacion" /></label>
<input type="button" value="Consultar citas del paciente" onclick="consultarInforme('cargarDatosCita', '#m_cargarDatosCita')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
