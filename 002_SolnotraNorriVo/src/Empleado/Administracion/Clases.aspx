<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Clases" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:CheckBox ID="chk_Filtros" runat="server" OnCheckedChanged="chk_Filtros_CheckedChanged"></asp:CheckBox>
<asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click"></asp:Button>
<asp:Button ID="btnAnularClase" Text="Anular clase" runat="server" OnClick="btnAnularClase_Click"></asp:Button>
<asp:Button ID="btnEditarClase" Text="Editar clase" runat="server" OnClick="btnEditarClase_Click"></asp:Button>
<asp:Button ID="btnEditarHorario" Text="Editar horario" runat="server" OnClick="btnEditarHorario_Click"></asp:Button>
<asp:Button ID="btnEditarPlanes" Text="Editar planes" runat="server" OnClick="btnEditarPlanes_Click"></asp:Button>
<asp:GridView ID="GridView_Clases" runat="server" OnRowDataBound="GridView_Clases_RowDataBound"></asp:GridView>
<asp:TextBox ID="txtActualizar" runat="server"></asp:TextBox>
<asp:DropDownList ID="txtSucursales" runat="server"></asp:DropDownList>
<asp:TextBox ID="txt_Nombre" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_PuntosMin" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_CupoMax" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Penalidad" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_TiempoCancelar" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_Anticipacion" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_AnticipacionFinaliza" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_TipoClase" runat="server"><asp:ListItem Value="1" Text="1"></asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlZonas" runat="server"></asp:DropDownList>
<asp:TextBox ID="txtUbicacionesFilas" runat="server"></asp:TextBox>
<asp:TextBox ID="txtCoumnas" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadAlta" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadMedia" runat="server"></asp:TextBox>
<asp:TextBox ID="txt_IntensidadBaja" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_EstadoClase" runat="server"><asp:ListItem Value="1" Text="Activo"></asp:ListItem><asp:ListItem Value="0" Text="Inactiva"></asp:ListItem></asp:DropDownList>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="listaClases"></div>
<script>
// The class list that the page's web method cargarInforme hands (the branch chosen in txtSucursales; 0, every branch),
// with the link to each class's timetable that btnEditarHorario_Click gives.
function cargarClases() {
    var sucursal = $('#<%= txtSucursales.ClientID %>').val() || 0;
    $.ajax({ type: 'POST', url: 'Clases.aspx/cargarInforme', data: JSON.stringify({ intsucursal: parseInt(sucursal, 10) }),
        contentType: 'application/json; charset=utf-8', dataType: 'json' }).done(function (r) {
        var filas = $.map(r.d || [], function (c) {
            return '<tr><td>' + $('<span>').text(c.nombre).html() + '</td><td>' + c.cupo_maximo + '</td><td>' + c.reservas + '</td><td>' + c.estado +
                '</td><td><a href="HorarioClase.aspx?cdclase=' + c.cdclase + '&id=<%= Request["id"] %>">Editar horario</a></td></tr>';
        });
        $('#listaClases').html('<table><tr><th>Clase</th><th>Cupo</th><th>Reservas</th><th>Estado</th><th></th></tr>' + filas.join('') + '</table>');
    });
}
$(function () { $('#<%= txtSucursales.ClientID %>').change(cargarClases); cargarClases(); });
</script>
</asp:Content>
