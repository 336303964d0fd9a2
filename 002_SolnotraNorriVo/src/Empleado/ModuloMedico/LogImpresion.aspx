<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.ModuloMedico.Empleado_ModuloMedico_LogImpresion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Registro de impresiones de historias clínicas</h3>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getLogImpresion"><legend>Impresiones</legend>
<label>Desde <input type="date" data-parametro="initialDate" data-tipo="fecha" /></label>
<label>Hasta <input type="date" data-parametro="endDate" data-tipo="fecha" /></label>
<label>Profesional (identificación) <input type="text" data-parametro="professionalID" /></label>
<label>Cliente (identificación) <input type="text" data-parametro="clientID" /></label>
<input type="button" value="Consultar impresiones" onclick="consultarInforme('getLogImpresion', '#m_getLogImpresion')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
