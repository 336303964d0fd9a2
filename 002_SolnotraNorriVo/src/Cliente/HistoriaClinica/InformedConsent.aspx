<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_ConsentimientoInformado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Consentimiento informado</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_GetInformedConsent"><legend>Consentimiento informado del gimnasio</legend>
<label>Gimnasio <input type="text" class="gimnasio" data-parametro="gymId" data-tipo="entero" value="1" /></label>
<input type="button" value="Ver el consentimiento" onclick="consultarInforme('GetInformedConsent', '#m_GetInformedConsent')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
