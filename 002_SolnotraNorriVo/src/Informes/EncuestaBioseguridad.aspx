<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.EncuestaBioseguridad" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
<label for="startDate">startDate</label> <input type="date" id="startDate" data-parametro="startDate" />
<label for="startTime">startTime</label> <input type="time" id="startTime" data-parametro="startTime" value="00:00" />
<label for="endDate">endDate</label> <input type="date" id="endDate" data-parametro="endDate" />
<label for="endTime">endTime</label> <input type="time" id="endTime" data-parametro="endTime" value="23:59" />
<label for="identifi">identifi</label> <input type="text" id="identifi" data-parametro="identifi" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('ConsultarReporte', '#filtrosInforme')" />
<fieldset id="m_cargarPersonas"><legend>cargarPersonas</legend>
<label for="cargarPersonas_cc">cc</label> <input type="text" id="cargarPersonas_cc" data-parametro="cc" />
<input type="button" value="cargarPersonas" onclick="consultarInforme('cargarPersonas', '#m_cargarPersonas')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
