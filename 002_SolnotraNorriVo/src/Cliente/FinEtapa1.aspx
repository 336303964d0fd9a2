<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.FinEtapa1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:LinkButton ID="LinkButton1" Text="Continuar" runat="server" OnClick="LinkButton1_Click"></asp:LinkButton>
</asp:Content>
