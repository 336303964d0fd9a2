<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
</asp:Content>
