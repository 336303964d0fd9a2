<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/ClienteRegistro.master" Inherits="Solnotra.NorriVo.Autoregistro.Pago" %>
<%@ Register Src="~/Autoregistro/PasosRegistro.ascx" TagPrefix="uc1" TagName="PasosRegistro" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<uc1:PasosRegistro ID="divPasos" runat="server" />
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="lbl_Inscripcion" runat="server"></asp:TextBox>
<asp:Label ID="lbl_TituloCobroAdicional" runat="server"></asp:Label>
<asp:TextBox ID="lbl_ValorPlan" runat="server"></asp:TextBox>
<asp:TextBox ID="lbl_ValorTotal" runat="server"></asp:TextBox>
<asp:TextBox ID="lbl_Plan" runat="server"></asp:TextBox>
<asp:TextBox ID="lbl_Sucursal" runat="server"></asp:TextBox>
<asp:TextBox ID="lbl_Inicia" runat="server"></asp:TextBox>
<div id="DivCheckPagoRecu" runat="server">
<asp:RadioButton ID="rbtn_Pago_Automatico" runat="server" GroupName="TipoPago" OnCheckedChanged="rbtn_Pago_Automatico_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_Pago_Auto" runat="server"></div>
<div id="DivCheckPagoUni" runat="server">
<asp:RadioButton ID="rbtn_Pago_Unico" runat="server" GroupName="TipoPago" OnCheckedChanged="rbtn_Pago_Unico_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_Pago_Unico" runat="server"></div>
<div id="DivCheckPagoEfec" runat="server">
<asp:RadioButton ID="rbtn_PagoEfectivo" runat="server" GroupName="TipoPago" OnCheckedChanged="rbtn_PagoEfectivo_CheckedChanged" AutoPostBack="true"></asp:RadioButton>
</div>
<div id="div_PagoEfectivo" runat="server">
<asp:TextBox ID="txt_CodigoEfectivo" runat="server"></asp:TextBox>
</div>
<asp:LinkButton ID="btn_Anterior" Text="Anterior" runat="server" OnClick="btn_Anterior_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:LinkButton>
<asp:LinkButton ID="btn_Siguiente" Text="Siguiente" runat="server" OnClick="btn_Siguiente_Click"></asp:LinkButton>
</asp:Content>
