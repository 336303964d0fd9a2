<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_EscogerPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="contenedorBreadCrumbs" runat="server"></asp:Panel>
<asp:Panel ID="contenedorPrincipal" runat="server"></asp:Panel>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdFoto" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdIdPlan" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdIdSucursal" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtNombreCliente" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList>
<asp:LinkButton ID="lnkPagar" Text="Pagar" runat="server" OnClick="lnkPagar_Click"></asp:LinkButton>
</asp:Content>
