<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_DetalleRoles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:Label ID="lblIdDetalleRol" runat="server"></asp:Label>
<asp:Label ID="lblRegistroAntes" runat="server"></asp:Label>
<asp:GridView ID="gridDetalleRoles" runat="server" OnSelectedIndexChanged="gridDetalleRoles_SelectedIndexChanged" OnPageIndexChanging="gridDetalleRoles_PageIndexChanging" OnSorting="gridDetalleRoles_Sorting"></asp:GridView>
<asp:ImageButton ID="imgActualizar" runat="server" OnClick="imgActualizar_Click"></asp:ImageButton>
<asp:CheckBox ID="ckIngresa" runat="server"></asp:CheckBox>
<asp:CheckBox ID="ckGuarda" runat="server"></asp:CheckBox>
<asp:CheckBox ID="ckModifica" runat="server"></asp:CheckBox>
<asp:CheckBox ID="ckElimina" runat="server"></asp:CheckBox>
<asp:CheckBox ID="ckExporta" runat="server"></asp:CheckBox>
<asp:CheckBox ID="ckImprime" runat="server"></asp:CheckBox>
<asp:ImageButton ID="imgNuevo" runat="server" OnClick="imgNuevo_Click"></asp:ImageButton>
<asp:LinkButton ID="linkMostrarTodosRegistros0" Text="Mostrar todos los registros" runat="server" OnClick="linkMostrarTodosRegistros0_Click"></asp:LinkButton>
</asp:Content>
