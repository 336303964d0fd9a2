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
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Editar una resolución</h3>
<input type="button" value="Datos de facturación del gimnasio" onclick="consultarInforme('getDataDian')" />
<div id="m_geteDian">
<p>Resolución (código) <input type="text" id="txtCodigoDian" data-parametro="codigo" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('geteDian', { code: parseInt($('#txtCodigoDian').val() || '0', 10) }, '#m_saveEditDian')" />
<input type="button" value="Detalle" onclick="consultarInforme('ConsultaDetalle', '#m_geteDian')" /></p>
</div>
<div id="m_saveEditDian">
<p>Código <input type="text" data-parametro="dian.code" data-respuesta="code" data-tipo="entero" readonly="readonly" /> Nombre <input type="text" data-parametro="dian.name" data-respuesta="name" />
Número de resolución <input type="text" data-parametro="dian.resolutionNumber" data-respuesta="resolutionNumber" /> Prefijo <input type="text" data-parametro="dian.prefix" data-respuesta="prefix" /></p>
<p>Régimen <input type="text" data-parametro="dian.regime" data-respuesta="regime" /> Desde <input type="number" data-parametro="dian.numberFrom" data-respuesta="numberFrom" data-tipo="entero" /> Hasta <input type="number" data-parametro="dian.numberUp" data-respuesta="numberUp" data-tipo="entero" />
Número inicial <input type="number" data-parametro="dian.initialNumber" data-respuesta="initialNumber" data-tipo="entero" /> Número actual <input type="number" data-parametro="dian.actualNumber" data-respuesta="actualNumber" data-tipo="entero" /></p>
<p><label><input type="checkbox" data-parametro="dian.iva" data-respuesta="iva" /> IVA</label> IVA % <input type="number" data-parametro="dian.ivaPercentage" data-respuesta="ivaPercentage" data-tipo="entero" />
<label><input type="checkbox" data-parametro="dian.ivaIncluded" data-respuesta="ivaIncluded" /> IVA incluido</label> <label><input type="checkbox" data-parametro="dian.printResolution" data-respuesta="printResolution" /> Imprimir resolución</label>
<label><input type="checkbox" data-parametro="dian.sellOnline" data-respuesta="sellOnline" /> Venta en línea</label></p>
<p>Mensajes <input type="text" data-parametro="dian.messageOne" data-respuesta="messageOne" /> <input type="text" data-parametro="dian.messageTwo" data-respuesta="messageTwo" /> <input type="text" data-parametro="dian.messageThree" data-respuesta="messageThree" /></p>
<p>Fecha inicial <input type="text" data-parametro="dian.initialDate" data-respuesta="initialDate" /> Fecha final <input type="text" data-parametro="dian.finalDate" data-respuesta="finalDate" /> (aaaa-mm-dd)</p>
<input type="button" value="Guardar cambios" onclick="consultarInforme('saveEditDian', '#m_saveEditDian')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
