// The site's messages to its user. The pages' code registers start-up scripts that call abrirError(title, message),
// MostrarError(message) and cerrarLoadingModal(), and leaves "Title,message" in the hidden field hdMensajeError;
// each message shows as text at the top of the page.
function abrirError(titulo, mensaje) {
    var div = document.getElementById('divMensajeSitio');
    if (!div) {
        div = document.createElement('div');
        div.id = 'divMensajeSitio';
        div.setAttribute('role', 'alert');
        document.body.insertBefore(div, document.body.firstChild);
    }
    div.textContent = titulo + ': ' + mensaje;
}
function MostrarError(mensaje) { abrirError('Error', mensaje); }
// The plain pages show no loading window, so there is none to close.
function cerrarLoadingModal() { }
document.addEventListener('DOMContentLoaded', function () {
    var campos = document.querySelectorAll('input[type=hidden][id$="hdMensajeError"]');
    for (var i = 0; i < campos.length; i++) {
        var valor = campos[i].value, coma = valor.indexOf(',');
        if (valor) abrirError(coma < 0 ? 'Error' : valor.substring(0, coma), valor.substring(coma + 1));
    }
});
