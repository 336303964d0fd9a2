<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Amigos.Cliente_Amigos_RegalarPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="txtTeminoRegistro" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<asp:LinkButton ID="btn_IniciarProceso" Text="Iniciar proceso" runat="server" OnClick="btn_IniciarProceso_Click"></asp:LinkButton>
<asp:GridView ID="grv_Membresias" runat="server"></asp:GridView>
</asp:Content>
