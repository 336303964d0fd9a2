<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_avancesCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdCdGimnasio" runat="server"></asp:HiddenField>
<asp:Image ID="imagenCliente" runat="server" AlternateText="Foto del cliente"></asp:Image>
<asp:Label ID="lblNombreUsuario" runat="server"></asp:Label>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_avances"><legend>Avances del cliente</legend>
<label>Identificación del cliente <input type="text" data-parametro="identiInicial" value="<%: identiInicial %>" /></label>
<input type="button" value="Avances (evaluaciones)" onclick="consultarInforme('cargarGraficas', '#m_avances')" />
<input type="button" value="Rendimiento (registro de entrenamiento)" onclick="consultarInforme('cargarGraficasRendimiento', '#m_avances')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
