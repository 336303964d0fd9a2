<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_IniciaSessionp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
<asp:Image ID="imgCliente" runat="server"></asp:Image>
</asp:Content>
