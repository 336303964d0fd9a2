<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdminGimnasios" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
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
<asp:GridView ID="grvFiltros" runat="server" OnRowDataBound="grvFiltros_RowDataBound"></asp:GridView>
<asp:LinkButton ID="btn_Filtrar" runat="server" Text="Filtrar" OnClick="btn_Filtrar_Click"></asp:LinkButton>
<asp:UpdatePanel ID="PanelGrid" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:GridView ID="grv_Gimnasios" runat="server" DataSourceID="sds_Gimnasios" OnSelectedIndexChanging="grv_Gimnasios_SelectedIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_Gimnasios" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT cdgimnasio, gim_nit, gim_nombre_gimnasio, gim_telefono, gim_mail, estado FROM gim_gimnasio"></asp:SqlDataSource>
</form>
</body>
</html>
