<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InfNotificaciones" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="filtrosInforme">
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('cargarClientes')" />
<div id="resultadoInforme"></div>
</asp:Content>
