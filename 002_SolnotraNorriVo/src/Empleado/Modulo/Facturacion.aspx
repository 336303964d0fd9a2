<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_Facturacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Facturación</h3>
<div id="resolucion"></div>
<div id="formFactura">
<label>Identificación del cliente <input id="txtCliente" /></label>
<label>Plan <select id="ddlPlan" onchange="cargarFormasPago()"></select></label>
<label>Fecha de inicio <input id="txtFechaInicio" type="date" /></label>
<label>Fecha de vencimiento <input id="txtFechaVencimiento" type="date" /></label>
<label>Valor <input id="txtValor" type="number" /></label>
<label>IVA <input id="txtIva" type="number" /></label>
<label>Forma de pago <select id="ddlFormaPago"></select></label>
<label>Valor pagado <input id="txtPago" type="number" /></label>
<button type="button" id="btnFacturar" onclick="facturar()">Facturar</button>
</div>
<div id="mensajeFactura"></div>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GuardarAccionesCongelacionMasiva" data-texto="dato" data-arreglo=""><legend>Congelar las facturas de la sede</legend>
<input type="hidden" data-parametro="dato.strTipoAccionUpd" value="CongelacionMasiva" />
<label>Factura <input type="text" data-parametro="dato.plusu_numero_fact" value="0" /></label>
<label>Desde <input type="date" data-parametro="dato.plusu_fecha_inicio" /></label>
<label>Hasta <input type="date" data-parametro="dato.plusu_fecha_vcto" /></label>
<label>Días congelados <input type="text" data-parametro="dato.plusu_dias_congelados" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<input type="button" value="Congelar las facturas de la sede" onclick="consultarInforme('GuardarAccionesCongelacionMasiva', '#m_GuardarAccionesCongelacionMasiva')" />
</fieldset>
<fieldset id="m_GuardarAccionesdescongelacionselectiva" data-texto="dato" data-arreglo=""><legend>Descongelar las facturas del gimnasio</legend>
<input type="hidden" data-parametro="dato.strTipoAccionUpd" value="DescongelarVarios" /><input type="hidden" data-parametro="dato.tipocongelacion" value="2" />
<label>Factura <input type="text" data-parametro="dato.plusu_numero_fact" value="0" /></label>
<input type="button" value="Descongelar las facturas del gimnasio" onclick="consultarInforme('GuardarAccionesdescongelacionselectiva', '#m_GuardarAccionesdescongelacionselectiva')" />
</fieldset>
<fieldset id="m_ReservaDeClases"><legend>Reservas de clases por renovar</legend>
<label>Identificación del cliente <input type="text" data-parametro="CC" /></label>
<input type="button" value="Consultar reservas por renovar" onclick="consultarInforme('ReservaDeClases', '#m_ReservaDeClases')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// A plan sold to a client: the branch's resolution and next number (DIANCODIGO), the branch's plans (cargarPlanes), and the
// plan's payment forms, else the gym's (GetDropDownFormadepagoValue), and the invoice saved by GuardarFacturaGeneral with its
// plan line and a payment with the chosen form, as the page's web methods take them.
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
        cargarFormasPago();
    });
}
function cargarFormasPago() {
    llamar('GetDropDownFormadepagoValue', { ddlName: 'FormaPago', codplan: +$('#ddlPlan').val() || 0 }).done(function (r) {
        $('#ddlFormaPago').html($.map(r.d || [], function (f) { return $('<option>').val(f.Value).text(f.Description).attr('data-proveedor', f.Value1).prop('outerHTML'); }).join(''));
    });
}
function facturar() {
    var plan = $('#ddlPlan option:selected'), forma = $('#ddlFormaPago option:selected'), valor = $('#txtValor').val(), iva = $('#txtIva').val() || '0', total = String(+valor + +iva);
    var dato = [{ dato: [{ getidentificacion: $('#txtCliente').val(), getidplan: +plan.val(), getsucursalplan: sede, getComercial: '0', getfechainicio: fecha($('#txtFechaInicio').val()),
            getfechavcto: fecha($('#txtFechaVencimiento').val()), getvalor: valor, getiva: iva, getdescuento: '0,00', getdescripcion: '', getmotivo: 'FACTURA', getmotivodesc: '',
            getusuariodescCC: '', getcantidad: '1', getEmpresa: '0', getAutorizacion: '', getglo_cambioPlan: false, getBitBolsaDinero: false }],
        dato2: [{ getcodigof: plan.val(), gettipof: 'Plan', getdescripcionf: plan.text(), getivaf: iva, getvaloruf: valor, getcantidadf: '1', gettotalf: total, isAdministration: 'false' }],
        dato3: [], dato4: [{ getcodigopago: forma.val(), getformapago: forma.text(), getvalorpago: $('#txtPago').val() || total, getcomprobante: '', getdescripcion: '', getProveedorDatafono: '0' }], dato5: [] }];
    llamar('GuardarFacturaGeneral', { dato: JSON.stringify(dato) })
        .done(function (r) { $('#mensajeFactura').text('Factura ' + r.d + ' guardada'); cargarResolucion(); })
        .fail(function (x) { $('#mensajeFactura').text((x.responseJSON && x.responseJSON.Message) || 'Error al facturar'); });
}
$(function () { cargarResolucion(); cargarPlanes(); });
</script>
</asp:Content>
