<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Usuarios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Agregar" runat="server" AlternateText="Agregar" OnClientClick="location.href = 'UsuarioInsert.aspx'; return false;"></asp:ImageButton>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grvUsuarios" runat="server" DataSourceID="sds_Usuarios" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="grvUsuarios_RowDataBound" OnPageIndexChanging="grvUsuarios_PageIndexChanging"><Columns>
<asp:BoundField DataField="usu_documento" HeaderText="Documento" /><asp:BoundField DataField="usu_usuario" HeaderText="Usuario" /><asp:BoundField DataField="nombre" HeaderText="Nombre" /><asp:BoundField DataField="email" HeaderText="Email" /><asp:BoundField DataField="per_nombre" HeaderText="Perfil" /><asp:BoundField DataField="estado" HeaderText="Estado" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnEditarUsuario" runat="server" AlternateText="Editar" CommandArgument='<%# Eval("usu_usuario") %>' OnClick="btnEditarUsuario_Click"></asp:ImageButton>
<asp:Button ID="btn_Activa_Desactiva" Text="DESACTIVAR" runat="server" CommandArgument='<%# Eval("usu_documento") %>' OnClick="btn_Activa_Desactiva_Click"></asp:Button></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:SqlDataSource ID="sds_Usuarios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT u.usu_documento, u.usu_usuario, u.nombre, u.email, p.per_nombre, u.estado FROM gim_usuarios u INNER JOIN gim_empleados e ON e.emp_identifi = u.usu_documento AND e.cdgimnasio = @cdgimnasio LEFT JOIN gim_perfiles p ON p.per_PKcodigo = u.usu_perfil"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</asp:Content>
