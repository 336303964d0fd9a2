// Loads a saved record into a page's form, for the pages whose client script is missing (the administrator's area and the
// staff's administration pages): the page's web method (metodo) takes the fields of ambito named by data-parametro
// (data-tipo "entero": a number; the rest as text), and its answer (an object, a list whose first row is taken, or JSON
// text holding either) fills each field of destino marked data-respuesta with that member: a checkbox is checked by a
// true value, a date (\/Date(ms)\/) shows as yyyy-MM-dd. The save then goes through consultarInforme (Scripts/informes.js).
function cargarFormulario(metodo, ambito, destino) {
    var datos = {};
    $(ambito).find('[data-parametro]').each(function () {
        var campo = $(this);
        datos[campo.attr('data-parametro')] = campo.attr('data-tipo') === 'entero' ? parseInt(campo.val() || '0', 10) : campo.val();
    });
    $.ajax({ type: 'POST', url: window.location.pathname + '/' + metodo, data: JSON.stringify(datos),
             contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (respuesta) {
            var fila = respuesta.d;
            if (typeof fila === 'string' && /^\s*[\[{]/.test(fila)) fila = JSON.parse(fila);
            if ($.isArray(fila)) fila = fila[0];
            if (fila === null || fila === undefined) { abrirError('Resultado', 'No hay datos para mostrar'); return; }
            $(destino).find('[data-respuesta]').each(function () {
                var campo = $(this), valor = fila[campo.attr('data-respuesta')];
                var fecha = typeof valor === 'string' ? /^\/Date\((-?\d+)\)\/$/.exec(valor) : null;
                if (fecha) valor = new Date(parseInt(fecha[1], 10)).toISOString().substring(0, 10);
                if (campo.is(':checkbox')) campo.prop('checked', valor === true || valor === 1 || valor === 'true' || valor === 'True');
                else campo.val(valor === null || valor === undefined ? '' : String(valor));
            });
        })
        .fail(function (x) { MostrarError(x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
}
