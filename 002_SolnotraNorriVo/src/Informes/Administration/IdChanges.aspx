<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Administration.IdChanges" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="empresa">Empresa</label> <select id="empresa" onchange="sucursalesInforme(this, '#branchId')"><%= ListEmpresa %></select>
<label for="branchId">branchId</label> <select id="branchId" data-parametro="branchId" data-tipo="entero"><option value="0">Todas</option></select>
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport')" />
<div id="resultadoInforme"></div>
</asp:Content>
