<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Terminos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Contrato" runat="server"></asp:Label>
<asp:LinkButton ID="lnk_Volver" Text="Volver" runat="server" OnClick="lnk_Volver_Click"></asp:LinkButton>
</asp:Content>
