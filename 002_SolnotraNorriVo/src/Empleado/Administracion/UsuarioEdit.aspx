<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_UsuarioEdit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" AlternateText="Atrás" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<div id="divEditar" runat="server">
<p>Usuario del empleado <asp:Label ID="lbl_Usuario" runat="server"></asp:Label></p>
<p>Correo (nombre de usuario) <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Contraseña <asp:TextBox ID="txt_Password" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txt_PasswordConf" runat="server" TextMode="Password"></asp:TextBox></p>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="imgbtn_Atras_Click"></asp:Button>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
</div>
</asp:Content>
