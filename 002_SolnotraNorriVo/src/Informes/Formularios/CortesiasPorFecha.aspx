<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Formularios.CortesiasPorFecha" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Literal ID="ltrlMensaje" runat="server" />
<div id="divFechaDesde" runat="server"></div>
<asp:TextBox ID="txtFechaDesde" runat="server" />
<div id="div2" runat="server"></div>
<asp:TextBox ID="txtPlanDesde" runat="server" />
<div id="divFechaHasta" runat="server"></div>
<asp:TextBox ID="txtFechaHasta" runat="server" />
<div id="div4" runat="server"></div>
<asp:TextBox ID="txtPlanHasta" runat="server" />
<asp:Button ID="btnConSultar" Text="Consultar" runat="server" OnClick="btnConSultar_Click" />
</asp:Content>
