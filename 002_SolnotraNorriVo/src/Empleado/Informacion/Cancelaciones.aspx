<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Informacion.Cancelaciones" %>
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
<asp:GridView ID="grv_Cancelaciones" runat="server" DataSourceID="sds_Cancelaciones" AllowPaging="true" OnPageIndexChanging="grv_Cancelaciones_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_Cancelaciones" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT c.can_IdCancelacion AS Id, LTRIM(RTRIM(c.can_strIdentificacionCliente)) AS Identificacion, LTRIM(RTRIM(ISNULL(cl.cli_nombres, '') + ' ' + ISNULL(cl.cli_primer_apellido, ''))) AS Cliente, pl.pla_descripc AS [Plan], s.suc_strNombre AS Sucursal, c.can_strTipoCancelacion AS Tipo, m.motcancel_descripcion AS Motivo, c.can_comentarios AS Comentarios, c.can_dtmFechaCancelacion AS Fecha FROM dbo.gim_CancelacionPlan c LEFT JOIN dbo.gim_clientes cl ON cl.cdgimnasio = c.cdgimnasio AND cl.cli_identifi = LTRIM(RTRIM(c.can_strIdentificacionCliente)) LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = c.cdgimnasio AND pl.pla_codigo = c.can_intIdPlanCancelado LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.can_intIdSucursal LEFT JOIN dbo.gim_motivoscancel m ON m.cdgimnasio = c.cdgimnasio AND m.motcancel_codigo = c.can_intIdMotivoCancel WHERE c.cdgimnasio = @cdgimnasio ORDER BY c.can_dtmFechaCancelacion DESC"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
