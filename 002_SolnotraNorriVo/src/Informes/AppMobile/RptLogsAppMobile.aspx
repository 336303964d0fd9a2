<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.AppMobile.RptLogsAppMobile" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="clientIdentify">clientIdentify</label> <input type="text" id="clientIdentify" data-parametro="clientIdentify" />
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('LoadDataReport')" />
<fieldset id="m_GetLogsFromServer"><legend>Consultar registros</legend>
<label for="GetLogsFromServer_clientId">clientId</label> <input type="text" id="GetLogsFromServer_clientId" data-parametro="clientId" />
<label for="GetLogsFromServer_date">date</label> <input type="text" id="GetLogsFromServer_date" data-parametro="date" />
<input type="button" value="Consultar registros" onclick="consultarInforme('GetLogsFromServer', '#m_GetLogsFromServer')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
