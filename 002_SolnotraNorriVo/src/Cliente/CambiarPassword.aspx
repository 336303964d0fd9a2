<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_CambiarPassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click"></asp:Button>
<asp:TextBox ID="txt_Contraseña" runat="server" TextMode="Password"></asp:TextBox>
<asp:TextBox ID="txt_NuevaContraseña" runat="server" TextMode="Password"></asp:TextBox>
<asp:TextBox ID="txt_NuevaContraseñaConf" runat="server" TextMode="Password"></asp:TextBox>
</asp:Content>
