<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Amigos.Cliente_Amigos_ReferirAmigo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="txtTeminoRegistro" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Label ID="refcod" runat="server"></asp:Label>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<asp:LinkButton ID="btn_Referir" Text="Referir" runat="server" OnClick="btn_Referir_Click"></asp:LinkButton>
<asp:GridView ID="grv_Referidos" runat="server"></asp:GridView>
</asp:Content>
