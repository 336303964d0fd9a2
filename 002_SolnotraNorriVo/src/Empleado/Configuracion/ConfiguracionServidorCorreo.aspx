<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionServidorCorreo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_selectInfoMailServer"><legend>selectInfoMailServer</legend>
<input type="button" value="selectInfoMailServer" onclick="consultarInforme('selectInfoMailServer', '#m_selectInfoMailServer')" />
</fieldset>
<fieldset id="m_saveInfoMailServer"><legend>saveInfoMailServer</legend>
<label for="saveInfoMailServer_objMailServer_cdgimnasio">cdgimnasio</label> <input type="number" id="saveInfoMailServer_objMailServer_cdgimnasio" data-parametro="objMailServer.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveInfoMailServer_objMailServer_sc_ServidorSMTP">sc_ServidorSMTP</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ServidorSMTP" data-parametro="objMailServer.sc_ServidorSMTP" />
<label for="saveInfoMailServer_objMailServer_sc_Puerto">sc_Puerto</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_Puerto" data-parametro="objMailServer.sc_Puerto" data-tipo="entero" value="0" />
<label for="saveInfoMailServer_objMailServer_sc_Usuario">sc_Usuario</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_Usuario" data-parametro="objMailServer.sc_Usuario" />
<label for="saveInfoMailServer_objMailServer_sc_Password">sc_Password</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_Password" data-parametro="objMailServer.sc_Password" />
<label for="saveInfoMailServer_objMailServer_sc_bool_modificado">sc_bool_modificado</label> <input type="checkbox" id="saveInfoMailServer_objMailServer_sc_bool_modificado" data-parametro="objMailServer.sc_bool_modificado" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_login">sc_ModCom_confenv_SMS_login</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_login" data-parametro="objMailServer.sc_ModCom_confenv_SMS_login" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_pwd">sc_ModCom_confenv_SMS_pwd</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_pwd" data-parametro="objMailServer.sc_ModCom_confenv_SMS_pwd" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_codigopais">sc_ModCom_confenv_SMS_codigopais</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_SMS_codigopais" data-parametro="objMailServer.sc_ModCom_confenv_SMS_codigopais" data-tipo="entero" data-nulo="" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_login">sc_ModCom_confenv_MAIL_login</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_login" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_login" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_pwd">sc_ModCom_confenv_MAIL_pwd</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_pwd" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_pwd" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxFromId">sc_ModCom_confenv_MAIL_mailboxFromId</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxFromId" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_mailboxFromId" data-tipo="entero" data-nulo="" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxReplyId">sc_ModCom_confenv_MAIL_mailboxReplyId</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxReplyId" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_mailboxReplyId" data-tipo="entero" data-nulo="" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxReportId">sc_ModCom_confenv_MAIL_mailboxReportId</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_mailboxReportId" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_mailboxReportId" data-tipo="entero" data-nulo="" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_packageId">sc_ModCom_confenv_MAIL_packageId</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_packageId" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_packageId" data-tipo="entero" data-nulo="" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_apiKey">sc_ModCom_confenv_MAIL_apiKey</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_apiKey" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_apiKey" />
<label for="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_URL">sc_ModCom_confenv_MAIL_URL</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_ModCom_confenv_MAIL_URL" data-parametro="objMailServer.sc_ModCom_confenv_MAIL_URL" />
<label for="saveInfoMailServer_objMailServer_sc_txtRemitente">sc_txtRemitente</label> <input type="text" id="saveInfoMailServer_objMailServer_sc_txtRemitente" data-parametro="objMailServer.sc_txtRemitente" />
<label for="saveInfoMailServer_objMailServer_bits_replica">bits_replica</label> <input type="text" id="saveInfoMailServer_objMailServer_bits_replica" data-parametro="objMailServer.bits_replica" />
<label for="saveInfoMailServer_objMailServer_sc_bitInactivo">sc_bitInactivo</label> <input type="checkbox" id="saveInfoMailServer_objMailServer_sc_bitInactivo" data-parametro="objMailServer.sc_bitInactivo" />
<label for="saveInfoMailServer_objMailServer_sc_intPriority">sc_intPriority</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_intPriority" data-parametro="objMailServer.sc_intPriority" data-tipo="entero" value="0" />
<label for="saveInfoMailServer_objMailServer_sc_intContEnvios">sc_intContEnvios</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_intContEnvios" data-parametro="objMailServer.sc_intContEnvios" data-tipo="entero" value="0" />
<label for="saveInfoMailServer_objMailServer_sc_intLimiteEnvioMasivo">sc_intLimiteEnvioMasivo</label> <input type="number" id="saveInfoMailServer_objMailServer_sc_intLimiteEnvioMasivo" data-parametro="objMailServer.sc_intLimiteEnvioMasivo" data-tipo="entero" value="0" />
<label for="saveInfoMailServer_objMailServer_int_codigoPFM">int_codigoPFM</label> <input type="number" id="saveInfoMailServer_objMailServer_int_codigoPFM" data-parametro="objMailServer.int_codigoPFM" data-tipo="entero" data-nulo="" />
<input type="button" value="saveInfoMailServer" onclick="consultarInforme('saveInfoMailServer', '#m_saveInfoMailServer')" />
</fieldset>
<fieldset id="m_obtenerSmsEnviados"><legend>obtenerSmsEnviados</legend>
<label for="obtenerSmsEnviados_fechaInicial">fechaInicial</label> <input type="date" id="obtenerSmsEnviados_fechaInicial" data-parametro="fechaInicial" value="2026-12-13" />
<label for="obtenerSmsEnviados_fechaFinal">fechaFinal</label> <input type="date" id="obtenerSmsEnviados_fechaFinal" data-parametro="fechaFinal" value="2026-12-13" />
<input type="button" value="obtenerSmsEnviados" onclick="consultarInforme('obtenerSmsEnviados', '#m_obtenerSmsEnviados')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
