<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:GridView ID="grvFiltrosClientes" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltrosClientes_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_FiltrarClientes" Text="Filtrar clientes" runat="server" OnClick="btn_FiltrarClientes_Click"></asp:Button>
<asp:GridView ID="grvClientes" runat="server" DataSourceID="sds_Clientes" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Identificacion" HeaderText="Identificación" />
<asp:BoundField DataField="Cliente" HeaderText="Cliente" />
<asp:BoundField DataField="Factura" HeaderText="Factura" />
<asp:BoundField DataField="Plan" HeaderText="Plan" />
<asp:BoundField DataField="Tiquetes" HeaderText="Tiquetes" />
<asp:BoundField DataField="Vencimiento" HeaderText="Vencimiento" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnSeleccionar" runat="server" AlternateText="Reservar" CommandArgument='<%# Eval("Identificacion") + ";" + Eval("Cliente") + ";" + Eval("Factura") + ";" + Eval("cdplusu") %>' OnClick="btnSeleccionar_Click"></asp:ImageButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:SqlDataSource ID="sds_Clientes" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT LTRIM(RTRIM(p.plusu_identifi_cliente)) AS Identificacion, LTRIM(RTRIM(ISNULL(cl.cli_nombres, '') + ' ' + ISNULL(cl.cli_primer_apellido, ''))) AS Cliente, p.plusu_numero_fact AS Factura, p.cdplusu, pl.pla_descripc AS [Plan], p.plusu_intcantidadtotaltiquetes AS Tiquetes, p.plusu_fecha_vcto AS Vencimiento FROM dbo.gim_planes_usuario p INNER JOIN dbo.gim_clientes cl ON cl.cdgimnasio = p.cdgimnasio AND cl.cli_identifi = p.plusu_identifi_cliente LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan WHERE p.cdgimnasio = @cdgimnasio AND ISNULL(p.plusu_est_anulada, 0) = 0 AND p.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) ORDER BY p.plusu_fecha_compra DESC, p.cdplusu DESC"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters><FilterParameters></FilterParameters></asp:SqlDataSource>
<asp:LinkButton ID="LinkButton2" Text="Reservas" runat="server"></asp:LinkButton>
<asp:Image ID="Image1" runat="server"></asp:Image>
<asp:ImageButton ID="btnCancelarReservas" runat="server" AlternateText="Cancelar las reservas marcadas" OnClick="btnCancelarReservas_Click"></asp:ImageButton>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<asp:ImageButton ID="ibtnMinimizarPanel" runat="server" OnClick="ibtnMinimizarPanel_Click"></asp:ImageButton>
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<div id="div_filtros" runat="server"></div>
<asp:GridView ID="grvFiltros" runat="server" AutoGenerateColumns="false" DataKeyNames="DataField,Titulo,Tipo" OnRowDataBound="grvFiltros_RowDataBound"><Columns><asp:BoundField DataField="Titulo" HeaderText="Campo" /><asp:TemplateField HeaderText="Filtro"><ItemTemplate><asp:DropDownList ID="ddl_Filtro" runat="server"></asp:DropDownList><asp:TextBox ID="txt_Filtro" runat="server"></asp:TextBox></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btn_Filtrar" Text="Filtrar" runat="server" OnClick="btn_Filtrar_Click"></asp:Button>
<asp:GridView ID="grvReservas" runat="server" DataSourceID="sds_Reservas" AutoGenerateColumns="false" DataKeyNames="cdreserva" OnRowDataBound="GridView_Reservas_RowDataBound">
<Columns>
<asp:TemplateField><HeaderTemplate><asp:CheckBox ID="ckEncabezado" runat="server" AutoPostBack="true" OnCheckedChanged="ckEncabezadoResultados_ReservasSeleccionadas"></asp:CheckBox></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ckSeleccione" runat="server" OnCheckedChanged="ckSeleccione_CheckedChanged"></asp:CheckBox></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="cdreserva" HeaderText="Reserva" />
<asp:BoundField DataField="Identificacion" HeaderText="Identificación" />
<asp:BoundField DataField="Cliente" HeaderText="Cliente" />
<asp:BoundField DataField="Clase" HeaderText="Clase" />
<asp:BoundField DataField="fecha_clase" HeaderText="Fecha de la clase" />
<asp:BoundField DataField="fecha_maxima_cancelacion" HeaderText="Cancelación hasta" />
<asp:BoundField DataField="estado" HeaderText="Estado" />
<asp:BoundField DataField="Posicion" HeaderText="Posición" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="btnCancelarReserva" runat="server" AlternateText="Cancelar" CommandArgument='<%# Eval("cdreserva") + ";" + Eval("fecha_maxima_cancelacion") %>' OnClick="btnCancelarReserva_Click"></asp:ImageButton>
<asp:ImageButton ID="btnVerTiquete" runat="server" AlternateText="Ver tiquete" CommandArgument='<%# Eval("cdreserva") %>' OnClick="btnVerTiquete_Click"></asp:ImageButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:SqlDataSource ID="sds_Reservas" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT r.cdreserva, LTRIM(RTRIM(r.IdentificacionCliente)) AS Identificacion, LTRIM(RTRIM(ISNULL(cl.cli_nombres, '') + ' ' + ISNULL(cl.cli_primer_apellido, ''))) AS Cliente, c.nombre AS Clase, r.fecha_clase, r.fecha_maxima_cancelacion, r.estado, r.ubi_reserva AS Posicion FROM dbo.gim_reservas r LEFT JOIN dbo.gim_clientes cl ON cl.cdgimnasio = r.cdgimnasio AND cl.cli_identifi = r.IdentificacionCliente LEFT JOIN dbo.gim_clases c ON c.cdgimnasio = r.cdgimnasio AND c.cdclase = r.cdclase WHERE r.cdgimnasio = @cdgimnasio ORDER BY r.fecha_clase DESC, r.cdreserva DESC"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters><FilterParameters></FilterParameters></asp:SqlDataSource>
<asp:ImageButton ID="ibtnCrearReserva" runat="server" OnClick="ibtnCrearReserva_Click"></asp:ImageButton>
</asp:Content>
