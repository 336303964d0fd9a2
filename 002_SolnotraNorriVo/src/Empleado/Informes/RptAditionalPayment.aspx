<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_RptAditionalPayment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<div id="filtrosInforme">
<label for="opts_nitempresa">Empresa</label> <select id="opts_nitempresa" data-parametro="opts.nitempresa" onchange="sucursales()"><%= ListEmpresa %></select>
<label for="opts_intsucursal">Sucursal</label> <select id="opts_intsucursal" data-parametro="opts.intsucursal" data-tipo="entero"><option value="0">Todas</option></select>
<label for="opts_initialDate">Desde</label> <input type="date" id="opts_initialDate" data-parametro="opts.initialDate" />
<label for="opts_finalDate">Hasta</label> <input type="date" id="opts_finalDate" data-parametro="opts.finalDate" />
<label for="opts_clasificacion">Clasificación</label> <select id="opts_clasificacion" data-parametro="opts.clasificacion"><option value="0">Todas</option></select>
<label for="opts_ddlcomercialEmpleado">Vendedor</label> <select id="opts_ddlcomercialEmpleado" data-parametro="opts.ddlcomercialEmpleado"><option value="0">Todos</option></select>
</div>
<input type="button" id="btnConsultar" value="Consultar" onclick="consultarInforme('GetReport')" />
<input type="button" id="btnInactivos" value="Cobros adicionales inactivos" onclick="consultarInforme('GetReportInac')" />
<div id="resultadoInforme"></div>
<script>
// The filters' lists from the page's own methods: a company's branches (CargarSucursales), the classifications of the
// additional charges (WM_ConsultaPrincipalCobrosAdicionales) and the sellers (GetDropDownInformation 'Seller').
function opciones(destino, metodo, datos) {
    llamarPagina(metodo, datos, function (lista) {
        $(destino).find('option:gt(0)').remove();
        $.each(lista || [], function (i, o) { $(destino).append($('<option>').val(o.Value).text(o.Description)); });
    });
}
function sucursales() { opciones('#opts_intsucursal', 'CargarSucursales', { nit: $('#opts_nitempresa').val() || '' }); }
$(function () {
    sucursales();
    opciones('#opts_clasificacion', 'WM_ConsultaPrincipalCobrosAdicionales', {});
    opciones('#opts_ddlcomercialEmpleado', 'GetDropDownInformation', { ddlName: 'Seller' });
});
</script>
</asp:Content>
