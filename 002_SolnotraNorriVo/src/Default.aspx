<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Default" %>
<%@ Register Assembly="MSCaptcha" Namespace="MSCaptcha" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="divLoguin" runat="server">
  <div id="divMensajeTitulo" runat="server"><asp:Label ID="lblGimnasio" runat="server"></asp:Label></div>
  <p>Usuario <asp:TextBox ID="txt_Usuario" runat="server"></asp:TextBox></p>
  <p>Contraseña <asp:TextBox ID="txt_Password" runat="server" TextMode="Password"></asp:TextBox></p>
  <asp:UpdatePanel ID="UpdatePanelCaptcha" runat="server"><ContentTemplate>
    <cc1:CaptchaControl ID="ccJoin" runat="server"></cc1:CaptchaControl>
    <asp:ImageButton ID="ImageButton_Refresh" runat="server" AlternateText="Otra imagen"></asp:ImageButton>
  </ContentTemplate></asp:UpdatePanel>
  <p>Captcha <asp:TextBox ID="txt_Captcha" runat="server"></asp:TextBox></p>
  <asp:Button ID="btn_Iniciar_Sesion" runat="server" Text="Iniciar Sesión" OnClick="btn_Iniciar_Sesion_Click"></asp:Button>
  <asp:Button ID="btn_Olvido_Contraseña" runat="server" Text="¿Olvidó su contraseña?" OnClick="btn_Olvido_Contraseña_Click"></asp:Button>
</div>
<div id="divRestablecerPass" runat="server">
  <p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
  <p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
  <asp:UpdatePanel ID="UpdatePanelCaptchaRecover" runat="server"><ContentTemplate>
    <cc1:CaptchaControl ID="ccJoinRecover" runat="server"></cc1:CaptchaControl>
    <asp:ImageButton ID="ImageButton_Refresh_Recover" runat="server" AlternateText="Otra imagen"></asp:ImageButton>
  </ContentTemplate></asp:UpdatePanel>
  <p>Captcha <asp:TextBox ID="txt_Captcha_Recover" runat="server"></asp:TextBox></p>
  <asp:Button ID="btn_Recuperar_Contraseña" runat="server" Text="Recuperar contraseña" OnClick="btn_Recuperar_Contraseña_Click"></asp:Button>
  <asp:Button ID="btn_Cancelar_Recover" runat="server" Text="Cancelar" OnClick="btn_Cancelar_Recover_Click"></asp:Button>
</div>
<div id="divSeleccionarGym" runat="server">
  <div id="divGimnasio" runat="server">Gimnasio <asp:DropDownList ID="ddlGimnasios" runat="server"></asp:DropDownList></div>
  <div id="divSucursal" runat="server">Sucursal <asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList></div>
  <asp:Button ID="btnCancelar" runat="server" Text="Cancelar" OnClick="btnCancelar_Click"></asp:Button>
  <asp:Button ID="btnAceptar" runat="server" Text="Aceptar" OnClick="btnAceptar_Click"></asp:Button>
</div>
</asp:Content>
