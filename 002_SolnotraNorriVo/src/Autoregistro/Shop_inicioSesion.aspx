<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script><script src="/Scripts/informes.js"></script>
<script>
// The page's own script: the gym of the page's address (id) fills the fields of the parameters that take it.
$(function () {
    var id = (/[?&]id=(\d+)/i.exec(location.search) || [])[1];
    if (id) $('[data-parametro]').filter(function () { return /^(cdgimnasio|gymId|cdgym|cdGym|gym|IdGym|idgym|datosRegistro\.cdgimnasio)$/.test($(this).attr('data-parametro')); }).val(id);
});
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
<h2>Iniciar sesión en la tienda</h2>
<div id="resultadoInforme"></div>
<fieldset id="m_ValidarUsuarioIngreso"><legend>ValidarUsuarioIngreso</legend>
<label for="ValidarUsuarioIngreso_usuario">usuario</label> <input type="text" id="ValidarUsuarioIngreso_usuario" data-parametro="usuario" />
<label for="ValidarUsuarioIngreso_clave">clave</label> <input type="text" id="ValidarUsuarioIngreso_clave" data-parametro="clave" />
<label for="ValidarUsuarioIngreso_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidarUsuarioIngreso_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="ValidarUsuarioIngreso" onclick="consultarInforme('ValidarUsuarioIngreso', '#m_ValidarUsuarioIngreso')" />
</fieldset>
<fieldset id="m_RecuperarContrasena"><legend>RecuperarContrasena</legend>
<label for="RecuperarContrasena_usuario">usuario</label> <input type="text" id="RecuperarContrasena_usuario" data-parametro="usuario" />
<label for="RecuperarContrasena_email">email</label> <input type="text" id="RecuperarContrasena_email" data-parametro="email" />
<label for="RecuperarContrasena_cdgimnasio">cdgimnasio</label> <input type="number" id="RecuperarContrasena_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="RecuperarContrasena" onclick="consultarInforme('RecuperarContrasena', '#m_RecuperarContrasena')" />
</fieldset>
<fieldset id="m_ValidarRegistro"><legend>ValidarRegistro</legend>
<label for="ValidarRegistro_ID">ID</label> <input type="text" id="ValidarRegistro_ID" data-parametro="ID" />
<label for="ValidarRegistro_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidarRegistro_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="ValidarRegistro" onclick="consultarInforme('ValidarRegistro', '#m_ValidarRegistro')" />
</fieldset>
<fieldset id="m_RegistrodeCliente"><legend>RegistrodeCliente</legend>
<label for="RegistrodeCliente_id">id</label> <input type="text" id="RegistrodeCliente_id" data-parametro="id" />
<label for="RegistrodeCliente_cdgimnasio">cdgimnasio</label> <input type="number" id="RegistrodeCliente_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="RegistrodeCliente_registro">registro</label> <input type="number" id="RegistrodeCliente_registro" data-parametro="registro" data-tipo="entero" value="0" />
<label for="RegistrodeCliente_contrasena">contrasena</label> <input type="text" id="RegistrodeCliente_contrasena" data-parametro="contrasena" />
<label for="RegistrodeCliente_contrasena_conf">contrasena_conf</label> <input type="text" id="RegistrodeCliente_contrasena_conf" data-parametro="contrasena_conf" />
<input type="button" value="RegistrodeCliente" onclick="consultarInforme('RegistrodeCliente', '#m_RegistrodeCliente')" />
</fieldset>
<fieldset id="m_ValidarIdRegistro"><legend>ValidarIdRegistro</legend>
<label for="ValidarIdRegistro_registro">registro</label> <input type="text" id="ValidarIdRegistro_registro" data-parametro="registro" />
<label for="ValidarIdRegistro_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidarIdRegistro_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="ValidarIdRegistro" onclick="consultarInforme('ValidarIdRegistro', '#m_ValidarIdRegistro')" />
</fieldset>
<fieldset id="m_ValidateUserSocialNetwork"><legend>ValidateUserSocialNetwork</legend>
<label for="ValidateUserSocialNetwork_gymId">gymId</label> <input type="number" id="ValidateUserSocialNetwork_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<label for="ValidateUserSocialNetwork_socialNetworkId">socialNetworkId</label> <input type="number" id="ValidateUserSocialNetwork_socialNetworkId" data-parametro="socialNetworkId" data-tipo="entero" value="0" />
<label for="ValidateUserSocialNetwork_user">user</label> <input type="text" id="ValidateUserSocialNetwork_user" data-parametro="user" />
<label for="ValidateUserSocialNetwork_userAppId">userAppId</label> <input type="text" id="ValidateUserSocialNetwork_userAppId" data-parametro="userAppId" />
<label for="ValidateUserSocialNetwork_token">token</label> <input type="text" id="ValidateUserSocialNetwork_token" data-parametro="token" />
<input type="button" value="ValidateUserSocialNetwork" onclick="consultarInforme('ValidateUserSocialNetwork', '#m_ValidateUserSocialNetwork')" />
</fieldset>
<fieldset id="m_GetActiveSocialNetworks"><legend>GetActiveSocialNetworks</legend>
<label for="GetActiveSocialNetworks_gymId">gymId</label> <input type="number" id="GetActiveSocialNetworks_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<input type="button" value="GetActiveSocialNetworks" onclick="consultarInforme('GetActiveSocialNetworks', '#m_GetActiveSocialNetworks')" />
</fieldset>
<fieldset id="m_validateUserInformationServer"><legend>validateUserInformationServer</legend>
<label for="validateUserInformationServer_usuario">usuario</label> <input type="text" id="validateUserInformationServer_usuario" data-parametro="usuario" />
<label for="validateUserInformationServer_email">email</label> <input type="text" id="validateUserInformationServer_email" data-parametro="email" />
<label for="validateUserInformationServer_cdgimnasio">cdgimnasio</label> <input type="number" id="validateUserInformationServer_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="validateUserInformationServer" onclick="consultarInforme('validateUserInformationServer', '#m_validateUserInformationServer')" />
</fieldset>
<fieldset id="m_getUserQuestionsServer"><legend>getUserQuestionsServer</legend>
<label for="getUserQuestionsServer_identifyUser">identifyUser</label> <input type="text" id="getUserQuestionsServer_identifyUser" data-parametro="identifyUser" />
<label for="getUserQuestionsServer_cdgimnasio">cdgimnasio</label> <input type="number" id="getUserQuestionsServer_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="getUserQuestionsServer" onclick="consultarInforme('getUserQuestionsServer', '#m_getUserQuestionsServer')" />
</fieldset>
<fieldset id="m_validateSecurityQuestionsServer"><legend>validateSecurityQuestionsServer</legend>
<label for="validateSecurityQuestionsServer_opts">opts</label> <textarea id="validateSecurityQuestionsServer_opts" data-parametro="opts" data-tipo="json"></textarea>
<label for="validateSecurityQuestionsServer_identifyUser">identifyUser</label> <input type="text" id="validateSecurityQuestionsServer_identifyUser" data-parametro="identifyUser" />
<label for="validateSecurityQuestionsServer_cdgimnasio">cdgimnasio</label> <input type="number" id="validateSecurityQuestionsServer_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="validateSecurityQuestionsServer" onclick="consultarInforme('validateSecurityQuestionsServer', '#m_validateSecurityQuestionsServer')" />
</fieldset>
</form>
</body>
</html>

