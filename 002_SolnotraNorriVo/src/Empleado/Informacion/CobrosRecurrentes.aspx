<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.CobrosRecurrentes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" OnRowDataBound="grvFiltros_RowDataBound"></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="grv_CobrosRecurrentes" runat="server" DataSourceID="sds_CobrosRecurrentes" AllowPaging="true" OnPageIndexChanging="grv_CobrosRecurrentes_PageIndexChanging"></asp:GridView>
<asp:SqlDataSource ID="sds_CobrosRecurrentes" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT r.cr_Id AS Id, LTRIM(RTRIM(r.cr_strIdentificacion)) AS Identificacion, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, ''))) AS Cliente, pl.pla_descripc AS [Plan], s.suc_strNombre AS Sucursal, r.cr_dtmFechaSiguientePago AS SiguientePago, r.cr_dtmFechaUltimoReintento AS UltimoReintento, r.cr_intReintentos AS Reintentos, CASE WHEN r.cr_bitEstado = 1 THEN 'ACTIVO' ELSE 'CANCELADO' END AS Estado FROM dbo.PEL_CobrosRecurrentes r LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = r.cdgimnasio AND c.cli_identifi = LTRIM(RTRIM(r.cr_strIdentificacion)) LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = r.cdgimnasio AND pl.pla_codigo = r.cr_intIdPlan LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = r.cdgimnasio AND s.suc_intpkIdentificacion = r.cr_intIdSucursal WHERE r.cdgimnasio = @cdgimnasio ORDER BY r.cr_dtmFechaSiguientePago"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</asp:Content>
