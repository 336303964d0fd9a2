<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Cortesias" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_guardarAbonado" data-texto="Jsondato" data-arreglo=""><legend>Dar una cortesía</legend>
<label>Plan <input type="number" data-parametro="Jsondato.idPlan" data-tipo="entero" value="1" /></label>
<label>Identificación del cliente <input type="text" data-parametro="Jsondato.identificacion" /></label>
<label>Desde <input type="date" data-parametro="Jsondato.fechaInicio" /></label>
<label>Hasta <input type="date" data-parametro="Jsondato.fechaFinal" /></label>
<label>Sucursal del plan <input type="number" data-parametro="Jsondato.idSucursalPlan" data-tipo="entero" value="1" /></label>
<label>Observaciones <input type="text" data-parametro="Jsondato.observaciones" /></label>
<input type="hidden" data-parametro="Jsondato.subTotal Jsondato.iva Jsondato.idcomercial" data-tipo="entero" value="0" />
<input type="hidden" data-parametro="Jsondato.cantidad" data-tipo="entero" value="1" /><input type="hidden" data-parametro="Jsondato.nitEmpresa" value="" />
<input type="hidden" data-parametro="Jsondato.txtTipo" value="Cliente" />
<label>Productos <textarea data-parametro="Jsondato.DetalleProductos" data-tipo="json">[{"codigo":"1","tipoProducto":"Plan","iva":"0","valorUnitario":"0","Cantidad":"1","Total":"0","porcentajeIva":"0"}]</textarea></label>
<input type="button" value="Guardar cortesía" onclick="consultarInforme('guardarAbonado', '#m_guardarAbonado')" />
</fieldset>
<fieldset id="m_guardarAbonadoTranslado" data-texto="Jsondato" data-arreglo=""><legend>Trasladar una cortesía a otro cliente</legend>
<label>Cortesía (número) <input type="text" data-parametro="Jsondato.numeroFactura" /></label>
<label>Cliente que la tiene <input type="text" data-parametro="Jsondato.trasladoPlancc" /></label>
<label>Cliente que la recibe <input type="text" data-parametro="Jsondato.identificacion" /></label>
<label>Plan <input type="number" data-parametro="Jsondato.idPlan" data-tipo="entero" value="1" /></label>
<label>Desde <input type="date" data-parametro="Jsondato.fechaInicio" /></label>
<label>Hasta <input type="date" data-parametro="Jsondato.fechaFinal" /></label>
<label>Sucursal del plan <input type="number" data-parametro="Jsondato.idSucursalPlan" data-tipo="entero" value="1" /></label>
<label>Observaciones <input type="text" data-parametro="Jsondato.observaciones" /></label>
<label>Traslados anteriores <input type="number" data-parametro="Jsondato.cantidadCambio" data-tipo="entero" value="0" /></label>
<input type="hidden" data-parametro="Jsondato.subTotal Jsondato.iva Jsondato.idcomercial Jsondato.idFactura Jsondato.numRes" data-tipo="entero" value="0" />
<input type="hidden" data-parametro="Jsondato.nitEmpresa" value="" />
<label>Productos <textarea data-parametro="Jsondato.DetalleProductos" data-tipo="json">[{"codigo":"1","tipoProducto":"Plan","iva":"0","valorUnitario":"0","Cantidad":"1","Total":"0","porcentajeIva":"0"}]</textarea></label>
<input type="button" value="Trasladar cortesía" onclick="consultarInforme('guardarAbonadoTranslado', '#m_guardarAbonadoTranslado')" />
</fieldset>
<fieldset id="m_ConsultaAbonadosFiltro"><legend>Cortesías</legend>
<label>Desde <input type="date" data-parametro="fechadesde" /></label>
<label>Hasta <input type="date" data-parametro="fechahasta" /></label>
<label>Número <input type="number" data-parametro="numerofactura" data-tipo="entero" value="0" /></label>
<label>Identificación del cliente <input type="text" data-parametro="identificacion" /></label>
<input type="hidden" data-parametro="comercial" value="0" /><input type="hidden" data-parametro="plan" value="0" />
<input type="button" value="Buscar cortesías" onclick="consultarInforme('ConsultaAbonadosFiltro', '#m_ConsultaAbonadosFiltro')" />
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
<fieldset id="m_GuardarAcciones" data-texto="dato" data-arreglo=""><legend>Anular, congelar o descongelar una cortesía</legend>
<label>Acción <select data-parametro="dato.strTipoAccionUpd"><option>Anular</option><option>Congelar</option><option>Descongelar</option></select></label>
<label>Número <input type="text" data-parametro="dato.plusu_numero_fact" /></label>
<input type="hidden" data-parametro="dato.plusu_fkdia_codigo" value="0" />
<label>Desde <input type="text" data-parametro="dato.plusu_fecha_inicio" placeholder="aaaa/mm/dd" /></label>
<label>Hasta <input type="text" data-parametro="dato.plusu_fecha_vcto" placeholder="aaaa/mm/dd" /></label>
<label>Días <input type="text" data-parametro="dato.plusu_dias_congelados" value="0" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<input type="button" value="Aplicar la acción" onclick="consultarInforme('GuardarAcciones', '#m_GuardarAcciones')" />
</fieldset>
<fieldset id="m_ConsultarClientes"><legend>Buscar cliente</legend>
<label for="ConsultarClientes_id">id</label> <input type="text" id="ConsultarClientes_id" data-parametro="id" />
<input type="button" value="Buscar cliente" onclick="consultarInforme('ConsultarClientes', '#m_ConsultarClientes')" />
</fieldset>
<fieldset id="m_CargarDetalleAbonados"><legend>Detalle de una cortesía</legend>
<label for="CargarDetalleAbonados_idAbonado">idAbonado</label> <input type="number" id="CargarDetalleAbonados_idAbonado" data-parametro="idAbonado" data-tipo="entero" value="0" />
<input type="button" value="Detalle de una cortesía" onclick="consultarInforme('CargarDetalleAbonados', '#m_CargarDetalleAbonados')" />
</fieldset>
<fieldset id="m_ConsultaHisticoCongelacion"><legend>Historial de congelaciones</legend>
<label for="ConsultaHisticoCongelacion_factura">factura</label> <input type="number" id="ConsultaHisticoCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="Historial de congelaciones" onclick="consultarInforme('ConsultaHisticoCongelacion', '#m_ConsultaHisticoCongelacion')" />
</fieldset>
<fieldset id="m_CargarDetalleAbonadosProductos"><legend>Productos de una cortesía</legend>
<label>Cortesía <input type="number" data-parametro="idAbonado" data-tipo="entero" value="0" /></label>
<input type="button" value="Ver productos" onclick="consultarInforme('CargarDetalleAbonadosProductos', '#m_CargarDetalleAbonadosProductos')" />
</fieldset>
<fieldset id="m_CargarClientesNuevos"><legend>Clientes con plan vigente</legend>
<label>Identificación o nombre <input type="text" data-parametro="id" /></label>
<input type="button" value="Buscar clientes con plan vigente" onclick="consultarInforme('CargarClientesNuevos', '#m_CargarClientesNuevos')" />
</fieldset>

<fieldset id="m_valoresBolsaDinero"><legend>Bolsa de dinero de una factura</legend>
<label>Factura <input type="number" data-parametro="intNumeroFactura" data-tipo="entero" value="0" /></label>
<label>Resolución <input type="number" data-parametro="intNumeroResolucion" data-tipo="entero" value="0" /></label>
<input type="button" value="Ver bolsa de dinero" onclick="consultarInforme('valoresBolsaDinero', '#m_valoresBolsaDinero')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
