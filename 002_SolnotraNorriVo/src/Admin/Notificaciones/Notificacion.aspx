<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Notificaciones_Notificacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<h3>Notificaciones</h3>
<div id="m_CargarTemplates">
<p>Gimnasio <select id="ddlGimnasio" data-parametro="cdgimnasio" data-tipo="entero"><%= dlGymList %></select>
Plantillas del tipo <select data-parametro="typeTemplate" data-tipo="entero"><option value="3">Correo electrónico</option><option value="4">Mensaje de texto</option><option value="5">Whatsapp</option></select>
<input type="button" value="Consultar plantillas" onclick="consultarInforme('CargarTemplates', '#m_CargarTemplates')" /></p>
</div>
<div id="resultadoInforme"></div>
</asp:Content>
