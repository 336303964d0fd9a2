<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Paciente.HistoriaClinica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Historia clínica</h3>
<script src="/Scripts/informes.js"></script>
<p>Identificación del paciente <input type="text" id="txtPaciente" /> Cita <input type="text" id="txtCita" /></p>
<script type="text/javascript">
  // The patient and the appointment typed above go with each query below that takes them. Opened from an appointment
  // of AtenderPaciente (idCita: the patient's identification, idReal: the appointment), the page takes both.
  $(function () {
    $('#txtPaciente').on('input', function () { $('.paciente').val($(this).val()); });
    $('#txtCita').on('input', function () { $('.cita').val($(this).val()); });
    var q = new URLSearchParams(window.location.search);
    if (q.get('idCita')) $('#txtPaciente').val(q.get('idCita')).trigger('input');
    if (q.get('idReal')) $('#txtCitaAgendada').val(q.get('idReal'));
  });
</script>
<h4>Pacientes, maestros y listas</h4>
<fieldset id="m_sinDatos">
<input type="button" value="Pacientes" onclick="consultarInforme('cargarPacientes', '#m_sinDatos')" />
<input type="button" value="Pacientes con consulta" onclick="consultarInforme('cargarPacientesConsulta', '#m_sinDatos')" />
<input type="button" value="Evaluación por sistemas" onclick="consultarInforme('cargarEvaluacionPorSistemas', '#m_sinDatos')" />
<input type="button" value="Riesgos de espalda" onclick="consultarInforme('cargarRiesgoEspalda', '#m_sinDatos')" />
<input type="button" value="Riesgos de cadera inferior" onclick="consultarInforme('cargarRiesgoCaderaInferior', '#m_sinDatos')" />
<input type="button" value="Riesgos de cadera superior" onclick="consultarInforme('cargarRiesgoCaderaSuperior', '#m_sinDatos')" />
<input type="button" value="Somatotipos" onclick="consultarInforme('CargarSomatotipos', '#m_sinDatos')" />
<input type="button" value="Retracciones" onclick="consultarInforme('CargarRetracciones', '#m_sinDatos')" />
<input type="button" value="Grupos musculares" onclick="consultarInforme('CargarGruposMusculares', '#m_sinDatos')" />
<input type="button" value="Articulaciones" onclick="consultarInforme('CargarArticulaciones', '#m_sinDatos')" />
<input type="button" value="Vistas" onclick="consultarInforme('CargarVistas', '#m_sinDatos')" />
<input type="button" value="Segmentos" onclick="consultarInforme('CargarSegmentos', '#m_sinDatos')" />
<input type="button" value="Maestro de pliegues" onclick="consultarInforme('cargarMaestroPliegues', '#m_sinDatos')" />
<input type="button" value="Maestro de perímetros" onclick="consultarInforme('cargarMaestroPerimetros', '#m_sinDatos')" />
</fieldset>
<h4>Buscar pacientes</h4>
<fieldset id="m_buscar">
<label>Cédula o nombre <input type="text" data-parametro="strCedNombre" /></label>
<label>Consulta (1) o historial (2) <input type="text" data-parametro="intConsultaOHistorial" data-tipo="entero" value="1" /></label>
<input type="button" value="Buscar" onclick="consultarInforme('cargarPacientes2', '#m_buscar')" />
</fieldset>
<h4>Un maestro</h4>
<fieldset id="m_maestro">
<label>Maestro (tabla) <input type="text" data-parametro="dato" value="tblDiagnosticos" /></label>
<input type="button" value="Consultar maestro" onclick="consultarInforme('cargarMaestros', '#m_maestro')" />
</fieldset>
<h4>Antropometría de referencia</h4>
<fieldset id="m_antropometria">
<label>Sexo (1 hombre, 2 mujer) <input type="text" data-parametro="Sexo" data-tipo="entero" /></label>
<label>Edad <input type="text" data-parametro="Edad" data-tipo="entero" /></label>
<input type="button" value="Consultar antropometría" onclick="consultarInforme('maestroAntropometria', '#m_antropometria')" />
</fieldset>
<h4>Información del paciente</h4>
<fieldset id="m_infoPaciente">
<input type="hidden" class="paciente" data-parametro="dato" />
<label>Con promedio de entradas <input type="checkbox" data-parametro="promedioentradas" /></label>
<input type="button" value="Consultar información" onclick="consultarInforme('cargarInformacionPaciente', '#m_infoPaciente')" />
</fieldset>
<h4>Lo guardado del paciente</h4>
<fieldset id="m_guardados">
<input type="hidden" class="paciente" data-parametro="strIdentificacionPaciente" />
<input type="button" value="Objetivos" onclick="consultarInforme('consultarObjetivosGuardados', '#m_guardados')" />
<input type="button" value="Antecedentes personales" onclick="consultarInforme('consultarAntcedtsPersonalesGuardados', '#m_guardados')" />
<input type="button" value="Antecedentes familiares" onclick="consultarInforme('consultarAntcedtsFamiliaresGuardados', '#m_guardados')" />
<input type="button" value="Antecedentes deportivos" onclick="consultarInforme('consultarAntcedtsDeportivosGuardados', '#m_guardados')" />
<input type="button" value="Antecedentes ocupacionales" onclick="consultarInforme('consultarAntcedtsOcupacionalesGuardados', '#m_guardados')" />
</fieldset>
<h4>Lo de una cita</h4>
<fieldset id="m_detalleCita3">
<input type="hidden" class="paciente" data-parametro="identificacion" />
<input type="hidden" class="cita" data-parametro="idCita" />
<input type="button" value="Ejercicios recomendados" onclick="consultarInforme('obtenerEjerciciosRecomendados', '#m_detalleCita3')" />
<input type="button" value="Ejercicios contraindicados" onclick="consultarInforme('obtenerEjerciciosContraindicados', '#m_detalleCita3')" />
</fieldset>
<fieldset id="m_cita">
<input type="hidden" class="cita" data-parametro="idCita" />
<input type="button" value="Evaluación por sistemas" onclick="consultarInforme('cargarEvaluacionPorSistemasXCita', '#m_cita')" />
<input type="button" value="Consumo de medicamentos" onclick="consultarInforme('cargarComsumoMedicamentosXCita', '#m_cita')" />
<input type="button" value="Consumo de complementos" onclick="consultarInforme('cargarComsumoComplementosXCita', '#m_cita')" />
<input type="button" value="Consumo de alimentos" onclick="consultarInforme('cargarComsumoAlimentoXCita', '#m_cita')" />
</fieldset>
<fieldset id="m_cita2">
<input type="hidden" class="cita" data-parametro="idcita" />
<input type="button" value="Riesgo de espalda" onclick="consultarInforme('CargarDatosRiesgoEspalda', '#m_cita2')" />
<input type="button" value="Riesgo de cadera inferior" onclick="consultarInforme('CargarDatosRiesgoCaderaInferior', '#m_cita2')" />
<input type="button" value="Riesgo de cadera superior" onclick="consultarInforme('CargarDatosRiesgoCaderaSuperior', '#m_cita2')" />
<input type="button" value="Flexibilidad" onclick="consultarInforme('CargarDatosFlexibilidad', '#m_cita2')" />
<input type="button" value="Somatotipo" onclick="consultarInforme('CargarDatosSomatotipo', '#m_cita2')" />
<input type="button" value="Articulaciones" onclick="consultarInforme('CargarDatosArticulacion', '#m_cita2')" />
<input type="button" value="Postura" onclick="consultarInforme('CargarDatosPostura', '#m_cita2')" />
<input type="button" value="Prueba de Adams" onclick="consultarInforme('CargarDatosPruebaAdams', '#m_cita2')" />
</fieldset>
<fieldset id="m_consulta">
<input type="hidden" class="cita" data-parametro="idConsulta" />
<input type="button" value="Perímetros" onclick="consultarInforme('obtenerPerimetros', '#m_consulta')" />
<input type="button" value="Pliegues" onclick="consultarInforme('obtenerPliegues', '#m_consulta')" />
<input type="button" value="Signos vitales" onclick="consultarInforme('obtenerSignoVital', '#m_consulta')" />
</fieldset>
<h4>Guardar la historia clínica de una cita</h4>
<fieldset id="m_guardarHistoria"><legend>Historia clínica (la del paciente de arriba)</legend>
<label>Cita agendada (código; vacío: la pendiente del paciente con usted) <input type="text" id="txtCitaAgendada" /></label>
<label>Tipo de consulta (código, maestro tblTipoConsultas) <input type="text" data-campo="tipoConsulta" data-tipo="entero" value="0" /></label>
<label>Objetivos ([{"idObjetivo":1,"descObjetivo":"..."}]) <input type="text" data-campo="Objetivos" data-tipo="json" value="[]" /></label>
<label>Antecedentes personales ([{"idAntecedentePersonal":1,"descAntecedentePersonal":"..."}]) <input type="text" data-campo="AntecedentesPersonales" data-tipo="json" value="[]" /></label>
<label>Antecedentes familiares ([{"idAntecedenteFamiliar":1,"descAntecedenteFamiliar":"..."}]) <input type="text" data-campo="AntecedentesFamiliares" data-tipo="json" value="[]" /></label>
<label>Antecedentes deportivos ([{"idAntecedenteDeportivo":1,"descAntecedenteDeportivo":"..."}]) <input type="text" data-campo="AntecedentesDeportivos" data-tipo="json" value="[]" /></label>
<label>Antecedentes ocupacionales ([{"idAntecedenteOcupacional":1,"descAntecedenteOcupacional":"..."}]) <input type="text" data-campo="AntecedentesOcupacionales" data-tipo="json" value="[]" /></label>
<label>Diagnósticos ([{"Diagnostico":1,"notadiagnostico":"..."}]) <input type="text" data-campo="Diagnosticos" data-tipo="json" value="[]" /></label>
<label>Peso <input type="text" data-examen="strPeso" /></label>
<label>Talla <input type="text" data-examen="strTalla" /></label>
<label>Frecuencia cardiaca <input type="text" data-examen="strFrecuenciaCardiaca" /></label>
<label>Presión sistólica <input type="text" data-examen="strPresionArterialSistolica" /></label>
<label>Presión diastólica <input type="text" data-examen="strPresionArterialDiastolica" /></label>
<label>Temperatura <input type="text" data-examen="strTemperatura" /></label>
<label>IMC <input type="text" data-examen="strIMC" /></label>
<label>% grasa <input type="text" data-examen="strPorcentajeGrasa" /></label>
<label>AHA <input type="text" data-examen="strAHA" /></label>
<label>Relación cintura-cadera <input type="text" data-examen="strRelacionCinturaCadera" /></label>
<input type="button" value="Guardar la historia clínica" onclick="guardarHistoria()" />
</fieldset>
<script type="text/javascript">
  // guardarHistoriaClinica(dato, idCita) takes the history as JSON text: [{datosCita: {Identificacion, tipoConsulta,
  // Objetivos, the four Antecedentes..., Diagnosticos}}, {}, {examenFisico: [{the exam under tblExamenFisico's names}]}];
  // it answers the consultation's code, which the reads below take as "Cita".
  function guardarHistoria() {
    var datosCita = { Identificacion: $('#txtPaciente').val() }, examen = {};
    $('#m_guardarHistoria [data-campo]').each(function () {
      var c = $(this), t = c.attr('data-tipo');
      datosCita[c.attr('data-campo')] = t === 'json' ? JSON.parse(c.val() || '[]') : t === 'entero' ? parseInt(c.val() || '0', 10) : c.val();
    });
    $('#m_guardarHistoria [data-examen]').each(function () { examen[$(this).attr('data-examen')] = $(this).val(); });
    llamarPagina('guardarHistoriaClinica', { dato: JSON.stringify([{ datosCita: datosCita }, {}, { examenFisico: [examen] }]), idCita: $('#txtCitaAgendada').val() }, mostrarInforme);
  }
