<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_ReservarClases" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txtCC" runat="server"></asp:TextBox>
<asp:TextBox ID="txtCliente" runat="server"></asp:TextBox>
<asp:TextBox ID="txtTiquetes" runat="server"></asp:TextBox>
<asp:DropDownList ID="txtSucursales" runat="server" OnSelectedIndexChanged="txtSucursales_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList ID="ddl_Clases" runat="server"></asp:DropDownList>
</asp:Content>
