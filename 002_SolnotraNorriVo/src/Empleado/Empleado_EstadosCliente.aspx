<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_EstadosCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lbl_NombreClase" runat="server"></asp:Label>
<asp:Label ID="lbl_FechaClase" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Panel ID="panelEstadosCliente" runat="server"></asp:Panel>
<asp:GridView ID="grd_EstadosCliente" runat="server" OnRowDataBound="grd_EstadosCliente_RowDataBound1"></asp:GridView>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
</asp:Content>
