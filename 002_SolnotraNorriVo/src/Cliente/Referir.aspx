<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Referir" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Label ID="refcod" runat="server"></asp:Label>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Referir" runat="server" Text="Referir" OnClick="btn_Referir_Click"></asp:Button>
<asp:GridView ID="grv_Referidos" runat="server"></asp:GridView>
</asp:Content>
