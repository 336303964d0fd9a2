<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Compras" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:LinkButton ID="lnkbtn_PonermeAlDia" Text="Ponerme al día" runat="server" OnClick="lnkbtn_PonermeAlDia_Click"></asp:LinkButton>
<asp:LinkButton ID="lnkbtn_SolicitarDevolucion" Text="Solicitar devolución" runat="server" OnClick="lnkbtn_SolicitarDevolucion_Click"></asp:LinkButton>
<asp:Label ID="lblMsj" runat="server"></asp:Label>
<div id="div_RenovarComprar" runat="server"></div>
<asp:LinkButton ID="lnkbtn_ComprarRenovar" runat="server" OnClick="lnkbtn_ComprarRenovar_Click"></asp:LinkButton>
<asp:LinkButton ID="lnkbtn_CancelarPlanRec" Text="Cancelar plan recurrente" runat="server" OnClick="lnkbtn_CancelarPlanRec_Click"></asp:LinkButton>
<asp:Label ID="lbl_Estado" runat="server"></asp:Label>
<asp:Label ID="lbl_SedeUltimoIngreso" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaUltimoIngreso" runat="server"></asp:Label>
<asp:Label ID="lbl_TiquetesRestantes" runat="server"></asp:Label>
<asp:Label ID="lbl_TiquetesEntrada" runat="server"></asp:Label>
<asp:Label ID="lbl_NumFactura" runat="server"></asp:Label>
<asp:Label ID="lbl_Plan" runat="server"></asp:Label>
<asp:Label ID="lbl_DiasDisponibles" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaCompra" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaInicio" runat="server"></asp:Label>
<div id="p_fechaVencimiento" runat="server"></div>
<asp:Label ID="lbl_FechaVencimiento" runat="server"></asp:Label>
<asp:LinkButton ID="lnkbtn_CancelarPlan" Text="Cancelar plan" runat="server" OnClick="lnkbtn_CancelarPlan_Click"></asp:LinkButton>
</asp:Content>
