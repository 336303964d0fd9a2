<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Principal.Empleado_Principal_Defaultp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgCliente" runat="server"></asp:Image>
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
</asp:Content>
