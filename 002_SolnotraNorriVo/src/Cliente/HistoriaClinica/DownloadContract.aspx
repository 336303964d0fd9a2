<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_DownloadContract" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Descargar contrato</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_GetDataToDownloadContract"><legend>Datos del contrato</legend>
<label>Gimnasio <input type="text" data-parametro="gymId" data-tipo="entero" value="1" /></label>
<label>Sede <input type="text" data-parametro="branchId" data-tipo="entero" value="1" /></label>
<label>Identificación <input type="text" data-parametro="clientId" /></label>
<label>Factura <input type="text" data-parametro="invoiceId" data-tipo="entero" /></label>
<input type="button" value="Consultar el contrato" onclick="consultarInforme('GetDataToDownloadContract', '#m_GetDataToDownloadContract')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
