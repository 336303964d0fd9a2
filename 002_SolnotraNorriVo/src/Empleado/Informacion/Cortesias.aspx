<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Cortesias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server" />
<asp:HiddenField ID="hdEjercicios" runat="server" />
<asp:HiddenField ID="hdidedit" runat="server" />
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarCOrtesias"><legend>Cortesías de los últimos tres meses</legend>
<input type="button" value="Listar cortesías" onclick="consultarInforme('cargarCOrtesias', '#m_cargarCOrtesias')" />
</fieldset>
<fieldset id="m_cargarFacturasFecha" data-texto="dato" data-arreglo=""><legend>Cortesías de la sede por fecha de compra</legend>
<label>Desde <input type="date" data-parametro="dato.getFechaDesde" /></label>
<label>Hasta <input type="date" data-parametro="dato.getFechaHasta" /></label>
<label>Cliente (identificación o nombre) <input type="text" data-parametro="dato.gettipo" /></label>
<input type="button" value="Buscar cortesías" onclick="consultarInforme('cargarFacturasFecha', '#m_cargarFacturasFecha')" />
</fieldset>
<fieldset id="m_ConsultadeCongelacionMasivaexistencia"><legend>Congelaciones vigentes</legend>
<label>Sucursal (0: todas) <input type="number" data-parametro="intsucursal" data-tipo="entero" value="0" /></label>
<input type="button" value="Consultar congelaciones vigentes" onclick="consultarInforme('ConsultadeCongelacionMasivaexistencia', '#m_ConsultadeCongelacionMasivaexistencia')" />
</fieldset>
<fieldset id="m_GuardarAccionesCongelacionMasiva" data-texto="dato" data-arreglo=""><legend>Congelar cortesías y abonados de la sede</legend>
<input type="hidden" data-parametro="dato.strTipoAccionUpd" value="CongelacionMasiva" />
<label>Factura <input type="text" data-parametro="dato.plusu_numero_fact" value="0" /></label>
<label>Desde <input type="date" data-parametro="dato.plusu_fecha_inicio" /></label>
<label>Hasta <input type="date" data-parametro="dato.plusu_fecha_vcto" /></label>
<label>Días congelados <input type="text" data-parametro="dato.plusu_dias_congelados" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<label>Sucursal <input type="text" data-parametro="dato.intsucursal" value="0" /></label>
<input type="button" value="Congelar cortesías y abonados de la sede" onclick="consultarInforme('GuardarAccionesCongelacionMasiva', '#m_GuardarAccionesCongelacionMasiva')" />
</fieldset>
<fieldset id="m_ConsultarClientes"><legend>Buscar cliente</legend>
<label for="ConsultarClientes_id">id</label> <input type="text" id="ConsultarClientes_id" data-parametro="id" />
<input type="button" value="Buscar cliente" onclick="consultarInforme('ConsultarClientes', '#m_ConsultarClientes')" />
</fieldset>
<fieldset id="m_guardarCortesia"><legend>Guardar cortesía</legend>
<label for="guardarCortesia_identificacion">identificacion</label> <input type="text" id="guardarCortesia_identificacion" data-parametro="identificacion" />
<label for="guardarCortesia_fechaInicio">fechaInicio</label> <input type="date" id="guardarCortesia_fechaInicio" data-parametro="fechaInicio" />
<label for="guardarCortesia_fechaVcto">fechaVcto</label> <input type="date" id="guardarCortesia_fechaVcto" data-parametro="fechaVcto" />
<label for="guardarCortesia_sucursalPlan">sucursalPlan</label> <input type="number" id="guardarCortesia_sucursalPlan" data-parametro="sucursalPlan" data-tipo="entero" value="0" />
<label for="guardarCortesia_emailPromo">emailPromo</label> <input type="checkbox" id="guardarCortesia_emailPromo" data-parametro="emailPromo" />
<label for="guardarCortesia_plan">plan</label> <input type="number" id="guardarCortesia_plan" data-parametro="plan" data-tipo="entero" value="0" />
<label for="guardarCortesia_tiquetes">tiquetes</label> <input type="number" id="guardarCortesia_tiquetes" data-parametro="tiquetes" data-tipo="entero" value="0" />
<label for="guardarCortesia_observaciones">observaciones</label> <input type="text" id="guardarCortesia_observaciones" data-parametro="observaciones" />
<label for="guardarCortesia_bComercial">bComercial</label> <input type="number" step="any" id="guardarCortesia_bComercial" data-parametro="bComercial" data-tipo="numero" value="0" />
<label for="guardarCortesia_iva">iva</label> <input type="number" step="any" id="guardarCortesia_iva" data-parametro="iva" data-tipo="numero" value="0" />
<label for="guardarCortesia_total">total</label> <input type="number" step="any" id="guardarCortesia_total" data-parametro="total" data-tipo="numero" value="0" />
<label for="guardarCortesia_glo_idplan">glo_idplan</label> <input type="number" id="guardarCortesia_glo_idplan" data-parametro="glo_idplan" data-tipo="entero" value="0" />
<label for="guardarCortesia_glo_trasladoPlan">glo_trasladoPlan</label> <input type="checkbox" id="guardarCortesia_glo_trasladoPlan" data-parametro="glo_trasladoPlan" />
<label for="guardarCortesia_glo_trasladoPlancant">glo_trasladoPlancant</label> <input type="number" id="guardarCortesia_glo_trasladoPlancant" data-parametro="glo_trasladoPlancant" data-tipo="entero" value="0" />
<label for="guardarCortesia_glo_trasladoPlancc">glo_trasladoPlancc</label> <input type="text" id="guardarCortesia_glo_trasladoPlancc" data-parametro="glo_trasladoPlancc" />
<label for="guardarCortesia_glo_trasladoPlanNcort">glo_trasladoPlanNcort</label> <input type="number" id="guardarCortesia_glo_trasladoPlanNcort" data-parametro="glo_trasladoPlanNcort" data-tipo="entero" value="0" />
<input type="button" value="Guardar cortesía" onclick="consultarInforme('guardarCortesia', '#m_guardarCortesia')" />
</fieldset>
<fieldset id="m_cargarCortesias"><legend>Cortesías del gimnasio</legend>
<input type="button" value="Cortesías del gimnasio" onclick="consultarInforme('cargarCortesias', '#m_cargarCortesias')" />
</fieldset>
<fieldset id="m_cargarEditarCortesias"><legend>Ver una cortesía</legend>
<label for="cargarEditarCortesias_id">id</label> <input type="number" id="cargarEditarCortesias_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="Ver una cortesía" onclick="consultarInforme('cargarEditarCortesias', '#m_cargarEditarCortesias')" />
</fieldset>
<fieldset id="m_GuardarAcciones" data-texto="dato" data-arreglo=""><legend>Anular, congelar o descongelar una cortesía</legend>
<label>Acción <select data-parametro="dato.strTipoAccionUpd"><option>Anular</option><option>Congelar</option><option>Descongelar</option></select></label>
<label>Número <input type="text" data-parametro="dato.plusu_numero_fact" /></label>
<label>Desde <input type="date" data-parametro="dato.plusu_fecha_inicio" /></label>
<label>Hasta <input type="date" data-parametro="dato.plusu_fecha_vcto" /></label>
<label>Días <input type="text" data-parametro="dato.plusu_dias_congelados" value="0" /></label>
<label>Motivo <select class="motivos" data-parametro="dato.plusu_descripc_anulada"><option value="">Ninguno</option></select></label>
<input type="button" value="Aplicar la acción" onclick="consultarInforme('GuardarAcciones', '#m_GuardarAcciones')" />
</fieldset>
<fieldset id="m_ConsultatCobrorecurrenteClient"><legend>Cobro recurrente del cliente (traslado de plan)</legend>
<label>Identificación <input type="text" data-parametro="identificacion" /></label>
<label>Plan <input type="number" data-parametro="cdplan" data-tipo="entero" value="0" /></label>
<label>Cancelarlo <input type="checkbox" data-parametro="cancelar" /></label>
<input type="button" value="Consultar o cancelar el cobro recurrente" onclick="consultarInforme('ConsultatCobrorecurrenteClient', '#m_ConsultatCobrorecurrenteClient')" />
</fieldset>
<fieldset id="m_ConsultaHisticoCongelacion"><legend>Historial de congelaciones</legend>
<label for="ConsultaHisticoCongelacion_factura">factura</label> <input type="number" id="ConsultaHisticoCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="Historial de congelaciones" onclick="consultarInforme('ConsultaHisticoCongelacion', '#m_ConsultaHisticoCongelacion')" />
</fieldset>
<div id="resultadoInforme"></div>
<script>
// The gym's reasons (the page's own GetMotivos) in the reason lists.
$(function () {
    llamarPagina('GetMotivos', {}, function (lista) {
        $.each(lista || [], function (i, m) { $('select.motivos').append($('<option>').val(m.mot_Descripcion).text(m.mot_Descripcion)); });
    });
});
</script>
</asp:Content>
