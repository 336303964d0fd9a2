<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="AdminSucursales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label1" runat="server"></asp:Label>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Nombre <asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox></p>
<p>Dirección <asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox></p>
<p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox></p>
<p>Capacidad (personas) <asp:TextBox ID="txt_Capacidad" runat="server"></asp:TextBox></p>
<p>Gimnasio <asp:DropDownList ID="ddl_Gimansio" runat="server" OnSelectedIndexChanged="ddl_Gimansio_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></p>
<p>Resolución DIAN web <asp:DropDownList ID="ddl_DianWeb" runat="server"></asp:DropDownList></p>
<p>Estado <asp:DropDownList ID="ddl_Estado" runat="server"><asp:ListItem Value="1" Text="Activo"></asp:ListItem><asp:ListItem Value="0" Text="Inactivo"></asp:ListItem></asp:DropDownList></p>
<p>Id de la sucursal en MSW (0 si no lo tiene) <asp:TextBox ID="txt_IdSucMSW" runat="server"></asp:TextBox></p>
<asp:Button ID="btn_Guardar" runat="server" Text="Guardar" OnClick="btn_Guardar_Click"></asp:Button>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns>
  <asp:BoundField DataField="Titulo" HeaderText="Campo" />
  <asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" runat="server" Text="Filtrar" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grv_Sucursales" runat="server" AutoGenerateColumns="false" DataSourceID="sds_Sucursales" DataKeyNames="suc_intpkIdentificacion,cdgimnasio" AutoGenerateSelectButton="true" OnSelectedIndexChanging="grv_Sucursales_SelectedIndexChanging"><Columns>
  <asp:BoundField DataField="cdgimnasio" HeaderText="cdgimnasio" />
  <asp:BoundField DataField="suc_intpkIdentificacion" HeaderText="suc_intpkIdentificacion" />
  <asp:BoundField DataField="suc_strCodigo" HeaderText="suc_strCodigo" />
  <asp:BoundField DataField="suc_strNombre" HeaderText="suc_strNombre" />
  <asp:BoundField DataField="suc_strDireccion" HeaderText="suc_strDireccion" />
  <asp:BoundField DataField="suc_strTelefono" HeaderText="suc_strTelefono" />
</Columns></asp:GridView>
<asp:SqlDataSource ID="sds_Sucursales" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT cdgimnasio, suc_intpkIdentificacion, suc_strCodigo, suc_strNombre, suc_strDireccion, suc_strTelefono FROM gim_sucursales"></asp:SqlDataSource>
</asp:Content>
