<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_ReporteTrasladoPlanes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_nitempresa">Empresa</label> <select id="opts_nitempresa" data-parametro="opts.nitempresa" onchange="sucursales()"><%= ListEmpresa %></select>
<label for="opts_intsucursal">Sucursal</label> <select id="opts_intsucursal" data-parametro="opts.intsucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="opts_initialDate">Desde</label> <input type="date" id="opts_initialDate" data-parametro="opts.initialDate" />
<label for="opts_finalDate">Hasta</label> <input type="date" id="opts_finalDate" data-parametro="opts.finalDate" />
<label for="opts_idcliente">Cliente (vacío: todos)</label> <input type="text" id="opts_idcliente" data-parametro="opts.idcliente" value="" />
<label for="opts_codfactura">Factura (vacío: todas)</label> <input type="text" id="opts_codfactura" data-parametro="opts.codfactura" value="" />
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetReport')" />
<div id="resultadoInforme"></div>
<script>
// The branches of the chosen company, from the page's own CargarSucursales.
function opciones(destino, metodo, datos) {
    llamarPagina(metodo, datos, function (lista) {
        $(destino).find('option:gt(0)').remove();
        $.each(lista || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
function sucursales() { opciones('#opts_intsucursal', 'CargarSucursales', { nit: $('#opts_nitempresa').val() || '' }); }
$(sucursales);
</script>
</asp:Content>
