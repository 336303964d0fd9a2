<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.ModuloMedico.Empleado_ModuloMedico_HistoriaClinica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Historia clínica</h3>
<p><a href="ModuloMedico.aspx?id=1">Volver al módulo médico</a> <a href="Impresion.aspx?id=1">Imprimir historias</a></p>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">
  // The page's methods read the appointment from the page's address (id: the gym, type 1 with idAppointment: an
  // appointment; type 2 with idClient: a consultation without appointment): each call carries it.
  $.ajaxPrefilter(function (o) { if (o.url.indexOf(window.location.pathname + '/') === 0) o.url += window.location.search; });
  // A file goes as its base64 content (valueAux1) and its type (valueAux), as the history's files keep them.
  function archivo(campo) {
    var f = campo.files[0], lector = new FileReader();
    if (!f) return;
    lector.onload = function () { $('#hdArchivo').val(String(lector.result).split(',')[1] || ''); $('#hdTipoArchivo').val(f.type); };
    lector.readAsDataURL(f);
  }
  // The patient's data of the appointment (getDataAppointment) fills the update form.
  function traerPaciente() {
    llamarPagina('getDataAppointment', {}, function (d) { var p = (d && d.patient) || {}; $('#m_updateClient [data-parametro]').each(function () { var v = p[$(this).attr('data-parametro').split('.')[1]]; $(this).val(v == null ? '' : v); }); });
  }
  // Lists of the consultation are written as JSON: [{"masterID":1,"observation":"..."}] for objectives, histories and
  // exercises (the master ids of the lists below), [{"id":1,"value":"..."}] for the others.
