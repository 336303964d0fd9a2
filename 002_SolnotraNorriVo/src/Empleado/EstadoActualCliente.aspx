<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.EstadoActualCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Label ID="lbl_Planes" runat="server"></asp:Label>
<asp:GridView ID="grv_Planes" runat="server"></asp:GridView>
<asp:Label ID="lbl_Transacciones" runat="server"></asp:Label>
<asp:GridView ID="grv_Transacciones" runat="server"></asp:GridView>
<asp:Label ID="lbl_PasosRegistro" runat="server"></asp:Label>
<asp:GridView ID="grv_PasosRegistro" runat="server"></asp:GridView>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" OnRowDataBound="grvFiltros_RowDataBound"></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grv_Clientes" runat="server" OnRowDataBound="grv_Clientes_RowDataBound" OnPageIndexChanging="grv_Clientes_PageIndexChanging" OnSorting="grv_Clientes_Sorting"></asp:GridView>
<asp:SqlDataSource ID="sds_Clientes" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
<asp:SqlDataSource ID="sds_Planes" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /><asp:Parameter Name="Identificacion" /></SelectParameters></asp:SqlDataSource>
<asp:SqlDataSource ID="sds_PasosRegistro" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /><asp:Parameter Name="Usuario" /></SelectParameters></asp:SqlDataSource>
<asp:SqlDataSource ID="sds_Transacciones" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /><asp:Parameter Name="Identificacion" /></SelectParameters></asp:SqlDataSource>
<asp:Button ID="btn_Planes" runat="server" OnClick="btn_Planes_Click"></asp:Button>
<asp:Button ID="btn_Transacciones" runat="server" OnClick="btn_Transacciones_Click"></asp:Button>
<asp:Button ID="btn_PasosRegistro" runat="server" OnClick="btn_PasosRegistro_Click"></asp:Button>
</asp:Content>
