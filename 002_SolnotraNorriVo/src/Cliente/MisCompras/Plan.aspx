<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Plan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:LinkButton ID="lnkbtn_PonermeAlDia" Text="Ponerme al día" runat="server" OnClick="lnkbtn_PonermeAlDia_Click"></asp:LinkButton>
<asp:LinkButton ID="lnkbtn_SolicitarDevolucion" Text="Solicitar devolución" runat="server" OnClick="lnkbtn_SolicitarDevolucion_Click"></asp:LinkButton>
<asp:Button ID="btn_Descargar" Text="Descargar" runat="server" OnClick="btn_Descargar_Click"></asp:Button>
<asp:Label ID="lbl_HistorialPagos" runat="server"></asp:Label>
<asp:GridView ID="grv_HistorialPagos" runat="server" OnPageIndexChanging="grv_HistorialPagos_PageIndexChanging" OnRowDataBound="grv_HistorialPagos_RowDataBound"></asp:GridView>
<asp:Label ID="lbl_PlanesAdquiridos" runat="server"></asp:Label>
<asp:GridView ID="grv_PlanesUsuario" runat="server" OnPageIndexChanging="grv_PlanesUsuario_PageIndexChanging" OnRowDataBound="grv_PlanesUsuario_RowDataBound"></asp:GridView>
<asp:Label ID="lbl_PlanesRecibidos" runat="server"></asp:Label>
<asp:GridView ID="grv_PlanesUsuarioEsp" runat="server" OnPageIndexChanging="grv_PlanesUsuarioEsp_PageIndexChanging" OnRowDataBound="grv_PlanesUsuarioEsp_RowDataBound"></asp:GridView>
<asp:LinkButton ID="lnkbtn_CancelarPlan" Text="Cancelar plan" runat="server" OnClick="lnkbtn_CancelarPlan_Click"></asp:LinkButton>
</asp:Content>
