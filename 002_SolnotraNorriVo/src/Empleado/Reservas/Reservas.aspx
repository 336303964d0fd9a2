<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="grvFiltrosClientes" runat="server" OnRowDataBound="grvFiltrosClientes_RowDataBound"></asp:GridView>
<asp:Button ID="btn_FiltrarClientes" Text="Filtrar clientes" runat="server" OnClick="btn_FiltrarClientes_Click"></asp:Button>
<asp:GridView ID="grvClientes" runat="server"></asp:GridView>
<asp:SqlDataSource ID="sds_Clientes" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
<asp:LinkButton ID="LinkButton2" Text="Reservas" runat="server"></asp:LinkButton>
<asp:Image ID="Image1" runat="server"></asp:Image>
<asp:ImageButton ID="btnCancelarReservas" runat="server" OnClick="btnCancelarReservas_Click"></asp:ImageButton>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<asp:ImageButton ID="ibtnMinimizarPanel" runat="server" OnClick="ibtnMinimizarPanel_Click"></asp:ImageButton>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grvReservas" runat="server"></asp:GridView>
<asp:SqlDataSource ID="sds_Reservas" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
<asp:ImageButton ID="btnCancelarReserva" runat="server" OnClick="btnCancelarReserva_Click"></asp:ImageButton>
<asp:ImageButton ID="btnSeleccionar" runat="server" OnClick="btnSeleccionar_Click"></asp:ImageButton>
<asp:ImageButton ID="btnVerTiquete" runat="server" OnClick="btnVerTiquete_Click"></asp:ImageButton>
<asp:GridView ID="GridView_Reservas" runat="server" OnRowDataBound="GridView_Reservas_RowDataBound"></asp:GridView>
<asp:ImageButton ID="ibtnCrearReserva" runat="server" OnClick="ibtnCrearReserva_Click"></asp:ImageButton>
<asp:CheckBox ID="ckSeleccione" runat="server" OnCheckedChanged="ckSeleccione_CheckedChanged"></asp:CheckBox>
</asp:Content>
