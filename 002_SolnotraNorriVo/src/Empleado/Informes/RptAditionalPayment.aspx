<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_RptAditionalPayment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_nitempresa">nitempresa</label> <input type="text" id="opts_nitempresa" data-parametro="opts.nitempresa" value="0" />
<label for="opts_intsucursal">intsucursal</label> <input type="number" id="opts_intsucursal" data-parametro="opts.intsucursal" data-tipo="entero" value="0" />
<label for="opts_initialDate">initialDate</label> <input type="date" id="opts_initialDate" data-parametro="opts.initialDate" />
<label for="opts_finalDate">finalDate</label> <input type="date" id="opts_finalDate" data-parametro="opts.finalDate" />
<label for="opts_clasificacion">clasificacion</label> <input type="text" id="opts_clasificacion" data-parametro="opts.clasificacion" value="0" />
<label for="opts_ddlcomercialEmpleado">ddlcomercialEmpleado</label> <input type="text" id="opts_ddlcomercialEmpleado" data-parametro="opts.ddlcomercialEmpleado" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetReport')" />
<input type="button" id="btnInactivos" value="Cobros adicionales inactivos" onclick="consultarInforme('GetReportInac')" />
<div id="resultadoInforme"></div>
</asp:Content>
