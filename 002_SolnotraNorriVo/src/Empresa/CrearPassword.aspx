<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.CrearPassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Usuario <asp:TextBox ID="txt_Usuario" runat="server"></asp:TextBox></p>
<p>Sede <asp:DropDownList ID="ddl_Sucursales" runat="server"></asp:DropDownList></p>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<p>Nueva contraseña <asp:TextBox ID="txt_NuevaContraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar nueva contraseña <asp:TextBox ID="txt_NuevaContraseñaConf" runat="server" TextMode="Password"></asp:TextBox></p>
</asp:Content>
