<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Facturacion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarFacturasFecha" data-texto="dato" data-arreglo=""><legend>Facturas</legend>
<label>Desde <input type="date" data-parametro="dato.getFechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="dato.getFechaHasta" /></label>
<label>Número <input type="text" data-parametro="dato.getnumero_fac" value="0" /></label>
<label>Identificación del cliente <input type="text" list="lstClientes" data-parametro="dato.getidentificacion" oninput="sugerir(this, 'GetClientsAll', '#lstClientes', 'cli_identifi', 'cli_nombres')" /></label>
<label>Empleado que facturó (identificación; 0: todos) <input type="text" data-parametro="dato.getEmpleado" value="0" /></label>
<label>Comercial (0: todos) <input type="text" list="lstComerciales" data-parametro="dato.getComercial" value="0" oninput="sugerir(this, 'GetcommercialAll', '#lstComerciales', 'emp_identifi', 'emp_nombre')" /></label>
<datalist id="lstClientes"></datalist><datalist id="lstComerciales"></datalist>
<input type="hidden" data-parametro="dato.getcdPlan" value="0" /><input type="hidden" data-parametro="dato.getTipo" value="1" />
<input type="button" value="Buscar facturas" onclick="consultarInforme('cargarFacturasFecha', '#m_cargarFacturasFecha')" />
</fieldset>
<fieldset id="m_cargarFacturas"><legend>Facturas de los últimos tres meses</legend>
<input type="button" value="Consultar facturas" onclick="consultarInforme('cargarFacturas', '#m_cargarFacturas')" />
</fieldset>
<fieldset id="m_GuardarAcciones" data-texto="dato" data-arreglo=""><legend>Anular, congelar o descongelar una factura</legend>
<label>Acción <select data-parametro="dato.strTipoAccionUpd"><option>Anular</option><option>Congelar</option><option>Descongelar</option></select></label>
<label>Número <input type="text" data-parametro="dato.plusu_numero_fact" /></label>
<label>Resolución <input type="text" data-parametro="dato.plusu_fkdia_codigo" /></label>
<label>Desde <input type="text" data-parametro="dato.plusu_fecha_inicio" placeholder="aaaa/mm/dd" /></label>
<label>Hasta <input type="text" data-parametro="dato.plusu_fecha_vcto" placeholder="aaaa/mm/dd" /></label>
<label>Días <input type="text" data-parametro="dato.plusu_dias_congelados" value="0" /></label>
<label>Motivo <select class="motivos" data-parametro="dato.plusu_descripc_anulada"><option value="">Ninguno</option></select></label>
<input type="button" value="Aplicar la acción" onclick="consultarInforme('GuardarAcciones', '#m_GuardarAcciones')" />
</fieldset>
<fieldset id="m_guardarFactura"><legend>Cortesía (plan especial)</legend>
<label for="guardarFactura_identificacion">identificacion</label> <input type="text" id="guardarFactura_identificacion" data-parametro="identificacion" />
<label for="guardarFactura_fechaInicio">fechaInicio</label> <input type="text" id="guardarFactura_fechaInicio" data-parametro="fechaInicio" />
<label for="guardarFactura_fechaVcto">fechaVcto</label> <input type="text" id="guardarFactura_fechaVcto" data-parametro="fechaVcto" />
<label for="guardarFactura_sucursalPlan">sucursalPlan</label> <input type="number" id="guardarFactura_sucursalPlan" data-parametro="sucursalPlan" data-tipo="entero" value="0" />
<label for="guardarFactura_emailPromo">emailPromo</label> <input type="checkbox" id="guardarFactura_emailPromo" data-parametro="emailPromo" />
<label for="guardarFactura_plan">plan</label> <input type="number" id="guardarFactura_plan" data-parametro="plan" data-tipo="entero" value="0" />
<label for="guardarFactura_tiquetes">tiquetes</label> <input type="number" id="guardarFactura_tiquetes" data-parametro="tiquetes" data-tipo="entero" value="0" />
<label for="guardarFactura_observaciones">observaciones</label> <input type="text" id="guardarFactura_observaciones" data-parametro="observaciones" />
<input type="button" value="Guardar cortesía" onclick="consultarInforme('guardarFactura', '#m_guardarFactura')" />
</fieldset>
<fieldset id="m_CargarDetalleFacturaEnc"><legend>Encabezado de una factura</legend>
<label for="CargarDetalleFacturaEnc_cc">cc</label> <input type="text" id="CargarDetalleFacturaEnc_cc" data-parametro="cc" />
<label for="CargarDetalleFacturaEnc_fact">fact</label> <input type="text" id="CargarDetalleFacturaEnc_fact" data-parametro="fact" />
<label for="CargarDetalleFacturaEnc_iddian">iddian</label> <input type="text" id="CargarDetalleFacturaEnc_iddian" data-parametro="iddian" />
<input type="button" value="Encabezado de una factura" onclick="consultarInforme('CargarDetalleFacturaEnc', '#m_CargarDetalleFacturaEnc')" />
</fieldset>
<fieldset id="m_CargarDetalleFac"><legend>Líneas de una factura</legend>
<label for="CargarDetalleFac_fact">fact</label> <input type="text" id="CargarDetalleFac_fact" data-parametro="fact" />
<label for="CargarDetalleFac_iddian">iddian</label> <input type="text" id="CargarDetalleFac_iddian" data-parametro="iddian" />
<label for="CargarDetalleFac_idsucursal">idsucursal</label> <input type="number" id="CargarDetalleFac_idsucursal" data-parametro="idsucursal" data-tipo="entero" value="0" />
<input type="button" value="Líneas de una factura" onclick="consultarInforme('CargarDetalleFac', '#m_CargarDetalleFac')" />
</fieldset>
<fieldset id="m_CargarDetalleFacForm"><legend>Formas de pago de una factura</legend>
<label for="CargarDetalleFacForm_fact">Número</label> <input type="text" id="CargarDetalleFacForm_fact" data-parametro="fact" />
<label for="CargarDetalleFacForm_iddian">Resolución</label> <input type="text" id="CargarDetalleFacForm_iddian" data-parametro="iddian" />
<label for="CargarDetalleFacForm_idsucursal">Sucursal</label> <input type="number" id="CargarDetalleFacForm_idsucursal" data-parametro="idsucursal" data-tipo="entero" value="0" />
<input type="button" value="Formas de pago de una factura" onclick="consultarInforme('CargarDetalleFacForm', '#m_CargarDetalleFacForm')" />
</fieldset>
<fieldset id="m_ConsultadeCongelacion"><legend>Congelaciones de una factura</legend>
<label for="ConsultadeCongelacion_getidplan">getidplan</label> <input type="text" id="ConsultadeCongelacion_getidplan" data-parametro="getidplan" />
<label for="ConsultadeCongelacion_getidentificacion">getidentificacion</label> <input type="text" id="ConsultadeCongelacion_getidentificacion" data-parametro="getidentificacion" />
<label for="ConsultadeCongelacion_factura">factura</label> <input type="number" id="ConsultadeCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="Congelaciones de una factura" onclick="consultarInforme('ConsultadeCongelacion', '#m_ConsultadeCongelacion')" />
</fieldset>
<fieldset id="m_ConsultaHisticoCongelacion"><legend>Historial de congelaciones</legend>
<label for="ConsultaHisticoCongelacion_factura">factura</label> <input type="number" id="ConsultaHisticoCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="Historial de congelaciones" onclick="consultarInforme('ConsultaHisticoCongelacion', '#m_ConsultaHisticoCongelacion')" />
</fieldset>
<fieldset id="formFactura"><legend>Vender un plan</legend>
<div id="resolucion"></div>
<label>Identificación del cliente <input id="txtCliente" /></label>
<label>Plan <select id="ddlPlan"></select></label>
<label>Comercial <select id="ddlComercial"><option value="0">Ninguno</option></select></label>
<label>Fecha de inicio <input id="txtFechaInicio" type="date" /></label>
<label>Fecha de vencimiento <input id="txtFechaVencimiento" type="date" /></label>
<button type="button" id="btnFechas" onclick="calcularFechas()">Calcular las fechas del plan</button>
<label>Valor <input id="txtValor" type="number" /></label>
<label>IVA <input id="txtIva" type="number" /></label>
<label>Cobro adicional <select id="ddlCobro" onchange="$('#txtValorCobro').val($(this).find('option:selected').attr('data-valor') || '')"><option value="">Ninguno</option></select></label>
<label>Valor del cobro <input id="txtValorCobro" type="number" /></label>
<label>Forma de pago <select id="ddlFormaPago"></select></label>
<label>Valor pagado <input id="txtPago" type="number" /></label>
<button type="button" id="btnFacturar" onclick="facturar()">Facturar</button>
<div id="mensajeFactura"></div>
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The search's clients and sellers as the user types (the page's own GetClientsAll, GetcommercialAll).
function sugerir(campo, metodo, lista, valor, texto) {
    if (campo.value.length < 2) return;
    llamarPagina(metodo, { busqueda: campo.value }, function (filas) {
        $(lista).empty();
        $.each(filas || [], function (i, f) { $(lista).append($('<option>').val(f[valor]).text(f[texto])); });
    });
}
// The gym's reasons (the page's own GetMotivos) in the reason lists.
$(function () {
    llamarPagina('GetMotivos', {}, function (lista) {
        $.each(lista || [], function (i, m) { $('select.motivos').append($('<option>').val(m.mot_Descripcion).text(m.mot_Descripcion)); });
    });
});
</script>
<script>
// A plan sold to a client: the branch's resolution and next number (DIANCODIGO), the plans (cargarPlanes), the gym's payment
// forms (CargarFormasdePago) and the invoice saved by GuardarFacturaGeneral with its plan line, the additional charge chosen
// among the branch's (cargarProductos) and the chosen payment form.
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
// The plan's dates for the client from the start given (today when empty), as the code works them out (CargarDatosGenerados).
function calcularFechas() {
    var iso = function (t) { var p = t.split('/'); return p[2] + '-' + p[1] + '-' + p[0]; };
    llamar('CargarDatosGenerados', { getidentificacion: $('#txtCliente').val(), getidplan: $('#ddlPlan').val(), getfechainicio: $('#txtFechaInicio').val() || new Date().toISOString().substring(0, 10), getCantidadVent: '1' })
        .done(function (r) { var d = r.d && r.d[0]; if (d) { $('#txtFechaInicio').val(iso(d.fechainicio)); $('#txtFechaVencimiento').val(iso(d.fechafin)); } })
        .fail(function (x) { $('#mensajeFactura').text((x.responseJSON && x.responseJSON.Message) || 'Error al calcular las fechas'); });
}
function opciones(lista) { return $.map(lista || [], function (p) { return $('<option>').val(p.id).text(p.nombre).prop('outerHTML'); }).join(''); }
function facturar() {
    var plan = $('#ddlPlan option:selected'), forma = $('#ddlFormaPago option:selected'), valor = $('#txtValor').val(), iva = $('#txtIva').val() || '0', totalPlan = String(+valor + +iva);
    var cobro = $('#ddlCobro option:selected'), valorCobro = cobro.val() ? String(+$('#txtValorCobro').val() || 0) : '0', total = String(+totalPlan + +valorCobro);
    var dato = [{ dato: [{ getidentificacion: $('#txtCliente').val(), getidplan: +plan.val(), getsucursalplan: sede, getComercial: $('#ddlComercial').val(), getfechainicio: fecha($('#txtFechaInicio').val()),
            getfechavcto: fecha($('#txtFechaVencimiento').val()), getvalor: String(+valor + +valorCobro), getiva: iva, getdescuento: '0,00', getdescripcion: '', getmotivo: 'FACTURA', getmotivodesc: '',
            getusuariodescCC: '', getcantidad: '1', getEmpresa: '0', getAutorizacion: '', getglo_cambioPlan: false, getBitBolsaDinero: false }],
        dato2: [{ getcodigof: plan.val(), gettipof: 'Plan', getdescripcionf: plan.text(), getivaf: iva, getvaloruf: valor, getcantidadf: '1', gettotalf: totalPlan, isAdministration: 'false' }].concat(cobro.val() ? [{ getcodigof: cobro.val(), gettipof: 'Cobro adicional',
            getdescripcionf: cobro.text(), getivaf: '0', getvaloruf: valorCobro, getcantidadf: '1', gettotalf: valorCobro, isAdministration: 'false' }] : []),
        dato3: [], dato4: [{ getcodigopago: forma.val(), getformapago: forma.text(), getvalorpago: $('#txtPago').val() || total, getcomprobante: '', getdescripcion: '', getProveedorDatafono: '0' }], dato5: [] }];
    llamar('GuardarFacturaGeneral', { dato: JSON.stringify(dato) })
        .done(function (r) { $('#mensajeFactura').text('Factura ' + r.d + ' guardada'); cargarResolucion(); })
        .fail(function (x) { $('#mensajeFactura').text((x.responseJSON && x.responseJSON.Message) || 'Error al facturar'); });
}
$(function () {
    cargarResolucion();
    llamar('cargarPlanes').done(function (r) { $('#ddlPlan').html(opciones(r.d)); });
    llamar('CargarFormasdePago').done(function (r) { $('#ddlFormaPago').html(opciones(r.d)); });
    llamar('cargarProductos').done(function (r) { $.each(r.d || [], function (i, c) { $('#ddlCobro').append($('<option>').val(c.id).text(c.nombre).attr('data-valor', c.valor)); }); });
    llamar('cargarComerciales').done(function (r) { $.each(r.d || [], function (i, c) { $('#ddlComercial').append($('<option>').val(c.identificacion).text(c.nombre)); }); });
});
</script>
</asp:Content>
