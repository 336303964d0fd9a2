<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_Default" %>
<%@ Register Assembly="MSCaptcha" Namespace="MSCaptcha" TagPrefix="cc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="divLoguin" runat="server"></div>
<div id="divMensajeTitulo" runat="server"></div>
<asp:Label ID="lblGimnasio" runat="server"></asp:Label>
<p>Usuario <asp:TextBox ID="txt_Usuario" runat="server"></asp:TextBox></p>
<p>Contraseña <asp:TextBox ID="txt_Password" runat="server" TextMode="Password"></asp:TextBox></p>
<asp:UpdatePanel ID="UpdatePanelCaptcha" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ImageButton ID="ImageButton_Refresh" runat="server"></asp:ImageButton>
<cc1:CaptchaControl ID="ccJoin" runat="server" />
<p>Texto de la imagen <asp:TextBox ID="txt_Captcha" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Iniciar_Sesion" Text="Iniciar sesión" runat="server" OnClick="btn_Iniciar_Sesion_Click"></asp:Button>
<div id="divRestablecerPass" runat="server"></div>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
<asp:UpdatePanel ID="UpdatePanelCaptchaRecover" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ImageButton ID="ImageButton_Refresh_Recover" runat="server"></asp:ImageButton>
<cc1:CaptchaControl ID="ccJoinRecover" runat="server" />
<p>Texto de la imagen <asp:TextBox ID="txt_Captcha_Recover" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Cancelar_Recover" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Recover_Click"></asp:Button>
<div id="divSeleccionarGym" runat="server"></div>
<div id="divGimnasio" runat="server"></div>
<p>Gimnasio <asp:DropDownList ID="ddlGimnasios" runat="server"></asp:DropDownList></p>
<div id="divSucursal" runat="server"></div>
<p>Sede <asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList></p>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnAceptar" Text="Aceptar" runat="server" OnClick="btnAceptar_Click"></asp:Button>
<asp:Button ID="btn_Olvido_Contraseña" Text="Olvidé mi contraseña" runat="server" OnClick="btn_Olvido_Contraseña_Click"></asp:Button>
<asp:Button ID="btn_Recuperar_Contraseña" Text="Recuperar contraseña" runat="server" OnClick="btn_Recuperar_Contraseña_Click"></asp:Button>
</asp:Content>
