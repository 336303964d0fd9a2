<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionVistaAutoRegistroDatos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_guardarConfiguracion"><legend>guardarConfiguracion</legend>
<label for="guardarConfiguracion_dato">dato</label> <input type="text" id="guardarConfiguracion_dato" data-parametro="dato" />
<input type="button" value="guardarConfiguracion" onclick="consultarInforme('guardarConfiguracion', '#m_guardarConfiguracion')" />
</fieldset>
<fieldset id="m_modificarConfiguracion"><legend>modificarConfiguracion</legend>
<label for="modificarConfiguracion_dato">dato</label> <input type="text" id="modificarConfiguracion_dato" data-parametro="dato" />
<input type="button" value="modificarConfiguracion" onclick="consultarInforme('modificarConfiguracion', '#m_modificarConfiguracion')" />
</fieldset>
<fieldset id="m_consultarConfiguracion"><legend>consultarConfiguracion</legend>
<input type="button" value="consultarConfiguracion" onclick="consultarInforme('consultarConfiguracion', '#m_consultarConfiguracion')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
