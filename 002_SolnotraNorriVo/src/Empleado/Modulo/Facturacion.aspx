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
<label><input id="chkBolsaDinero" type="checkbox" /> Bolsa de dinero</label>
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
<fieldset id="m_controlCajaPrimeraVez"><legend>¿Caja abierta?</legend>
<label for="controlCajaPrimeraVez_idcomercial">idcomercial</label> <input type="text" id="controlCajaPrimeraVez_idcomercial" data-parametro="idcomercial" />
<input type="button" value="¿Caja abierta?" onclick="consultarInforme('controlCajaPrimeraVez', '#m_controlCajaPrimeraVez')" />
</fieldset>
<fieldset id="m_abrirCaja"><legend>Abrir caja</legend>
<label for="abrirCaja_JSON_DatosDenominacion">JSON_DatosDenominacion</label> <input type="text" id="abrirCaja_JSON_DatosDenominacion" data-parametro="JSON_DatosDenominacion" value="[]" />
<label for="abrirCaja_nombreComercial">nombreComercial</label> <input type="text" id="abrirCaja_nombreComercial" data-parametro="nombreComercial" />
<label for="abrirCaja_idcomercial">idcomercial</label> <input type="text" id="abrirCaja_idcomercial" data-parametro="idcomercial" />
<label for="abrirCaja_valorTotal">valorTotal</label> <input type="text" id="abrirCaja_valorTotal" data-parametro="valorTotal" />
<label for="abrirCaja_chkDenominacion">chkDenominacion</label> <input type="text" id="abrirCaja_chkDenominacion" data-parametro="chkDenominacion" value="false" />
<input type="button" value="Abrir caja" onclick="consultarInforme('abrirCaja', '#m_abrirCaja')" />
</fieldset>
<fieldset id="m_consultarDatosCaja"><legend>Datos de la caja</legend>
<label for="consultarDatosCaja_nombreComercial">nombreComercial</label> <input type="text" id="consultarDatosCaja_nombreComercial" data-parametro="nombreComercial" />
<label for="consultarDatosCaja_idcomercial">idcomercial</label> <input type="text" id="consultarDatosCaja_idcomercial" data-parametro="idcomercial" />
<input type="button" value="Datos de la caja" onclick="consultarInforme('consultarDatosCaja', '#m_consultarDatosCaja')" />
</fieldset>
<fieldset id="m_guardarMovimientoCaja"><legend>Registrar movimiento de caja</legend>
<label for="guardarMovimientoCaja_nombreComercial">nombreComercial</label> <input type="text" id="guardarMovimientoCaja_nombreComercial" data-parametro="nombreComercial" />
<label for="guardarMovimientoCaja_idcomercial">idcomercial</label> <input type="text" id="guardarMovimientoCaja_idcomercial" data-parametro="idcomercial" />
<label for="guardarMovimientoCaja_valorMovimiento">valorMovimiento</label> <input type="text" id="guardarMovimientoCaja_valorMovimiento" data-parametro="valorMovimiento" />
<label for="guardarMovimientoCaja_medioPagoMov">medioPagoMov (código de la forma de pago)</label> <input type="text" id="guardarMovimientoCaja_medioPagoMov" data-parametro="medioPagoMov" />
<label for="guardarMovimientoCaja_TipoGasto">TipoGasto (Ingreso / Egreso)</label> <input type="text" id="guardarMovimientoCaja_TipoGasto" data-parametro="TipoGasto" />
<label for="guardarMovimientoCaja_MotivoCol">MotivoCol</label> <input type="text" id="guardarMovimientoCaja_MotivoCol" data-parametro="MotivoCol" />
<label for="guardarMovimientoCaja_idCuadreCaja">idCuadreCaja</label> <input type="text" id="guardarMovimientoCaja_idCuadreCaja" data-parametro="idCuadreCaja" />
<input type="button" value="Registrar movimiento de caja" onclick="consultarInforme('guardarMovimientoCaja', '#m_guardarMovimientoCaja')" />
</fieldset>
<fieldset id="m_consultarMovimientosCaja"><legend>Movimientos de la caja</legend>
<label for="consultarMovimientosCaja_nombreComercial">nombreComercial</label> <input type="text" id="consultarMovimientosCaja_nombreComercial" data-parametro="nombreComercial" />
<label for="consultarMovimientosCaja_idcomercial">idcomercial</label> <input type="text" id="consultarMovimientosCaja_idcomercial" data-parametro="idcomercial" />
<label for="consultarMovimientosCaja_idCuadreCaja">idCuadreCaja</label> <input type="text" id="consultarMovimientosCaja_idCuadreCaja" data-parametro="idCuadreCaja" />
<input type="button" value="Movimientos de la caja" onclick="consultarInforme('consultarMovimientosCaja', '#m_consultarMovimientosCaja')" />
</fieldset>
<fieldset id="m_borrarFilaMovimiento"><legend>Borrar movimiento</legend>
<label for="borrarFilaMovimiento_nombreComercial">nombreComercial</label> <input type="text" id="borrarFilaMovimiento_nombreComercial" data-parametro="nombreComercial" />
<label for="borrarFilaMovimiento_idcomercial">idcomercial</label> <input type="text" id="borrarFilaMovimiento_idcomercial" data-parametro="idcomercial" />
<label for="borrarFilaMovimiento_idMovimiento">idMovimiento</label> <input type="text" id="borrarFilaMovimiento_idMovimiento" data-parametro="idMovimiento" />
<label for="borrarFilaMovimiento_idCuadreCaja">idCuadreCaja</label> <input type="text" id="borrarFilaMovimiento_idCuadreCaja" data-parametro="idCuadreCaja" />
<input type="button" value="Borrar movimiento" onclick="consultarInforme('borrarFilaMovimiento', '#m_borrarFilaMovimiento')" />
</fieldset>
<fieldset id="m_consultarTotalesCierreCaja"><legend>Totales para el cierre</legend>
<label for="consultarTotalesCierreCaja_idCuadreCaja">idCuadreCaja</label> <input type="text" id="consultarTotalesCierreCaja_idCuadreCaja" data-parametro="idCuadreCaja" />
<label for="consultarTotalesCierreCaja_idcomercial">idcomercial</label> <input type="text" id="consultarTotalesCierreCaja_idcomercial" data-parametro="idcomercial" />
<input type="button" value="Totales para el cierre" onclick="consultarInforme('consultarTotalesCierreCaja', '#m_consultarTotalesCierreCaja')" />
</fieldset>
<fieldset id="m_guardarCierreCaja"><legend>Cerrar caja</legend>
<label for="guardarCierreCaja_idCuadreCaja">idCuadreCaja</label> <input type="text" id="guardarCierreCaja_idCuadreCaja" data-parametro="idCuadreCaja" />
<label for="guardarCierreCaja_JSON_DatosReconteoOtros">JSON_DatosReconteoOtros</label> <input type="text" id="guardarCierreCaja_JSON_DatosReconteoOtros" data-parametro="JSON_DatosReconteoOtros" value="[]" />
<label for="guardarCierreCaja_JSON_DatosReconteoEfectivo">JSON_DatosReconteoEfectivo</label> <input type="text" id="guardarCierreCaja_JSON_DatosReconteoEfectivo" data-parametro="JSON_DatosReconteoEfectivo" value="[]" />
<label for="guardarCierreCaja_nombreComercial">nombreComercial</label> <input type="text" id="guardarCierreCaja_nombreComercial" data-parametro="nombreComercial" />
<label for="guardarCierreCaja_idcomercial">idcomercial</label> <input type="text" id="guardarCierreCaja_idcomercial" data-parametro="idcomercial" />
<label for="guardarCierreCaja_fechaCierreCaja">fechaCierreCaja</label> <input type="text" id="guardarCierreCaja_fechaCierreCaja" data-parametro="fechaCierreCaja" />
<label for="guardarCierreCaja_saldoCajaCierre">saldoCajaCierre</label> <input type="text" id="guardarCierreCaja_saldoCajaCierre" data-parametro="saldoCajaCierre" />
<label for="guardarCierreCaja_saldoEfectivoCierre">saldoEfectivoCierre</label> <input type="text" id="guardarCierreCaja_saldoEfectivoCierre" data-parametro="saldoEfectivoCierre" />
<label for="guardarCierreCaja_saldoOtrosCierre">saldoOtrosCierre</label> <input type="text" id="guardarCierreCaja_saldoOtrosCierre" data-parametro="saldoOtrosCierre" />
<input type="button" value="Cerrar caja" onclick="consultarInforme('guardarCierreCaja', '#m_guardarCierreCaja')" />
</fieldset>
<fieldset id="m_ConsultaFacturasFiltro"><legend>Buscar facturas</legend>
<label for="ConsultaFacturasFiltro_fechadesde">fechadesde</label> <input type="text" id="ConsultaFacturasFiltro_fechadesde" data-parametro="fechadesde" />
<label for="ConsultaFacturasFiltro_fechahasta">fechahasta</label> <input type="text" id="ConsultaFacturasFiltro_fechahasta" data-parametro="fechahasta" />
<label for="ConsultaFacturasFiltro_numerofactura">numerofactura</label> <input type="number" id="ConsultaFacturasFiltro_numerofactura" data-parametro="numerofactura" data-tipo="entero" value="0" />
<label for="ConsultaFacturasFiltro_identificacion">identificacion</label> <input type="text" id="ConsultaFacturasFiltro_identificacion" data-parametro="identificacion" />
<label for="ConsultaFacturasFiltro_empleado">empleado</label> <input type="text" id="ConsultaFacturasFiltro_empleado" data-parametro="empleado" />
<label for="ConsultaFacturasFiltro_comercial">comercial</label> <input type="text" id="ConsultaFacturasFiltro_comercial" data-parametro="comercial" />
<label for="ConsultaFacturasFiltro_plan">plan</label> <input type="text" id="ConsultaFacturasFiltro_plan" data-parametro="plan" />
<label for="ConsultaFacturasFiltro_congelado">congelado</label> <input type="number" id="ConsultaFacturasFiltro_congelado" data-parametro="congelado" data-tipo="entero" value="0" />
<label for="ConsultaFacturasFiltro_bitFacturaVigente">bitFacturaVigente</label> <input type="checkbox" id="ConsultaFacturasFiltro_bitFacturaVigente" data-parametro="bitFacturaVigente" />
<input type="button" value="Buscar facturas" onclick="consultarInforme('ConsultaFacturasFiltro', '#m_ConsultaFacturasFiltro')" />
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
<fieldset id="m_ConsultadeCongelacion"><legend>Congelaciones de una factura</legend>
<label for="ConsultadeCongelacion_getidplan">getidplan</label> <input type="text" id="ConsultadeCongelacion_getidplan" data-parametro="getidplan" />
<label for="ConsultadeCongelacion_getidentificacion">getidentificacion</label> <input type="text" id="ConsultadeCongelacion_getidentificacion" data-parametro="getidentificacion" />
<label for="ConsultadeCongelacion_factura">factura</label> <input type="number" id="ConsultadeCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="Congelaciones de una factura" onclick="consultarInforme('ConsultadeCongelacion', '#m_ConsultadeCongelacion')" />
</fieldset>
<fieldset id="m_ConsultaHisticoCongelacion"><legend>Historial de congelaciones</legend>
<label for="ConsultaHisticoCongelacion_factura">factura</label> <input type="number" id="ConsultaHisticoCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<label for="ConsultaHisticoCongelacion_dian">dian</label> <input type="number" id="ConsultaHisticoCongelacion_dian" data-parametro="dian" data-tipo="entero" value="0" />
<input type="button" value="Historial de congelaciones" onclick="consultarInforme('ConsultaHisticoCongelacion', '#m_ConsultaHisticoCongelacion')" />
</fieldset>
<fieldset id="m_ConsultaFacturasCortesias"><legend>Cortesías de una factura</legend>
<label for="ConsultaFacturasCortesias_facturaid">facturaid</label> <input type="number" id="ConsultaFacturasCortesias_facturaid" data-parametro="facturaid" data-tipo="entero" value="0" />
<label for="ConsultaFacturasCortesias_resolucionid">resolucionid</label> <input type="number" id="ConsultaFacturasCortesias_resolucionid" data-parametro="resolucionid" data-tipo="entero" value="0" />
<input type="button" value="Cortesías de una factura" onclick="consultarInforme('ConsultaFacturasCortesias', '#m_ConsultaFacturasCortesias')" />
</fieldset>
<fieldset id="m_GetInvoicesToReactivation"><legend>Facturas para reactivar</legend>
<label for="GetInvoicesToReactivation_clientId">clientId</label> <input type="text" id="GetInvoicesToReactivation_clientId" data-parametro="clientId" />
<input type="button" value="Facturas para reactivar" onclick="consultarInforme('GetInvoicesToReactivation', '#m_GetInvoicesToReactivation')" />
</fieldset>
<fieldset id="m_ConsultaTransacionPendite"><legend>Transacciones pendientes del cliente</legend>
<label for="ConsultaTransacionPendite_CC">CC</label> <input type="text" id="ConsultaTransacionPendite_CC" data-parametro="CC" />
<input type="button" value="Transacciones pendientes del cliente" onclick="consultarInforme('ConsultaTransacionPendite', '#m_ConsultaTransacionPendite')" />
</fieldset>
<fieldset id="m_FacturarAbonados"><legend>Facturar abonados (cuentas por cobrar)</legend>
<input type="button" value="Facturar abonados (cuentas por cobrar)" onclick="consultarInforme('FacturarAbonados', '#m_FacturarAbonados')" />
</fieldset>
<fieldset id="m_guardarFechaIni_FacCortesias"><legend>Cambiar la fecha de inicio o de vencimiento de una factura o cortesía</legend>
<label>Cambio <select data-parametro="tipo"><option value="CambiarFechaInicio">Fecha de inicio</option><option value="CambiarFechaVencimiento">Fecha de vencimiento</option></select></label>
<label>Tipo de plan <select data-parametro="objCambioFecha.tipoDePlan"><option>Factura</option><option>Cortesia</option></select></label>
<label>Número <input type="text" data-parametro="objCambioFecha.numeroDelPlan" /></label>
<label>Identificación del cliente <input type="text" data-parametro="objCambioFecha.identificacionDelAfiliado" /></label>
<label>Nombre del cliente <input type="text" data-parametro="objCambioFecha.nombreDelAfiliado" /></label>
<label>Inicio actual <input type="text" data-parametro="objCambioFecha.fechaInicioActual" placeholder="aaaa/mm/dd" /></label>
<label>Vencimiento actual <input type="text" data-parametro="objCambioFecha.fechaVencimientoActual" placeholder="aaaa/mm/dd" /></label>
<label>Cantidad vendida <input type="text" data-parametro="objCambioFecha.cantidadVent" value="1" /></label>
<label>Nueva fecha de inicio <input type="text" data-parametro="objCambioFecha.nuevaFechaCambioInicio" placeholder="aaaa/mm/dd" /></label>
<label>Motivo del cambio de inicio <input type="text" data-parametro="objCambioFecha.motivoCambioInicio" /></label>
<label>Observación del cambio de inicio <input type="text" data-parametro="objCambioFecha.otroCambioFechaInicio" /></label>
<label>Nuevo vencimiento <input type="text" data-parametro="objCambioFecha.nuevaFechaCambioVCTO" placeholder="aaaa/mm/dd" /></label>
<label>Motivo del cambio de vencimiento <input type="text" data-parametro="objCambioFecha.motivoCambioVCTO" /></label>
<label>Observación del cambio de vencimiento <input type="text" data-parametro="objCambioFecha.otroCambioFechaVCTO" /></label>
<label>Tiquetes disponibles <input type="text" data-parametro="objCambioFecha.plusu_tiq_disponible" /></label>
<label>Tiquetes de entrada <input type="text" data-parametro="objCambioFecha.plusu_tiq_disponibleEnt" /></label>
<input type="button" value="Cambiar la fecha" onclick="consultarInforme('guardarFechaIni_FacCortesias', '#m_guardarFechaIni_FacCortesias')" />
</fieldset>
<fieldset id="m_FacturasMasivas"><legend>Imprimir o enviar por correo una factura</legend>
<label>Identificación del cliente <input type="text" data-parametro="datosFac[].cc" /></label>
<label>Factura <input type="text" data-parametro="datosFac[].fac" /></label>
<label>Resolución <input type="text" data-parametro="datosFac[].dian" /></label>
<label>Sucursal <input type="text" data-parametro="datosFac[].sucursal" value="1" /></label>
<input type="button" value="Imprimir" onclick="consultarInforme('cargarDatosPagoFactMasiva', '#m_FacturasMasivas')" />
<input type="button" value="Enviar por correo" onclick="consultarInforme('enviarCorreoMasivamente', '#m_FacturasMasivas')" />
</fieldset>
<fieldset id="m_FacturaElectronica"><legend>Documentos de una factura electrónica</legend>
<span id="FacturaElectronica_a"><label>Identificación del cliente <input type="text" data-parametro="cc" /></label>
<label>Factura <input type="text" data-parametro="IdFactura" /></label></span>
<span id="FacturaElectronica_b"><label>Empresa <input type="text" data-parametro="empresa" value="0" /></label></span>
<input type="button" value="PDF (SeFactura)" onclick="consultarInforme('cargarDatosSeFactura', '#m_FacturaElectronica')" />
<input type="button" value="XML (SeFactura)" onclick="consultarInforme('cargarDatosSeFacturaXML', '#m_FacturaElectronica')" />
<input type="button" value="PDF (proveedor tecnológico)" onclick="consultarInforme('ObtenerDetalleDocumentosElectronicosUUID', '#FacturaElectronica_a')" />
<input type="button" value="XML (proveedor tecnológico)" onclick="consultarInforme('ObtenerDetalleDocumentosElectronicosUUID_XML', '#FacturaElectronica_a')" />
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
            getusuariodescCC: '', getcantidad: '1', getEmpresa: '0', getAutorizacion: '', getglo_cambioPlan: false, getBitBolsaDinero: $('#chkBolsaDinero').is(':checked') }],
        dato2: [{ getcodigof: plan.val(), gettipof: 'Plan', getdescripcionf: plan.text(), getivaf: iva, getvaloruf: valor, getcantidadf: '1', gettotalf: total, isAdministration: 'false' }],
        dato3: [], dato4: [{ getcodigopago: forma.val(), getformapago: forma.text(), getvalorpago: $('#txtPago').val() || total, getcomprobante: '', getdescripcion: '', getProveedorDatafono: '0' }], dato5: [] }];
    llamar('GuardarFacturaGeneral', { dato: JSON.stringify(dato) })
        .done(function (r) { $('#mensajeFactura').text('Factura ' + r.d + ' guardada'); cargarResolucion(); })
        .fail(function (x) { $('#mensajeFactura').text((x.responseJSON && x.responseJSON.Message) || 'Error al facturar'); });
}
$(function () { cargarResolucion(); cargarPlanes(); });
</script>
</asp:Content>
