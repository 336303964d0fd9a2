<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Autoregistro_ActivarCuenta" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:Label ID="lblCuenta" runat="server"></asp:Label>
<asp:Label ID="lblCorreo" runat="server"></asp:Label>
<asp:LinkButton ID="lnkActivarCuenta" Text="Activar cuenta" runat="server" OnClick="lnkActivarCuenta_Click"></asp:LinkButton>
<asp:LinkButton ID="lnkRegresar" Text="Regresar" runat="server" OnClick="lnkRegresar_Click"></asp:LinkButton>
</asp:Content>
