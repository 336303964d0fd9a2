<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="DatosDelPago" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="tipoIdentifi" runat="server"></asp:HiddenField>
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server"></uc1:PasosRegistro>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_Contenido" runat="server"></div>
<div id="div_Tipo_Pago" runat="server"></div>
<asp:DropDownList ID="ddl_MedioDePago" runat="server"></asp:DropDownList>
<div id="div_Formulario" runat="server"></div>
<div id="div_Tokens" runat="server"></div>
<asp:DropDownList ID="ddl_Token" runat="server"></asp:DropDownList>
<asp:Button ID="btn_Cancelar_Token" runat="server" Text="Cancelar Token" OnClick="btn_Cancelar_Token_Click"></asp:Button>
<div id="div_Cuentas" runat="server"></div>
<asp:DropDownList ID="ddlCuentas" runat="server"></asp:DropDownList>
<asp:Button ID="btn_Cancelar_Cuenta" runat="server" Text="Cancelar Cuenta" OnClick="btn_Cancelar_Cuenta_Click"></asp:Button>
<div id="div_TD" runat="server"></div>
<asp:TextBox ID="txtNumeroCuenta" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlTipoCuenta" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddl_Tipo_Persona" runat="server"></asp:DropDownList>
<div id="div_TC" runat="server"></div>
<asp:TextBox ID="txt_num_tc" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Mes" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddl_Año" runat="server"></asp:DropDownList>
<asp:TextBox ID="txt_cvv" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Cuotas" runat="server"></asp:DropDownList>
<div id="ddlbanco" runat="server"></div>
<asp:DropDownList ID="ddl_Bancos" runat="server"></asp:DropDownList>
<div id="div_PSE" runat="server"></div>
<asp:DropDownList ID="ddl_Tipo_PersonaPse" runat="server"></asp:DropDownList>
<div id="div_TUYA" runat="server"></div>
<asp:DropDownList ID="ddl_TarjetaTUYA" runat="server"></asp:DropDownList>
<asp:Image ID="img_MASTERCARD" runat="server"></asp:Image>
<asp:Image ID="img_VISA" runat="server"></asp:Image>
<asp:Image ID="img_AMEX" runat="server"></asp:Image>
<asp:Image ID="img_DINERS" runat="server"></asp:Image>
<asp:Image ID="img_PSE" runat="server"></asp:Image>
<asp:Image ID="img_P2P" runat="server"></asp:Image>
<asp:DropDownList ID="ddl_Tipo_Doc" runat="server"></asp:DropDownList>
<asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Nombres" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Apellidos" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Celular" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox>
<asp:LinkButton ID="btn_FAQ" runat="server" Text="FAQ" OnClick="btn_FAQ_Click"></asp:LinkButton>
<asp:LinkButton ID="btnCancelarPost" runat="server" Text="Cancelar Post" OnClick="btnCancelarPost_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Volver" runat="server" Text="Volver" OnClick="btn_Volver_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Continuar" runat="server" Text="Continuar" OnClick="btn_Continuar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Continuar_Inscripcion" runat="server" Text="Continuar Inscripcion" OnClick="btn_Continuar_Inscripcion_Click"></asp:LinkButton>
<asp:LinkButton ID="btnInscribir" runat="server" Text="Inscribir" OnClick="btnInscribir_Click"></asp:LinkButton>
<div id="div_Confirmacion" runat="server"></div>
<asp:Label ID="lbl_Confirmacion" runat="server"></asp:Label>
<asp:LinkButton ID="btn_Cancelar" runat="server" Text="Cancelar" OnClick="btn_Cancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_ConfirmarPago" runat="server" Text="Confirmar Pago" OnClick="btn_ConfirmarPago_Click"></asp:LinkButton>
</asp:Content>
