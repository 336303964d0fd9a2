<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Formularios.ClientesSinPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Literal ID="ltrlMensaje" runat="server" />
<asp:Button ID="btnConSultar" Text="Consultar" runat="server" OnClick="btnConSultar_Click" />
</asp:Content>
