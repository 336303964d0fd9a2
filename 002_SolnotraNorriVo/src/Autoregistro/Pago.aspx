<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Pago" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Inscripción <asp:TextBox ID="lbl_Inscripcion" runat="server"></asp:TextBox></p>
<asp:Label ID="lbl_TituloCobroAdicional" runat="server"></asp:Label>
<p>Valor del plan <asp:TextBox ID="lbl_ValorPlan" runat="server"></asp:TextBox></p>
<p>Valor total <asp:TextBox ID="lbl_ValorTotal" runat="server"></asp:TextBox></p>
<p>Plan <asp:TextBox ID="lbl_Plan" runat="server"></asp:TextBox></p>
<p>Sede <asp:TextBox ID="lbl_Sucursal" runat="server"></asp:TextBox></p>
<p>Inicia <asp:TextBox ID="lbl_Inicia" runat="server"></asp:TextBox></p>
<div id="DivCheckPagoRecu" runat="server">
<asp:RadioButton ID="rbtn_Pago_Automatico" runat="server" Text="Pago automático" GroupName="TipoPago" OnCheckedChanged="rbtn_Pago_Automatico_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_Pago_Auto" runat="server"></div>
<div id="DivCheckPagoUni" runat="server">
<asp:RadioButton ID="rbtn_Pago_Unico" runat="server" Text="Pago único" GroupName="TipoPago" OnCheckedChanged="rbtn_Pago_Unico_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_Pago_Unico" runat="server"></div>
<div id="DivCheckPagoEfec" runat="server">
<asp:RadioButton ID="rbtn_PagoEfectivo" runat="server" Text="Pago en efectivo" GroupName="TipoPago" OnCheckedChanged="rbtn_PagoEfectivo_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_PagoEfectivo" runat="server">
<p>Código de pago en efectivo <asp:TextBox ID="txt_CodigoEfectivo" runat="server"></asp:TextBox></p>
</div>
<asp:LinkButton ID="btn_Anterior" Text="Anterior" runat="server" OnClick="btn_Anterior_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
</asp:Content>
