<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Amigos.Cliente_Amigos_Materialize2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="divPasos" runat="server"></div>
<div id="divPlan" runat="server"></div>
<div id="divEncuesta" runat="server"></div>
<div id="divCita" runat="server"></div>
<div id="divEnrolamiento" runat="server"></div>
<div id="divPago" runat="server"></div>
<div id="divListo" runat="server"></div>
<asp:Label ID="Label1" runat="server"></asp:Label>
<asp:Label ID="lbl_TituloCobroAdicional" runat="server"></asp:Label>
<asp:Label ID="lbl_Inscripcion" runat="server"></asp:Label>
<asp:Label ID="lbl_ValorPlan" runat="server"></asp:Label>
<asp:Label ID="lbl_ValorTotal" runat="server"></asp:Label>
<asp:Label ID="lbl_Plan" runat="server"></asp:Label>
<asp:Label ID="lbl_Sucursal" runat="server"></asp:Label>
<asp:Label ID="lbl_Inicia" runat="server"></asp:Label>
<div id="DivCheckPagoRecu" runat="server"></div>
<asp:RadioButton ID="rbtn_Pago_Automatico" runat="server" Text="Pago automático"></asp:RadioButton>
<div id="div_Pago_Auto" runat="server"></div>
<div id="DivCheckPagoUni" runat="server"></div>
<asp:RadioButton ID="rbtn_Pago_Unico" runat="server" Text="Pago único"></asp:RadioButton>
<div id="div_Pago_Unico" runat="server"></div>
<div id="DivCheckPagoEfec" runat="server"></div>
<asp:RadioButton ID="rbtn_PagoEfectivo" runat="server" Text="Pago en efectivo"></asp:RadioButton>
<div id="div_PagoEfectivo" runat="server"></div>
<p>Código de pago en efectivo <asp:TextBox ID="txt_CodigoEfectivo" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Anterior" Text="Anterior" runat="server"></asp:Button>
<asp:Button ID="btn_Siguiente" Text="Siguiente" runat="server"></asp:Button>
</asp:Content>
