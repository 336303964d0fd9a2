// The print of a clinical history as the print pages' methods answer it (header, consultation and their lists): an
// object shows as its named values, a list as its items; empty values are left out. Used by the staff's and the
// members' print pages.
function nombreHistoria(n) { return String(n).replace(/([a-z])([A-Z])/g, '$1 $2'); }
function pintarHistoria(valor) {
    if ($.isArray(valor)) {
        if (!valor.length) return null;
        if (typeof valor[0] !== 'object') return $('<p>').text(valor.join(', '));
        return $('<div>').append($.map(valor, function (v) { return pintarHistoria(v); }));
    }
    var dl = $('<dl>');
    $.each(valor || {}, function (k, v) {
        if (k === '__type' || v === null || v === '' || v === undefined) return;
        if (typeof v === 'object') { var d = pintarHistoria(v); if (d) dl.append($('<dt>').text(nombreHistoria(k)), $('<dd>').append(d)); }
        else dl.append($('<dt>').text(nombreHistoria(k)), $('<dd>').text(valorInformeHistoria(v)));
    });
    return dl;
}
function valorInformeHistoria(v) { var f = typeof v === 'string' ? /^\/Date\((-?\d+)\)\/$/.exec(v) : null; return f ? new Date(parseInt(f[1], 10)).toISOString().substring(0, 10) : v; }
// The signatures of the professionals (getSignature), as images of their base64 text.
function pintarFirmas(destino, firmas) {
    $.each(firmas || [], function (i, s) {
        $(destino).append($('<p>').text('Firma del profesional ' + s.employedID + ' (registro ' + (s.register || '') + ')'),
            s.signature ? $('<img>').attr('src', 'data:image/png;base64,' + s.signature) : '');
    });
}
