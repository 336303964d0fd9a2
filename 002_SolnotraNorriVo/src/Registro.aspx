<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Registro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_CreacionIdRegistro" runat="server">
<asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox>
<button id="btn_RegistrarIdRegistro" runat="server" onserverclick="btn_RegistrarIdRegistro_Click"></button>
</div>
<div id="div_Registro" runat="server" visible="false">
<asp:TextBox ID="txt_IdentificacionRegistro" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Contraseña" runat="server" TextMode="Password"></asp:TextBox>
<asp:TextBox ID="txt_Contraseña_Conf" runat="server" TextMode="Password"></asp:TextBox>
<button id="btn_Registrar" runat="server" onserverclick="btn_Registrar_Click"></button>
</div>
</asp:Content>
