<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Consolidated.SalesConsolidated" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Consolidado de ventas</h3>
<div id="filtrosInforme">
<label for="opts_dateFrom">Desde</label> <input type="date" id="opts_dateFrom" data-parametro="opts.dateFrom" />
<label for="opts_dateTo">Hasta</label> <input type="date" id="opts_dateTo" data-parametro="opts.dateTo" />
<label for="opts_nit">Empresa (0: todas)</label> <input type="text" id="opts_nit" data-parametro="opts.nit" value="0" onchange="sucursales()" />
<label for="opts_idBranch">Sucursal (0: todas)</label> <select id="opts_idBranch" data-parametro="opts.idBranch" data-tipo="entero"><option value="0">Todas</option></select>
<label for="opts_isConsolidated">Consolidado</label> <input type="checkbox" id="opts_isConsolidated" data-parametro="opts.isConsolidated" checked="checked" />
<label for="opts_isIncludeRenewedClients">Incluir renovados</label> <input type="checkbox" id="opts_isIncludeRenewedClients" data-parametro="opts.isIncludeRenewedClients" />
<label for="opts_id">Concepto (idConcept)</label> <input type="number" id="opts_id" data-parametro="opts.id" data-tipo="entero" value="6" />
<label for="opts_idPlan">Plan (0: todos)</label> <input type="number" id="opts_idPlan" data-parametro="opts.idPlan" data-tipo="entero" value="0" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('getMainConsolidatedServer')" />
<input type="button" id="btnFormasPago" value="Formas de pago" onclick="consultarInforme('getPaymentMethodsServer')" />
<input type="button" id="btnClientes" value="Clientes del concepto" onclick="consultarInforme('getClientsServer')" />
<input type="button" id="btnPorPlan" value="Detalle por plan" onclick="consultarInforme('GetPlanDetailConsolidatedServer')" />
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // One block for each branch of the answer: its name and its items.
  var mostrarBloque = mostrarInforme;
  mostrarInforme = function (datos) {
    if (!datos || !datos.length || !datos[0].consolidatedItems) { mostrarBloque(datos); return; }
    var todo = $('<div>');
    $.each(datos, function (i, s) { mostrarBloque(s); todo.append($('#resultadoInforme').children().detach()); });
    $('#resultadoInforme').empty().append(todo);
  };
</script>
<script>
// The branches of the company whose nit the form names, from the page's own web method.
function lista(metodo, datos, destino, clave, texto) {
    llamarPagina(metodo, datos, function (filas) {
        $.each(filas || [], function (i, o) { $(destino).append($('<option>').val(o[clave]).text(o[texto])); });
    });
}
function sucursales() {
    $('#opts_idBranch').find('option:gt(0)').remove();
    lista('CargarSucursales', { nit: $('#opts_nit').val() }, '#opts_idBranch', 'Value', 'Description');
}
sucursales();
</script>
</asp:Content>
