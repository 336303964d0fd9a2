<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_ContratoPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3><%= HttpUtility.HtmlEncode(strTipo) %></h3>
<p><%= HttpUtility.HtmlEncode(Nombre) %></p>
<fieldset id="m_CargarDatos"><legend>Gimnasio</legend>
<input type="hidden" data-parametro="cdgimnasio" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idcdgimnasio) %>" />
<input type="button" value="CargarDatos" onclick="consultarInforme('CargarDatos', '#m_CargarDatos')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
