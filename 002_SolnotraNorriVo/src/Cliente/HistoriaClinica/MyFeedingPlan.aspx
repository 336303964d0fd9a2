<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.MyFeedingPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Mi plan de alimentación</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_plan"><legend>Plan de alimentación</legend>
<input type="button" value="Consultar mi último plan" onclick="consultarInforme('GetLastFeedingPlan', '#m_plan')" />
<input type="button" value="Datos del gimnasio" onclick="consultarInforme('getInfoGym', '#m_plan')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
