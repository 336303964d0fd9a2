<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Default_Empleado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="divMenu" runat="server"></div>
<div id="divSucursal" runat="server"></div>
<asp:DropDownList ID="ddlListaSucursales" runat="server" OnSelectedIndexChanged="ddlListaSucursales_SelectedIndexChanged"></asp:DropDownList>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnAceptar" Text="Aceptar" runat="server" OnClick="btnAceptar_Click"></asp:Button>
</asp:Content>
