<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_PlanSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_dateFrom">Desde</label> <input type="date" id="opts_dateFrom" data-parametro="opts.dateFrom" />
<label for="opts_dateTo">Hasta</label> <input type="date" id="opts_dateTo" data-parametro="opts.dateTo" />
<label for="opts_planFrom">Desde el plan</label> <input type="number" id="opts_planFrom" data-parametro="opts.planFrom" data-tipo="entero" value="0" />
<label for="opts_planTo">Hasta el plan</label> <input type="number" id="opts_planTo" data-parametro="opts.planTo" data-tipo="entero" value="99999999" />
<label for="opts_nit">Empresa</label> <select id="opts_nit" data-parametro="opts.nit" onchange="sucursales()"><%= ListEmpresa %></select>
<label for="opts_includeUsers">Con los clientes</label> <input type="checkbox" id="opts_includeUsers" data-parametro="opts.includeUsers" />
<label for="opts_idBranch">Sucursal</label> <select id="opts_idBranch" data-parametro="opts.idBranch" data-tipo="entero"><option value="0">Todas</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getReportSummaryServer')" />
<div id="resultadoInforme"></div>
<script>
// The branches of the chosen company, from the page's own CargarSucursales.
function opciones(destino, metodo, datos) {
    llamarPagina(metodo, datos, function (lista) {
        $(destino).find('option:gt(0)').remove();
        $.each(lista || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
function sucursales() { opciones('#opts_idBranch', 'CargarSucursales', { nit: $('#opts_nit').val() || '' }); }
$(sucursales);
</script>
</asp:Content>
