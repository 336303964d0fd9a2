<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Planes2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_Lista"><legend>Cobros adicionales de la sede</legend>
<label for="Lista_codigoCobro">Código</label> <input type="text" id="Lista_codigoCobro" data-parametro="codigoCobro" />
<label for="Lista_descripcionCobro">Descripción</label> <input type="text" id="Lista_descripcionCobro" data-parametro="descripcionCobro" />
<input type="button" value="Consultar" onclick="consultarInforme('WM_ConsultaPrincipalCobrosAdicionales', '#m_Lista')" />
</fieldset>
<fieldset id="m_Clasificaciones"><legend>Clasificaciones</legend>
<input type="hidden" data-parametro="ddlName" value="ClassificationCA" />
<input type="button" value="Clasificaciones" onclick="consultarInforme('GetDropDownInformation', '#m_Clasificaciones')" />
</fieldset>
<fieldset id="m_guardarCobros"><legend>Guardar cobro adicional</legend>
<label for="guardarCobros_nro_cobro">Número (vacío: nuevo)</label> <input type="text" id="guardarCobros_nro_cobro" data-parametro="jsonCobros.nro_cobro" />
<label for="guardarCobros_detalle_cobro">Detalle</label> <input type="text" id="guardarCobros_detalle_cobro" data-parametro="jsonCobros.detalle_cobro" />
<label for="guardarCobros_valor_cobro">Valor</label> <input type="text" id="guardarCobros_valor_cobro" data-parametro="jsonCobros.valor_cobro" />
<label for="guardarCobros_por_iva">IVA %</label> <input type="text" id="guardarCobros_por_iva" data-parametro="jsonCobros.por_iva" />
<label for="guardarCobros_cant_inicial">Cantidad inicial</label> <input type="text" id="guardarCobros_cant_inicial" data-parametro="jsonCobros.cant_inicial" />
<label for="guardarCobros_clasificacion_cobro">Clasificación</label> <input type="number" id="guardarCobros_clasificacion_cobro" data-parametro="jsonCobros.clasificacion_cobro" data-tipo="entero" value="0" />
<label for="guardarCobros_dias_locker">Días de locker</label> <input type="number" id="guardarCobros_dias_locker" data-parametro="jsonCobros.dias_locker" data-tipo="entero" value="0" />
<label for="guardarCobros_cobro_adi_bitestado">Activo</label> <input type="checkbox" id="guardarCobros_cobro_adi_bitestado" data-parametro="jsonCobros.cobro_adi_bitestado" checked="checked" />
<label for="guardarCobros_locker">Locker</label> <input type="checkbox" id="guardarCobros_locker" data-parametro="jsonCobros.locker" />
<label for="guardarCobros_sin_valor">Sin valor</label> <input type="checkbox" id="guardarCobros_sin_valor" data-parametro="jsonCobros.sin_valor" />
<label for="guardarCobros_sin_cantidad">Sin cantidad</label> <input type="checkbox" id="guardarCobros_sin_cantidad" data-parametro="jsonCobros.sin_cantidad" />
<input type="hidden" data-parametro="jsonCobros.cant_vend" value="" />
<input type="hidden" data-parametro="jsonCobros.codigo_barras" value="" />
<input type="hidden" data-parametro="jsonCobros.base" value="" />
<input type="hidden" data-parametro="jsonCobros.pla_cod_cuenta" value="" />
<input type="hidden" data-parametro="jsonCobros.cobro_adi_valorneto" value="" />
<input type="hidden" data-parametro="jsonCobros.cobro_adi_codbar" value="" />
<input type="hidden" data-parametro="jsonCobros.codigo_producto_interfaz_contable" value="" />
<input type="hidden" data-parametro="jsonCobros.cuenta_contable" value="" />
<input type="checkbox" style="display:none" data-parametro="jsonCobros.cobro_adi_boolesquemapuntos" />
<input type="checkbox" style="display:none" data-parametro="jsonCobros.cobro_adi_bitentrenamiento" />
<input type="checkbox" style="display:none" data-parametro="jsonCobros.bitReactivation" />
<input type="checkbox" style="display:none" data-parametro="jsonCobros.bitApportionmentRate" />
<input type="button" value="Guardar cobro" onclick="consultarInforme('guardarCobros', '#m_guardarCobros')" />
</fieldset>
<fieldset id="m_ConsultaDetalleCobro"><legend>Detalle de un cobro</legend>
<label for="ConsultaDetalleCobro_nrcobro">Número</label> <input type="number" id="ConsultaDetalleCobro_nrcobro" data-parametro="nrcobro" data-tipo="entero" />
<input type="button" value="Ver cobro" onclick="consultarInforme('ConsultaDetalleCobro', '#m_ConsultaDetalleCobro')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
