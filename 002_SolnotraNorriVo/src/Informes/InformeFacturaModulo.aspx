<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformeFacturaModulo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<h3>Informe de facturas</h3>
<!-- The filters of the report web method (its parameter json); 0 or empty: no filter. Plans and employees come from GetDropDownInformation. -->
<div id="filtros">
<label for="strEmpresa">Empresa</label> <select id="strEmpresa" data-parametro="json.strEmpresa"><%= ListEmpresa %></select><br />
<label for="bitFcreacion">Por fecha de compra</label> <input type="checkbox" id="bitFcreacion" data-parametro="json.bitFcreacion" checked="checked" />
<label for="txtFcreacionini">Desde</label> <input type="date" id="txtFcreacionini" data-parametro="json.txtFcreacionini" />
<label for="txtFcreacionfin">Hasta</label> <input type="date" id="txtFcreacionfin" data-parametro="json.txtFcreacionfin" /><br />
<label for="bitFinicio">Por fecha de inicio</label> <input type="checkbox" id="bitFinicio" data-parametro="json.bitFinicio" />
<label for="txtFinicioini">Desde</label> <input type="date" id="txtFinicioini" data-parametro="json.txtFinicioini" />
<label for="txtFiniciofin">Hasta</label> <input type="date" id="txtFiniciofin" data-parametro="json.txtFiniciofin" /><br />
<label for="bitFvencimiento">Por fecha de vencimiento</label> <input type="checkbox" id="bitFvencimiento" data-parametro="json.bitFvencimiento" />
<label for="txtFvencimientoini">Desde</label> <input type="date" id="txtFvencimientoini" data-parametro="json.txtFvencimientoini" />
<label for="txtFvencimientofin">Hasta</label> <input type="date" id="txtFvencimientofin" data-parametro="json.txtFvencimientofin" /><br />
<label for="intplan">Plan</label> <select id="intplan" data-parametro="json.intplan" data-tipo="entero"><option value="0">Todos</option></select>
<label for="intsucursal">Sucursal</label> <select id="intsucursal" data-parametro="json.intsucursal" data-tipo="entero"><%= ListSucursal %></select>
<label for="intformapago">Forma de pago</label> <select id="intformapago" data-parametro="json.intformapago" data-tipo="entero"><%= ListFormadepago %></select>
<label for="intresolucion">Resolución</label> <select id="intresolucion" data-parametro="json.intresolucion" data-tipo="entero"><%= List_Dian %></select><br />
<label for="strtipofactura">Factura</label> <select id="strtipofactura" data-parametro="json.strtipofactura"><option value="">Todas</option><option value="0">Nueva</option><option value="1">Renovada</option></select>
<label for="strempleado">Empleado</label> <select id="strempleado" data-parametro="json.strempleado"><option value="0">Todos</option></select>
<label for="ddlcomercialEmpleado">Comercial</label> <select id="ddlcomercialEmpleado" data-parametro="json.ddlcomercialEmpleado"><option value="0">Todos</option></select><br />
<label for="stridentificacion">Identificación del cliente</label> <input type="text" id="stridentificacion" data-parametro="json.stridentificacion" />
<label for="strnombre">Nombre del cliente</label> <input type="text" id="strnombre" data-parametro="json.strnombre" />
<label for="bitBolsadinero">Solo bolsa de dinero</label> <input type="checkbox" id="bitBolsadinero" data-parametro="json.bitBolsadinero" />
<input type="button" value="Consultar" onclick="consultarInforme('CargarFacturasEmpresas', '#filtros')" />
</div>
<div id="resultadoInforme"></div>
<script>
$.each({ intplan: 'Plan', strempleado: 'Seller', ddlcomercialEmpleado: 'Seller' }, function (id, lista) {
    $.ajax({ type: 'POST', url: window.location.pathname + '/GetDropDownInformation', data: JSON.stringify({ ddlName: lista }),
             contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (r) { $.each(r.d || [], function (i, o) { $('#' + id).append($('<option>').val(o.Value).text(o.Description)); }); });
});
</script>
</asp:Content>
