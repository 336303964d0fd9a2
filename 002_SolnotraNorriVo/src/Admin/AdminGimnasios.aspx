<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdminGimnasios" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/Scripts/mensajes.js"></script>
</head>
<body>
<form runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdLogoBase64" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdcdgimnasio" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdlogoanterior" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:TextBox ID="txt_Nit" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_RazonSocial" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_PaginaWeb" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Estado" runat="server"></asp:DropDownList>
<asp:FileUpload ID="files" runat="server"></asp:FileUpload>
<asp:TextBox ID="txt_cdgimnasio" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IdMelleTia" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IdEmpleadoSPAW" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDiaRecurrencia" runat="server"></asp:TextBox>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns>
  <asp:BoundField DataField="Titulo" HeaderText="Campo" />
  <asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:LinkButton ID="btn_Filtrar" runat="server" Text="Filtrar" OnClick="btn_Filtrar_Click"></asp:LinkButton>
<asp:UpdatePanel ID="PanelGrid" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:GridView ID="grv_Gimnasios" runat="server" AutoGenerateColumns="false" DataSourceID="sds_Gimnasios" OnSelectedIndexChanging="grv_Gimnasios_SelectedIndexChanging"><Columns>
  <asp:BoundField DataField="cdgimnasio" HeaderText="cdgimnasio" />
  <asp:BoundField DataField="gim_nit" HeaderText="gim_nit" />
  <asp:BoundField DataField="gim_nombre_gimnasio" HeaderText="gim_nombre_gimnasio" />
  <asp:BoundField DataField="gim_telefono" HeaderText="gim_telefono" />
  <asp:BoundField DataField="gim_mail" HeaderText="gim_mail" />
  <asp:BoundField DataField="estado" HeaderText="estado" />
</Columns></asp:GridView>
<asp:SqlDataSource ID="sds_Gimnasios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT cdgimnasio, gim_nit, gim_nombre_gimnasio, gim_telefono, gim_mail, estado FROM gim_gimnasio"></asp:SqlDataSource>
</form>
</body>
</html>
