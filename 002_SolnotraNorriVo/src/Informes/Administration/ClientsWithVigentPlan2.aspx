<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Administration.ClientsWithVigentPlan2" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="branchId">branchId</label> <input type="number" id="branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="epsId">epsId</label> <input type="number" id="epsId" data-parametro="epsId" data-tipo="entero" value="0" />
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="includeInvoices">includeInvoices</label> <input type="checkbox" id="includeInvoices" data-parametro="includeInvoices" checked="checked" />
<label for="includeCourtesy">includeCourtesy</label> <input type="checkbox" id="includeCourtesy" data-parametro="includeCourtesy" />
<label for="company">company</label> <input type="text" id="company" data-parametro="company" value="0" />
<label for="BitUnificarPlanesVigentesPorCliente">BitUnificarPlanesVigentesPorCliente</label> <input type="checkbox" id="BitUnificarPlanesVigentesPorCliente" data-parametro="BitUnificarPlanesVigentesPorCliente" />
<label for="ddlcomercialEmpleado">ddlcomercialEmpleado</label> <input type="text" id="ddlcomercialEmpleado" data-parametro="ddlcomercialEmpleado" value="0" />
<label for="tipoContrato">tipoContrato</label> <input type="number" id="tipoContrato" data-parametro="tipoContrato" data-tipo="entero" value="0" />
<label for="estadoFirmaContrato">estadoFirmaContrato</label> <input type="number" id="estadoFirmaContrato" data-parametro="estadoFirmaContrato" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport')" />
<div id="resultadoInforme"></div>
</asp:Content>
