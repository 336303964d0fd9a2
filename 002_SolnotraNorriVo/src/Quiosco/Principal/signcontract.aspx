<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Quiosco_GymSoftmodulo.master" Inherits="Solnotra.NorriVo.Quiosco.Principal.signcontract" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="cliente">
<p>Gimnasio <input type="text" data-parametro="cdgimnasio jsonClase.cdgimnasio" data-tipo="entero" /></p>
<p>Sede <input type="text" data-parametro="IdSucursal jsonClase.dtcont_sucursal_plan" data-tipo="entero" /></p>
<p>Factura del plan <input type="text" data-parametro="codplan jsonClase.dtcont_numero_plan" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="identificacion jsonClase.dtcont_doc_cliente" /></p>
<input type="button" value="Ver contrato" onclick="consultarInforme('ConsultarContratosPlan', '#cliente')" />
</div>
<div id="firma">
<p>Texto del contrato <textarea data-parametro="jsonClase.dtcont_txtContrato" data-respuesta="cont_texto" rows="4" cols="60"></textarea></p>
<p>Firma (imagen PNG) <input type="file" accept="image/png" data-parametro="jsonClase.dtcont_firma_cliente" /></p>
<input type="hidden" data-parametro="tipofirma" value="F" />
<input type="button" value="Firmar" onclick="consultarInforme('GuardarFirmacontrato', '#firma, #cliente')" />
</div>
<fieldset id="m_ValidarExistenciaHuellaCliente"><legend>Huella</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="identificacion" /></p>
<p>Huella leída (plantilla del lector, base64) <input type="text" data-parametro="huella" /></p>
<input type="button" value="Validar huella" onclick="consultarInforme('ValidarExistenciaHuellaCliente', '#m_ValidarExistenciaHuellaCliente')" />
</fieldset>
<fieldset id="m_getConfigurationServer"><legend>Configuración del quiosco</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Sede <input type="text" data-parametro="branchId" data-tipo="entero" /></p>
<input type="button" value="Ver configuración" onclick="consultarInforme('getConfigurationServer', '#m_getConfigurationServer')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
