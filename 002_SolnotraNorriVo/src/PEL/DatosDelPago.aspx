<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="DatosDelPago" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="tipoIdentifi" runat="server"></asp:HiddenField>
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server"></uc1:PasosRegistro>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_Contenido" runat="server">
  <div id="div_Tipo_Pago" runat="server">
    <p>Medio de pago <asp:DropDownList ID="ddl_MedioDePago" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Tipo_Pago_SelectedIndexChanged"></asp:DropDownList></p>
  </div>
  <div id="div_Tokens" runat="server">
    <p>Tarjeta inscrita <asp:DropDownList ID="ddl_Token" runat="server"></asp:DropDownList></p>
    <asp:Button ID="btn_Cancelar_Token" runat="server" Text="Pagar con otra tarjeta" OnClick="btn_Cancelar_Token_Click"></asp:Button>
  </div>
  <div id="div_Cuentas" runat="server">
    <p>Cuenta inscrita <asp:DropDownList ID="ddlCuentas" runat="server"></asp:DropDownList></p>
    <asp:Button ID="btn_Cancelar_Cuenta" runat="server" Text="Pagar con otra cuenta" OnClick="btn_Cancelar_Cuenta_Click"></asp:Button>
  </div>
  <div id="div_Formulario" runat="server">
    <div id="ddlbanco" runat="server">
      <p>Banco <asp:DropDownList ID="ddl_Bancos" runat="server"></asp:DropDownList></p>
    </div>
    <div id="div_TD" runat="server">
      <p>Número de cuenta <asp:TextBox ID="txtNumeroCuenta" runat="server"></asp:TextBox></p>
      <p>Tipo de cuenta <asp:DropDownList ID="ddlTipoCuenta" runat="server"></asp:DropDownList></p>
      <p>Tipo de persona <asp:DropDownList ID="ddl_Tipo_Persona" runat="server"></asp:DropDownList></p>
    </div>
    <div id="div_TC" runat="server">
      <asp:Image ID="img_MASTERCARD" runat="server" AlternateText="MasterCard"></asp:Image>
      <asp:Image ID="img_VISA" runat="server" AlternateText="Visa"></asp:Image>
      <asp:Image ID="img_AMEX" runat="server" AlternateText="American Express"></asp:Image>
      <asp:Image ID="img_DINERS" runat="server" AlternateText="Diners"></asp:Image>
      <p>Número de la tarjeta <asp:TextBox ID="txt_num_tc" runat="server"></asp:TextBox></p>
      <p>Vence (mes y año) <asp:DropDownList ID="ddl_Mes" runat="server"></asp:DropDownList> <asp:DropDownList ID="ddl_Año" runat="server"></asp:DropDownList></p>
      <p>Código de seguridad <asp:TextBox ID="txt_cvv" runat="server" TextMode="Password"></asp:TextBox></p>
      <p>Cuotas <asp:DropDownList ID="ddl_Cuotas" runat="server"></asp:DropDownList></p>
    </div>
    <div id="div_PSE" runat="server">
      <asp:Image ID="img_PSE" runat="server" AlternateText="PSE"></asp:Image>
      <p>Tipo de persona <asp:DropDownList ID="ddl_Tipo_PersonaPse" runat="server"></asp:DropDownList></p>
    </div>
    <div id="div_TUYA" runat="server">
      <p>Tarjeta TUYA <asp:DropDownList ID="ddl_TarjetaTUYA" runat="server"></asp:DropDownList></p>
    </div>
    <asp:Image ID="img_P2P" runat="server" AlternateText="PlaceToPay"></asp:Image>
    <p>Tipo de documento <asp:DropDownList ID="ddl_Tipo_Doc" runat="server"></asp:DropDownList></p>
    <p>Identificación <asp:TextBox ID="txt_Identificacion" runat="server"></asp:TextBox></p>
    <p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
    <p>Dirección <asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox></p>
    <p>Nombres <asp:TextBox ID="txt_Nombres" runat="server"></asp:TextBox></p>
    <p>Apellidos <asp:TextBox ID="txt_Apellidos" runat="server"></asp:TextBox></p>
    <p>Celular <asp:TextBox ID="txt_Celular" runat="server"></asp:TextBox></p>
    <p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox></p>
  </div>
  <asp:LinkButton ID="btn_FAQ" runat="server" Text="Preguntas frecuentes" OnClick="btn_FAQ_Click"></asp:LinkButton>
  <asp:LinkButton ID="btnCancelarPost" runat="server" Visible="false" Text="Cancelar" OnClick="btnCancelarPost_Click"></asp:LinkButton>
  <asp:LinkButton ID="btn_Volver" runat="server" Text="Volver" OnClick="btn_Volver_Click"></asp:LinkButton>
  <asp:LinkButton ID="btn_Continuar" runat="server" Text="Continuar" OnClick="btn_Continuar_Click"></asp:LinkButton>
  <asp:LinkButton ID="btn_Continuar_Inscripcion" runat="server" Visible="false" Text="Continuar inscripción" OnClick="btn_Continuar_Inscripcion_Click"></asp:LinkButton>
  <asp:LinkButton ID="btnInscribir" runat="server" Visible="false" Text="Inscribir" OnClick="btnInscribir_Click"></asp:LinkButton>
</div>
<div id="div_Confirmacion" runat="server" visible="false">
  <asp:Label ID="lbl_Confirmacion" runat="server"></asp:Label>
  <asp:LinkButton ID="btn_Cancelar" runat="server" Text="Cancelar" OnClick="btn_Cancelar_Click"></asp:LinkButton>
  <asp:LinkButton ID="btn_ConfirmarPago" runat="server" Text="Confirmar pago" OnClick="btn_ConfirmarPago_Click"></asp:LinkButton>
</div>
<script type="text/javascript">
  // cargarDatos leaves the buyer's document type (its equivalence code) in tipoIdentifi: the list shows it until the buyer picks one.
  $(function () { var t = $('#<%= ddl_Tipo_Doc.ClientID %>'), v = $('#<%= tipoIdentifi.ClientID %>').val();
    if (t.val() == '0' && t.find('option').filter(function () { return this.value == v; }).length) t.val(v); });
</script>
</asp:Content>
