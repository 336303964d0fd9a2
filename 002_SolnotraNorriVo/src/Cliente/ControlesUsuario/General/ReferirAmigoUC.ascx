<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Cliente.ControlesUsuario.General.Cliente_ControlesUsuario_ReferirAmigoUC" %>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:LinkButton ID="btn_Referir" Text="Referir" runat="server" OnClick="btn_Referir_Click"></asp:LinkButton>
<asp:Label ID="refcod" runat="server"></asp:Label>
<asp:GridView ID="grv_Referidos" runat="server"></asp:GridView>
