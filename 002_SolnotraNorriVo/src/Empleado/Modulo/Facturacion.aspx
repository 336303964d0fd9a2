<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_Facturacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Facturación</h3>
<div id="resolucion"></div>
<div id="formFactura">
<label>Identificación del cliente <input id="txtCliente" /></label>
<label>Plan <select id="ddlPlan"></select></label>
<label>Fecha de inicio <input id="txtFechaInicio" type="date" /></label>
<label>Fecha de vencimiento <input id="txtFechaVencimiento" type="date" /></label>
<label>Valor <input id="txtValor" type="number" /></label>
<label>IVA <input id="txtIva" type="number" /></label>
<label>Pago en efectivo <input id="txtPago" type="number" /></label>
<button type="button" id="btnFacturar" onclick="facturar()">Facturar</button>
</div>
<div id="mensajeFactura"></div>
<script>
// A plan sold to a client: the branch's resolution and next number (DIANCODIGO), the branch's plans (cargarPlanes), and the
// invoice saved by GuardarFacturaGeneral with its plan line and a cash payment, as the page's web methods take them.
var sede = '0';
function llamar(metodo, datos) {
    return $.ajax({ type: 'POST', url: 'Facturacion.aspx/' + metodo, data: JSON.stringify(datos || {}), contentType: 'application/json; charset=utf-8', dataType: 'json' });
}
function fecha(valor) { var p = valor.split('-'); return p[2] + '/' + p[1] + '/' + p[0]; }
function cargarResolucion() {
    llamar('DIANCODIGO').done(function (r) {
        var d = r.d;
        if (!d) { $('#resolucion').text('La sucursal no tiene resolución de facturación'); return; }
        sede = d.User;
        $('#resolucion').text('Resolución ' + d.dia_resolucion + ': próxima factura ' + (d.dia_numero_actual + 1));
    });
}
function cargarPlanes() {
    llamar('cargarPlanes').done(function (r) {
        $('#ddlPlan').html($.map(r.d || [], function (p) { return $('<option>').val(p.id).text(p.nombre).attr('data-valor', p.valor).prop('outerHTML'); }).join(''));
    });
}
function facturar() {
    var plan = $('#ddlPlan option:selected'), valor = $('#txtValor').val(), iva = $('#txtIva').val() || '0', total = String(+valor + +iva);
    var dato = [{ dato: [{ getidentificacion: $('#txtCliente').val(), getidplan: +plan.val(), getsucursalplan: sede, getComercial: '0', getfechainicio: fecha($('#txtFechaInicio').val()),
            getfechavcto: fecha($('#txtFechaVencimiento').val()), getvalor: valor, getiva: iva, getdescuento: '0,00', getdescripcion: '', getmotivo: 'FACTURA', getmotivodesc: '',
            getusuariodescCC: '', getcantidad: '1', getEmpresa: '0', getAutorizacion: '', getglo_cambioPlan: false, getBitBolsaDinero: false }],
        dato2: [{ getcodigof: plan.val(), gettipof: 'Plan', getdescripcionf: plan.text(), getivaf: iva, getvaloruf: valor, getcantidadf: '1', gettotalf: total, isAdministration: 'false' }],
        dato3: [], dato4: [{ getcodigopago: '1', getformapago: 'EFECTIVO', getvalorpago: $('#txtPago').val() || total, getcomprobante: '', getdescripcion: '', getProveedorDatafono: '0' }], dato5: [] }];
    llamar('GuardarFacturaGeneral', { dato: JSON.stringify(dato) })
        .done(function (r) { $('#mensajeFactura').text('Factura ' + r.d + ' guardada'); cargarResolucion(); })
        .fail(function (x) { $('#mensajeFactura').text((x.responseJSON && x.responseJSON.Message) || 'Error al facturar'); });
}
$(function () { cargarResolucion(); cargarPlanes(); });
</script>
</asp:Content>
