<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Dian" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_WM_ConsultaPrincipal"><legend>WM_ConsultaPrincipal</legend>
<input type="button" value="WM_ConsultaPrincipal" onclick="consultarInforme('WM_ConsultaPrincipal', '#m_WM_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_guardar"><legend>guardar</legend>
<label for="guardar_jsonGet_bits_replica">bits_replica</label> <input type="text" id="guardar_jsonGet_bits_replica" data-parametro="jsonGet.bits_replica" />
<label for="guardar_jsonGet_bool_modificado_replica">bool_modificado_replica</label> <input type="text" id="guardar_jsonGet_bool_modificado_replica" data-parametro="jsonGet.bool_modificado_replica" />
<label for="guardar_jsonGet_dia_bitventaonline">dia_bitventaonline</label> <input type="text" id="guardar_jsonGet_dia_bitventaonline" data-parametro="jsonGet.dia_bitventaonline" />
<label for="guardar_jsonGet_dia_codigo">dia_codigo</label> <input type="text" id="guardar_jsonGet_dia_codigo" data-parametro="jsonGet.dia_codigo" />
<label for="guardar_jsonGet_dia_desde_numero">dia_desde_numero</label> <input type="text" id="guardar_jsonGet_dia_desde_numero" data-parametro="jsonGet.dia_desde_numero" />
<label for="guardar_jsonGet_dia_hasta_numero">dia_hasta_numero</label> <input type="text" id="guardar_jsonGet_dia_hasta_numero" data-parametro="jsonGet.dia_hasta_numero" />
<label for="guardar_jsonGet_dia_imprimirresolucion">dia_imprimirresolucion</label> <input type="text" id="guardar_jsonGet_dia_imprimirresolucion" data-parametro="jsonGet.dia_imprimirresolucion" />
<label for="guardar_jsonGet_dia_iva_incluido">dia_iva_incluido</label> <input type="text" id="guardar_jsonGet_dia_iva_incluido" data-parametro="jsonGet.dia_iva_incluido" />
<label for="guardar_jsonGet_dia_iva_por">dia_iva_por</label> <input type="text" id="guardar_jsonGet_dia_iva_por" data-parametro="jsonGet.dia_iva_por" />
<label for="guardar_jsonGet_dia_mensaje1">dia_mensaje1</label> <input type="text" id="guardar_jsonGet_dia_mensaje1" data-parametro="jsonGet.dia_mensaje1" />
<label for="guardar_jsonGet_dia_mensaje2">dia_mensaje2</label> <input type="text" id="guardar_jsonGet_dia_mensaje2" data-parametro="jsonGet.dia_mensaje2" />
<label for="guardar_jsonGet_dia_mensaje3">dia_mensaje3</label> <input type="text" id="guardar_jsonGet_dia_mensaje3" data-parametro="jsonGet.dia_mensaje3" />
<label for="guardar_jsonGet_dia_numero_actual">dia_numero_actual</label> <input type="text" id="guardar_jsonGet_dia_numero_actual" data-parametro="jsonGet.dia_numero_actual" />
<label for="guardar_jsonGet_dia_numero_inicio">dia_numero_inicio</label> <input type="text" id="guardar_jsonGet_dia_numero_inicio" data-parametro="jsonGet.dia_numero_inicio" />
<label for="guardar_jsonGet_dia_prefijo">dia_prefijo</label> <input type="text" id="guardar_jsonGet_dia_prefijo" data-parametro="jsonGet.dia_prefijo" />
<label for="guardar_jsonGet_dia_regimen">dia_regimen</label> <input type="text" id="guardar_jsonGet_dia_regimen" data-parametro="jsonGet.dia_regimen" />
<label for="guardar_jsonGet_dia_resolucion">dia_resolucion</label> <input type="text" id="guardar_jsonGet_dia_resolucion" data-parametro="jsonGet.dia_resolucion" />
<input type="button" value="guardar" onclick="consultarInforme('guardar', '#m_guardar')" />
</fieldset>
<fieldset id="m_saveNewDian"><legend>saveNewDian</legend>
<label for="saveNewDian_dian_code">code</label> <input type="number" id="saveNewDian_dian_code" data-parametro="dian.code" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_numberFrom">numberFrom</label> <input type="number" id="saveNewDian_dian_numberFrom" data-parametro="dian.numberFrom" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_numberUp">numberUp</label> <input type="number" id="saveNewDian_dian_numberUp" data-parametro="dian.numberUp" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_name">name</label> <input type="text" id="saveNewDian_dian_name" data-parametro="dian.name" />
<label for="saveNewDian_dian_initialNumber">initialNumber</label> <input type="number" id="saveNewDian_dian_initialNumber" data-parametro="dian.initialNumber" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_actualNumber">actualNumber</label> <input type="number" id="saveNewDian_dian_actualNumber" data-parametro="dian.actualNumber" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_prefix">prefix</label> <input type="text" id="saveNewDian_dian_prefix" data-parametro="dian.prefix" />
<label for="saveNewDian_dian_regime">regime</label> <input type="text" id="saveNewDian_dian_regime" data-parametro="dian.regime" />
<label for="saveNewDian_dian_iva">iva</label> <input type="checkbox" id="saveNewDian_dian_iva" data-parametro="dian.iva" />
<label for="saveNewDian_dian_ivaPercentage">ivaPercentage</label> <input type="number" id="saveNewDian_dian_ivaPercentage" data-parametro="dian.ivaPercentage" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_ivaIncluded">ivaIncluded</label> <input type="checkbox" id="saveNewDian_dian_ivaIncluded" data-parametro="dian.ivaIncluded" />
<label for="saveNewDian_dian_printResolution">printResolution</label> <input type="checkbox" id="saveNewDian_dian_printResolution" data-parametro="dian.printResolution" />
<label for="saveNewDian_dian_messageOne">messageOne</label> <input type="text" id="saveNewDian_dian_messageOne" data-parametro="dian.messageOne" />
<label for="saveNewDian_dian_messageTwo">messageTwo</label> <input type="text" id="saveNewDian_dian_messageTwo" data-parametro="dian.messageTwo" />
<label for="saveNewDian_dian_messageThree">messageThree</label> <input type="text" id="saveNewDian_dian_messageThree" data-parametro="dian.messageThree" />
<label for="saveNewDian_dian_cdgimnasio">cdgimnasio</label> <input type="number" id="saveNewDian_dian_cdgimnasio" data-parametro="dian.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveNewDian_dian_sellOnline">sellOnline</label> <input type="checkbox" id="saveNewDian_dian_sellOnline" data-parametro="dian.sellOnline" />
<label for="saveNewDian_dian_resolutionNumber">resolutionNumber</label> <input type="text" id="saveNewDian_dian_resolutionNumber" data-parametro="dian.resolutionNumber" />
<label for="saveNewDian_dian_user">user</label> <input type="text" id="saveNewDian_dian_user" data-parametro="dian.user" />
<label for="saveNewDian_dian_initialDate">initialDate</label> <input type="text" id="saveNewDian_dian_initialDate" data-parametro="dian.initialDate" />
<label for="saveNewDian_dian_finalDate">finalDate</label> <input type="text" id="saveNewDian_dian_finalDate" data-parametro="dian.finalDate" />
<label for="saveNewDian_dian_modify">modify</label> <input type="checkbox" id="saveNewDian_dian_modify" data-parametro="dian.modify" />
<label for="saveNewDian_dian_haveTechnologicalSupplier">haveTechnologicalSupplier</label> <input type="checkbox" id="saveNewDian_dian_haveTechnologicalSupplier" data-parametro="dian.haveTechnologicalSupplier" />
<label for="saveNewDian_dian_InvoiceNumber">InvoiceNumber</label> <input type="text" id="saveNewDian_dian_InvoiceNumber" data-parametro="dian.InvoiceNumber" />
<label for="saveNewDian_dian_tipoFacturaImpresion">tipoFacturaImpresion</label> <input type="text" id="saveNewDian_dian_tipoFacturaImpresion" data-parametro="dian.tipoFacturaImpresion" />
<label for="saveNewDian_dian_bits_replica">bits_replica</label> <input type="text" id="saveNewDian_dian_bits_replica" data-parametro="dian.bits_replica" />
<label for="saveNewDian_dian_bool_modificado_replica">bool_modificado_replica</label> <input type="checkbox" id="saveNewDian_dian_bool_modificado_replica" data-parametro="dian.bool_modificado_replica" />
<label for="saveNewDian_dian_dia_bitventaonline">dia_bitventaonline</label> <input type="checkbox" id="saveNewDian_dian_dia_bitventaonline" data-parametro="dian.dia_bitventaonline" />
<input type="button" value="saveNewDian" onclick="consultarInforme('saveNewDian', '#m_saveNewDian')" />
</fieldset>
<fieldset id="m_saveEditDian"><legend>saveEditDian</legend>
<label for="saveEditDian_dian_code">code</label> <input type="number" id="saveEditDian_dian_code" data-parametro="dian.code" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_numberFrom">numberFrom</label> <input type="number" id="saveEditDian_dian_numberFrom" data-parametro="dian.numberFrom" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_numberUp">numberUp</label> <input type="number" id="saveEditDian_dian_numberUp" data-parametro="dian.numberUp" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_name">name</label> <input type="text" id="saveEditDian_dian_name" data-parametro="dian.name" />
<label for="saveEditDian_dian_initialNumber">initialNumber</label> <input type="number" id="saveEditDian_dian_initialNumber" data-parametro="dian.initialNumber" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_actualNumber">actualNumber</label> <input type="number" id="saveEditDian_dian_actualNumber" data-parametro="dian.actualNumber" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_prefix">prefix</label> <input type="text" id="saveEditDian_dian_prefix" data-parametro="dian.prefix" />
<label for="saveEditDian_dian_regime">regime</label> <input type="text" id="saveEditDian_dian_regime" data-parametro="dian.regime" />
<label for="saveEditDian_dian_iva">iva</label> <input type="checkbox" id="saveEditDian_dian_iva" data-parametro="dian.iva" />
<label for="saveEditDian_dian_ivaPercentage">ivaPercentage</label> <input type="number" id="saveEditDian_dian_ivaPercentage" data-parametro="dian.ivaPercentage" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_ivaIncluded">ivaIncluded</label> <input type="checkbox" id="saveEditDian_dian_ivaIncluded" data-parametro="dian.ivaIncluded" />
<label for="saveEditDian_dian_printResolution">printResolution</label> <input type="checkbox" id="saveEditDian_dian_printResolution" data-parametro="dian.printResolution" />
<label for="saveEditDian_dian_messageOne">messageOne</label> <input type="text" id="saveEditDian_dian_messageOne" data-parametro="dian.messageOne" />
<label for="saveEditDian_dian_messageTwo">messageTwo</label> <input type="text" id="saveEditDian_dian_messageTwo" data-parametro="dian.messageTwo" />
<label for="saveEditDian_dian_messageThree">messageThree</label> <input type="text" id="saveEditDian_dian_messageThree" data-parametro="dian.messageThree" />
<label for="saveEditDian_dian_cdgimnasio">cdgimnasio</label> <input type="number" id="saveEditDian_dian_cdgimnasio" data-parametro="dian.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveEditDian_dian_sellOnline">sellOnline</label> <input type="checkbox" id="saveEditDian_dian_sellOnline" data-parametro="dian.sellOnline" />
<label for="saveEditDian_dian_resolutionNumber">resolutionNumber</label> <input type="text" id="saveEditDian_dian_resolutionNumber" data-parametro="dian.resolutionNumber" />
<label for="saveEditDian_dian_user">user</label> <input type="text" id="saveEditDian_dian_user" data-parametro="dian.user" />
<label for="saveEditDian_dian_initialDate">initialDate</label> <input type="text" id="saveEditDian_dian_initialDate" data-parametro="dian.initialDate" />
<label for="saveEditDian_dian_finalDate">finalDate</label> <input type="text" id="saveEditDian_dian_finalDate" data-parametro="dian.finalDate" />
<label for="saveEditDian_dian_modify">modify</label> <input type="checkbox" id="saveEditDian_dian_modify" data-parametro="dian.modify" />
<label for="saveEditDian_dian_haveTechnologicalSupplier">haveTechnologicalSupplier</label> <input type="checkbox" id="saveEditDian_dian_haveTechnologicalSupplier" data-parametro="dian.haveTechnologicalSupplier" />
<label for="saveEditDian_dian_InvoiceNumber">InvoiceNumber</label> <input type="text" id="saveEditDian_dian_InvoiceNumber" data-parametro="dian.InvoiceNumber" />
<label for="saveEditDian_dian_tipoFacturaImpresion">tipoFacturaImpresion</label> <input type="text" id="saveEditDian_dian_tipoFacturaImpresion" data-parametro="dian.tipoFacturaImpresion" />
<label for="saveEditDian_dian_bits_replica">bits_replica</label> <input type="text" id="saveEditDian_dian_bits_replica" data-parametro="dian.bits_replica" />
<label for="saveEditDian_dian_bool_modificado_replica">bool_modificado_replica</label> <input type="checkbox" id="saveEditDian_dian_bool_modificado_replica" data-parametro="dian.bool_modificado_replica" />
<label for="saveEditDian_dian_dia_bitventaonline">dia_bitventaonline</label> <input type="checkbox" id="saveEditDian_dian_dia_bitventaonline" data-parametro="dian.dia_bitventaonline" />
<input type="button" value="saveEditDian" onclick="consultarInforme('saveEditDian', '#m_saveEditDian')" />
</fieldset>
<fieldset id="m_getDataDian"><legend>getDataDian</legend>
<input type="button" value="getDataDian" onclick="consultarInforme('getDataDian', '#m_getDataDian')" />
</fieldset>
<fieldset id="m_geteDian"><legend>geteDian</legend>
<label for="geteDian_code">code</label> <input type="number" id="geteDian_code" data-parametro="code" data-tipo="entero" value="0" />
<input type="button" value="geteDian" onclick="consultarInforme('geteDian', '#m_geteDian')" />
</fieldset>
<fieldset id="m_ConsultaDetalle"><legend>ConsultaDetalle</legend>
<label for="ConsultaDetalle_codigo">codigo</label> <input type="number" id="ConsultaDetalle_codigo" data-parametro="codigo" data-tipo="entero" value="0" />
<input type="button" value="ConsultaDetalle" onclick="consultarInforme('ConsultaDetalle', '#m_ConsultaDetalle')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
