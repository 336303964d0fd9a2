<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.MiCuenta.CambiarContrasenia" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:LinkButton ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:LinkButton>
<p>Contraseña actual <asp:TextBox ID="txt_Contraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Nueva contraseña <asp:TextBox ID="txt_NuevaContraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar nueva contraseña <asp:TextBox ID="txt_NuevaContraseñaConf" runat="server" TextMode="Password"></asp:TextBox></p>
</asp:Content>
