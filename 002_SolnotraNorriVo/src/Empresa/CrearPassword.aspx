<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.CrearPassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_Usuario" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Sucursales" runat="server"></asp:DropDownList>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<asp:TextBox ID="txt_NuevaContraseña" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_NuevaContraseñaConf" runat="server"></asp:TextBox>
</asp:Content>
