<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Quiosco_GymSoftmodulo.master" Inherits="Solnotra.NorriVo.Quiosco.Principal.SignContracts" %>
<asp:Content ID="Content2" ContentPlaceHolderID="head" runat="server"><script src="/Scripts/informes.js"></script></asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="cliente">
<p>Gimnasio <input type="text" data-parametro="gymId contractList[].cdgimnasio" data-tipo="entero" /></p>
<p>Sede <input type="text" data-parametro="branchId contractList[].dtcont_sucursal_plan" data-tipo="entero" /></p>
<p>Factura del plan <input type="text" data-parametro="invoiceId contractList[].dtcont_numero_plan" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="clientId contractList[].dtcont_doc_cliente" /></p>
<input type="hidden" data-parametro="hasPreInvoice" value="false" /><input type="hidden" data-parametro="preInvoiceId" data-tipo="entero" value="0" />
<input type="button" value="Ver contratos por firmar" onclick="consultarInforme('GetContractsToSign', '#cliente')" />
</div>
<div id="firma">
<p>Contrato <input type="text" data-parametro="contractList[].dtcont_FKcontrato" data-respuesta="id" data-tipo="entero" /></p>
<p>Texto del contrato <textarea data-parametro="contractList[].dtcont_txtContrato" data-respuesta="contractText" rows="4" cols="60"></textarea></p>
<p>Firma (imagen PNG) <input type="file" accept="image/png" data-parametro="contractList[].dtcont_firma_cliente" /></p>
<input type="hidden" data-parametro="tipofirma" value="D" />
<input type="button" value="Firmar" onclick="consultarInforme('GuardarFirmacontrato', '#firma, #cliente')" />
</div>
<fieldset id="m_ConsultarContratosPlan"><legend>Contrato del plan</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Sede <input type="text" data-parametro="IdSucursal" data-tipo="entero" /></p>
<p>Factura del plan <input type="text" data-parametro="codplan" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="identificacion" /></p>
<input type="button" value="Ver contrato del plan" onclick="consultarInforme('ConsultarContratosPlan', '#m_ConsultarContratosPlan')" />
</fieldset>
<fieldset id="m_ConsultarClientesAcudiente"><legend>Firma del acudiente</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" /></p>
<p>Identificación <input type="text" data-parametro="ID" /></p>
<input type="button" value="¿Firma su acudiente?" onclick="consultarInforme('ConsultarClientesAcudiente', '#m_ConsultarClientesAcudiente')" />
</fieldset>
<fieldset id="m_ValidarExistenciaHuellaCliente"><legend>Huella</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Identificación <input type="text" data-parametro="identificacion" /></p>
<p>Huella leída (plantilla del lector, base64) <input type="text" data-parametro="huella" /></p>
<input type="button" value="Validar huella" onclick="consultarInforme('ValidarExistenciaHuellaCliente', '#m_ValidarExistenciaHuellaCliente')" />
</fieldset>
<fieldset id="m_getConfigurationServer"><legend>Configuración del quiosco</legend>
<p>Gimnasio <input type="text" data-parametro="cdgimnasio" data-tipo="entero" /></p>
<p>Sede <input type="text" data-parametro="branchId" data-tipo="entero" /></p>
<input type="hidden" data-parametro="hasPreInvoice" value="false" /><input type="hidden" data-parametro="preInvoiceId" data-tipo="entero" value="0" />
<input type="button" value="Ver configuración" onclick="consultarInforme('getConfigurationServer', '#m_getConfigurationServer')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
