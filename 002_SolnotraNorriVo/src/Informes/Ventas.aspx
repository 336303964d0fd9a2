<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Ventas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de ventas</h3>
<!-- The report names are the ones sp_Informes and sp_InformeVentas answer (the page's own dropdowns are not in the repository). -->
<div id="cantidades">
<label for="informes">Informe</label> <select id="informes" data-parametro="informes"><option value="VentasPorPlan">Planes vendidos por plan</option></select>
<label for="nit1">Empresa</label> <select id="nit1" data-parametro="nit" onchange="sucursales(this, '#sucursal')"><%= ListEmpresa %></select>
<label for="sucursal">Sucursal</label> <select id="sucursal" data-parametro="sucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="bitFecha">Por fechas</label> <input type="checkbox" id="bitFecha" data-parametro="bitFecha" checked="checked" />
<label for="fDesde">Desde</label> <input type="date" id="fDesde" data-parametro="fDesde" />
<label for="fHasta">Hasta</label> <input type="date" id="fHasta" data-parametro="fHasta" />
<input type="button" value="Consultar" onclick="consultarInforme('consultarDatosInformesGenericoWS', '#cantidades')" />
</div>
<div id="valores">
<label for="action">Informe</label> <select id="action" data-parametro="action">
<option value="VentasPorPlan">Valor vendido por plan</option><option value="VentasPorFormaPago">Valor por forma de pago</option><option value="VentasPorEmpleado">Valor vendido por empleado</option></select>
<label for="nit2">Empresa</label> <select id="nit2" data-parametro="nit" onchange="sucursales(this, '#branch')"><%= ListEmpresa %></select>
<label for="branch">Sucursal</label> <select id="branch" data-parametro="branch" data-tipo="entero"><option value="0">Todas</option></select>
<label for="boolDate">Por fechas</label> <input type="checkbox" id="boolDate" data-parametro="boolDate" checked="checked" />
<label for="dateFrom">Desde</label> <input type="date" id="dateFrom" data-parametro="dateFrom" />
<label for="dateTo">Hasta</label> <input type="date" id="dateTo" data-parametro="dateTo" />
<input type="button" value="Consultar" onclick="consultarInforme('selectDataReportServer', '#valores')" />
</div>
<div id="resultadoInforme"></div>
<script>
// The branches of the company chosen (the page's CargarSucursales).
function sucursales(empresa, destino) {
    $.ajax({ type: 'POST', url: window.location.pathname + '/CargarSucursales', data: JSON.stringify({ nit: $(empresa).val() }),
             contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (r) {
            $(destino).html('<option value="0">Todas</option>');
            $.each(r.d || [], function (i, s) { $(destino).append($('<option>').val(s.Value).text(s.Description)); });
        });
}
</script>
</asp:Content>
