<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Informacion.PlanesUsuario" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:GridView ID="grv_PlanesUsuario" runat="server" OnPageIndexChanging="grv_PlanesUsuario_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_PlanesUsuario" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
