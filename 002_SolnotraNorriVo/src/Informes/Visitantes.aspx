<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Visitantes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="idSucursal">idSucursal</label> <input type="number" id="idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<label for="fechaDesde">fechaDesde</label> <input type="date" id="fechaDesde" data-parametro="fechaDesde" />
<label for="fechaHasta">fechaHasta</label> <input type="date" id="fechaHasta" data-parametro="fechaHasta" />
<label for="incluirCliente">incluirCliente</label> <input type="checkbox" id="incluirCliente" data-parametro="incluirCliente" checked="checked" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <input type="text" id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarInforme')" />
<div id="resultadoInforme"></div>
</asp:Content>
