<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_RecuperaPasswordCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdRecordar" runat="server"></asp:HiddenField>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:LinkButton>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
<p>Nueva contraseña <asp:TextBox ID="txtContraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txtContraseñaC" runat="server" TextMode="Password"></asp:TextBox></p>
</asp:Content>
