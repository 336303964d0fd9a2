<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.TableroDeControl" %>
<asp:Content ID="Content0" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server" />
<!-- The report names are the ones sp_Informes answers (the dashboard's own list is not in the repository); the day is today. -->
Informe <asp:DropDownList ID="ddl_Informe" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Informe_SelectedIndexChanged">
<asp:ListItem Value="0" Text="Seleccione" /><asp:ListItem Value="VentasPorPlan" Text="Ventas por plan" /><asp:ListItem Value="EntradasPorHora" Text="Entradas por hora" />
<asp:ListItem Value="EdadesPorSexo" Text="Edades por sexo" /><asp:ListItem Value="ClientesNuevos" Text="Clientes nuevos" /><asp:ListItem Value="FormasDePago" Text="Formas de pago" />
</asp:DropDownList>
Sucursal <asp:DropDownList ID="ddl_Sucursal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sucursal_SelectedIndexChanged" />
<asp:DropDownList ID="ddl_TipoInforme" runat="server" />
<asp:DropDownList ID="ddl_Leyenda" runat="server" />
<asp:DropDownList ID="ddl_Tamano" runat="server" />
<asp:CheckBox ID="chk3D" runat="server" />
<input type="button" value="Ver datos" onclick="verDatos()" />
<pre id="resultadoInforme"></pre>
<script>
// The chart's rows that the report chosen left (informeAsync: the chart's data, one text a row).
function verDatos() {
    $.ajax({ type: 'POST', url: window.location.pathname + '/informeAsync', data: '{}', contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (r) { $('#resultadoInforme').text(r.d && r.d.length ? r.d.join('\n') : 'No hay datos para mostrar'); })
        .fail(function (x) { MostrarError(x.statusText); });
}
</script>
</asp:Content>
