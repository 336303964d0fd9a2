<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="divMenu" runat="server"></div>
<div id="subMenuReservar" runat="server"></div>
<div id="subMenuDatosPago" runat="server"></div>
<div id="subMenuReferir" runat="server"></div>
<div id="subMenuRegalarPlan" runat="server"></div>
</asp:Content>
