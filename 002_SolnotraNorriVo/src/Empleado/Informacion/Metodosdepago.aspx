<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Metodosdepago" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_WM_ConsultaPrincipal"><legend>WM_ConsultaPrincipal</legend>
<input type="button" value="WM_ConsultaPrincipal" onclick="consultarInforme('WM_ConsultaPrincipal', '#m_WM_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_ConsultaDetalleFormaPago"><legend>ConsultaDetalleFormaPago</legend>
<label for="ConsultaDetalleFormaPago_codigo">codigo</label> <input type="number" id="ConsultaDetalleFormaPago_codigo" data-parametro="codigo" data-tipo="entero" value="0" />
<input type="button" value="ConsultaDetalleFormaPago" onclick="consultarInforme('ConsultaDetalleFormaPago', '#m_ConsultaDetalleFormaPago')" />
</fieldset>
<fieldset id="m_GetPaymentMethods"><legend>GetPaymentMethods</legend>
<input type="button" value="GetPaymentMethods" onclick="consultarInforme('GetPaymentMethods', '#m_GetPaymentMethods')" />
</fieldset>
<fieldset id="m_GetPaymentMethodByPlan"><legend>GetPaymentMethodByPlan</legend>
<label for="GetPaymentMethodByPlan_id">id</label> <input type="number" id="GetPaymentMethodByPlan_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="GetPaymentMethodByPlan" onclick="consultarInforme('GetPaymentMethodByPlan', '#m_GetPaymentMethodByPlan')" />
</fieldset>
<fieldset id="m_guardar"><legend>guardar</legend>
<label for="guardar_jsonForma_pag_codigo">pag_codigo</label> <input type="text" id="guardar_jsonForma_pag_codigo" data-parametro="jsonForma.pag_codigo" />
<label for="guardar_jsonForma_pag_descrip">pag_descrip</label> <input type="text" id="guardar_jsonForma_pag_descrip" data-parametro="jsonForma.pag_descrip" />
<label for="guardar_jsonForma_pag_tipo">pag_tipo</label> <input type="text" id="guardar_jsonForma_pag_tipo" data-parametro="jsonForma.pag_tipo" value="1" />
<label for="guardar_jsonForma_pag_estado">pag_estado</label> <input type="checkbox" id="guardar_jsonForma_pag_estado" data-parametro="jsonForma.pag_estado" />
<label for="guardar_jsonForma_pag_solic_comprobante">pag_solic_comprobante</label> <input type="checkbox" id="guardar_jsonForma_pag_solic_comprobante" data-parametro="jsonForma.pag_solic_comprobante" />
<label for="guardar_jsonForma_pag_ventaennet">pag_ventaennet</label> <input type="checkbox" id="guardar_jsonForma_pag_ventaennet" data-parametro="jsonForma.pag_ventaennet" />
<label for="guardar_jsonForma_pag_ventaenweb">pag_ventaenweb</label> <input type="checkbox" id="guardar_jsonForma_pag_ventaenweb" data-parametro="jsonForma.pag_ventaenweb" />
<label for="guardar_jsonForma_bitSolicitarProveedorDatafonos">bitSolicitarProveedorDatafonos</label> <input type="checkbox" id="guardar_jsonForma_bitSolicitarProveedorDatafonos" data-parametro="jsonForma.bitSolicitarProveedorDatafonos" />
<label for="guardar_jsonForma_intProveedorDatafonos">intProveedorDatafonos</label> <select id="guardar_jsonForma_intProveedorDatafonos" data-parametro="jsonForma.intProveedorDatafonos" data-tipo="entero"><%= listProveedorDatafanos %></select>
<label for="guardar_jsonForma_bitSolicitaNumerodeLote">bitSolicitaNumerodeLote</label> <input type="checkbox" id="guardar_jsonForma_bitSolicitaNumerodeLote" data-parametro="jsonForma.bitSolicitaNumerodeLote" />
<label for="guardar_jsonForma_bitSolicitaNumeroCheque">bitSolicitaNumeroCheque</label> <input type="checkbox" id="guardar_jsonForma_bitSolicitaNumeroCheque" data-parametro="jsonForma.bitSolicitaNumeroCheque" />
<label for="guardar_jsonForma_bitSolicitaNombreBanco">bitSolicitaNombreBanco</label> <input type="checkbox" id="guardar_jsonForma_bitSolicitaNombreBanco" data-parametro="jsonForma.bitSolicitaNombreBanco" />
<label for="guardar_jsonForma_bitSolicitaDetalle">bitSolicitaDetalle</label> <input type="checkbox" id="guardar_jsonForma_bitSolicitaDetalle" data-parametro="jsonForma.bitSolicitaDetalle" />
<label for="guardar_jsonForma_pag_CodCondPago">pag_CodCondPago</label> <input type="text" id="guardar_jsonForma_pag_CodCondPago" data-parametro="jsonForma.pag_CodCondPago" />
<label for="guardar_jsonForma_pag_CodigoCaja">pag_CodigoCaja</label> <input type="text" id="guardar_jsonForma_pag_CodigoCaja" data-parametro="jsonForma.pag_CodigoCaja" />
<label for="guardar_jsonForma_pag_CodigoCtaBancaria">pag_CodigoCtaBancaria</label> <input type="text" id="guardar_jsonForma_pag_CodigoCtaBancaria" data-parametro="jsonForma.pag_CodigoCtaBancaria" />
<label for="guardar_jsonForma_pag_codigo_web">pag_codigo_web</label> <input type="text" id="guardar_jsonForma_pag_codigo_web" data-parametro="jsonForma.pag_codigo_web" />
<label for="guardar_jsonForma_pag_ConceptoFlujoCaja">pag_ConceptoFlujoCaja</label> <input type="text" id="guardar_jsonForma_pag_ConceptoFlujoCaja" data-parametro="jsonForma.pag_ConceptoFlujoCaja" />
<label for="guardar_jsonForma_pag_CtaContable">pag_CtaContable</label> <input type="text" id="guardar_jsonForma_pag_CtaContable" data-parametro="jsonForma.pag_CtaContable" />
<label for="guardar_jsonForma_pag_IndicadorMvto">pag_IndicadorMvto</label> <input type="text" id="guardar_jsonForma_pag_IndicadorMvto" data-parametro="jsonForma.pag_IndicadorMvto" />
<label for="guardar_jsonForma_pag_NaturalezaTccion">pag_NaturalezaTccion</label> <input type="text" id="guardar_jsonForma_pag_NaturalezaTccion" data-parametro="jsonForma.pag_NaturalezaTccion" />
<label for="guardar_jsonForma_pag_TipoDoctoPago">pag_TipoDoctoPago</label> <input type="text" id="guardar_jsonForma_pag_TipoDoctoPago" data-parametro="jsonForma.pag_TipoDoctoPago" />
<label for="guardar_jsonForma_pag_TipoMvto">pag_TipoMvto</label> <input type="text" id="guardar_jsonForma_pag_TipoMvto" data-parametro="jsonForma.pag_TipoMvto" />
<label for="guardar_jsonForma_PlataformaExterna">PlataformaExterna</label> <input type="text" id="guardar_jsonForma_PlataformaExterna" data-parametro="jsonForma.PlataformaExterna" />
<label for="guardar_jsonForma_pag_modificado">pag_modificado</label> <input type="text" id="guardar_jsonForma_pag_modificado" data-parametro="jsonForma.pag_modificado" value="1" />
<label for="guardar_jsonForma_bool_modificado_replica">bool_modificado_replica</label> <input type="checkbox" id="guardar_jsonForma_bool_modificado_replica" data-parametro="jsonForma.bool_modificado_replica" />
<label for="guardar_jsonForma_bits_replica">bits_replica</label> <input type="text" id="guardar_jsonForma_bits_replica" data-parametro="jsonForma.bits_replica" value="1" />
<label for="guardar_jsonForma_paymentMethodList">paymentMethodList</label> <input type="text" id="guardar_jsonForma_paymentMethodList" data-parametro="jsonForma.paymentMethodList" data-tipo="json" value='[{"id":"1"}]' />
<input type="button" value="guardar" onclick="consultarInforme('guardar', '#m_guardar')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
