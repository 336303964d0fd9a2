<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_MiCuenta" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:LinkButton ID="lnkbtn_PonermeAlDia" runat="server" Visible="false" Text="PONERME AL DÍA" OnClick="lnkbtn_PonermeAlDia_Click"></asp:LinkButton>
<asp:LinkButton ID="lnkbtn_SolicitarDevolucion" Text="Solicitar devolución" runat="server" OnClick="lnkbtn_SolicitarDevolucion_Click"></asp:LinkButton>
<div id="div_RenovarComprar" runat="server"></div>
<asp:LinkButton ID="lnkbtn_ComprarRenovar" runat="server" OnClick="lnkbtn_ComprarRenovar_Click"></asp:LinkButton>
<div id="div_SeleccionDeSede" runat="server"></div>
<asp:Label ID="lbl_DescPlanARenovar" runat="server"></asp:Label>
<asp:DropDownList ID="ddl_Sucursales" runat="server"></asp:DropDownList>
<asp:Button ID="btn_Cancelar" runat="server" Text="Cancelar" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_ConfirmarPago" runat="server" Text="Confirmar pago" OnClick="btn_ConfirmarPago_Click"></asp:Button>
<asp:Label ID="lbl_Estado" runat="server"></asp:Label>
<asp:Label ID="lbl_SedeUltimoIngreso" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaUltimoIngreso" runat="server"></asp:Label>
<asp:Label ID="lbl_NumFactura" runat="server"></asp:Label>
<asp:Label ID="lbl_Plan" runat="server"></asp:Label>
<asp:Label ID="lbl_DiasDisponibles" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaCompra" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaInicio" runat="server"></asp:Label>
<div id="p_fechaVencimiento" runat="server"></div>
<asp:Label ID="lbl_FechaVencimiento" runat="server"></asp:Label>
<asp:Button ID="btn_Descargar" runat="server" Visible="false" Text="Descargar" OnClick="btn_Descargar_Click"></asp:Button>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="lbl_HistorialPagos" runat="server" Text="HISTORIAL DE PAGOS"></asp:Label>
<asp:GridView ID="grv_HistorialPagos" runat="server" OnPageIndexChanging="grv_HistorialPagos_PageIndexChanging" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="Referencia" HeaderText="Referencia" /><asp:BoundField DataField="Fecha" HeaderText="Fecha" /><asp:BoundField DataField="Plan" HeaderText="Plan" /><asp:BoundField DataField="Sucursal" HeaderText="Sucursal" /><asp:BoundField DataField="MedioPago" HeaderText="Medio de pago" /><asp:BoundField DataField="Estado" HeaderText="Estado" /><asp:BoundField DataField="Valor" HeaderText="Valor" /></Columns></asp:GridView>
<asp:Label ID="lbl_PlanesAdquiridos" runat="server" Text="PLANES ADQUIRIDOS"></asp:Label>
<asp:GridView ID="grv_PlanesUsuario" runat="server" OnPageIndexChanging="grv_PlanesUsuario_PageIndexChanging" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="NombrePlan" HeaderText="Plan" /><asp:BoundField DataField="Sucursal" HeaderText="Sucursal" /><asp:BoundField DataField="FechaCompra" HeaderText="Fecha de compra" /><asp:BoundField DataField="FechaInicio" HeaderText="Fecha de inicio" /><asp:BoundField DataField="FechaVencimiento" HeaderText="Fecha de vencimiento" /><asp:BoundField DataField="Valor" HeaderText="Valor" /><asp:BoundField DataField="NumFactura" HeaderText="Factura" /><asp:BoundField DataField="TipoCompra" HeaderText="Tipo de compra" /><asp:BoundField DataField="strFormasPago" HeaderText="Formas de pago" /></Columns></asp:GridView>
<asp:Label ID="lbl_PlanesRecibidos" runat="server" Text="PLANES RECIBIDOS"></asp:Label>
<asp:GridView ID="grv_PlanesUsuarioEsp" runat="server" OnPageIndexChanging="grv_PlanesUsuarioEsp_PageIndexChanging" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="NombrePlan" HeaderText="Plan" /><asp:BoundField DataField="FechaCompra" HeaderText="Fecha de compra" /><asp:BoundField DataField="FechaInicio" HeaderText="Fecha de inicio" /><asp:BoundField DataField="FechaVencimiento" HeaderText="Fecha de vencimiento" /><asp:BoundField DataField="Valor" HeaderText="Valor" /><asp:BoundField DataField="NumFactura" HeaderText="Factura" /><asp:BoundField DataField="TipoCompra" HeaderText="Tipo de compra" /></Columns></asp:GridView>
<asp:LinkButton ID="lnkbtn_CancelarPlan" runat="server" Visible="false" Text="CANCELAR PLAN" OnClick="lnkbtn_CancelarPlan_Click"></asp:LinkButton>
</asp:Content>
