<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.Cliente_WompiRecurrente" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script><script src="/Scripts/informes.js"></script>
<script>
// The page's own script. The page's web methods read the page's own query string (id, rn, SucId, PlanId, ClienteId, ...): its calls carry it.
$.ajaxPrefilter(function (o) { if (o.url.indexOf(location.pathname + '/') === 0) o.url += location.search; });
// The gym of the page's address (id) fills the fields of the parameters that take it.
$(function () {
    var id = (/[?&]id=(\d+)/i.exec(location.search) || [])[1];
    if (id) $('[data-parametro]').filter(function () { return /^(cdgimnasio|gymId|cdgym|cdGym|gym|IdGym|idgym|datosRegistro\.cdgimnasio)$/.test($(this).attr('data-parametro')); }).val(id);
});
</script>
</head>
<body>
<form id="form1" runat="server">
<div id="resultadoInforme"></div>
<fieldset id="datosCompra"><legend>datosRegistro</legend>
<label for="datosCompra_datosRegistro_idBranch">datosRegistro.idBranch</label> <input type="number" id="datosCompra_datosRegistro_idBranch" data-parametro="datosRegistro.idBranch" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_idPlan">datosRegistro.idPlan</label> <input type="number" id="datosCompra_datosRegistro_idPlan" data-parametro="datosRegistro.idPlan" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_typeIdentifiClient">datosRegistro.typeIdentifiClient</label> <input type="number" id="datosCompra_datosRegistro_typeIdentifiClient" data-parametro="datosRegistro.typeIdentifiClient" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_identifiClient">datosRegistro.identifiClient</label> <input type="text" id="datosCompra_datosRegistro_identifiClient" data-parametro="datosRegistro.identifiClient" />
<label for="datosCompra_datosRegistro_nameClient">datosRegistro.nameClient</label> <input type="text" id="datosCompra_datosRegistro_nameClient" data-parametro="datosRegistro.nameClient" />
<label for="datosCompra_datosRegistro_lastName">datosRegistro.lastName</label> <input type="text" id="datosCompra_datosRegistro_lastName" data-parametro="datosRegistro.lastName" />
<label for="datosCompra_datosRegistro_addres">datosRegistro.addres</label> <input type="text" id="datosCompra_datosRegistro_addres" data-parametro="datosRegistro.addres" />
<label for="datosCompra_datosRegistro_mail">datosRegistro.mail</label> <input type="text" id="datosCompra_datosRegistro_mail" data-parametro="datosRegistro.mail" />
<label for="datosCompra_datosRegistro_cellPhone">datosRegistro.cellPhone</label> <input type="text" id="datosCompra_datosRegistro_cellPhone" data-parametro="datosRegistro.cellPhone" />
<label for="datosCompra_datosRegistro_phone">datosRegistro.phone</label> <input type="text" id="datosCompra_datosRegistro_phone" data-parametro="datosRegistro.phone" />
<label for="datosCompra_datosRegistro_birthDate">datosRegistro.birthDate</label> <input type="text" id="datosCompra_datosRegistro_birthDate" data-parametro="datosRegistro.birthDate" />
<label for="datosCompra_datosRegistro_genero">datosRegistro.genero</label> <input type="text" id="datosCompra_datosRegistro_genero" data-parametro="datosRegistro.genero" />
<label for="datosCompra_datosRegistro_foto">datosRegistro.foto</label> <input type="text" id="datosCompra_datosRegistro_foto" data-parametro="datosRegistro.foto" />
<label for="datosCompra_datosRegistro_metodoPago">datosRegistro.metodoPago</label> <input type="text" id="datosCompra_datosRegistro_metodoPago" data-parametro="datosRegistro.metodoPago" />
<label for="datosCompra_datosRegistro_dateInit">datosRegistro.dateInit</label> <input type="text" id="datosCompra_datosRegistro_dateInit" data-parametro="datosRegistro.dateInit" />
<label for="datosCompra_datosRegistro_cdgimnasio">datosRegistro.cdgimnasio</label> <input type="number" id="datosCompra_datosRegistro_cdgimnasio" data-parametro="datosRegistro.cdgimnasio" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_acudientId">datosRegistro.acudientId</label> <input type="text" id="datosCompra_datosRegistro_acudientId" data-parametro="datosRegistro.acudientId" />
<label for="datosCompra_datosRegistro_commercialAdviser">datosRegistro.commercialAdviser</label> <input type="text" id="datosCompra_datosRegistro_commercialAdviser" data-parametro="datosRegistro.commercialAdviser" />
<label for="datosCompra_datosRegistro_withCode">datosRegistro.withCode</label> <input type="checkbox" id="datosCompra_datosRegistro_withCode" data-parametro="datosRegistro.withCode" />
<label for="datosCompra_datosRegistro_typeCode">datosRegistro.typeCode</label> <input type="number" id="datosCompra_datosRegistro_typeCode" data-parametro="datosRegistro.typeCode" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_promotionalCode">datosRegistro.promotionalCode</label> <input type="text" id="datosCompra_datosRegistro_promotionalCode" data-parametro="datosRegistro.promotionalCode" />
<label for="datosCompra_datosRegistro_stratum">datosRegistro.stratum</label> <input type="number" id="datosCompra_datosRegistro_stratum" data-parametro="datosRegistro.stratum" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_userAgent">datosRegistro.userAgent</label> <input type="text" id="datosCompra_datosRegistro_userAgent" data-parametro="datosRegistro.userAgent" />
<label for="datosCompra_datosRegistro_debitAccount">datosRegistro.debitAccount</label> <input type="checkbox" id="datosCompra_datosRegistro_debitAccount" data-parametro="datosRegistro.debitAccount" />
<label for="datosCompra_datosRegistro_applicationUserId">datosRegistro.applicationUserId</label> <input type="text" id="datosCompra_datosRegistro_applicationUserId" data-parametro="datosRegistro.applicationUserId" />
<label for="datosCompra_datosRegistro_socialNetworkId">datosRegistro.socialNetworkId</label> <input type="number" id="datosCompra_datosRegistro_socialNetworkId" data-parametro="datosRegistro.socialNetworkId" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_trainingGoals">datosRegistro.trainingGoals</label> <textarea id="datosCompra_datosRegistro_trainingGoals" data-parametro="datosRegistro.trainingGoals" data-tipo="json"></textarea>
<label for="datosCompra_datosRegistro_firstTimeGym">datosRegistro.firstTimeGym</label> <input type="checkbox" id="datosCompra_datosRegistro_firstTimeGym" data-parametro="datosRegistro.firstTimeGym" />
<label for="datosCompra_datosRegistro_howKnow">datosRegistro.howKnow</label> <input type="number" id="datosCompra_datosRegistro_howKnow" data-parametro="datosRegistro.howKnow" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_idPais">datosRegistro.idPais</label> <input type="number" id="datosCompra_datosRegistro_idPais" data-parametro="datosRegistro.idPais" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_RUC">datosRegistro.RUC</label> <input type="text" id="datosCompra_datosRegistro_RUC" data-parametro="datosRegistro.RUC" />
<label for="datosCompra_datosRegistro_idEps">datosRegistro.idEps</label> <input type="number" id="datosCompra_datosRegistro_idEps" data-parametro="datosRegistro.idEps" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_Barrio">datosRegistro.Barrio</label> <input type="number" id="datosCompra_datosRegistro_Barrio" data-parametro="datosRegistro.Barrio" data-tipo="entero" value="0" />
<label for="datosCompra_datosRegistro_RH">datosRegistro.RH</label> <input type="text" id="datosCompra_datosRegistro_RH" data-parametro="datosRegistro.RH" />
<label for="datosCompra_datosRegistro_llamarA">datosRegistro.llamarA</label> <input type="text" id="datosCompra_datosRegistro_llamarA" data-parametro="datosRegistro.llamarA" />
<label for="datosCompra_datosRegistro_Parentesco">datosRegistro.Parentesco</label> <input type="text" id="datosCompra_datosRegistro_Parentesco" data-parametro="datosRegistro.Parentesco" />
<label for="datosCompra_datosRegistro_TelefonoContacto">datosRegistro.TelefonoContacto</label> <input type="text" id="datosCompra_datosRegistro_TelefonoContacto" data-parametro="datosRegistro.TelefonoContacto" />
<label for="datosCompra_datosRegistro_holderID">datosRegistro.holderID</label> <input type="text" id="datosCompra_datosRegistro_holderID" data-parametro="datosRegistro.holderID" />
</fieldset>
<fieldset id="m_continuarProcesoRecurrenciaWompi"><legend>continuarProcesoRecurrenciaWompi</legend>
<label for="continuarProcesoRecurrenciaWompi_continuarRec_tokenContrato">continuarRec.tokenContrato</label> <input type="text" id="continuarProcesoRecurrenciaWompi_continuarRec_tokenContrato" data-parametro="continuarRec.tokenContrato" />
<label for="continuarProcesoRecurrenciaWompi_continuarRec_referenciaTransaccionSubs">continuarRec.referenciaTransaccionSubs</label> <input type="text" id="continuarProcesoRecurrenciaWompi_continuarRec_referenciaTransaccionSubs" data-parametro="continuarRec.referenciaTransaccionSubs" />
<label for="continuarProcesoRecurrenciaWompi_amount_in_cents">amount_in_cents</label> <input type="text" id="continuarProcesoRecurrenciaWompi_amount_in_cents" data-parametro="amount_in_cents" />
<label for="continuarProcesoRecurrenciaWompi_currency">currency</label> <input type="text" id="continuarProcesoRecurrenciaWompi_currency" data-parametro="currency" />
<label for="continuarProcesoRecurrenciaWompi_customer_email">customer_email</label> <input type="text" id="continuarProcesoRecurrenciaWompi_customer_email" data-parametro="customer_email" />
<label for="continuarProcesoRecurrenciaWompi_redirect_url">redirect_url</label> <input type="text" id="continuarProcesoRecurrenciaWompi_redirect_url" data-parametro="redirect_url" />
<label for="continuarProcesoRecurrenciaWompi_reference">reference</label> <input type="text" id="continuarProcesoRecurrenciaWompi_reference" data-parametro="reference" />
<label for="continuarProcesoRecurrenciaWompi_full_name">full_name</label> <input type="text" id="continuarProcesoRecurrenciaWompi_full_name" data-parametro="full_name" />
<label for="continuarProcesoRecurrenciaWompi_prefix">prefix</label> <input type="text" id="continuarProcesoRecurrenciaWompi_prefix" data-parametro="prefix" />
<label for="continuarProcesoRecurrenciaWompi_tipoIdentificacion">tipoIdentificacion</label> <input type="text" id="continuarProcesoRecurrenciaWompi_tipoIdentificacion" data-parametro="tipoIdentificacion" />
<label for="continuarProcesoRecurrenciaWompi_tokenContrato">tokenContrato</label> <input type="text" id="continuarProcesoRecurrenciaWompi_tokenContrato" data-parametro="tokenContrato" />
<input type="button" value="continuarProcesoRecurrenciaWompi" onclick="consultarInforme('continuarProcesoRecurrenciaWompi', '#m_continuarProcesoRecurrenciaWompi, #datosCompra')" />
</fieldset>
<fieldset id="m_getContratoTerminosWompi"><legend>getContratoTerminosWompi</legend>
<label for="getContratoTerminosWompi_cdgimnasio">cdgimnasio</label> <input type="number" id="getContratoTerminosWompi_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="getContratoTerminosWompi_sucSelect">sucSelect</label> <input type="number" id="getContratoTerminosWompi_sucSelect" data-parametro="sucSelect" data-tipo="entero" value="0" />
<input type="button" value="getContratoTerminosWompi" onclick="consultarInforme('getContratoTerminosWompi', '#m_getContratoTerminosWompi')" />
</fieldset>
<fieldset id="m_DatosTarjetasWompi"><legend>DatosTarjetasWompi</legend>
<label for="DatosTarjetasWompi_cdgimnasio">cdgimnasio</label> <input type="number" id="DatosTarjetasWompi_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompi_BranchID">BranchID</label> <input type="number" id="DatosTarjetasWompi_BranchID" data-parametro="BranchID" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompi_idWompi">idWompi</label> <input type="text" id="DatosTarjetasWompi_idWompi" data-parametro="idWompi" />
<label for="DatosTarjetasWompi_referencia">referencia</label> <input type="text" id="DatosTarjetasWompi_referencia" data-parametro="referencia" />
<label for="DatosTarjetasWompi_automaticDebit">automaticDebit</label> <input type="number" id="DatosTarjetasWompi_automaticDebit" data-parametro="automaticDebit" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompi_dateInit">dateInit</label> <input type="text" id="DatosTarjetasWompi_dateInit" data-parametro="dateInit" />
<input type="button" value="DatosTarjetasWompi" onclick="consultarInforme('DatosTarjetasWompi', '#m_DatosTarjetasWompi')" />
</fieldset>
<fieldset id="m_DatosTarjetaMercadoPago"><legend>DatosTarjetaMercadoPago</legend>
<label for="DatosTarjetaMercadoPago_entidad_token">entidad.token</label> <input type="text" id="DatosTarjetaMercadoPago_entidad_token" data-parametro="entidad.token" />
<label for="DatosTarjetaMercadoPago_entidad_payment_method_id">entidad.payment_method_id</label> <input type="text" id="DatosTarjetaMercadoPago_entidad_payment_method_id" data-parametro="entidad.payment_method_id" />
<label for="DatosTarjetaMercadoPago_entidad_installments">entidad.installments</label> <input type="number" id="DatosTarjetaMercadoPago_entidad_installments" data-parametro="entidad.installments" data-tipo="entero" value="0" />
<label for="DatosTarjetaMercadoPago_entidad_issuer_id">entidad.issuer_id</label> <input type="text" id="DatosTarjetaMercadoPago_entidad_issuer_id" data-parametro="entidad.issuer_id" />
<input type="button" value="DatosTarjetaMercadoPago" onclick="consultarInforme('DatosTarjetaMercadoPago', '#m_DatosTarjetaMercadoPago')" />
</fieldset>
<fieldset id="m_procesar_pagoMP"><legend>procesar_pagoMP</legend>
<label for="procesar_pagoMP_idgym">idgym</label> <input type="number" id="procesar_pagoMP_idgym" data-parametro="idgym" data-tipo="entero" value="0" />
<label for="procesar_pagoMP_ClienteId">ClienteId</label> <input type="text" id="procesar_pagoMP_ClienteId" data-parametro="ClienteId" />
<label for="procesar_pagoMP_valorPlan">valorPlan</label> <input type="text" id="procesar_pagoMP_valorPlan" data-parametro="valorPlan" />
<label for="procesar_pagoMP_reference">reference</label> <input type="text" id="procesar_pagoMP_reference" data-parametro="reference" />
<label for="procesar_pagoMP_renueve">renueve</label> <input type="checkbox" id="procesar_pagoMP_renueve" data-parametro="renueve" />
<label for="procesar_pagoMP_entidad_token">entidad.token</label> <input type="text" id="procesar_pagoMP_entidad_token" data-parametro="entidad.token" />
<label for="procesar_pagoMP_entidad_payment_method_id">entidad.payment_method_id</label> <input type="text" id="procesar_pagoMP_entidad_payment_method_id" data-parametro="entidad.payment_method_id" />
<label for="procesar_pagoMP_entidad_installments">entidad.installments</label> <input type="number" id="procesar_pagoMP_entidad_installments" data-parametro="entidad.installments" data-tipo="entero" value="0" />
<label for="procesar_pagoMP_entidad_issuer_id">entidad.issuer_id</label> <input type="text" id="procesar_pagoMP_entidad_issuer_id" data-parametro="entidad.issuer_id" />
<input type="button" value="procesar_pagoMP" onclick="consultarInforme('procesar_pagoMP', '#m_procesar_pagoMP')" />
</fieldset>
<fieldset id="m_procesar_pagoMP2"><legend>procesar_pagoMP2</legend>
<label for="procesar_pagoMP2_entidad">entidad</label> <input type="text" id="procesar_pagoMP2_entidad" data-parametro="entidad" />
<input type="button" value="procesar_pagoMP2" onclick="consultarInforme('procesar_pagoMP2', '#m_procesar_pagoMP2')" />
</fieldset>
<fieldset id="m_ListBranchByGym"><legend>ListBranchByGym</legend>
<label for="ListBranchByGym_cdgimnasio">cdgimnasio</label> <input type="number" id="ListBranchByGym_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="ListBranchByGym_cityValue">cityValue</label> <input type="text" id="ListBranchByGym_cityValue" data-parametro="cityValue" />
<input type="button" value="ListBranchByGym" onclick="consultarInforme('ListBranchByGym', '#m_ListBranchByGym')" />
</fieldset>
<fieldset id="m_ListBranchByGymAndCity"><legend>ListBranchByGymAndCity</legend>
<label for="ListBranchByGymAndCity_cdgimnasio">cdgimnasio</label> <input type="number" id="ListBranchByGymAndCity_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="ListBranchByGymAndCity_nameCity">nameCity</label> <input type="text" id="ListBranchByGymAndCity_nameCity" data-parametro="nameCity" />
<input type="button" value="ListBranchByGymAndCity" onclick="consultarInforme('ListBranchByGymAndCity', '#m_ListBranchByGymAndCity')" />
</fieldset>
<fieldset id="m_getsearchCityByCity"><legend>getsearchCityByCity</legend>
<label for="getsearchCityByCity_cdgimnasio">cdgimnasio</label> <input type="number" id="getsearchCityByCity_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="getsearchCityByCity_nameCity">nameCity</label> <input type="text" id="getsearchCityByCity_nameCity" data-parametro="nameCity" />
<input type="button" value="getsearchCityByCity" onclick="consultarInforme('getsearchCityByCity', '#m_getsearchCityByCity')" />
</fieldset>
<fieldset id="m_ListPlanData"><legend>ListPlanData</legend>
<label for="ListPlanData_IdSucu">IdSucu</label> <input type="text" id="ListPlanData_IdSucu" data-parametro="IdSucu" />
<label for="ListPlanData_IdGym">IdGym</label> <input type="text" id="ListPlanData_IdGym" data-parametro="IdGym" />
<label for="ListPlanData_renueve">renueve</label> <input type="checkbox" id="ListPlanData_renueve" data-parametro="renueve" />
<label for="ListPlanData_identifi">identifi</label> <input type="text" id="ListPlanData_identifi" data-parametro="identifi" />
<input type="button" value="ListPlanData" onclick="consultarInforme('ListPlanData', '#m_ListPlanData')" />
</fieldset>
<fieldset id="m_RealizarPagoDatafast"><legend>RealizarPagoDatafast</legend>
<label for="RealizarPagoDatafast_renueve">renueve</label> <input type="checkbox" id="RealizarPagoDatafast_renueve" data-parametro="renueve" />
<input type="button" value="RealizarPagoDatafast" onclick="consultarInforme('RealizarPagoDatafast', '#m_RealizarPagoDatafast, #datosCompra')" />
</fieldset>
<fieldset id="m_GetActiveSocialNetworks"><legend>GetActiveSocialNetworks</legend>
<label for="GetActiveSocialNetworks_gymId">gymId</label> <input type="number" id="GetActiveSocialNetworks_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<input type="button" value="GetActiveSocialNetworks" onclick="consultarInforme('GetActiveSocialNetworks', '#m_GetActiveSocialNetworks')" />
</fieldset>
<fieldset id="m_sendCodeValidateMailServer"><legend>sendCodeValidateMailServer</legend>
<label for="sendCodeValidateMailServer_gymId">gymId</label> <input type="number" id="sendCodeValidateMailServer_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<label for="sendCodeValidateMailServer_mail">mail</label> <input type="text" id="sendCodeValidateMailServer_mail" data-parametro="mail" />
<label for="sendCodeValidateMailServer_clientName">clientName</label> <input type="text" id="sendCodeValidateMailServer_clientName" data-parametro="clientName" />
<input type="button" value="sendCodeValidateMailServer" onclick="consultarInforme('sendCodeValidateMailServer', '#m_sendCodeValidateMailServer')" />
</fieldset>
<fieldset id="m_validateCodeMailServer"><legend>validateCodeMailServer</legend>
<label for="validateCodeMailServer_mail">mail</label> <input type="text" id="validateCodeMailServer_mail" data-parametro="mail" />
<label for="validateCodeMailServer_code">code</label> <input type="number" id="validateCodeMailServer_code" data-parametro="code" data-tipo="entero" value="0" />
<input type="button" value="validateCodeMailServer" onclick="consultarInforme('validateCodeMailServer', '#m_validateCodeMailServer')" />
</fieldset>
<fieldset id="m_RegisterClientAndPreInvoice"><legend>RegisterClientAndPreInvoice</legend>
<label for="RegisterClientAndPreInvoice_renewPlan">renewPlan</label> <input type="checkbox" id="RegisterClientAndPreInvoice_renewPlan" data-parametro="renewPlan" />
<input type="button" value="RegisterClientAndPreInvoice" onclick="consultarInforme('RegisterClientAndPreInvoice', '#m_RegisterClientAndPreInvoice, #datosCompra')" />
</fieldset>
<fieldset id="m_mustShowCities"><legend>mustShowCities</legend>
<label for="mustShowCities_cdgimnasio">cdgimnasio</label> <input type="number" id="mustShowCities_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="mustShowCities" onclick="consultarInforme('mustShowCities', '#m_mustShowCities')" />
</fieldset>
<fieldset id="m_getCitiesByGym"><legend>getCitiesByGym</legend>
<label for="getCitiesByGym_cdgimnasio">cdgimnasio</label> <input type="number" id="getCitiesByGym_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="getCitiesByGym" onclick="consultarInforme('getCitiesByGym', '#m_getCitiesByGym')" />
</fieldset>
<fieldset id="m_GetTrainingGoals"><legend>GetTrainingGoals</legend>
<label for="GetTrainingGoals_gym">gym</label> <input type="text" id="GetTrainingGoals_gym" data-parametro="gym" />
<input type="button" value="GetTrainingGoals" onclick="consultarInforme('GetTrainingGoals', '#m_GetTrainingGoals')" />
</fieldset>
<fieldset id="m_GetHowKnow"><legend>GetHowKnow</legend>
<label for="GetHowKnow_gym">gym</label> <input type="text" id="GetHowKnow_gym" data-parametro="gym" />
<input type="button" value="GetHowKnow" onclick="consultarInforme('GetHowKnow', '#m_GetHowKnow')" />
</fieldset>
<fieldset id="m_GetPais"><legend>GetPais</legend>
<label for="GetPais_gym">gym</label> <input type="text" id="GetPais_gym" data-parametro="gym" />
<input type="button" value="GetPais" onclick="consultarInforme('GetPais', '#m_GetPais')" />
</fieldset>
<fieldset id="m_GetLicences"><legend>GetLicences</legend>
<label for="GetLicences_cdgym">cdgym</label> <input type="number" id="GetLicences_cdgym" data-parametro="cdgym" data-tipo="entero" value="0" />
<input type="button" value="GetLicences" onclick="consultarInforme('GetLicences', '#m_GetLicences')" />
</fieldset>
<fieldset id="m_GetBranchPermission"><legend>GetBranchPermission</legend>
<label for="GetBranchPermission_cdgym">cdgym</label> <input type="number" id="GetBranchPermission_cdgym" data-parametro="cdgym" data-tipo="entero" value="0" />
<label for="GetBranchPermission_branchId">branchId</label> <input type="number" id="GetBranchPermission_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="GetBranchPermission_planId">planId</label> <input type="number" id="GetBranchPermission_planId" data-parametro="planId" data-tipo="entero" value="0" />
<input type="button" value="GetBranchPermission" onclick="consultarInforme('GetBranchPermission', '#m_GetBranchPermission')" />
</fieldset>
<fieldset id="m_sendCodeValidateSMSServer"><legend>sendCodeValidateSMSServer</legend>
<label for="sendCodeValidateSMSServer_cdgimnasio">cdgimnasio</label> <input type="number" id="sendCodeValidateSMSServer_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="sendCodeValidateSMSServer_IdSucursal">IdSucursal</label> <input type="number" id="sendCodeValidateSMSServer_IdSucursal" data-parametro="IdSucursal" data-tipo="entero" value="0" />
<label for="sendCodeValidateSMSServer_identificacioncliente">identificacioncliente</label> <input type="text" id="sendCodeValidateSMSServer_identificacioncliente" data-parametro="identificacioncliente" />
<label for="sendCodeValidateSMSServer_celular">celular</label> <input type="text" id="sendCodeValidateSMSServer_celular" data-parametro="celular" />
<label for="sendCodeValidateSMSServer_codigopais">codigopais</label> <input type="text" id="sendCodeValidateSMSServer_codigopais" data-parametro="codigopais" />
<input type="button" value="sendCodeValidateSMSServer" onclick="consultarInforme('sendCodeValidateSMSServer', '#m_sendCodeValidateSMSServer')" />
</fieldset>
<fieldset id="m_validateCodeSMSServer"><legend>validateCodeSMSServer</legend>
<label for="validateCodeSMSServer_celular">celular</label> <input type="text" id="validateCodeSMSServer_celular" data-parametro="celular" />
<label for="validateCodeSMSServer_code">code</label> <input type="number" id="validateCodeSMSServer_code" data-parametro="code" data-tipo="entero" value="0" />
<input type="button" value="validateCodeSMSServer" onclick="consultarInforme('validateCodeSMSServer', '#m_validateCodeSMSServer')" />
</fieldset>
<fieldset id="m_DatosTarjetasDatafastStandAlone"><legend>DatosTarjetasDatafastStandAlone</legend>
<label for="DatosTarjetasDatafastStandAlone_cdgimnasio">cdgimnasio</label> <input type="number" id="DatosTarjetasDatafastStandAlone_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafastStandAlone_BranchID">BranchID</label> <input type="number" id="DatosTarjetasDatafastStandAlone_BranchID" data-parametro="BranchID" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafastStandAlone_ResourcePath">ResourcePath</label> <input type="text" id="DatosTarjetasDatafastStandAlone_ResourcePath" data-parametro="ResourcePath" />
<label for="DatosTarjetasDatafastStandAlone_referencia">referencia</label> <input type="text" id="DatosTarjetasDatafastStandAlone_referencia" data-parametro="referencia" />
<label for="DatosTarjetasDatafastStandAlone_automaticDebit">automaticDebit</label> <input type="number" id="DatosTarjetasDatafastStandAlone_automaticDebit" data-parametro="automaticDebit" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafastStandAlone_dateInit">dateInit</label> <input type="text" id="DatosTarjetasDatafastStandAlone_dateInit" data-parametro="dateInit" />
<input type="button" value="DatosTarjetasDatafastStandAlone" onclick="consultarInforme('DatosTarjetasDatafastStandAlone', '#m_DatosTarjetasDatafastStandAlone')" />
</fieldset>
<fieldset id="m_RealizarPagoMercadoPago"><legend>RealizarPagoMercadoPago</legend>
<label for="RealizarPagoMercadoPago_datosRegistro_idBranch">datosRegistro.idBranch</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_idBranch" data-parametro="datosRegistro.idBranch" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_idPlan">datosRegistro.idPlan</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_idPlan" data-parametro="datosRegistro.idPlan" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_typeIdentifiClient">datosRegistro.typeIdentifiClient</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_typeIdentifiClient" data-parametro="datosRegistro.typeIdentifiClient" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_identifiClient">datosRegistro.identifiClient</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_identifiClient" data-parametro="datosRegistro.identifiClient" />
<label for="RealizarPagoMercadoPago_datosRegistro_nameClient">datosRegistro.nameClient</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_nameClient" data-parametro="datosRegistro.nameClient" />
<label for="RealizarPagoMercadoPago_datosRegistro_lastName">datosRegistro.lastName</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_lastName" data-parametro="datosRegistro.lastName" />
<label for="RealizarPagoMercadoPago_datosRegistro_addres">datosRegistro.addres</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_addres" data-parametro="datosRegistro.addres" />
<label for="RealizarPagoMercadoPago_datosRegistro_mail">datosRegistro.mail</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_mail" data-parametro="datosRegistro.mail" />
<label for="RealizarPagoMercadoPago_datosRegistro_cellPhone">datosRegistro.cellPhone</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_cellPhone" data-parametro="datosRegistro.cellPhone" />
<label for="RealizarPagoMercadoPago_datosRegistro_phone">datosRegistro.phone</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_phone" data-parametro="datosRegistro.phone" />
<label for="RealizarPagoMercadoPago_datosRegistro_birthDate">datosRegistro.birthDate</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_birthDate" data-parametro="datosRegistro.birthDate" />
<label for="RealizarPagoMercadoPago_datosRegistro_genero">datosRegistro.genero</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_genero" data-parametro="datosRegistro.genero" />
<label for="RealizarPagoMercadoPago_datosRegistro_foto">datosRegistro.foto</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_foto" data-parametro="datosRegistro.foto" />
<label for="RealizarPagoMercadoPago_datosRegistro_metodoPago">datosRegistro.metodoPago</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_metodoPago" data-parametro="datosRegistro.metodoPago" />
<label for="RealizarPagoMercadoPago_datosRegistro_dateInit">datosRegistro.dateInit</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_dateInit" data-parametro="datosRegistro.dateInit" />
<label for="RealizarPagoMercadoPago_datosRegistro_cdgimnasio">datosRegistro.cdgimnasio</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_cdgimnasio" data-parametro="datosRegistro.cdgimnasio" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_acudientId">datosRegistro.acudientId</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_acudientId" data-parametro="datosRegistro.acudientId" />
<label for="RealizarPagoMercadoPago_datosRegistro_commercialAdviser">datosRegistro.commercialAdviser</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_commercialAdviser" data-parametro="datosRegistro.commercialAdviser" />
<label for="RealizarPagoMercadoPago_datosRegistro_withCode">datosRegistro.withCode</label> <input type="checkbox" id="RealizarPagoMercadoPago_datosRegistro_withCode" data-parametro="datosRegistro.withCode" />
<label for="RealizarPagoMercadoPago_datosRegistro_typeCode">datosRegistro.typeCode</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_typeCode" data-parametro="datosRegistro.typeCode" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_promotionalCode">datosRegistro.promotionalCode</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_promotionalCode" data-parametro="datosRegistro.promotionalCode" />
<label for="RealizarPagoMercadoPago_datosRegistro_stratum">datosRegistro.stratum</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_stratum" data-parametro="datosRegistro.stratum" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_userAgent">datosRegistro.userAgent</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_userAgent" data-parametro="datosRegistro.userAgent" />
<label for="RealizarPagoMercadoPago_datosRegistro_debitAccount">datosRegistro.debitAccount</label> <input type="checkbox" id="RealizarPagoMercadoPago_datosRegistro_debitAccount" data-parametro="datosRegistro.debitAccount" />
<label for="RealizarPagoMercadoPago_datosRegistro_applicationUserId">datosRegistro.applicationUserId</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_applicationUserId" data-parametro="datosRegistro.applicationUserId" />
<label for="RealizarPagoMercadoPago_datosRegistro_socialNetworkId">datosRegistro.socialNetworkId</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_socialNetworkId" data-parametro="datosRegistro.socialNetworkId" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_trainingGoals">datosRegistro.trainingGoals</label> <textarea id="RealizarPagoMercadoPago_datosRegistro_trainingGoals" data-parametro="datosRegistro.trainingGoals" data-tipo="json"></textarea>
<label for="RealizarPagoMercadoPago_datosRegistro_firstTimeGym">datosRegistro.firstTimeGym</label> <input type="checkbox" id="RealizarPagoMercadoPago_datosRegistro_firstTimeGym" data-parametro="datosRegistro.firstTimeGym" />
<label for="RealizarPagoMercadoPago_datosRegistro_howKnow">datosRegistro.howKnow</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_howKnow" data-parametro="datosRegistro.howKnow" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_idPais">datosRegistro.idPais</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_idPais" data-parametro="datosRegistro.idPais" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_RUC">datosRegistro.RUC</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_RUC" data-parametro="datosRegistro.RUC" />
<label for="RealizarPagoMercadoPago_datosRegistro_idEps">datosRegistro.idEps</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_idEps" data-parametro="datosRegistro.idEps" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_Barrio">datosRegistro.Barrio</label> <input type="number" id="RealizarPagoMercadoPago_datosRegistro_Barrio" data-parametro="datosRegistro.Barrio" data-tipo="entero" value="0" />
<label for="RealizarPagoMercadoPago_datosRegistro_RH">datosRegistro.RH</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_RH" data-parametro="datosRegistro.RH" />
<label for="RealizarPagoMercadoPago_datosRegistro_llamarA">datosRegistro.llamarA</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_llamarA" data-parametro="datosRegistro.llamarA" />
<label for="RealizarPagoMercadoPago_datosRegistro_Parentesco">datosRegistro.Parentesco</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_Parentesco" data-parametro="datosRegistro.Parentesco" />
<label for="RealizarPagoMercadoPago_datosRegistro_TelefonoContacto">datosRegistro.TelefonoContacto</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_TelefonoContacto" data-parametro="datosRegistro.TelefonoContacto" />
<label for="RealizarPagoMercadoPago_datosRegistro_holderID">datosRegistro.holderID</label> <input type="text" id="RealizarPagoMercadoPago_datosRegistro_holderID" data-parametro="datosRegistro.holderID" />
<label for="RealizarPagoMercadoPago_renueve">renueve</label> <input type="checkbox" id="RealizarPagoMercadoPago_renueve" data-parametro="renueve" />
<input type="button" value="RealizarPagoMercadoPago" onclick="consultarInforme('RealizarPagoMercadoPago', '#m_RealizarPagoMercadoPago')" />
</fieldset>
<fieldset id="m_RealizarPago"><legend>RealizarPago</legend>
<label for="RealizarPago_renueve">renueve</label> <input type="checkbox" id="RealizarPago_renueve" data-parametro="renueve" />
<input type="button" value="RealizarPago" onclick="consultarInforme('RealizarPago', '#m_RealizarPago, #datosCompra')" />
</fieldset>
<fieldset id="m_RealizarPagoMercadoPagoRecurrencia"><legend>RealizarPagoMercadoPagoRecurrencia</legend>
<label for="RealizarPagoMercadoPagoRecurrencia_renueve">renueve</label> <input type="checkbox" id="RealizarPagoMercadoPagoRecurrencia_renueve" data-parametro="renueve" />
<input type="button" value="RealizarPagoMercadoPagoRecurrencia" onclick="consultarInforme('RealizarPagoMercadoPagoRecurrencia', '#m_RealizarPagoMercadoPagoRecurrencia, #datosCompra')" />
</fieldset>
<fieldset id="m_GetConfiguration"><legend>GetConfiguration</legend>
<label for="GetConfiguration_gymId">gymId</label> <input type="number" id="GetConfiguration_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<input type="button" value="GetConfiguration" onclick="consultarInforme('GetConfiguration', '#m_GetConfiguration')" />
</fieldset>
<fieldset id="m_GetAcudient"><legend>GetAcudient</legend>
<label for="GetAcudient_gymId">gymId</label> <input type="number" id="GetAcudient_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<label for="GetAcudient_acudientId">acudientId</label> <input type="text" id="GetAcudient_acudientId" data-parametro="acudientId" />
<input type="button" value="GetAcudient" onclick="consultarInforme('GetAcudient', '#m_GetAcudient')" />
</fieldset>
<fieldset id="m_GetDataClientPrivotec"><legend>GetDataClientPrivotec</legend>
<label for="GetDataClientPrivotec_gymId">gymId</label> <input type="number" id="GetDataClientPrivotec_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<label for="GetDataClientPrivotec_clienteId">clienteId</label> <input type="text" id="GetDataClientPrivotec_clienteId" data-parametro="clienteId" />
<label for="GetDataClientPrivotec_typeIdentify">typeIdentify</label> <input type="number" id="GetDataClientPrivotec_typeIdentify" data-parametro="typeIdentify" data-tipo="entero" value="0" />
<input type="button" value="GetDataClientPrivotec" onclick="consultarInforme('GetDataClientPrivotec', '#m_GetDataClientPrivotec')" />
</fieldset>
<fieldset id="m_DatosTarjetasDatafast"><legend>DatosTarjetasDatafast</legend>
<label for="DatosTarjetasDatafast_cdgimnasio">cdgimnasio</label> <input type="number" id="DatosTarjetasDatafast_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafast_BranchID">BranchID</label> <input type="number" id="DatosTarjetasDatafast_BranchID" data-parametro="BranchID" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafast_ResourcePath">ResourcePath</label> <input type="text" id="DatosTarjetasDatafast_ResourcePath" data-parametro="ResourcePath" />
<label for="DatosTarjetasDatafast_referencia">referencia</label> <input type="text" id="DatosTarjetasDatafast_referencia" data-parametro="referencia" />
<label for="DatosTarjetasDatafast_automaticDebit">automaticDebit</label> <input type="number" id="DatosTarjetasDatafast_automaticDebit" data-parametro="automaticDebit" data-tipo="entero" value="0" />
<label for="DatosTarjetasDatafast_dateInit">dateInit</label> <input type="text" id="DatosTarjetasDatafast_dateInit" data-parametro="dateInit" />
<input type="button" value="DatosTarjetasDatafast" onclick="consultarInforme('DatosTarjetasDatafast', '#m_DatosTarjetasDatafast')" />
</fieldset>
<fieldset id="m_GetCommercialAdviser"><legend>GetCommercialAdviser</legend>
<label for="GetCommercialAdviser_gymId">gymId</label> <input type="number" id="GetCommercialAdviser_gymId" data-parametro="gymId" data-tipo="entero" value="0" />
<input type="button" value="GetCommercialAdviser" onclick="consultarInforme('GetCommercialAdviser', '#m_GetCommercialAdviser')" />
</fieldset>
<fieldset id="m_MaestroTipoIdentificacion"><legend>MaestroTipoIdentificacion</legend>
<label for="MaestroTipoIdentificacion_Id">Id</label> <input type="text" id="MaestroTipoIdentificacion_Id" data-parametro="Id" />
<input type="button" value="MaestroTipoIdentificacion" onclick="consultarInforme('MaestroTipoIdentificacion', '#m_MaestroTipoIdentificacion')" />
</fieldset>
<fieldset id="m_MaestroEstrato"><legend>MaestroEstrato</legend>
<label for="MaestroEstrato_Id">Id</label> <input type="text" id="MaestroEstrato_Id" data-parametro="Id" />
<input type="button" value="MaestroEstrato" onclick="consultarInforme('MaestroEstrato', '#m_MaestroEstrato')" />
</fieldset>
<fieldset id="m_MaestroSexo"><legend>MaestroSexo</legend>
<label for="MaestroSexo_Id">Id</label> <input type="text" id="MaestroSexo_Id" data-parametro="Id" />
<input type="button" value="MaestroSexo" onclick="consultarInforme('MaestroSexo', '#m_MaestroSexo')" />
</fieldset>
<fieldset id="m_loadPaymentMethod"><legend>loadPaymentMethod</legend>
<label for="loadPaymentMethod_plan">plan</label> <input type="number" id="loadPaymentMethod_plan" data-parametro="plan" data-tipo="entero" value="0" />
<label for="loadPaymentMethod_cdgimnasio">cdgimnasio</label> <input type="number" id="loadPaymentMethod_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="loadPaymentMethod" onclick="consultarInforme('loadPaymentMethod', '#m_loadPaymentMethod')" />
</fieldset>
<fieldset id="m_MaestroBanco"><legend>MaestroBanco</legend>
<label for="MaestroBanco_Id">Id</label> <input type="text" id="MaestroBanco_Id" data-parametro="Id" />
<input type="button" value="MaestroBanco" onclick="consultarInforme('MaestroBanco', '#m_MaestroBanco')" />
</fieldset>
<fieldset id="m_MaestroPersona"><legend>MaestroPersona</legend>
<label for="MaestroPersona_Id">Id</label> <input type="text" id="MaestroPersona_Id" data-parametro="Id" />
<input type="button" value="MaestroPersona" onclick="consultarInforme('MaestroPersona', '#m_MaestroPersona')" />
</fieldset>
<fieldset id="m_GetDataFAQ"><legend>GetDataFAQ</legend>
<label for="GetDataFAQ_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataFAQ_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataFAQ_idBranch">idBranch</label> <input type="number" id="GetDataFAQ_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<input type="button" value="GetDataFAQ" onclick="consultarInforme('GetDataFAQ', '#m_GetDataFAQ')" />
</fieldset>
<fieldset id="m_getLogoPaymentGateway"><legend>getLogoPaymentGateway</legend>
<label for="getLogoPaymentGateway_cdgimnasio">cdgimnasio</label> <input type="number" id="getLogoPaymentGateway_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="getLogoPaymentGateway" onclick="consultarInforme('getLogoPaymentGateway', '#m_getLogoPaymentGateway')" />
</fieldset>
<fieldset id="m_ValidatePromotionalCodeAgreement"><legend>ValidatePromotionalCodeAgreement</legend>
<label for="ValidatePromotionalCodeAgreement_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidatePromotionalCodeAgreement_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="ValidatePromotionalCodeAgreement_code">code</label> <input type="text" id="ValidatePromotionalCodeAgreement_code" data-parametro="code" />
<label for="ValidatePromotionalCodeAgreement_idBranch">idBranch</label> <input type="number" id="ValidatePromotionalCodeAgreement_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<label for="ValidatePromotionalCodeAgreement_renueve">renueve</label> <input type="checkbox" id="ValidatePromotionalCodeAgreement_renueve" data-parametro="renueve" />
<label for="ValidatePromotionalCodeAgreement_identifi">identifi</label> <input type="text" id="ValidatePromotionalCodeAgreement_identifi" data-parametro="identifi" />
<input type="button" value="ValidatePromotionalCodeAgreement" onclick="consultarInforme('ValidatePromotionalCodeAgreement', '#m_ValidatePromotionalCodeAgreement')" />
</fieldset>
<fieldset id="m_ValidatePromotionalCodeReferred"><legend>ValidatePromotionalCodeReferred</legend>
<label for="ValidatePromotionalCodeReferred_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidatePromotionalCodeReferred_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="ValidatePromotionalCodeReferred_code">code</label> <input type="text" id="ValidatePromotionalCodeReferred_code" data-parametro="code" />
<input type="button" value="ValidatePromotionalCodeReferred" onclick="consultarInforme('ValidatePromotionalCodeReferred', '#m_ValidatePromotionalCodeReferred')" />
</fieldset>
<fieldset id="m_validatePromotionalCodePromo"><legend>validatePromotionalCodePromo</legend>
<label for="validatePromotionalCodePromo_cdgimnasio">cdgimnasio</label> <input type="number" id="validatePromotionalCodePromo_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="validatePromotionalCodePromo_code">code</label> <input type="text" id="validatePromotionalCodePromo_code" data-parametro="code" />
<label for="validatePromotionalCodePromo_idBranch">idBranch</label> <input type="number" id="validatePromotionalCodePromo_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<label for="validatePromotionalCodePromo_renueve">renueve</label> <input type="checkbox" id="validatePromotionalCodePromo_renueve" data-parametro="renueve" />
<label for="validatePromotionalCodePromo_identifi">identifi</label> <input type="text" id="validatePromotionalCodePromo_identifi" data-parametro="identifi" />
<input type="button" value="validatePromotionalCodePromo" onclick="consultarInforme('validatePromotionalCodePromo', '#m_validatePromotionalCodePromo')" />
</fieldset>
<fieldset id="m_ValidateDataClient"><legend>ValidateDataClient</legend>
<label for="ValidateDataClient_cdgimnasio">cdgimnasio</label> <input type="number" id="ValidateDataClient_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="ValidateDataClient_idcliente">idcliente</label> <input type="text" id="ValidateDataClient_idcliente" data-parametro="idcliente" />
<input type="button" value="ValidateDataClient" onclick="consultarInforme('ValidateDataClient', '#m_ValidateDataClient')" />
</fieldset>
<fieldset id="m_validateGymShopPermission"><legend>validateGymShopPermission</legend>
<label for="validateGymShopPermission_cdgimnasio">cdgimnasio</label> <input type="number" id="validateGymShopPermission_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="validateGymShopPermission" onclick="consultarInforme('validateGymShopPermission', '#m_validateGymShopPermission')" />
</fieldset>
<fieldset id="m_comparePlanAndBranch"><legend>comparePlanAndBranch</legend>
<label for="comparePlanAndBranch_cdgimnasio">cdgimnasio</label> <input type="number" id="comparePlanAndBranch_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="comparePlanAndBranch_idcliente">idcliente</label> <input type="text" id="comparePlanAndBranch_idcliente" data-parametro="idcliente" />
<label for="comparePlanAndBranch_idPlan">idPlan</label> <input type="number" id="comparePlanAndBranch_idPlan" data-parametro="idPlan" data-tipo="entero" value="0" />
<label for="comparePlanAndBranch_idSucursal">idSucursal</label> <input type="number" id="comparePlanAndBranch_idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<input type="button" value="comparePlanAndBranch" onclick="consultarInforme('comparePlanAndBranch', '#m_comparePlanAndBranch')" />
</fieldset>
<fieldset id="m_validarVentaAntiguos"><legend>validarVentaAntiguos</legend>
<label for="validarVentaAntiguos_cdgimnasio">cdgimnasio</label> <input type="number" id="validarVentaAntiguos_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="validarVentaAntiguos_idPlan">idPlan</label> <input type="number" id="validarVentaAntiguos_idPlan" data-parametro="idPlan" data-tipo="entero" value="0" />
<label for="validarVentaAntiguos_idSucursal">idSucursal</label> <input type="number" id="validarVentaAntiguos_idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<input type="button" value="validarVentaAntiguos" onclick="consultarInforme('validarVentaAntiguos', '#m_validarVentaAntiguos')" />
</fieldset>
<fieldset id="m_getConfigurationDebitAccount"><legend>getConfigurationDebitAccount</legend>
<input type="button" value="getConfigurationDebitAccount" onclick="consultarInforme('getConfigurationDebitAccount', '#m_getConfigurationDebitAccount')" />
</fieldset>
<fieldset id="m_getUrlRetry"><legend>getUrlRetry</legend>
<input type="button" value="getUrlRetry" onclick="consultarInforme('getUrlRetry', '#m_getUrlRetry')" />
</fieldset>
<fieldset id="m_ProcesarMercadoPagoTest"><legend>ProcesarMercadoPagoTest</legend>
<label for="ProcesarMercadoPagoTest_dato_token">dato.token</label> <input type="text" id="ProcesarMercadoPagoTest_dato_token" data-parametro="dato.token" />
<label for="ProcesarMercadoPagoTest_dato_issuer_id">dato.issuer_id</label> <input type="text" id="ProcesarMercadoPagoTest_dato_issuer_id" data-parametro="dato.issuer_id" />
<label for="ProcesarMercadoPagoTest_dato_payment_method_id">dato.payment_method_id</label> <input type="text" id="ProcesarMercadoPagoTest_dato_payment_method_id" data-parametro="dato.payment_method_id" />
<label for="ProcesarMercadoPagoTest_dato_transaction_amount">dato.transaction_amount</label> <input type="number" step="any" id="ProcesarMercadoPagoTest_dato_transaction_amount" data-parametro="dato.transaction_amount" data-tipo="numero" value="0" />
<label for="ProcesarMercadoPagoTest_dato_installments">dato.installments</label> <input type="number" id="ProcesarMercadoPagoTest_dato_installments" data-parametro="dato.installments" data-tipo="entero" value="0" />
<label for="ProcesarMercadoPagoTest_dato_description">dato.description</label> <input type="text" id="ProcesarMercadoPagoTest_dato_description" data-parametro="dato.description" />
<label for="ProcesarMercadoPagoTest_dato_payer">dato.payer</label> <textarea id="ProcesarMercadoPagoTest_dato_payer" data-parametro="dato.payer" data-tipo="json"></textarea>
<input type="button" value="ProcesarMercadoPagoTest" onclick="consultarInforme('ProcesarMercadoPagoTest', '#m_ProcesarMercadoPagoTest')" />
</fieldset>
<fieldset id="m_ProcesarMercadoPagoToken"><legend>ProcesarMercadoPagoToken</legend>
<label for="ProcesarMercadoPagoToken_token">token</label> <input type="text" id="ProcesarMercadoPagoToken_token" data-parametro="token" />
<input type="button" value="ProcesarMercadoPagoToken" onclick="consultarInforme('ProcesarMercadoPagoToken', '#m_ProcesarMercadoPagoToken')" />
</fieldset>
<fieldset id="m_DatosTarjetasWompiRecurrencias"><legend>DatosTarjetasWompiRecurrencias</legend>
<label for="DatosTarjetasWompiRecurrencias_cdgimnasio">cdgimnasio</label> <input type="number" id="DatosTarjetasWompiRecurrencias_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompiRecurrencias_BranchID">BranchID</label> <input type="number" id="DatosTarjetasWompiRecurrencias_BranchID" data-parametro="BranchID" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompiRecurrencias_referenciaTranC">referenciaTranC</label> <input type="text" id="DatosTarjetasWompiRecurrencias_referenciaTranC" data-parametro="referenciaTranC" />
<label for="DatosTarjetasWompiRecurrencias_referencia">referencia</label> <input type="text" id="DatosTarjetasWompiRecurrencias_referencia" data-parametro="referencia" />
<label for="DatosTarjetasWompiRecurrencias_automaticDebit">automaticDebit</label> <input type="number" id="DatosTarjetasWompiRecurrencias_automaticDebit" data-parametro="automaticDebit" data-tipo="entero" value="0" />
<label for="DatosTarjetasWompiRecurrencias_dateInit">dateInit</label> <input type="text" id="DatosTarjetasWompiRecurrencias_dateInit" data-parametro="dateInit" />
<input type="button" value="DatosTarjetasWompiRecurrencias" onclick="consultarInforme('DatosTarjetasWompiRecurrencias', '#m_DatosTarjetasWompiRecurrencias')" />
</fieldset>
<fieldset id="m_continuarProcesoRecurrenciaWompiPDN"><legend>continuarProcesoRecurrenciaWompiPDN</legend>
<label for="continuarProcesoRecurrenciaWompiPDN_continuarRec_tokenContrato">continuarRec.tokenContrato</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_continuarRec_tokenContrato" data-parametro="continuarRec.tokenContrato" />
<label for="continuarProcesoRecurrenciaWompiPDN_continuarRec_referenciaTransaccionSubs">continuarRec.referenciaTransaccionSubs</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_continuarRec_referenciaTransaccionSubs" data-parametro="continuarRec.referenciaTransaccionSubs" />
<label for="continuarProcesoRecurrenciaWompiPDN_amount_in_cents">amount_in_cents</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_amount_in_cents" data-parametro="amount_in_cents" />
<label for="continuarProcesoRecurrenciaWompiPDN_currency">currency</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_currency" data-parametro="currency" />
<label for="continuarProcesoRecurrenciaWompiPDN_customer_email">customer_email</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_customer_email" data-parametro="customer_email" />
<label for="continuarProcesoRecurrenciaWompiPDN_redirect_url">redirect_url</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_redirect_url" data-parametro="redirect_url" />
<label for="continuarProcesoRecurrenciaWompiPDN_reference">reference</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_reference" data-parametro="reference" />
<label for="continuarProcesoRecurrenciaWompiPDN_full_name">full_name</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_full_name" data-parametro="full_name" />
<label for="continuarProcesoRecurrenciaWompiPDN_prefix">prefix</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_prefix" data-parametro="prefix" />
<label for="continuarProcesoRecurrenciaWompiPDN_tipoIdentificacion">tipoIdentificacion</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_tipoIdentificacion" data-parametro="tipoIdentificacion" />
<label for="continuarProcesoRecurrenciaWompiPDN_tokenContrato">tokenContrato</label> <input type="text" id="continuarProcesoRecurrenciaWompiPDN_tokenContrato" data-parametro="tokenContrato" />
<input type="button" value="continuarProcesoRecurrenciaWompiPDN" onclick="consultarInforme('continuarProcesoRecurrenciaWompiPDN', '#m_continuarProcesoRecurrenciaWompiPDN, #datosCompra')" />
</fieldset>
<fieldset id="m_GetDataTransactionTest"><legend>GetDataTransactionTest</legend>
<label for="GetDataTransactionTest_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataTransactionTest_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataTransactionTest_referencia">referencia</label> <input type="text" id="GetDataTransactionTest_referencia" data-parametro="referencia" />
<label for="GetDataTransactionTest_idr">idr</label> <input type="text" id="GetDataTransactionTest_idr" data-parametro="idr" />
<label for="GetDataTransactionTest_suc">suc</label> <input type="number" id="GetDataTransactionTest_suc" data-parametro="suc" data-tipo="entero" value="0" />
<input type="button" value="GetDataTransactionTest" onclick="consultarInforme('GetDataTransactionTest', '#m_GetDataTransactionTest')" />
</fieldset>
<fieldset id="m_NotificacionesMercadoPago"><legend>NotificacionesMercadoPago</legend>
<label for="NotificacionesMercadoPago_cdgimnasio">cdgimnasio</label> <input type="number" id="NotificacionesMercadoPago_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="NotificacionesMercadoPago_idbranch">idbranch</label> <input type="number" id="NotificacionesMercadoPago_idbranch" data-parametro="idbranch" data-tipo="entero" value="0" />
<input type="button" value="NotificacionesMercadoPago" onclick="consultarInforme('NotificacionesMercadoPago', '#m_NotificacionesMercadoPago')" />
</fieldset>
<fieldset id="m_GetDataTransactionNotificacionesMP"><legend>GetDataTransactionNotificacionesMP</legend>
<label for="GetDataTransactionNotificacionesMP_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataTransactionNotificacionesMP_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataTransactionNotificacionesMP_referencia">referencia</label> <input type="text" id="GetDataTransactionNotificacionesMP_referencia" data-parametro="referencia" />
<label for="GetDataTransactionNotificacionesMP_payment_id">payment_id</label> <input type="text" id="GetDataTransactionNotificacionesMP_payment_id" data-parametro="payment_id" />
<label for="GetDataTransactionNotificacionesMP_estadoPago">estadoPago</label> <input type="text" id="GetDataTransactionNotificacionesMP_estadoPago" data-parametro="estadoPago" />
<input type="button" value="GetDataTransactionNotificacionesMP" onclick="consultarInforme('GetDataTransactionNotificacionesMP', '#m_GetDataTransactionNotificacionesMP')" />
</fieldset>
<fieldset id="m_GetContractGral"><legend>GetContractGral</legend>
<label for="GetContractGral_id">id</label> <input type="text" id="GetContractGral_id" data-parametro="id" />
<input type="button" value="GetContractGral" onclick="consultarInforme('GetContractGral', '#m_GetContractGral')" />
</fieldset>
<fieldset id="m_GetBranchByGymAndId"><legend>GetBranchByGymAndId</legend>
<label for="GetBranchByGymAndId_cdGym">cdGym</label> <input type="number" id="GetBranchByGymAndId_cdGym" data-parametro="cdGym" data-tipo="entero" value="0" />
<label for="GetBranchByGymAndId_idBranch">idBranch</label> <input type="number" id="GetBranchByGymAndId_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<input type="button" value="GetBranchByGymAndId" onclick="consultarInforme('GetBranchByGymAndId', '#m_GetBranchByGymAndId')" />
</fieldset>
<fieldset id="m_GetPlanByGymAndId"><legend>GetPlanByGymAndId</legend>
<label for="GetPlanByGymAndId_cdGym">cdGym</label> <input type="number" id="GetPlanByGymAndId_cdGym" data-parametro="cdGym" data-tipo="entero" value="0" />
<label for="GetPlanByGymAndId_idPlan">idPlan</label> <input type="number" id="GetPlanByGymAndId_idPlan" data-parametro="idPlan" data-tipo="entero" value="0" />
<label for="GetPlanByGymAndId_idBranch">idBranch</label> <input type="number" id="GetPlanByGymAndId_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<label for="GetPlanByGymAndId_withCode">withCode</label> <input type="checkbox" id="GetPlanByGymAndId_withCode" data-parametro="withCode" />
<label for="GetPlanByGymAndId_typeCode">typeCode</label> <input type="number" id="GetPlanByGymAndId_typeCode" data-parametro="typeCode" data-tipo="entero" value="0" />
<label for="GetPlanByGymAndId_promotionalCode">promotionalCode</label> <input type="text" id="GetPlanByGymAndId_promotionalCode" data-parametro="promotionalCode" />
<label for="GetPlanByGymAndId_renueve">renueve</label> <input type="checkbox" id="GetPlanByGymAndId_renueve" data-parametro="renueve" />
<label for="GetPlanByGymAndId_clientId">clientId</label> <input type="text" id="GetPlanByGymAndId_clientId" data-parametro="clientId" />
<input type="button" value="GetPlanByGymAndId" onclick="consultarInforme('GetPlanByGymAndId', '#m_GetPlanByGymAndId')" />
</fieldset>
<fieldset id="m_GetDataCommerce"><legend>GetDataCommerce</legend>
<label for="GetDataCommerce_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataCommerce_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataCommerce_idSucursal">idSucursal</label> <input type="number" id="GetDataCommerce_idSucursal" data-parametro="idSucursal" data-tipo="entero" value="0" />
<input type="button" value="GetDataCommerce" onclick="consultarInforme('GetDataCommerce', '#m_GetDataCommerce')" />
</fieldset>
<fieldset id="m_GetDataClient"><legend>GetDataClient</legend>
<label for="GetDataClient_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataClient_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataClient_idcliente">idcliente</label> <input type="text" id="GetDataClient_idcliente" data-parametro="idcliente" />
<label for="GetDataClient_renueve">renueve</label> <input type="checkbox" id="GetDataClient_renueve" data-parametro="renueve" />
<input type="button" value="GetDataClient" onclick="consultarInforme('GetDataClient', '#m_GetDataClient')" />
</fieldset>
<fieldset id="m_GetDataTransaction"><legend>GetDataTransaction</legend>
<label for="GetDataTransaction_cdgimnasio">cdgimnasio</label> <input type="number" id="GetDataTransaction_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<label for="GetDataTransaction_referencia">referencia</label> <input type="text" id="GetDataTransaction_referencia" data-parametro="referencia" />
<label for="GetDataTransaction_automaticDebit">automaticDebit</label> <input type="number" id="GetDataTransaction_automaticDebit" data-parametro="automaticDebit" data-tipo="entero" value="0" />
<label for="GetDataTransaction_dateInit">dateInit</label> <input type="text" id="GetDataTransaction_dateInit" data-parametro="dateInit" />
<label for="GetDataTransaction_renueve">renueve</label> <input type="checkbox" id="GetDataTransaction_renueve" data-parametro="renueve" />
<input type="button" value="GetDataTransaction" onclick="consultarInforme('GetDataTransaction', '#m_GetDataTransaction')" />
</fieldset>
<fieldset id="m_RealizarPagoWompi"><legend>RealizarPagoWompi</legend>
<label for="RealizarPagoWompi_renueve">renueve</label> <input type="checkbox" id="RealizarPagoWompi_renueve" data-parametro="renueve" />
<label for="RealizarPagoWompi_tokenContrato">tokenContrato</label> <input type="text" id="RealizarPagoWompi_tokenContrato" data-parametro="tokenContrato" />
<input type="button" value="RealizarPagoWompi" onclick="consultarInforme('RealizarPagoWompi', '#m_RealizarPagoWompi, #datosCompra')" />
</fieldset>
</form>
</body>
</html>

