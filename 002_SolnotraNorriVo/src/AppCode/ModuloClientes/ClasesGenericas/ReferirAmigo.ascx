<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas.ReferirAmigo" %>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox></p>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<asp:LinkButton ID="btn_Referir" runat="server" Text="Referir" OnClick="btn_Referir_Click"></asp:LinkButton>
<asp:Label ID="refcod" runat="server"></asp:Label>
<asp:GridView ID="grv_Referidos" runat="server"></asp:GridView>