</script>
<h4>Cita y paciente</h4>
<fieldset id="m_getDataAppointment"><legend>Datos de la cita y del paciente</legend>
<input type="button" value="Datos de la cita y del paciente" onclick="consultarInforme('getDataAppointment', '#m_getDataAppointment')" />
</fieldset>
<fieldset id="m_updateClient"><legend>Actualizar los datos del paciente</legend>
<input type="button" value="Traer los datos del paciente" onclick="traerPaciente()" />
<label>Tipo de identificación (id) <input type="text" data-parametro="patient.typeID" /></label>
<label>Nombres <input type="text" data-parametro="patient.nameClient" /></label>
<label>Apellidos <input type="text" data-parametro="patient.lastNameClient" /></label>
<label>Fecha de nacimiento <input type="text" data-parametro="patient.birthDateClient" /></label>
<label>Dirección <input type="text" data-parametro="patient.addressClient" /></label>
<label>Teléfono <input type="text" data-parametro="patient.phoneClient" /></label>
<label>Teléfono de oficina <input type="text" data-parametro="patient.officePhoneClient" /></label>
<label>Celular <input type="text" data-parametro="patient.cellPhoneClient" /></label>
<label>Correo <input type="text" data-parametro="patient.mailClient" /></label>
<label>Género (id) <input type="text" data-parametro="patient.genderClient" /></label>
<label>Universidad <input type="text" data-parametro="patient.universityClient" /></label>
<label>Profesión (id) <input type="text" data-parametro="patient.professionClient" /></label>
<label>Barrio (id) <input type="text" data-parametro="patient.neighborhoodClient" /></label>
<label>Estrato (id) <input type="text" data-parametro="patient.stratumClient" /></label>
<label>¿Cómo nos conoció? (id) <input type="text" data-parametro="patient.referenceClient" /></label>
<label>RH <input type="text" data-parametro="patient.rhClient" /></label>
<label>Número de hijos <input type="text" data-parametro="patient.numberChildrenClient" /></label>
<label>Contacto <input type="text" data-parametro="patient.nameContactClient" /></label>
<label>Teléfono del contacto <input type="text" data-parametro="patient.phoneContactClient" /></label>
<label>Parentesco <input type="text" data-parametro="patient.relationshipContactClient" /></label>
<label>Medio de transporte (id) <input type="text" data-parametro="patient.conveyanceClient" /></label>
<label>Medicina prepagada (id) <input type="text" data-parametro="patient.prepaidHealthClient" /></label>
<label>EPS (id) <input type="text" data-parametro="patient.epsClient" /></label>
<label>Tipo de afiliación <input type="text" data-parametro="patient.affiliationTypeClient" /></label>
<input type="button" value="Actualizar paciente" onclick="consultarInforme('updateClient', '#m_updateClient')" />
</fieldset>
<fieldset id="m_getContentClinicHistory"><legend>Historia clínica del paciente (secciones y valores anteriores)</legend>
<input type="button" value="Historia clínica del paciente (secciones y valores anteriores)" onclick="consultarInforme('getContentClinicHistory', '#m_getContentClinicHistory')" />
</fieldset>
<fieldset id="m_getContentClinicHistorySessionID"><legend>Historia clínica de una consulta</legend>
<label>Consulta <input type="text" data-parametro="ID" data-tipo="entero" /></label>
<input type="button" value="Historia clínica de una consulta" onclick="consultarInforme('getContentClinicHistorySessionID', '#m_getContentClinicHistorySessionID')" />
</fieldset>
<fieldset id="m_getInfoGym"><legend>Datos del gimnasio</legend>
<input type="button" value="Datos del gimnasio" onclick="consultarInforme('getInfoGym', '#m_getInfoGym')" />
</fieldset>
<fieldset id="m_validateCashingsHealthCare"><legend>Valida los cobros de salud</legend>
<input type="button" value="Valida los cobros de salud" onclick="consultarInforme('validateCashingsHealthCare', '#m_validateCashingsHealthCare')" />
</fieldset>
<fieldset id="m_CashingsHealthCare"><legend>Cobros de salud del cliente</legend>
<input type="button" value="Cobros de salud del cliente" onclick="consultarInforme('CashingsHealthCare', '#m_CashingsHealthCare')" />
</fieldset>
<fieldset id="m_GetPermissionByIdemtification"><legend>Permisos del profesional</legend>
<input type="button" value="Permisos del profesional" onclick="consultarInforme('GetPermissionByIdemtification', '#m_GetPermissionByIdemtification')" />
</fieldset>
<h4>Consulta</h4>
<fieldset id="m_saveConsultationDoctor"><legend>Guardar la consulta del médico</legend>
<label>Acompañante <input type="text" data-parametro="consultation.companionName" /></label>
<label>Teléfono del acompañante <input type="text" data-parametro="consultation.companionTel" /></label>
<label>Parentesco <input type="text" data-parametro="consultation.companionRelationship" /></label>
<label>Enfermedad actual <input type="text" data-parametro="consultation.currentDisease" /></label>
<label>Resultado de exámenes <input type="text" data-parametro="consultation.examResult" /></label>
<label>Peso actual (kg) <input type="text" data-parametro="consultation.actualWeight" data-tipo="numero" data-nulo="" /></label>
<label>Estatura (cm) <input type="text" data-parametro="consultation.actualHeight" data-tipo="entero" data-nulo="" /></label>
<label>Frecuencia cardiaca <input type="text" data-parametro="consultation.heartRate" data-tipo="numero" data-nulo="" /></label>
<label>Presión sistólica <input type="text" data-parametro="consultation.systolicBloodPressure" data-tipo="numero" data-nulo="" /></label>
<label>Presión diastólica <input type="text" data-parametro="consultation.diastolicBloodPressure" data-tipo="numero" data-nulo="" /></label>
<label>Temperatura <input type="text" data-parametro="consultation.temperature" data-tipo="numero" data-nulo="" /></label>
<label>Peso meta (kg) <input type="text" data-parametro="consultation.weightGoal" data-tipo="numero" data-nulo="" /></label>
<label>IMC <input type="text" data-parametro="consultation.IMC" data-tipo="numero" data-nulo="" /></label>
<label>Observaciones del diagnóstico <input type="text" data-parametro="consultation.diagnosticObservations" /></label>
<label>Recomendaciones <input type="text" data-parametro="consultation.diagnosticRecommendations" /></label>
<label>Días para la próxima cita <input type="text" data-parametro="consultation.nextAppointmentDays" data-tipo="entero" data-nulo="" /></label>
<label>Objetivos <input type="text" data-parametro="consultation.objetives" data-tipo="json" value='[]' /></label>
<label>Diagnósticos ([{"diagnosticID":1,"diagnosticTypeID":1,"isPrimal":true}], de las listas de diagnósticos y tipos) <input type="text" data-parametro="consultation.diagnostics" data-tipo="json" value='[]' /></label>
<label>personalHistory <input type="text" data-parametro="consultation.personalHistory" data-tipo="json" value='[]' /></label>
<label>familyBackground <input type="text" data-parametro="consultation.familyBackground" data-tipo="json" value='[]' /></label>
<label>sportsBackground <input type="text" data-parametro="consultation.sportsBackground" data-tipo="json" value='[]' /></label>
<label>occupationalHistory <input type="text" data-parametro="consultation.occupationalHistory" data-tipo="json" value='[]' /></label>
<label>medicine ([{"id":1,"key":"horario","value":"dosis","valueAux":"propósito"}], de la lista de medicamentos) <input type="text" data-parametro="consultation.medicine" data-tipo="json" value='[]' /></label>
<label>nutritionalSupplement <input type="text" data-parametro="consultation.nutritionalSupplement" data-tipo="json" value='[]' /></label>
<label>feedingSchedule <input type="text" data-parametro="consultation.feedingSchedule" data-tipo="json" value='[]' /></label>
<label>recommendedExercises <input type="text" data-parametro="consultation.recommendedExercises" data-tipo="json" value='[]' /></label>
<label>contraindicatedExercises <input type="text" data-parametro="consultation.contraindicatedExercises" data-tipo="json" value='[]' /></label>
<label>evaluationBySystems <input type="text" data-parametro="consultation.evaluationBySystems" data-tipo="json" value='[]' /></label>
<label>files <input type="text" data-parametro="consultation.files" data-tipo="json" value='[]' /></label>
<label>flexibility <input type="text" data-parametro="consultation.flexibility" data-tipo="json" value='[]' /></label>
<label>AMA <input type="text" data-parametro="consultation.AMA" data-tipo="json" value='[]' /></label>
<label>bodySegment <input type="text" data-parametro="consultation.bodySegment" data-tipo="json" value='[]' /></label>
<label>referredTo <input type="text" data-parametro="consultation.referredTo" data-tipo="json" value='[]' /></label>
<label>Cerrar la historia (la cita queda atendida) <input type="checkbox" data-parametro="closeFile" /></label>
<input type="hidden" data-parametro="performFields" data-tipo="json" value='{"performFields":[]}' />
<input type="button" value="Guardar la consulta del médico" onclick="consultarInforme('saveConsultationDoctor', '#m_saveConsultationDoctor')" />
</fieldset>
<fieldset id="m_saveConsultationPhysiotherapist"><legend>Guardar la consulta del fisioterapeuta</legend>
<label>Consulta (JSON con los campos de la consulta de su especialidad; las listas como en la del médico) <textarea data-parametro="consultation" data-tipo="json" rows="3" cols="100">{"companionName":"","currentDisease":"","referredTo":[],"diagnostics":[],"objetives":[],"personalHistory":[],"familyBackground":[],"sportsBackground":[],"occupationalHistory":[],"medicine":[],"nutritionalSupplement":[],"feedingSchedule":[],"recommendedExercises":[],"contraindicatedExercises":[],"evaluationBySystems":[],"files":[],"flexibility":[],"AMA":[],"bodySegment":[]}</textarea></label>
<label>Cerrar la historia (la cita queda atendida) <input type="checkbox" data-parametro="closeFile" /></label>
<input type="hidden" data-parametro="performFields" data-tipo="json" value='{"performFields":[]}' />
<input type="button" value="Guardar la consulta del fisioterapeuta" onclick="consultarInforme('saveConsultationPhysiotherapist', '#m_saveConsultationPhysiotherapist')" />
</fieldset>
<fieldset id="m_saveConsultationEvaluator"><legend>Guardar la consulta del evaluador</legend>
<label>Consulta (JSON con los campos de la consulta de su especialidad; las listas como en la del médico) <textarea data-parametro="consultation" data-tipo="json" rows="3" cols="100">{"companionName":"","currentDisease":"","referredTo":[],"diagnostics":[],"objetives":[],"personalHistory":[],"familyBackground":[],"sportsBackground":[],"occupationalHistory":[],"medicine":[],"nutritionalSupplement":[],"feedingSchedule":[],"recommendedExercises":[],"contraindicatedExercises":[],"evaluationBySystems":[],"files":[],"flexibility":[],"AMA":[],"bodySegment":[]}</textarea></label>
<label>Cerrar la historia (la cita queda atendida) <input type="checkbox" data-parametro="closeFile" /></label>
<input type="hidden" data-parametro="performFields" data-tipo="json" value='{"performFields":[]}' />
<input type="button" value="Guardar la consulta del evaluador" onclick="consultarInforme('saveConsultationEvaluator', '#m_saveConsultationEvaluator')" />
</fieldset>
<fieldset id="m_saveConsultationNutritionist"><legend>Guardar la consulta del nutricionista</legend>
<label>Consulta (JSON con los campos de la consulta de su especialidad; las listas como en la del médico) <textarea data-parametro="consultation" data-tipo="json" rows="3" cols="100">{"companionName":"","currentDisease":"","referredTo":[],"diagnostics":[],"objetives":[],"personalHistory":[],"familyBackground":[],"sportsBackground":[],"occupationalHistory":[],"medicine":[],"nutritionalSupplement":[],"feedingSchedule":[],"recommendedExercises":[],"contraindicatedExercises":[],"evaluationBySystems":[],"files":[],"flexibility":[],"AMA":[],"bodySegment":[]}</textarea></label>
<label>Cerrar la historia (la cita queda atendida) <input type="checkbox" data-parametro="closeFile" /></label>
<input type="hidden" data-parametro="performFields" data-tipo="json" value='{"performFields":[]}' />
<input type="button" value="Guardar la consulta del nutricionista" onclick="consultarInforme('saveConsultationNutritionist', '#m_saveConsultationNutritionist')" />
</fieldset>
<h4>Antecedentes y maestros</h4>
<fieldset id="m_saveAntecedent"><legend>Guardar un antecedente</legend>
<label>Descripción <input type="text" data-parametro="antecedent.strDescription" /></label>
<input type="hidden" data-parametro="antecedent.strUser" value="<%: ((NorriVo.Core.Session.ObjSession)Session["Empleado"]).Usuario %>" />
<label>Tipo <select data-parametro="antecedent.strTable"><option value="tblPersonal">Personal</option><option value="tblFamily">Familiar</option><option value="tblSports">Deportivo</option><option value="tblOccupational">Ocupacional</option><option value="tblObjetives">Objetivo</option></select></label>
<input type="button" value="Guardar antecedente" onclick="consultarInforme('saveAntecedent', '#m_saveAntecedent')" />
</fieldset>
<fieldset id="m_getObjetivesMaster"><legend>Objetivos</legend>
<label>Filtro <input type="text" data-parametro="filter" /></label>
<input type="button" value="Consultar objetivos" onclick="consultarInforme('getObjetivesMaster', '#m_getObjetivesMaster')" />
</fieldset>
<fieldset id="m_getDiagnosticMaster"><legend>Diagnósticos</legend>
<label>Filtro <input type="text" data-parametro="filter" /></label>
<input type="button" value="Consultar diagnósticos" onclick="consultarInforme('getDiagnosticMaster', '#m_getDiagnosticMaster')" />
</fieldset>
<fieldset id="m_getExcerciseMaster"><legend>Ejercicios</legend>
<input type="button" value="Consultar ejercicios" onclick="consultarInforme('getExcerciseMaster', '#m_getExcerciseMaster')" />
</fieldset>
<fieldset id="m_getPersonalHistoryMaster"><legend>Antecedentes personales</legend>
<input type="button" value="Consultar antecedentes personales" onclick="consultarInforme('getPersonalHistoryMaster', '#m_getPersonalHistoryMaster')" />
</fieldset>
<fieldset id="m_getFamilyBackgroundMaster"><legend>Antecedentes familiares</legend>
<input type="button" value="Consultar antecedentes familiares" onclick="consultarInforme('getFamilyBackgroundMaster', '#m_getFamilyBackgroundMaster')" />
</fieldset>
<fieldset id="m_getSportsBackgroundMaster"><legend>Antecedentes deportivos</legend>
<input type="button" value="Consultar antecedentes deportivos" onclick="consultarInforme('getSportsBackgroundMaster', '#m_getSportsBackgroundMaster')" />
</fieldset>
<fieldset id="m_getOccupationalHistoryMaster"><legend>Antecedentes ocupacionales</legend>
<input type="button" value="Consultar antecedentes ocupacionales" onclick="consultarInforme('getOccupationalHistoryMaster', '#m_getOccupationalHistoryMaster')" />
</fieldset>
<fieldset id="m_getMedicineMaster"><legend>Medicamentos</legend>
<label>Filtro <input type="text" data-parametro="filter" /></label>
<input type="button" value="Consultar medicamentos" onclick="consultarInforme('getMedicineMaster', '#m_getMedicineMaster')" />
</fieldset>
<fieldset id="m_getNutritionalSupplementMaster"><legend>Suplementos nutricionales</legend>
<input type="button" value="Consultar suplementos nutricionales" onclick="consultarInforme('getNutritionalSupplementMaster', '#m_getNutritionalSupplementMaster')" />
</fieldset>
<fieldset id="m_getFeedingScheduleMaster"><legend>Horarios de alimentación</legend>
<input type="button" value="Consultar horarios de alimentación" onclick="consultarInforme('getFeedingScheduleMaster', '#m_getFeedingScheduleMaster')" />
</fieldset>
<fieldset id="m_getAnthropometry"><legend>Antropometría de referencia</legend>
<label>Edad <input type="text" data-parametro="age" data-tipo="entero" /></label>
<label>Sexo (1 hombre, 2 mujer) <input type="text" data-parametro="sex" data-tipo="entero" /></label>
<input type="button" value="Consultar antropometría" onclick="consultarInforme('getAnthropometry', '#m_getAnthropometry')" />
</fieldset>
<fieldset id="m_GetDropDownInformation"><legend>Listas</legend>
<label>Lista <input type="text" data-parametro="ddlName" /></label>
<label>Tipo de alimento <input type="text" data-parametro="foodTypeId" data-tipo="entero" value="0" /></label>
<input type="button" value="Consultar lista" onclick="consultarInforme('GetDropDownInformation', '#m_GetDropDownInformation')" />
</fieldset>
<h4>Archivos, pesajes y evaluación</h4>
<fieldset id="m_saveClinicHistoryFile"><legend>Adjuntar un archivo a la historia</legend>
<label>Nombre <input type="text" data-parametro="files[].value" /></label>
<label>Archivo <input type="file" onchange="archivo(this)" /></label><input type="hidden" id="hdArchivo" data-parametro="files[].valueAux1" /><input type="hidden" id="hdTipoArchivo" data-parametro="files[].valueAux" />
<input type="button" value="Adjuntar archivo" onclick="consultarInforme('saveClinicHistoryFile', '#m_saveClinicHistoryFile')" />
</fieldset>
<fieldset id="m_getClinicHistoryFile"><legend>Archivos de la historia</legend>
<input type="button" value="Consultar archivos" onclick="consultarInforme('getClinicHistoryFile', '#m_getClinicHistoryFile')" />
</fieldset>
<fieldset id="m_guardarHistoricoPesaje"><legend>Guardar un pesaje</legend>
<label>Pesajes (JSON) <input type="text" data-parametro="data" data-tipo="json" value='[]' /></label>
<input type="button" value="Guardar pesaje" onclick="consultarInforme('guardarHistoricoPesaje', '#m_guardarHistoricoPesaje')" />
</fieldset>
<fieldset id="m_consultarHistoricoPesaje"><legend>Pesajes del cliente</legend>
<label>Identificación <input type="text" data-parametro="idPersona" /></label>
<input type="button" value="Consultar pesajes" onclick="consultarInforme('consultarHistoricoPesaje', '#m_consultarHistoricoPesaje')" />
</fieldset>
<fieldset id="m_consultarActividadesEvaluacion"><legend>Actividades de la evaluación de aptitud física</legend>
<input type="button" value="Consultar actividades" onclick="consultarInforme('consultarActividadesEvaluacion', '#m_consultarActividadesEvaluacion')" />
</fieldset>
<fieldset id="m_consultarDetallesActividades"><legend>Detalles de las actividades</legend>
<input type="button" value="Consultar detalles" onclick="consultarInforme('consultarDetallesActividades', '#m_consultarDetallesActividades')" />
</fieldset>
<fieldset id="m_guardarHistoricoEvaluacion"><legend>Guardar una evaluación de aptitud física</legend>
<label>Evaluaciones (JSON) <input type="text" data-parametro="data" data-tipo="json" value='[]' /></label>
<input type="button" value="Guardar evaluación" onclick="consultarInforme('guardarHistoricoEvaluacion', '#m_guardarHistoricoEvaluacion')" />
</fieldset>
<fieldset id="m_consultarHistoricoEvaluacion"><legend>Evaluaciones del cliente</legend>
<label>Identificación <input type="text" data-parametro="idPersona" /></label>
<input type="button" value="Consultar evaluaciones" onclick="consultarInforme('consultarHistoricoEvaluacion', '#m_consultarHistoricoEvaluacion')" />
</fieldset>
<h4>Plan de alimentación</h4>
<fieldset id="m_saveFeedingPlan"><legend>Guardar el plan de alimentación</legend>
<label>Plan (JSON) <input type="text" data-parametro="data" data-tipo="json" value='{}' /></label>
<input type="button" value="Guardar plan de alimentación" onclick="consultarInforme('saveFeedingPlan', '#m_saveFeedingPlan')" />
</fieldset>
<fieldset id="m_SendFeedingPlanHistorical"><legend>Enviar un plan de alimentación anterior</legend>
<label>Guía nutricional <input type="text" data-parametro="nutritionGuideId" data-tipo="entero" /></label>
<label>Contenido (HTML) <input type="text" data-parametro="html" /></label>
<input type="button" value="Enviar plan" onclick="consultarInforme('SendFeedingPlanHistorical', '#m_SendFeedingPlanHistorical')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
