<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_RecuperarPasswordCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Contraseña <asp:TextBox ID="txt_Password" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txt_PasswordConf" runat="server" TextMode="Password"></asp:TextBox></p>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
</asp:Content>
