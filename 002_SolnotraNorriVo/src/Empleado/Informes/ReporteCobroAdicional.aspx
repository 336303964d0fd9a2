<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_ReporteCobroAdicional" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="rpt_Fechadesde">Fechadesde</label> <input type="date" id="rpt_Fechadesde" data-parametro="rpt.Fechadesde" />
<label for="rpt_Fechahasta">Fechahasta</label> <input type="date" id="rpt_Fechahasta" data-parametro="rpt.Fechahasta" />
<label for="rpt_nitempresa">Empresa</label> <select id="rpt_nitempresa" data-parametro="rpt.nitempresa" onchange="sucursalesInforme(this, '#rpt_intsucursal')"><%= ListEmpresa %></select>
<label for="rpt_intsucursal">Sucursal</label> <select id="rpt_intsucursal" data-parametro="rpt.intsucursal" data-tipo="entero"><option value="0">Todas</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('CargarReporte', '#filtrosInforme')" />
<fieldset id="m_CargarDatos"><legend>Encabezado del informe</legend>
<label for="CargarDatos_nit">nit</label> <input type="text" id="CargarDatos_nit" data-parametro="nit" />
<input type="button" value="Encabezado del informe" onclick="consultarInforme('CargarDatos', '#m_CargarDatos')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The page's own script: CargarReporte answers its rows as ready-made HTML (ListFilas, each Fila with its values
// encoded by the code), inserted as they come, and the invoices counted by branch (ListGrafica) as a table.
var mostrarTabla = mostrarInforme;
mostrarInforme = function (datos) {
    if (!$.isArray(datos) || !datos.length || !datos[0].ListFilas) { mostrarTabla(datos); return; }
    var destino = $('#resultadoInforme').empty();
    $.each(datos[0].ListFilas, function (i, f) { destino.append(f.Fila); });
    if (datos[0].ListGrafica && datos[0].ListGrafica.length) destino.append(tablaInforme(datos[0].ListGrafica));
};
</script>
</asp:Content>
