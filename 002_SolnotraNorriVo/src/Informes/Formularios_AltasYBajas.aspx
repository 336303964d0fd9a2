<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Formularios_AltasYBajas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:DropDownList ID="ddl_Informe" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Informe_SelectedIndexChanged"><asp:ListItem Value="0">Seleccione el informe</asp:ListItem><asp:ListItem Value="AltasYBajas">Altas y bajas por mes</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddl_Sucursal" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sucursal_SelectedIndexChanged" />
<asp:CheckBox ID="chk_MostrarTodos" runat="server" AutoPostBack="true" OnCheckedChanged="chk_MostrarTodos_CheckedChanged" />
<asp:CheckBox ID="chk_FiltrarPorFechas" runat="server" AutoPostBack="true" OnCheckedChanged="chk_FiltrarPorFechas_CheckedChanged" />
<div id="divFechaDesde" runat="server"></div>
<asp:TextBox ID="txtFechaDesde" runat="server" />
<div id="divFechaHasta" runat="server"></div>
<asp:TextBox ID="txtFechaHasta" runat="server" />
<div id="btonFiltro" runat="server"></div>
<asp:Button ID="btnConSultar" Text="Consultar" runat="server" OnClick="btnConSultar_Click" />
<asp:Label ID="lblMensaje" runat="server" />
<asp:DropDownList ID="ddl_TipoInforme" runat="server" />
<asp:DropDownList ID="ddl_Leyenda" runat="server" />
<asp:DropDownList ID="ddl_Tamano" runat="server" />
<asp:CheckBox ID="chk3D" runat="server" />
<div id="datosInforme"></div>
<script type="text/javascript">
  // The report's rows (the chart's data) as informeAsync answers them after the query: the columns, then the rows.
  $(function () {
    $.ajax({ type: 'POST', url: window.location.pathname + '/informeAsync', data: '{}', contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) { $.each(r.d || [], function (i, fila) { $('#datosInforme').append($('<pre>').text(fila[0])); }); });
  });
</script>
</asp:Content>
