// The staff report pages: the page's web method (LoadDataReport and the like) takes the filters of the page's form,
// each field named by data-parametro as the method's parameter ("opts.dateFrom": a member of the parameter opts;
// data-tipo "entero": a number; a checkbox: true/false; the rest as text, dates yyyy-MM-dd), and answers a list of rows, or an object holding lists and totals; each list
// shows as a table in #resultadoInforme (an object within it: its fields as a one-row table). A null or empty answer shows "No hay datos para mostrar", as the report
// viewer page (vistaFacturaporTurno) says it; an error shows the code's message.
// The pages whose code is web methods (administration, masters, settings, the kiosk) use it too: one block of fields
// for each method, named by ambito (a selector, which may name several blocks), whose fields alone are sent (data-tipo "numero": a decimal; "json": a list or object written as
// JSON; "fecha": a date, left out when empty; data-nulo: an empty number is null); an answer of JSON text shows as
// the list or object it holds; a yes/no or other text answer (a save's result) shows as the site's message.
// A field may stand for several parameters (names separated by spaces); a field named "lista[].campo" is a member of
// the one item of the list parameter "lista" (the list may itself be a member: "objeto.lista[].campo"), and a select
// of several choices (multiple) sends one item for each chosen value; a file field sends its file as a data URL (data:image/png;base64,...),
// or its base64 text alone where marked data-base64;
// a field marked data-respuesta takes that column of the answer's first row (a list: the option of that value, or
// else of that text).
function consultarInforme(metodo, ambito) {
    var datos = {}, lecturas = [];
    $(ambito || document).find('[data-parametro]').each(function () {
        var campo = $(this), valor, tipo = campo.attr('data-tipo');
        if (campo.is(':checkbox')) valor = campo.is(':checked');
        else if (campo.is('select[multiple]')) valor = $.map(campo.val() || [], function (v) { return tipo === 'entero' ? parseInt(v, 10) : v; });
        else if ((tipo === 'entero' || tipo === 'numero') && campo.val() === '' && campo.is('[data-nulo]')) valor = null;
        else if (tipo === 'entero') valor = parseInt(campo.val() || '0', 10);
        else if (tipo === 'numero') valor = parseFloat(campo.val() || '0');
        else if (tipo === 'json') valor = campo.val() ? JSON.parse(campo.val()) : null;
        else if (tipo === 'fecha' && campo.val() === '') return;
        else valor = campo.val();
        var archivo = campo.is(':file') ? this.files[0] : null;
        $.each(campo.attr('data-parametro').split(' '), function (i, parametro) {
            var nombre = parametro.split('.'), destino = datos, lista = null, clave = nombre.pop();
            $.each(nombre, function (i, parte) {
                var raiz = parte.replace('[]', '');
                if (/\[\]$/.test(parte)) destino = (lista = destino[raiz] = destino[raiz] || [{}])[0];
                else destino = destino[raiz] = destino[raiz] || {};
            });
            if (lista && $.isArray(valor)) { lista.splice(0, lista.length); $.each(valor, function (i, v) { var item = {}; item[clave] = v; lista.push(item); }); return; }
            destino[clave] = campo.is(':file') ? '' : valor;
            if (archivo) {
                var lectura = $.Deferred(), lector = new FileReader();
                lector.onload = function () { destino[clave] = campo.is('[data-base64]') ? lector.result.split(',')[1] : lector.result; lectura.resolve(); };
                lector.readAsDataURL(archivo); lecturas.push(lectura);
            }
        });
    });
    $.when.apply($, lecturas).then(function () {
        // A method that takes its object as JSON text (data-texto on the block names it; data-arreglo: a list of it).
        var bloque = $(ambito || []), texto = bloque.attr('data-texto');
        if (texto) datos[texto] = JSON.stringify(bloque.is('[data-arreglo]') ? [datos[texto]] : datos[texto]);
        llamarPagina(metodo, datos, mostrarInforme);
    });
}
// Posts datos to the page's web method (a method named by its path, /Admin/Version.aspx/GetApplicationsServer, is
// another page's) and hands its answer to hecho; an error shows the code's message.
function llamarPagina(metodo, datos, hecho) {
    $.ajax({ type: 'POST', url: metodo.charAt(0) === '/' ? metodo : window.location.pathname + '/' + metodo, data: JSON.stringify(datos),
             contentType: 'application/json; charset=utf-8', dataType: 'json' })
        .done(function (respuesta) { hecho(respuesta.d); })
        .fail(function (x) { MostrarError(x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
}

// The branches of the company chosen in the list empresa (its nit), from the page's own CargarSucursales, into the branch
// list(s) destino, whose first option ("Todas", 0) stays.
function sucursalesInforme(empresa, destino) {
    llamarPagina('CargarSucursales', { nit: $(empresa).val() || '' }, function (filas) {
        $(destino).find('option:gt(0)').remove();
        $.each(filas || [], function (i, s) { $(destino).append($('<option>').val(s.Value).text(s.Description)); });
    });
}

function mostrarInforme(datos) {
    var destino = $('#resultadoInforme').empty();
    if (typeof datos === 'string' && /^\s*[\[{]/.test(datos)) {
        try { datos = JSON.parse(datos); } catch (e) { }
    }
    if (datos !== null && datos !== undefined && typeof datos !== 'object') {
        // "Exitoso,message" or "Error,message", as the code's save methods answer, shows as that title and message.
        var texto = String(datos), coma = texto.indexOf(',');
        if (coma > 0 && !/\s/.test(texto.substring(0, coma))) abrirError(texto.substring(0, coma), texto.substring(coma + 1));
        else abrirError('Resultado', texto);
        return;
    }
    if (datos === null || datos === undefined || ($.isArray(datos) && datos.length === 0)) {
        destino.text('No hay datos para mostrar');
        return;
    }
    if ($.isArray(datos)) {
        $('[data-respuesta]').each(function () {
            var campo = $(this), valor = datos[0][campo.attr('data-respuesta')];
            campo.val(valor);
            if (campo.is('select') && campo.val() === null) campo.find('option').filter(function () { return $(this).text() === String(valor); }).prop('selected', true);
        });
        destino.append(tablaInforme(datos)); return;
    }
    $.each(datos, function (nombre, valor) {
        if (nombre === '__type') return;
        if ($.isArray(valor)) destino.append($('<h3>').text(nombre), valor.length ? tablaInforme(valor) : $('<p>').text('No hay datos para mostrar'));
        else if (valor !== null && typeof valor !== 'object') destino.append($('<p>').text(nombre + ': ' + valor));
        else if (valor !== null) destino.append($('<h3>').text(nombre), tablaInforme([valor]));
    });
}

function tablaInforme(filas) {
    // A list of plain values (text, numbers) shows as one column.
    if (filas[0] === null || typeof filas[0] !== 'object') filas = $.map(filas, function (v) { return { valor: v }; });
    var columnas = $.grep(Object.keys(filas[0]), function (c) { return c !== '__type'; });
    var tabla = $('<table border="1">'), encabezado = $('<tr>');
    $.each(columnas, function (i, c) { encabezado.append($('<th>').text(c)); });
    tabla.append(encabezado);
    $.each(filas, function (i, fila) {
        var tr = $('<tr>');
        $.each(columnas, function (j, c) { tr.append(celdaInforme(fila[c])); });
        tabla.append(tr);
    });
    return tabla;
}

// A cell of a row: a list within it (the payment forms of a figure, the values of a day, the plans of a branch) shows as
// a table inside the cell, an object as a one-row table; any other value as text.
function celdaInforme(valor) {
    var celda = $('<td>');
    if ($.isArray(valor)) return valor.length ? celda.append(tablaInforme(valor)) : celda;
    if (valor !== null && typeof valor === 'object') return celda.append(tablaInforme([valor]));
    return celda.text(valorInforme(valor));
}

// A date of the answer (\/Date(ms)\/) as yyyy/MM/dd; a date before the year 400 (DateTime.MinValue and the like: an empty date of the code) as nothing.
function valorInforme(valor) {
    var fecha = typeof valor === 'string' ? /^\/Date\((-?\d+)\)\/$/.exec(valor) : null;
    if (valor === null) return '';
    if (!fecha) return valor;
    var ms = parseInt(fecha[1], 10);
    return ms < -50000000000000 ? '' : new Date(ms).toISOString().substring(0, 10).replace(/-/g, '/');
}
