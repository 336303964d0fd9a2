<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_HistoriaClinica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEmpresa" runat="server"></asp:HiddenField>
<h3>Mi historia clínica</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_CargarCitas"><legend>Mis citas</legend>
<input type="button" value="Consultar mis citas" onclick="consultarInforme('CargarCitas', '#m_CargarCitas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