</script>
<h4>La historia clínica guardada (Cita: el código de la consulta)</h4>
<fieldset id="m_citaGuardada">
<input type="hidden" class="paciente" data-parametro="identificacion" />
<input type="hidden" class="cita" data-parametro="idCita" data-tipo="entero" />
<input type="button" value="Datos de la cita" onclick="consultarInforme('cargarDatosCitaDetalle', '#m_citaGuardada')" />
</fieldset>
<fieldset id="m_historiaGuardada">
<input type="hidden" class="paciente" data-parametro="identificacion" />
<input type="hidden" class="cita" data-parametro="cita" data-tipo="entero" />
<input type="button" value="Objetivos de la cita" onclick="consultarInforme('cargarObjetivosDetalle', '#m_historiaGuardada')" />
<input type="button" value="Antecedentes personales de la cita" onclick="consultarInforme('cargarAntecedentesPersonalesDetalle', '#m_historiaGuardada')" />
<input type="button" value="Antecedentes familiares de la cita" onclick="consultarInforme('cargarAntecedentesFamiliaresDetalle', '#m_historiaGuardada')" />
<input type="button" value="Antecedentes deportivos de la cita" onclick="consultarInforme('cargarAntecedentesDeportivosDetalle', '#m_historiaGuardada')" />
<input type="button" value="Antecedentes ocupacionales de la cita" onclick="consultarInforme('cargarAntecedentesOcupacionalesDetalle', '#m_historiaGuardada')" />
</fieldset>
<fieldset id="m_diagnosticosGuardados">
<input type="hidden" class="paciente" data-parametro="identificacion" />
<input type="hidden" class="cita" data-parametro="idCita" />
<input type="button" value="Diagnósticos de la cita" onclick="consultarInforme('obtenerDiagnosticos', '#m_diagnosticosGuardados')" />
</fieldset>
<fieldset id="m_datosFisicos">
<input type="hidden" class="paciente" data-parametro="identificacion" />
<input type="button" value="Último examen físico" onclick="consultarInforme('cargarDatosFisicos', '#m_datosFisicos')" />
<input type="button" value="Datos de la cita de hoy" onclick="consultarInforme('cargarDatosCita', '#m_datosFisicos')" />
<input type="button" value="Mi especialidad" onclick="consultarInforme('validarEspecialidad', '#m_ninguno')" />
</fieldset>
<div id="m_ninguno"></div>
<h4>Informe resumen de la cita</h4>
<fieldset id="m_resumen">
<label>Informe <input type="text" data-parametro="informe" /></label>
<input type="hidden" class="cita" data-parametro="idCita" />
<label>Tipo <input type="text" data-parametro="tipo" data-tipo="entero" value="1" /></label>
<input type="button" value="Consultar informe" onclick="consultarInforme('cargarInformacionResumen', '#m_resumen')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
