// The member's appointment detail pages (Cliente/HistoriaClinica/DetalleCita, Cliente/CitaMedica/
// Cliente_HistoriaClinica_DetalleCita), opened from the member's clinical history with the consultation's code (idcita):
// their web methods give the appointment and patient's data, the objectives, the antecedents and the diagnoses, each
// shown in #divDetalle in that order. Needs informes.js (llamarPagina, tablaInforme).
$.ajaxPrefilter(function (o) { o.url = o.url.replace(/^\/\/+/, '/'); }); // the menu may link the page as //Cliente/...
$(function () {
    var cita = new URLSearchParams(location.search).get('idcita') || '';
    var secciones = [['CargarDatosPaciente', 'Datos de la cita y del paciente', { idcita: cita }],
                     ['CargarObjetivosPaciente', 'Objetivos', { idcita: parseInt(cita || '0', 10) }],
                     ['CargarDatosAntecedentesPersonales', 'Antecedentes personales', { idcita: cita }],
                     ['CargarDatosAntecedentesFamiliares', 'Antecedentes familiares', { idcita: cita }],
                     ['CargarDatosAntecedentesDeportivos', 'Antecedentes deportivos', { idcita: cita }],
                     ['CargarDatosAntecedentesOcupacionales', 'Antecedentes ocupacionales', { idcita: cita }],
                     ['CargarDatosDiagnosticos', 'Diagnósticos', { idcita: cita }]];
    function siguiente(i) {
        if (i >= secciones.length) return;
        llamarPagina(secciones[i][0], secciones[i][2], function (datos) {
            var d = $('<div>').append($('<h4>').text(secciones[i][1]));
            if (!datos || ($.isArray(datos) && !datos.length)) d.append($('<p>').text('No hay datos para mostrar'));
            else if ($.isArray(datos)) d.append(tablaInforme(datos));
            else $.each(datos, function (campo, valor) { if (campo !== '__type') d.append($('<p>').text(campo + ': ' + (valor === null ? '' : valor))); });
            $('#divDetalle').append(d);
            siguiente(i + 1);
        });
    }
    siguiente(0);
});
