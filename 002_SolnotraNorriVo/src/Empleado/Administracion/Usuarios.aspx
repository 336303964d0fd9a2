<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Usuarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Agregar" runat="server"></asp:ImageButton>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" OnRowDataBound="grvFiltros_RowDataBound"></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grvUsuarios" runat="server" OnRowDataBound="grvUsuarios_RowDataBound" OnPageIndexChanging="grvUsuarios_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_Usuarios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
<asp:ImageButton ID="btnEditarUsuario" runat="server" OnClick="btnEditarUsuario_Click"></asp:ImageButton>
<asp:Button ID="btn_Activa_Desactiva" Text="Activar / desactivar" runat="server" OnClick="btn_Activa_Desactiva_Click"></asp:Button>
</asp:Content>
