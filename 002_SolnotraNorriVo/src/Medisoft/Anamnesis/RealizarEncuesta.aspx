<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Anamnesis.RealizarEncuesta" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Encuesta médica (anamnesis) de un cliente</h3>
<script src="/Scripts/informes.js"></script>
<p>Cliente (identificación) <input type="text" id="txtCliente" /> <input type="button" value="Consultar clientes del gimnasio" onclick="consultarInforme('selectClientsByGym', '#m_ninguno')" /></p>
<fieldset id="m_encuesta"><legend>Realizar la encuesta</legend>
<input type="button" id="btnPreguntas" value="Cargar las preguntas" onclick="cargarPreguntas()" />
<div id="divPreguntas"></div>
<input type="button" id="btnGuardarEncuesta" value="Guardar la encuesta" onclick="guardarEncuesta()" />
</fieldset>
<fieldset id="m_consultas"><legend>Encuestas del cliente</legend>
<input type="button" value="¿Ya respondió la última encuesta?" onclick="consultarInforme('selectIfSurveyResolve', '#m_cliente')" />
<input type="button" value="Consultar sus encuestas" onclick="consultarInforme('selectAllSurveys', '#m_cliente')" />
<input type="button" value="Consultar sus objetivos del registro" onclick="consultarInforme('CargarObjetivosRegistro', '#m_cliente')" />
<label>Encuesta (key de la lista) <input type="text" id="txtEncuesta" /></label>
<input type="button" value="Ver las respuestas de la encuesta" onclick="respuestas()" />
<input type="button" value="Imprimir" onclick="window.print()" />
</fieldset>
<div id="m_cliente"></div><div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The client's field answers each method: clientId (or identificacion) goes with every call of #m_cliente.
  $(function () { $('#txtCliente').on('input', function () { $('#m_cliente').empty().append($('<input type="hidden">').attr('data-parametro', 'clientId identificacion').val($(this).val())); }); });
  // selectOnlyQuestions: the gym's questions, each answered Sí/No; saveAnswers keeps the answers as the client's survey.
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
    llamarPagina('saveAnswers', { clientId: $('#txtCliente').val(), listaencuesta: lista }, function (r) { abrirError('Resultado', r ? 'La encuesta se guardó' : 'La encuesta no se guardó'); });
  }
  function respuestas() {
    llamarPagina('selectAnwersAndQuestionsByIdSurvey', { clientId: $('#txtCliente').val(), idSurvey: parseInt($('#txtEncuesta').val() || '0', 10) }, mostrarInforme);
  }
</script>
</asp:Content>
