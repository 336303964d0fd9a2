<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_Reporteresumenplanes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="rpt_Fechadesde">Fechadesde</label> <input type="date" id="rpt_Fechadesde" data-parametro="rpt.Fechadesde" />
<label for="rpt_Fechahasta">Fechahasta</label> <input type="date" id="rpt_Fechahasta" data-parametro="rpt.Fechahasta" />
<label for="rpt_desde">desde</label> <input type="number" id="rpt_desde" data-parametro="rpt.desde" data-tipo="entero" value="0" />
<label for="rpt_hasta">hasta</label> <input type="number" id="rpt_hasta" data-parametro="rpt.hasta" data-tipo="entero" value="99999999" />
<label for="rpt_nitempresa">nitempresa</label> <input type="text" id="rpt_nitempresa" data-parametro="rpt.nitempresa" value="0" />
<label for="rpt_usuario">usuario</label> <input type="checkbox" id="rpt_usuario" data-parametro="rpt.usuario" />
<label for="rpt_intsucursal">intsucursal</label> <input type="number" id="rpt_intsucursal" data-parametro="rpt.intsucursal" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('CargarReporte')" />
<fieldset id="m_CargarDatos"><legend>Encabezado del informe</legend>
<label for="CargarDatos_nit">nit</label> <input type="text" id="CargarDatos_nit" data-parametro="nit" />
<input type="button" value="Encabezado del informe" onclick="consultarInforme('CargarDatos', '#m_CargarDatos')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
