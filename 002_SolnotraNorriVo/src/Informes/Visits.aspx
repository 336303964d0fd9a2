<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Visits" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de visitas</h3>
<div id="filtrosInforme">
<label for="startDate">Desde</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">Hasta</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="visitorId">Visitante</label> <input type="text" id="visitorId" data-parametro="visitorId" />
<label for="whoRegistered">Registró (identificación del empleado)</label> <input type="text" id="whoRegistered" data-parametro="whoRegistered" />
<label for="visitedPerson">Visitado (identificación del empleado)</label> <input type="text" id="visitedPerson" data-parametro="visitedPerson" />
<label for="company">Empresa</label> <select id="company" data-parametro="company"><%= ListEmpresa %></select>
<label for="idsucursal">Sucursal (0: todas)</label> <input type="number" id="idsucursal" data-parametro="idsucursal" data-tipo="entero" value="0" />
<input type="hidden" data-parametro="ddlcomercialEmpleado" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetVisitsToReport')" />
<div id="resultadoInforme"></div>
</asp:Content>
