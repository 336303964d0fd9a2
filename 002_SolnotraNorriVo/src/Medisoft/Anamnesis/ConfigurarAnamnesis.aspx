<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Anamnesis.ConfigurarAnamnesis" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<h3>Configurar la anamnesis</h3>
<script src="/Scripts/informes.js"></script>
<table border="1"><tr><th>Pregunta (id)</th><th>Pregunta</th><th>Genera alerta</th><th>Activa</th></tr>
<% foreach (var pregunta in listAnamnesis) { %><tr><td><%= pregunta.intPkAnamnesis %></td><td><%: pregunta.strDescripcion %></td><td><%= pregunta.bitGeneraAlerta ? "Sí" : "No" %></td><td><%= pregunta.bitActivo ? "Sí" : "No" %></td></tr><% } %>
</table>
<fieldset id="m_registrarPregunta" data-texto="dato" data-arreglo=""><legend>Registrar una pregunta</legend>
<label>Pregunta <asp:TextBox ID="txtPreguntaSeleccion" runat="server" data-parametro="dato.pregunta"></asp:TextBox></label>
<label>Genera alerta <input type="checkbox" data-parametro="dato.alert" /></label>
<input type="button" value="Registrar pregunta" onclick="consultarInforme('registrarPregunta', '#m_registrarPregunta')" />
</fieldset>
<fieldset id="m_modificarPregunta" data-texto="dato" data-arreglo=""><legend>Modificar una pregunta</legend>
<label>Pregunta (id) <asp:HiddenField ID="hdIdPreguntaSeleccionada" runat="server"></asp:HiddenField><input type="text" data-parametro="dato.idP" /></label>
<label>Pregunta <input type="text" data-parametro="dato.pregunta" /></label>
<label>Genera alerta <input type="checkbox" data-parametro="dato.alert" /></label>
<input type="button" value="Modificar pregunta" onclick="consultarInforme('modificarPregunta', '#m_modificarPregunta')" />
</fieldset>
<fieldset id="m_pregunta"><legend>Habilitar, inhabilitar o eliminar una pregunta</legend>
<label>Pregunta (id) <input type="text" data-parametro="dato" /></label>
<input type="button" value="Habilitar pregunta" onclick="consultarInforme('HabilitarPregunta', '#m_pregunta')" />
<input type="button" value="Inhabilitar pregunta" onclick="consultarInforme('InHabilitarPregunta', '#m_pregunta')" />
<input type="button" value="Eliminar pregunta" onclick="consultarInforme('EliminarPregunta', '#m_pregunta')" />
</fieldset>
<fieldset id="m_SaveParameterSurvey"><legend>La encuesta médica es obligatoria para los socios</legend>
<label>Obligatoria <input type="checkbox" data-parametro="requiredSurvey" /></label>
<input type="button" value="Guardar" onclick="consultarInforme('SaveParameterSurvey', '#m_SaveParameterSurvey')" />
<input type="button" value="Consultar si es obligatoria" onclick="consultarInforme('GetConfigurationRequiredSurvey', '#m_consultaObligatoria')" />
</fieldset>
<div id="m_consultaObligatoria"></div>
<div id="resultadoInforme"></div>
</asp:Content>
