<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Aliados.InformeAliadosCalificacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="filters_idCliente">idCliente</label> <input type="text" id="filters_idCliente" data-parametro="filters.idCliente" value="" />
<label for="filters_tipo">tipo</label> <input type="text" id="filters_tipo" data-parametro="filters.tipo" value="" />
<label for="filters_fechaInicio">fechaInicio</label> <input type="date" id="filters_fechaInicio" data-parametro="filters.fechaInicioString" />
<label for="filters_fechaFin">fechaFin</label> <input type="date" id="filters_fechaFin" data-parametro="filters.fechaFinString" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetInformeAliadosCalificacion')" />
<div id="resultadoInforme"></div>
</asp:Content>
