<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_Abonados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_guardarAbonado" data-texto="Jsondato" data-arreglo=""><legend>Plan de abonado de una empresa</legend>
<label>NIT de la empresa <input type="text" data-parametro="Jsondato.nitEmpresa" /></label>
<label>Plan <input type="number" data-parametro="Jsondato.idPlan" data-tipo="entero" value="1" /></label>
<label>Identificación del cliente <input type="text" data-parametro="Jsondato.identificacion" /></label>
<label>Desde <input type="date" data-parametro="Jsondato.fechaInicio" /></label>
<label>Hasta <input type="date" data-parametro="Jsondato.fechaFinal" /></label>
<label>Sucursal del plan <input type="number" data-parametro="Jsondato.idSucursalPlan" data-tipo="entero" value="1" /></label>
<label>Valor <input type="number" data-parametro="Jsondato.subTotal" data-tipo="numero" value="0" /></label>
<label>IVA <input type="number" data-parametro="Jsondato.iva" data-tipo="numero" value="0" /></label>
<label>Observaciones <input type="text" data-parametro="Jsondato.observaciones" /></label>
<input type="hidden" data-parametro="Jsondato.idcomercial" data-tipo="entero" value="0" />
<input type="hidden" data-parametro="Jsondato.cantidad" data-tipo="entero" value="1" />
<label><input type="checkbox" data-parametro="Jsondato.bolsaDinero" /> Con cargo a una bolsa de dinero</label>
<label>Factura de la bolsa <input type="number" data-parametro="Jsondato.idFactura" data-tipo="entero" value="0" /></label>
<label>Resolución de la bolsa <input type="number" data-parametro="Jsondato.numRes" data-tipo="entero" value="0" /></label>
<label>Productos <textarea data-parametro="Jsondato.DetalleProductos" data-tipo="json">[{"codigo":"1","tipoProducto":"Plan","iva":"0","valorUnitario":"0","Cantidad":"1","Total":"0","porcentajeIva":"0"}]</textarea></label>
<input type="button" value="Guardar plan de abonado" onclick="consultarInforme('guardarAbonado', '#m_guardarAbonado')" />
</fieldset>
<fieldset id="m_ConsultaAbonadosFiltro"><legend>Planes de abonados</legend>
<label>Desde <input type="date" data-parametro="fechadesde" /></label>
<label>Hasta <input type="date" data-parametro="fechahasta" /></label>
<label>Número <input type="number" data-parametro="numerofactura" data-tipo="entero" value="0" /></label>
<label>Identificación del cliente <input type="text" data-parametro="identificacion" /></label>
<input type="hidden" data-parametro="comercial" value="0" /><input type="hidden" data-parametro="plan" value="0" />
<input type="button" value="Buscar planes de abonados" onclick="consultarInforme('ConsultaAbonadosFiltro', '#m_ConsultaAbonadosFiltro')" />
</fieldset>
<fieldset id="m_CargarDetalleAbonadosProductos"><legend>Productos de un plan de abonado</legend>
<label>idAbonado <input type="number" data-parametro="idAbonado" data-tipo="entero" value="0" /></label>
<input type="button" value="Ver productos" onclick="consultarInforme('CargarDetalleAbonadosProductos', '#m_CargarDetalleAbonadosProductos')" />
</fieldset>
<fieldset id="m_GetTiquetesPlan"><legend>Tiquetes del plan del abonado</legend>
<label for="GetTiquetesPlan_idAbonado">idAbonado</label> <input type="number" id="GetTiquetesPlan_idAbonado" data-parametro="idAbonado" data-tipo="entero" value="0" />
<input type="button" value="Tiquetes del plan del abonado" onclick="consultarInforme('GetTiquetesPlan', '#m_GetTiquetesPlan')" />
</fieldset>
<fieldset id="m_ConsultadeCongelacion"><legend>¿Se puede congelar?</legend>
<label for="ConsultadeCongelacion_getidplan">getidplan</label> <input type="text" id="ConsultadeCongelacion_getidplan" data-parametro="getidplan" />
<label for="ConsultadeCongelacion_getidentificacion">getidentificacion</label> <input type="text" id="ConsultadeCongelacion_getidentificacion" data-parametro="getidentificacion" />
<label for="ConsultadeCongelacion_factura">factura</label> <input type="number" id="ConsultadeCongelacion_factura" data-parametro="factura" data-tipo="entero" value="0" />
<input type="button" value="¿Se puede congelar?" onclick="consultarInforme('ConsultadeCongelacion', '#m_ConsultadeCongelacion')" />
</fieldset>
<fieldset id="m_GuardarAcciones" data-texto="dato" data-arreglo=""><legend>Anular, congelar o descongelar un abono</legend>
<label>Acción <select data-parametro="dato.strTipoAccionUpd"><option>Anular</option><option>Congelar</option><option>Descongelar</option></select></label>
<label>Número <input type="text" data-parametro="dato.plusu_numero_fact" /></label>
<input type="hidden" data-parametro="dato.plusu_fkdia_codigo" value="0" />
<label>Desde <input type="text" data-parametro="dato.plusu_fecha_inicio" placeholder="aaaa/mm/dd" /></label>
<label>Hasta <input type="text" data-parametro="dato.plusu_fecha_vcto" placeholder="aaaa/mm/dd" /></label>
<label>Días <input type="text" data-parametro="dato.plusu_dias_congelados" value="0" /></label>
<label>Motivo <input type="text" data-parametro="dato.plusu_descripc_anulada" /></label>
<input type="button" value="Aplicar la acción" onclick="consultarInforme('GuardarAcciones', '#m_GuardarAcciones')" />
</fieldset>
<fieldset id="m_BuscaridentificacionCliente"><legend>Buscar cliente</legend>
<label>Identificación del cliente <input type="text" data-parametro="cc" /></label>
<input type="button" value="Buscar cliente" onclick="consultarInforme('BuscaridentificacionCliente', '#m_BuscaridentificacionCliente')" />
</fieldset>

<fieldset id="m_valoresBolsaDinero"><legend>Bolsa de dinero de una factura</legend>
<label>Factura <input type="number" data-parametro="intNumeroFactura" data-tipo="entero" value="0" /></label>
<label>Resolución <input type="number" data-parametro="intNumeroResolucion" data-tipo="entero" value="0" /></label>
<input type="button" value="Ver bolsa de dinero" onclick="consultarInforme('valoresBolsaDinero', '#m_valoresBolsaDinero')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
