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
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnEditarUsuario" runat="server" AlternateText="Editar" CommandArgument='<%# Eval("cdusuario") %>' OnClick="btnEditarUsuario_Click"></asp:ImageButton>
<asp:Button ID="btn_Activa_Desactiva" Text="DESACTIVAR" runat="server" CommandArgument='<%# Eval("usu_documento") %>' OnClick="btn_Activa_Desactiva_Click"></asp:Button></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<%-- The gym's users are the central platform's users of its company (UsuarioInsert registers them there, as Seguridad/Users lists them); Editar takes the user's id. --%>
<asp:SqlDataSource ID="sds_Usuarios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionMelleTia %>" SelectCommand="SELECT u.intpkIdUsuario AS cdusuario, u.strCedula AS usu_documento, u.strNombreUsuario AS usu_usuario, LTRIM(RTRIM(COALESCE(u.strNombres, '') + ' ' + COALESCE(u.strApellidos, ''))) AS nombre, u.strCorreo AS email, r.strNombre AS per_nombre, CASE WHEN u.intfkEstado = 18 THEN 'Inactivo' ELSE 'Activo' END AS estado FROM tblUsuariosClientes u INNER JOIN gim_gimnasio g ON g.IdMelleTia = u.intfkIdEmpresa AND g.cdgimnasio = @cdgimnasio LEFT JOIN tblRoles r ON r.intpkIdRol = u.intfkIdRol ORDER BY u.strNombreUsuario"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</asp:Content>
