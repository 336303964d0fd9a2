<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Clases" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<asp:Button ID="btnGuardar" runat="server" OnClick="btnGuardar_Click"></asp:Button>
<asp:Button ID="btnAnularClase" runat="server" OnClick="btnAnularClase_Click"></asp:Button>
<asp:Button ID="btnEditarClase" runat="server" OnClick="btnEditarClase_Click"></asp:Button>
<asp:Button ID="btnEditarHorario" runat="server" OnClick="btnEditarHorario_Click"></asp:Button>
<asp:Button ID="btnEditarPlanes" runat="server" OnClick="btnEditarPlanes_Click"></asp:Button>
<asp:GridView ID="GridView_Clases" runat="server" OnRowDataBound="GridView_Clases_RowDataBound"></asp:GridView>
</asp:Content>
