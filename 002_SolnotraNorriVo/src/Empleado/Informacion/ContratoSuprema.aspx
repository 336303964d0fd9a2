<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_ContratoSuprema" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<label for="empleado">Empleado</label> <select id="empleado"><%= ListEmpleado %></select>
<input type="hidden" id="cdGym" value="<%= cdGym %>" />
<fieldset id="m_ConsultaClienteV"><legend>ConsultaClienteV</legend>
<label for="ConsultaClienteV_identificacion">identificacion</label> <input type="text" id="ConsultaClienteV_identificacion" data-parametro="identificacion" />
<label for="ConsultaClienteV_tipo">tipo</label> <select id="ConsultaClienteV_tipo" data-parametro="tipo"><%= ListTipoc %></select>
<input type="button" value="ConsultaClienteV" onclick="consultarInforme('ConsultaClienteV', '#m_ConsultaClienteV')" />
</fieldset>
<fieldset id="m_FacturaListCliente"><legend>FacturaListCliente</legend>
<label for="FacturaListCliente_identificacion">identificacion</label> <input type="text" id="FacturaListCliente_identificacion" data-parametro="identificacion" />
<input type="button" value="FacturaListCliente" onclick="consultarInforme('FacturaListCliente', '#m_FacturaListCliente')" />
</fieldset>
<fieldset id="m_DetalleContrato"><legend>DetalleContrato</legend>
<label for="DetalleContrato_tipo">tipo</label> <input type="number" id="DetalleContrato_tipo" data-parametro="tipo" data-tipo="entero" value="0" />
<label for="DetalleContrato_identificacion">identificacion</label> <input type="text" id="DetalleContrato_identificacion" data-parametro="identificacion" />
<input type="button" value="DetalleContrato" onclick="consultarInforme('DetalleContrato', '#m_DetalleContrato')" />
</fieldset>
<fieldset id="m_cargarHuellas"><legend>cargarHuellas</legend>
<label for="cargarHuellas_identificacion">identificacion</label> <input type="text" id="cargarHuellas_identificacion" data-parametro="identificacion" />
<input type="button" value="cargarHuellas" onclick="consultarInforme('cargarHuellas', '#m_cargarHuellas')" />
</fieldset>
<fieldset id="m_Preguntas"><legend>Preguntas</legend>
<label for="Preguntas_cdcontrato">cdcontrato</label> <input type="number" id="Preguntas_cdcontrato" data-parametro="cdcontrato" data-tipo="entero" value="0" />
<input type="button" value="Preguntas" onclick="consultarInforme('Preguntas', '#m_Preguntas')" />
</fieldset>
<fieldset id="m_ConsultaPuertos"><legend>ConsultaPuertos</legend>
<input type="button" value="ConsultaPuertos" onclick="consultarInforme('ConsultaPuertos', '#m_ConsultaPuertos')" />
</fieldset>
<fieldset id="m_GuardarActualizar"><legend>GuardarActualizar</legend>
<label for="GuardarActualizar_jsonClase_tipo">tipo</label> <select id="GuardarActualizar_jsonClase_tipo" data-parametro="jsonClase.tipo"><%= ListTipoc %></select>
<label for="GuardarActualizar_jsonClase_dtcont_doc_cliente">dtcont_doc_cliente</label> <input type="number" step="any" id="GuardarActualizar_jsonClase_dtcont_doc_cliente" data-parametro="jsonClase.dtcont_doc_cliente" data-tipo="numero" value="0" />
<label for="GuardarActualizar_jsonClase_dtcont_firma_cliente">dtcont_firma_cliente</label> <input type="file" id="GuardarActualizar_jsonClase_dtcont_firma_cliente" data-parametro="jsonClase.dtcont_firma_cliente" />
<label for="GuardarActualizar_jsonClase_dtcont_txtContrato">dtcont_txtContrato</label> <input type="text" id="GuardarActualizar_jsonClase_dtcont_txtContrato" data-parametro="jsonClase.dtcont_txtContrato" />
<label for="GuardarActualizar_jsonClase_bits_replica">bits_replica</label> <input type="text" id="GuardarActualizar_jsonClase_bits_replica" data-parametro="jsonClase.bits_replica" value="1" />
<label for="GuardarActualizar_jsonClase_cuestionario">cuestionario</label> <input type="text" id="GuardarActualizar_jsonClase_cuestionario" data-parametro="jsonClase.cuestionario" />
<label for="GuardarActualizar_jsonClase_cuestionarioRespuesta">cuestionarioRespuesta</label> <input type="text" id="GuardarActualizar_jsonClase_cuestionarioRespuesta" data-parametro="jsonClase.cuestionarioRespuesta" />
<input type="button" value="GuardarActualizar" onclick="consultarInforme('GuardarActualizar', '#m_GuardarActualizar')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
