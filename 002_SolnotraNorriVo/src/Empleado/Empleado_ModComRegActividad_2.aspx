<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Empleado_ModComRegActividad22" %>
<%@ Register Src="~/Empleado/WebControls/Horario_Clase/Empleado_WebControls_Horario_Clase_SelectorHora.ascx" TagPrefix="uc" TagName="Empleado_WebControls_Horario_Clase_SelectorHora" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="contenedorRegistro" runat="server"></div>
<asp:TextBox ID="txtClienteActividad" runat="server"></asp:TextBox>
<asp:TextBox ID="txtUltimaActividad" runat="server"></asp:TextBox>
<asp:DropDownList ID="DropDownList_Estados" runat="server"></asp:DropDownList>
<asp:TextBox ID="TexBoxResultado" runat="server"></asp:TextBox>
<asp:TextBox ID="TextBoxTPosponer" runat="server"></asp:TextBox>
<uc:Empleado_WebControls_Horario_Clase_SelectorHora ID="SelectorHoraComprom" runat="server" />
<asp:RadioButton ID="chkRenueva" runat="server"></asp:RadioButton>
<asp:RadioButton ID="chkNoRenueva" runat="server"></asp:RadioButton>
<asp:TextBox ID="txtPorqueRenueva" runat="server"></asp:TextBox>
<asp:Button ID="Button1" Text="Aceptar" runat="server"></asp:Button>
<div id="gridViewClientes" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="GridView_ModComRegActividad" runat="server" OnRowDataBound="GridView_ModComRegActividad_RowDataBound" OnPageIndexChanging="GridView_ModComRegActividad_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_RegActividad" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /><asp:Parameter Name="estado" /></SelectParameters></asp:SqlDataSource>
<div id="gridViewHistorialAct" runat="server"></div>
<asp:GridView ID="GridViewHistorial" runat="server"></asp:GridView>
<asp:SqlDataSource ID="sds_Historial" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /><asp:Parameter Name="cli_identifi" /></SelectParameters></asp:SqlDataSource>
<asp:Button ID="btnEditarActividad" Text="Editar actividad" runat="server" OnClick="btnEditarActividad_Click"></asp:Button>
<asp:ImageButton ID="btnVerHistorial" runat="server" OnClick="btnVerHistorial_Click"></asp:ImageButton>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargaAjaxAsync"><legend>cargaAjaxAsync</legend>
<label for="cargaAjaxAsync_strClave">strClave</label> <input type="text" id="cargaAjaxAsync_strClave" data-parametro="strClave" />
<label for="cargaAjaxAsync_UltimaActividad">UltimaActividad</label> <input type="text" id="cargaAjaxAsync_UltimaActividad" data-parametro="UltimaActividad" />
<input type="button" value="cargaAjaxAsync" onclick="consultarInforme('cargaAjaxAsync', '#m_cargaAjaxAsync')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
