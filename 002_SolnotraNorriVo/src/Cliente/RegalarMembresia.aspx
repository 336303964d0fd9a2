<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.RegalarMembresia" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_IniciarProceso" runat="server" Text="Regalar" OnClick="btn_IniciarProceso_Click"></asp:Button>
<asp:GridView ID="grv_Membresias" runat="server"></asp:GridView>
</asp:Content>
