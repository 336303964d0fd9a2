<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Movement.HistoricClientsPlans" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="branchId">branchId</label> <input type="number" id="branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="clientId">clientId (vendedor; 0: todos)</label> <input type="text" id="clientId" data-parametro="clientId" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport', '#filtrosInforme')" />
<fieldset id="m_GetClients"><legend>GetClients</legend>
<label for="GetClients_entry">entry</label> <input type="text" id="GetClients_entry" data-parametro="entry" />
<input type="button" value="GetClients" onclick="consultarInforme('GetClients', '#m_GetClients')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
