<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Preferencias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<p>Cliente <asp:TextBox ID="txtNombreCliente" runat="server" ReadOnly="true"></asp:TextBox></p>
<script src="/Scripts/informes.js"></script>
<h3>Mis preferencias de entrenamiento</h3>
<input type="button" value="Ver objetivos" onclick="consultarInforme('objetivos', '#m_ninguno')" />
<fieldset id="m_preferencia" data-texto="dato" data-arreglo=""><legend>Preferencias</legend>
<label>Días de entrenamiento a la semana <input type="number" data-parametro="dato.diasEntreno" data-tipo="entero" value="3" /></label>
<label>Horas de entrenamiento <input type="number" data-parametro="dato.tiempoEntreno" data-tipo="entero" value="1" /></label>
<label>Clases grupales <input type="checkbox" data-parametro="dato.clasesGrupales" /></label>
<label>Ejercicios de musculación <input type="checkbox" data-parametro="dato.ejerciciosMusculares" /></label>
<label>Objetivos (códigos separados por comas) <input type="text" data-parametro="dato.objetivos" /></label>
<input type="button" value="Guardar preferencias" onclick="consultarInforme('registrarPreferencia', '#m_preferencia')" />
</fieldset>
<p><a href="EscogerPlan.aspx">Continuar: escoger plan</a></p>
<div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
</asp:Content>
