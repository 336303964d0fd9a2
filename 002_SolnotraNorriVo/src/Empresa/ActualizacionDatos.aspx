<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empresa.master" Inherits="Solnotra.NorriVo.Empresa.ActualizacionDatos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Confirmar correo <asp:TextBox ID="txt_Correo_Confirm" runat="server"></asp:TextBox></p>
<p>Razón social <asp:TextBox ID="txt_RazonSocial" runat="server"></asp:TextBox></p>
<p>Contacto <asp:TextBox ID="txt_Contacto" runat="server"></asp:TextBox></p>
<p>Dirección <asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox></p>
<p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
</asp:Content>
