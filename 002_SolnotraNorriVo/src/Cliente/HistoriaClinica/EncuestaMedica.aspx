<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_EncuestaMedica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Mi encuesta médica</h3>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...</script>
<fieldset id="m_encuesta"><legend>Responder la encuesta</legend>
<input type="button" id="btnPreguntas" value="Cargar las preguntas" onclick="cargarPreguntas()" />
<div id="divPreguntas"></div>
<input type="button" id="btnGuardarEncuesta" value="Guardar la encuesta" onclick="guardarEncuesta()" />
</fieldset>
<fieldset id="m_consultas"><legend>Mis encuestas</legend>
<input type="button" value="¿Ya respondí la última encuesta?" onclick="consultarInforme('selectIfSurveyResolve', '#m_ninguno')" />
<input type="button" value="Mis encuestas" onclick="consultarInforme('selectAllSurveys', '#m_ninguno')" />
<input type="button" value="Mis últimas respuestas" onclick="consultarInforme('selectAnwersAndQuestions', '#m_ninguno')" />
</fieldset>
<fieldset id="m_porEncuesta"><legend>Respuestas de una encuesta</legend>
<label>Encuesta (key de la lista) <input type="text" data-parametro="idSurvey" data-tipo="entero" /></label>
<input type="button" value="Ver las respuestas" onclick="consultarInforme('selectAnwersAndQuestionsByIdSurvey', '#m_porEncuesta')" />
</fieldset>
<div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // selectOnlyQuestions: the gym's questions, each answered Sí/No; saveAnswers keeps the answers as the member's survey.
  function cargarPreguntas() {
    llamarPagina('selectOnlyQuestions', {}, function (l) {
      $('#divPreguntas').empty().append($.map(l || [], function (q) {
        return $('<p>').append($('<span>').text(q.strDescription + ' '), $('<select class="respuesta"><option value="false">No</option><option value="true">Sí</option></select>')
          .attr('data-pregunta', q.intIdAnamnesis).attr('data-alerta', q.bitAlert));
      }));
    });
  }
  function guardarEncuesta() {
    var lista = $('#divPreguntas select.respuesta').map(function () { return { codigopregunta: String($(this).attr('data-pregunta')), bitAlerta: $(this).attr('data-alerta') === 'true', respuesta: $(this).val() }; }).get();
    llamarPagina('saveAnswers', { listaencuesta: lista }, function (r) { abrirError('Resultado', r ? 'La encuesta se guardó' : 'La encuesta no se guardó'); });
  }
</script>
</asp:Content>
