<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.HistoriaClinica.MedicalSurvey" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Encuesta médica</h3>
<script src="/Scripts/informes.js"></script>
<p>Gimnasio <input type="text" id="txtGimnasio" value="1" /> Sede <input type="text" id="txtSede" value="1" /> Identificación <input type="text" id="txtCliente" /></p>
<fieldset id="m_encuesta"><legend>Responder la encuesta</legend>
<input type="button" value="Cargar las preguntas" onclick="cargar('LoadSurvey')" /> <input type="button" value="Cargar las preguntas (quiosco)" onclick="cargar('LoadSurveyQuiosco')" />
<div id="divPreguntas"></div>
<label>EPS (id) <input type="text" id="txtEps" /></label> <label>Medicina prepagada (id) <input type="text" id="txtMp" /></label>
<label>¿Cómo nos conoció? (id) <input type="text" id="txtComoSupo" value="0" /></label>
<label>Contacto <input type="text" id="txtContacto" /></label> <label>Teléfono del contacto <input type="text" id="txtTelefonoContacto" /></label>
<label>Primera vez en un gimnasio <input type="checkbox" id="chkPrimeraVez" /></label>
<label>Pide datos adicionales <input type="checkbox" id="chkDatosAdicionales" /></label>
<label>Objetivos (ids separados por coma) <input type="text" id="txtObjetivos" /></label> <label>Pide objetivos <input type="checkbox" id="chkObjetivos" /></label>
<input type="button" id="btnGuardarEncuesta" value="Guardar la encuesta" onclick="guardar()" />
</fieldset>
<fieldset id="m_listas"><legend>Listas de la encuesta</legend>
<input type="hidden" class="gimnasio" data-parametro="idGym" data-tipo="entero" value="1" />
<input type="button" value="EPS y medicina prepagada" onclick="consultarInforme('LoadDDL', '#m_listas')" />
</fieldset>
<fieldset id="m_listas2"><legend></legend>
<input type="hidden" class="gimnasio" data-parametro="gymId" data-tipo="entero" value="1" />
<input type="button" value="¿Cómo nos conoció?" onclick="consultarInforme('GetHowKnew', '#m_listas2')" />
<input type="button" value="Objetivos" onclick="consultarInforme('GetObjectives', '#m_listas2')" />
<input type="button" value="Configuración de la encuesta" onclick="consultarInforme('GetGeneralConfiguration', '#m_listas2')" />
</fieldset>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // LoadSurvey gives the gym's questions for the client (each answered SI/NO); SaveSurvey takes the answers as
  // "question_SI,question_NO", with the EPS, prepaid medicine, how the client knew the gym, contact and objectives.
  $(function () { var id = new URLSearchParams(location.search).get('id'); if (id) $('#txtGimnasio').val(id); $('#txtGimnasio').on('input', function () { $('.gimnasio').val($(this).val()); }).trigger('input'); });
  function ids() { return { idGym: parseInt($('#txtGimnasio').val(), 10), idBranch: parseInt($('#txtSede').val(), 10), idClient: $('#txtCliente').val() }; }
  function cargar(metodo) {
    llamarPagina(metodo, ids(), function (l) {
      $('#divPreguntas').empty().append($.map(l || [], function (q) {
        return $('<p>').append($('<span>').text(q.strDescription + ' '), $('<select class="respuesta"><option>NO</option><option>SI</option></select>').attr('data-pregunta', q.intIdAnamnesis));
      }));
    });
  }
  function guardar() {
    var datos = ids();
    datos.list = $('#divPreguntas select.respuesta').map(function () { return $(this).attr('data-pregunta') + '_' + $(this).val(); }).get().join(',');
    datos.idEPS = $('#txtEps').val(); datos.idMP = $('#txtMp').val(); datos.HowKnew = parseInt($('#txtComoSupo').val() || '0', 10);
    datos.ContactName = $('#txtContacto').val(); datos.ContactPhone = $('#txtTelefonoContacto').val(); datos.FirstTime = $('#chkPrimeraVez').is(':checked');
    datos.Obj = $('#txtObjetivos').val(); datos.AdditionalData = $('#chkDatosAdicionales').is(':checked'); datos.Objectives = $('#chkObjetivos').is(':checked');
    llamarPagina('SaveSurvey', datos, function (r) { mostrarInforme(r); });
  }
</script>
</asp:Content>
