<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGraficas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarGraficas"><legend>cargarGraficas</legend>
<input type="button" value="cargarGraficas" onclick="consultarInforme('cargarGraficas', '#m_cargarGraficas')" />
</fieldset>
<fieldset id="m_guardarGraficas"><legend>guardarGraficas</legend>
<label for="guardarGraficas_Graficas">Graficas</label> <input type="text" id="guardarGraficas_Graficas" data-parametro="Graficas" />
<input type="button" value="guardarGraficas" onclick="consultarInforme('guardarGraficas', '#m_guardarGraficas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
