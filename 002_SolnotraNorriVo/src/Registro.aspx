<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Registro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_CreacionIdRegistro" runat="server">
<p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
<button id="btn_RegistrarIdRegistro" runat="server" onserverclick="btn_RegistrarIdRegistro_Click"></button>
</div>
<div id="div_Registro" runat="server" visible="false">
<p>Identificación <asp:TextBox ID="txt_IdentificacionRegistro" runat="server"></asp:TextBox></p>
<p>Contraseña actual <asp:TextBox ID="txt_Contraseña" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txt_Contraseña_Conf" runat="server" TextMode="Password"></asp:TextBox></p>
<button id="btn_Registrar" runat="server" onserverclick="btn_Registrar_Click"></button>
</div>
</asp:Content>
