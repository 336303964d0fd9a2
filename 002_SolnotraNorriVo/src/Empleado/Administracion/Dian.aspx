<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Dian" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Resoluciones de facturación</h3>
<div id="formDian">
<label>Nombre <input id="txtNombre" /></label>
<label>Número de resolución <input id="txtResolucion" /></label>
<label>Prefijo <input id="txtPrefijo" /></label>
<label>Desde <input id="txtDesde" type="number" /></label>
<label>Hasta <input id="txtHasta" type="number" /></label>
<label>Número inicial <input id="txtInicio" type="number" /></label>
<label>Número actual <input id="txtActual" type="number" /></label>
<label>IVA % <input id="txtIva" type="number" value="19" /></label>
<label>Fecha inicial <input id="txtFechaInicial" type="date" /></label>
<label>Fecha final <input id="txtFechaFinal" type="date" /></label>
<label><input id="chkVentaEnLinea" type="checkbox" /> Venta en línea</label>
<button type="button" id="btnGuardarDian" onclick="guardarDian()">Guardar</button>
</div>
<div id="mensajeDian"></div>
<table id="listaDian"></table>
<script>
// The gym's resolutions that the page's web method WM_ConsultaPrincipal hands, and a new one saved with saveNewDian.
function cargarDian() {
    $.ajax({ type: 'POST', url: 'Dian.aspx/WM_ConsultaPrincipal', data: '{}', contentType: 'application/json; charset=utf-8', dataType: 'json' }).done(function (r) {
        var filas = JSON.parse(r.d || '[]');
        $('#listaDian').html($.map(filas, function (d) {
            return '<tr>' + $.map(d, function (v) { return '<td>' + $('<span>').text(v === null ? '' : v).html() + '</td>'; }).join('') + '</tr>';
        }).join(''));
    });
}
function guardarDian() {
    var dian = { name: $('#txtNombre').val(), resolutionNumber: $('#txtResolucion').val(), prefix: $('#txtPrefijo').val(), regime: 'COMUN',
        numberFrom: +$('#txtDesde').val(), numberUp: +$('#txtHasta').val(), initialNumber: +$('#txtInicio').val(), actualNumber: +$('#txtActual').val(),
        iva: true, ivaPercentage: +$('#txtIva').val(), ivaIncluded: false, printResolution: false, messageOne: '', messageTwo: '', messageThree: '',
        sellOnline: $('#chkVentaEnLinea').is(':checked'), initialDate: $('#txtFechaInicial').val(), finalDate: $('#txtFechaFinal').val() };
    $.ajax({ type: 'POST', url: 'Dian.aspx/saveNewDian', data: JSON.stringify({ dian: dian }), contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function () { $('#mensajeDian').text('Resolución guardada'); cargarDian(); })
        .fail(function (x) { $('#mensajeDian').text((x.responseJSON && x.responseJSON.Message) || 'Error al guardar'); });
}
$(cargarDian);
</script>
</asp:Content>
