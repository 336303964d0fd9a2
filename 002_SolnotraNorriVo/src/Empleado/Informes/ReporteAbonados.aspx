<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_ReporteAbonados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de abonados</h3>
<div id="filtrosInforme">
<label for="options_dateFrom">Desde</label> <input type="date" id="options_dateFrom" data-parametro="options.dateFrom" />
<label for="options_dateTo">Hasta</label> <input type="date" id="options_dateTo" data-parametro="options.dateTo" />
<label for="options_idBranch">Sucursal</label> <select id="options_idBranch" data-parametro="options.idBranch" data-tipo="entero"><option value="-1">Todas</option></select>
<label for="options_idClient">Cliente (vacío: todos)</label> <input type="text" id="options_idClient" data-parametro="options.idClient" />
<label for="options_blnMoneyBag">Bolsa de dinero</label> <input type="checkbox" id="options_blnMoneyBag" data-parametro="options.blnMoneyBag" />
<label for="options_blnInvoiced">Facturados</label> <input type="checkbox" id="options_blnInvoiced" data-parametro="options.blnInvoiced" />
<label for="options_blnUnbilled">Sin facturar</label> <input type="checkbox" id="options_blnUnbilled" data-parametro="options.blnUnbilled" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('subscriberReport')" />
<div id="resultadoInforme"></div>
<script>
// The gym's branches, from the page's own GetDropDownInformation('BranchOffices').
function opciones(destino, metodo, datos) {
    llamarPagina(metodo, datos, function (lista) {
        $(destino).find('option:gt(0)').remove();
        $.each(lista || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
$(function () { opciones('#options_idBranch', 'GetDropDownInformation', { ddlName: 'BranchOffices' }); });
</script>
<script type="text/javascript">
  // The web method answers its rows as JSON text.
  var mostrarFilas = mostrarInforme;
  mostrarInforme = function (datos) { mostrarFilas(typeof datos === 'string' && datos !== '' ? JSON.parse(datos) : datos); };
</script>
</asp:Content>
