<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.ContratoDatosNew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_WM_ConsultaPrincipal"><legend>WM_ConsultaPrincipal</legend>
<input type="button" value="WM_ConsultaPrincipal" onclick="consultarInforme('WM_ConsultaPrincipal', '#m_WM_ConsultaPrincipal')" />
</fieldset>
<fieldset id="m_DetalleContrato"><legend>DetalleContrato</legend>
<label for="DetalleContrato_codigoContrato">codigoContrato</label> <input type="number" id="DetalleContrato_codigoContrato" data-parametro="codigoContrato" data-tipo="entero" value="0" />
<input type="button" value="DetalleContrato" onclick="consultarInforme('DetalleContrato', '#m_DetalleContrato')" />
</fieldset>
<fieldset id="m_convertFirma"><legend>convertFirma</legend>
<label for="convertFirma_codigoContrato">codigoContrato</label> <input type="number" id="convertFirma_codigoContrato" data-parametro="codigoContrato" data-tipo="entero" value="0" />
<input type="button" value="convertFirma" onclick="consultarInforme('convertFirma', '#m_convertFirma')" />
</fieldset>
<fieldset id="m_Preguntas"><legend>Preguntas</legend>
<label for="Preguntas_cdcontrato">cdcontrato</label> <input type="number" id="Preguntas_cdcontrato" data-parametro="cdcontrato" data-tipo="entero" value="0" />
<input type="button" value="Preguntas" onclick="consultarInforme('Preguntas', '#m_Preguntas')" />
</fieldset>
<fieldset id="m_GuardarActualizar"><legend>GuardarActualizar</legend>
<label for="GuardarActualizar_jsonClase_cont_codigo">cont_codigo</label> <input type="number" id="GuardarActualizar_jsonClase_cont_codigo" data-parametro="jsonClase.cont_codigo" data-tipo="entero" value="0" />
<label for="GuardarActualizar_jsonClase_int_fkTipoContrato">int_fkTipoContrato</label> <select id="GuardarActualizar_jsonClase_int_fkTipoContrato" data-parametro="jsonClase.int_fkTipoContrato" data-tipo="entero"><%= ListTipocontrato %></select>
<label for="GuardarActualizar_jsonClase_cont_texto">cont_texto</label> <input type="text" id="GuardarActualizar_jsonClase_cont_texto" data-parametro="jsonClase.cont_texto" />
<label for="GuardarActualizar_jsonClase_cont_firma_responsable">cont_firma_responsable</label> <input type="file" id="GuardarActualizar_jsonClase_cont_firma_responsable" data-parametro="jsonClase.cont_firma_responsable" />
<label for="GuardarActualizar_jsonClase_updateSave">updateSave</label> <input type="checkbox" id="GuardarActualizar_jsonClase_updateSave" data-parametro="jsonClase.updateSave" />
<label for="GuardarActualizar_jsonClase_cuestionario">cuestionario</label> <input type="text" id="GuardarActualizar_jsonClase_cuestionario" data-parametro="jsonClase.cuestionario" />
<label for="GuardarActualizar_jsonClase_codigo">codigo</label> <input type="text" id="GuardarActualizar_jsonClase_codigo" data-parametro="jsonClase.codigo" />
<input type="button" value="GuardarActualizar" onclick="consultarInforme('GuardarActualizar', '#m_GuardarActualizar')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
