<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_ContratoPlan" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<script>
// The page's own script: the signed contract that CargarReporte answers shows as the document it is: the contract's
// text (HTML), the client, plan and branch, and the client's signature and fingerprint (base64 images) drawn.
var mostrarRespuesta = mostrarInforme;
mostrarInforme = function (datos) {
    if (!$.isArray(datos) || !datos.length || datos[0].TEXTO_CONTRATO === undefined) { mostrarRespuesta(datos); return; }
    var destino = $('#resultadoInforme').empty();
    $.each(datos, function (i, c) {
        var doc = $('<div class="contrato">').appendTo(destino);
        doc.append($('<h2>').text(c.Title || c.TIPOCONTRATO));
        doc.append($('<p>').text(c.NOMBRE + ', identificación ' + c.ID + '. Plan ' + c.TIPOPLAN + ' (factura ' + c.NUMEROPLAN + '), sede ' + c.SUCURSAL + '. Firmado el ' + c.FECHA + '.'));
        doc.append($('<div>').html(c.TEXTO_CONTRATO));
        if (c.FIRMA_CLIENTE) doc.append($('<p>').text('Firma del cliente'), $('<img alt="Firma del cliente">').attr('src', 'data:image/png;base64,' + c.FIRMA_CLIENTE));
        if (c.Huella_Cliente) doc.append($('<p>').text('Huella del cliente'), $('<img alt="Huella del cliente">').attr('src', 'data:image/png;base64,' + c.Huella_Cliente));
    });
};
</script>
<h3><%= HttpUtility.HtmlEncode(strTipo) %></h3>
<p><%= HttpUtility.HtmlEncode(Nombre) %></p>
<fieldset id="m_CargarReporte"><legend>Contrato</legend>
<input type="hidden" data-parametro="rpt.cdgimnasio" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idcdgimnasio) %>" />
<input type="hidden" data-parametro="rpt.identificacion" value="<%= HttpUtility.HtmlAttributeEncode(varId) %>" />
<input type="hidden" data-parametro="rpt.idContrato" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idContrato) %>" />
<input type="button" value="Descargar" onclick="consultarInforme('CargarReporte', '#m_CargarReporte')" />
</fieldset>
<fieldset id="m_Preguntas"><legend>Cuestionario del contrato</legend>
<input type="hidden" data-parametro="cdcontrato" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idContrato) %>" />
<input type="hidden" data-parametro="cdgimnasio" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idcdgimnasio) %>" />
<input type="button" value="Ver cuestionario" onclick="consultarInforme('Preguntas', '#m_Preguntas')" />
</fieldset>
<fieldset id="m_CargarDatos"><legend>Gimnasio</legend>
<input type="hidden" data-parametro="cdgimnasio" data-tipo="entero" value="<%= HttpUtility.HtmlAttributeEncode(idcdgimnasio) %>" />
<input type="button" value="Datos del gimnasio" onclick="consultarInforme('CargarDatos', '#m_CargarDatos')" />
</fieldset>
<fieldset id="m_cargarClientesGen"><legend>Buscar cliente (personal del gimnasio)</legend>
<p>Identificación o nombre <input type="text" data-parametro="cc" /></p>
<input type="button" value="Buscar cliente" onclick="consultarInforme('cargarClientesGen', '#m_cargarClientesGen')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
