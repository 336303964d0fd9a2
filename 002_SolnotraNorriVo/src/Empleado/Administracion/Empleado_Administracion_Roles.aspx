<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_Roles" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:DropDownList ID="ddlEstado" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlEmpresa" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlAplicacion" runat="server" OnSelectedIndexChanged="ddlAplicacion_SelectedIndexChanged"></asp:DropDownList>
<asp:LinkButton ID="imgNuevo" Text="Nuevo" runat="server" OnClick="imgNuevo_Click"></asp:LinkButton>
<asp:LinkButton ID="imgGuardar" Text="Guardar" runat="server" OnClick="imgGuardar_Click"></asp:LinkButton>
<asp:LinkButton ID="imgActualizar" Text="Actualizar" runat="server" OnClick="imgActualizar_Click"></asp:LinkButton>
<asp:LinkButton ID="linkMostrarTodosRegistros0" Text="Mostrar todos los registros" runat="server" OnClick="linkMostrarTodosRegistros0_Click"></asp:LinkButton>
<asp:GridView ID="gridRoles" runat="server" OnPageIndexChanging="gridRoles_PageIndexChanging" OnSelectedIndexChanged="gridRoles_SelectedIndexChanged" OnSorting="gridRoles_Sorting"></asp:GridView>
<asp:Label ID="lblIdRol" runat="server"></asp:Label>
<asp:Label ID="lblRegistroAntes" runat="server"></asp:Label>
</asp:Content>
