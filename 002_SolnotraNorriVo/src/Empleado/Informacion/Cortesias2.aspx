<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Cortesias2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_CargarCortesias" data-texto="dato" data-arreglo=""><legend>Cortesías de la sede por fecha de compra</legend>
<label>Desde <input type="date" data-parametro="dato.getFechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="dato.getFechaHasta" /></label>
<label>Cliente (identificación o nombre) <input type="text" data-parametro="dato.gettipo" /></label>
<input type="button" value="Buscar cortesías" onclick="consultarInforme('CargarCortesias', '#m_CargarCortesias')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
