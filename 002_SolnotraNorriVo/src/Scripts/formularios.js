// Loads a saved record into a page's form, for the pages whose client script is missing (the administrator's area and the
// staff's administration pages): the page's web method (metodo) takes the fields of ambito named by data-parametro
// (data-tipo "entero": a number; the rest as text), and its answer (an object, a list whose first row is taken, or JSON
// text holding either) fills each field of destino marked data-respuesta with that member: a checkbox is checked by a
// true value, a date (\/Date(ms)\/) shows as yyyy-MM-dd; a member of a member is named "objeto.miembro", the members of a
// list's items "lista[].miembro" (a select of several choices shows them chosen); a field of data-tipo "json" takes the
// member written as JSON, and keeps its own value where the answer has none. The save then goes through consultarInforme (Scripts/informes.js).
// llenarLista fills a select (lista) with the list a web method answers: each item's member clave as the value, texto as
// the text. A method named by its path (/Admin/Version.aspx/GetApplicationsServer) is another page's; an ambito given as
// an object is sent as the method's parameters.
function llamarMetodo(metodo, ambito, hecho) {
    var datos = $.isPlainObject(ambito) ? ambito : {};
    if (!$.isPlainObject(ambito)) $(ambito || []).find('[data-parametro]').each(function () {
        var campo = $(this);
        datos[campo.attr('data-parametro')] = campo.attr('data-tipo') === 'entero' ? parseInt(campo.val() || '0', 10) : campo.val();
    });
    llamarPagina(metodo, datos, hecho);
}
function llenarLista(metodo, ambito, lista, clave, texto) {
    llamarMetodo(metodo, ambito, function (filas) {
        var select = $(lista).empty().append($('<option>').val($(lista).is('[data-nulo]') ? '' : '0').text('Seleccione'));
        $.each(filas || [], function (i, fila) { select.append($('<option>').val(fila[clave]).text(fila[texto])); });
    });
}
function cargarFormulario(metodo, ambito, destino) {
    llamarMetodo(metodo, ambito, function (fila) {
        if (typeof fila === 'string' && /^\s*[\[{]/.test(fila)) fila = JSON.parse(fila);
        if ($.isArray(fila)) fila = fila[0];
        if (fila === null || fila === undefined) { abrirError('Resultado', 'No hay datos para mostrar'); return; }
        $(destino).find('[data-respuesta]').each(function () {
            var campo = $(this), valor = fila;
            $.each(campo.attr('data-respuesta').split('.'), function (i, parte) {
                var nombre = parte.replace('[]', '');
                valor = $.isArray(valor) ? $.map(valor, function (item) { return item[nombre]; }) : valor === null || valor === undefined ? valor : valor[nombre];
            });
            var fecha = typeof valor === 'string' ? /^\/Date\((-?\d+)\)\/$/.exec(valor) : null;
            if (fecha) valor = new Date(parseInt(fecha[1], 10)).toISOString().substring(0, 10);
            if (campo.attr('data-tipo') === 'json') { if (valor !== null && valor !== undefined) campo.val(JSON.stringify(valor, function (k, v) { return k === '__type' ? undefined : v; })); }
            else if (campo.is(':checkbox')) campo.prop('checked', valor === true || valor === 1 || valor === 'true' || valor === 'True');
            else campo.val($.isArray(valor) ? $.map(valor, String) : valor === null || valor === undefined ? '' : String(valor));
        });
    });
}
