<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente_Gymsoft.master" Inherits="Solnotra.NorriVo.Autoregistro.Autoregistro_Clasificacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdRespuestas" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEncuesta" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombreCliente" runat="server"></asp:TextBox>
<asp:LinkButton ID="btnSiguiente" Text="Siguiente" runat="server" OnClick="btnSiguiente_Click"></asp:LinkButton>
</asp:Content>
