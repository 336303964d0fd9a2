<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.ReportedeEntradas_" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:DropDownList ID="ddlSucursales" runat="server" />
<asp:DropDownList ID="ddlProfesionales" runat="server" />
<asp:TextBox ID="txtVigenciaInicial" runat="server" />
<asp:TextBox ID="txtVigenciaFinal" runat="server" />
<script src="/Scripts/informes.js"></script>
<fieldset id="m_ReportedeEntradas" data-texto="dato" data-arreglo=""><legend>ReportedeEntradas</legend>
<label for="dato_filter_estado">filter_estado</label> <select id="dato_filter_estado" data-parametro="dato.filter_estado"><option value="-1">Todos</option><option value="1">Activo</option><option value="0">Inactivo</option></select>
<label for="dato_filter_fecha_desde">filter_fecha_desde</label> <input type="date" id="dato_filter_fecha_desde" data-parametro="dato.filter_fecha_desde" />
<label for="dato_filter_fecha_hasta">filter_fecha_hasta</label> <input type="date" id="dato_filter_fecha_hasta" data-parametro="dato.filter_fecha_hasta" />
<input type="button" value="Consultar" onclick="consultarInforme('ReportedeEntradas', '#m_ReportedeEntradas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
