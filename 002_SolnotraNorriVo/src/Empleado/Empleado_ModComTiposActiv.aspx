<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComTiposActiv" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="TexBoxActvidadNDias" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlEstado0" runat="server"></asp:DropDownList>
<asp:TextBox ID="TexBoxDescripcion" runat="server"></asp:TextBox>
<asp:Button ID="btnCancelar" Text="Cancelar" runat="server" OnClick="btnCancelar_Click"></asp:Button>
<asp:Button ID="btnGuardar" Text="Guardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
</asp:Content>
