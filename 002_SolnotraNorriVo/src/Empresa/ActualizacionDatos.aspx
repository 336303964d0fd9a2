<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.ActualizacionDatos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Correo_Confirm" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_RazonSocial" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Contacto" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
</asp:Content>
