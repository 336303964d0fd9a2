<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Empleado.Informacion.PlanesUsuario" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" OnRowDataBound="grvFiltros_RowDataBound"></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:GridView ID="grv_PlanesUsuario" runat="server" DataSourceID="sds_PlanesUsuario" AllowPaging="true" OnPageIndexChanging="grv_PlanesUsuario_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_PlanesUsuario" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT p.plusu_numero_fact AS Factura, LTRIM(RTRIM(p.plusu_identifi_cliente)) AS Identificacion, LTRIM(RTRIM(ISNULL(cl.cli_nombres, '') + ' ' + ISNULL(cl.cli_primer_apellido, ''))) AS Cliente, pl.pla_descripc AS [Plan], p.plusu_fecha_compra AS Compra, p.plusu_fecha_inicio AS Inicio, p.plusu_fecha_vcto AS Vencimiento, p.plusu_valor AS Valor, s.suc_strNombre AS Sucursal, CASE WHEN p.plusu_est_anulada = 1 THEN 'ANULADA' ELSE 'ACTIVA' END AS Estado FROM dbo.gim_planes_usuario p LEFT JOIN dbo.gim_clientes cl ON cl.cdgimnasio = p.cdgimnasio AND cl.cli_identifi = p.plusu_identifi_cliente LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = p.cdgimnasio AND s.suc_intpkIdentificacion = p.plusu_sucursal WHERE p.cdgimnasio = @cdgimnasio ORDER BY p.plusu_fecha_compra DESC"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
