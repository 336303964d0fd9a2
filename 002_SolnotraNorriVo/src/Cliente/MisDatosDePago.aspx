<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.MisDatosDePago" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<script>
// The page's own script: an answer that names the gateway's page (PageRedirect: the card's subscription) goes there.
var mostrarRespuesta = mostrarInforme;
mostrarInforme = function (datos) {
    mostrarRespuesta(datos);
    if (datos && datos.PageRedirect) location.href = datos.PageRedirect;
};
</script>
<div id="resultadoInforme"></div>
<fieldset id="m_GetDatosPago"><legend>GetDatosPago</legend>
<input type="button" value="GetDatosPago" onclick="consultarInforme('GetDatosPago', '#m_GetDatosPago')" />
</fieldset>
<fieldset id="m_GetAllTokenByIdentificacion"><legend>GetAllTokenByIdentificacion</legend>
<input type="button" value="GetAllTokenByIdentificacion" onclick="consultarInforme('GetAllTokenByIdentificacion', '#m_GetAllTokenByIdentificacion')" />
</fieldset>
<fieldset id="m_SaveActiveDebAuto"><legend>SaveActiveDebAuto</legend>
<label for="SaveActiveDebAuto_debAuto_idDebitoAutomatico">debAuto.idDebitoAutomatico</label> <input type="number" id="SaveActiveDebAuto_debAuto_idDebitoAutomatico" data-parametro="debAuto.idDebitoAutomatico" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_idPlan">debAuto.idPlan</label> <input type="number" id="SaveActiveDebAuto_debAuto_idPlan" data-parametro="debAuto.idPlan" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_idSucursal">debAuto.idSucursal</label> <input type="number" id="SaveActiveDebAuto_debAuto_idSucursal" data-parametro="debAuto.idSucursal" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_estado">debAuto.estado</label> <input type="checkbox" id="SaveActiveDebAuto_debAuto_estado" data-parametro="debAuto.estado" />
<label for="SaveActiveDebAuto_debAuto_token">debAuto.token</label> <input type="text" id="SaveActiveDebAuto_debAuto_token" data-parametro="debAuto.token" />
<label for="SaveActiveDebAuto_debAuto_fechaSiguienteCobro">debAuto.fechaSiguienteCobro</label> <input type="text" id="SaveActiveDebAuto_debAuto_fechaSiguienteCobro" data-parametro="debAuto.fechaSiguienteCobro" />
<label for="SaveActiveDebAuto_debAuto_plan">debAuto.plan</label> <input type="text" id="SaveActiveDebAuto_debAuto_plan" data-parametro="debAuto.plan" />
<label for="SaveActiveDebAuto_debAuto_sucursal">debAuto.sucursal</label> <input type="text" id="SaveActiveDebAuto_debAuto_sucursal" data-parametro="debAuto.sucursal" />
<label for="SaveActiveDebAuto_debAuto_medioPago">debAuto.medioPago</label> <input type="text" id="SaveActiveDebAuto_debAuto_medioPago" data-parametro="debAuto.medioPago" />
<label for="SaveActiveDebAuto_debAuto_identificacion">debAuto.identificacion</label> <input type="text" id="SaveActiveDebAuto_debAuto_identificacion" data-parametro="debAuto.identificacion" />
<input type="button" value="SaveActiveDebAuto" onclick="consultarInforme('SaveActiveDebAuto', '#m_SaveActiveDebAuto')" />
</fieldset>
<fieldset id="m_GetMotivosCancelacion"><legend>GetMotivosCancelacion</legend>
<input type="button" value="GetMotivosCancelacion" onclick="consultarInforme('GetMotivosCancelacion', '#m_GetMotivosCancelacion')" />
</fieldset>
<fieldset id="m_CancelarDebitoAutomatico"><legend>CancelarDebitoAutomatico</legend>
<label for="CancelarDebitoAutomatico_debAutoId">debAutoId</label> <input type="number" id="CancelarDebitoAutomatico_debAutoId" data-parametro="debAutoId" data-tipo="entero" value="0" />
<label for="CancelarDebitoAutomatico_comentario">comentario</label> <input type="text" id="CancelarDebitoAutomatico_comentario" data-parametro="comentario" />
<label for="CancelarDebitoAutomatico_motivos">motivos</label> <textarea id="CancelarDebitoAutomatico_motivos" data-parametro="motivos" data-tipo="json"></textarea>
<input type="button" value="CancelarDebitoAutomatico" onclick="consultarInforme('CancelarDebitoAutomatico', '#m_CancelarDebitoAutomatico')" />
</fieldset>
<fieldset id="m_cancelDebitAccount"><legend>cancelDebitAccount</legend>
<label for="cancelDebitAccount_debAutoId">debAutoId</label> <input type="number" id="cancelDebitAccount_debAutoId" data-parametro="debAutoId" data-tipo="entero" value="0" />
<label for="cancelDebitAccount_comentario">comentario</label> <input type="text" id="cancelDebitAccount_comentario" data-parametro="comentario" />
<label for="cancelDebitAccount_motivoId">motivoId</label> <input type="number" id="cancelDebitAccount_motivoId" data-parametro="motivoId" data-tipo="entero" value="0" />
<input type="button" value="cancelDebitAccount" onclick="consultarInforme('cancelDebitAccount', '#m_cancelDebitAccount')" />
</fieldset>
<fieldset id="m_GetTipoIdentificacion"><legend>GetTipoIdentificacion</legend>
<input type="button" value="GetTipoIdentificacion" onclick="consultarInforme('GetTipoIdentificacion', '#m_GetTipoIdentificacion')" />
</fieldset>
<fieldset id="m_GetDataClient"><legend>GetDataClient</legend>
<input type="button" value="GetDataClient" onclick="consultarInforme('GetDataClient', '#m_GetDataClient')" />
</fieldset>
<fieldset id="m_getSessionSubscription"><legend>getSessionSubscription</legend>
<span <%= OcultarBoton %>><input type="button" value="getSessionSubscription" onclick="consultarInforme('getSessionSubscription', '#m_getSessionSubscription')" /></span>
</fieldset>
<fieldset id="m_processTransaction"><legend>processTransaction</legend>
<label for="processTransaction_reference">reference</label> <input type="text" id="processTransaction_reference" data-parametro="reference" />
<input type="button" value="processTransaction" onclick="consultarInforme('processTransaction', '#m_processTransaction')" />
</fieldset>
<fieldset id="m_DeleteCreditCard"><legend>DeleteCreditCard</legend>
<label for="DeleteCreditCard_idCard">idCard</label> <input type="text" id="DeleteCreditCard_idCard" data-parametro="idCard" />
<input type="button" value="DeleteCreditCard" onclick="consultarInforme('DeleteCreditCard', '#m_DeleteCreditCard')" />
</fieldset>
<fieldset id="m_deleteAccountDebitAccount"><legend>deleteAccountDebitAccount</legend>
<label for="deleteAccountDebitAccount_accountID">accountID</label> <input type="number" id="deleteAccountDebitAccount_accountID" data-parametro="accountID" data-tipo="entero" value="0" />
<input type="button" value="deleteAccountDebitAccount" onclick="consultarInforme('deleteAccountDebitAccount', '#m_deleteAccountDebitAccount')" />
</fieldset>
<fieldset id="m_saveAccountDebit"><legend>saveAccountDebit</legend>
<label for="saveAccountDebit_accountDebit_holderIdType">accountDebit.holderIdType</label> <input type="number" id="saveAccountDebit_accountDebit_holderIdType" data-parametro="accountDebit.holderIdType" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_holderID">accountDebit.holderID</label> <input type="text" id="saveAccountDebit_accountDebit_holderID" data-parametro="accountDebit.holderID" />
<label for="saveAccountDebit_accountDebit_holderName">accountDebit.holderName</label> <input type="text" id="saveAccountDebit_accountDebit_holderName" data-parametro="accountDebit.holderName" />
<label for="saveAccountDebit_accountDebit_clientID">accountDebit.clientID</label> <input type="text" id="saveAccountDebit_accountDebit_clientID" data-parametro="accountDebit.clientID" />
<label for="saveAccountDebit_accountDebit_bankID">accountDebit.bankID</label> <input type="number" id="saveAccountDebit_accountDebit_bankID" data-parametro="accountDebit.bankID" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_accountType">accountDebit.accountType</label> <input type="number" id="saveAccountDebit_accountDebit_accountType" data-parametro="accountDebit.accountType" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_numberAccount">accountDebit.numberAccount</label> <input type="text" id="saveAccountDebit_accountDebit_numberAccount" data-parametro="accountDebit.numberAccount" />
<label for="saveAccountDebit_accountDebit_confirmNumberAccount">accountDebit.confirmNumberAccount</label> <input type="text" id="saveAccountDebit_accountDebit_confirmNumberAccount" data-parametro="accountDebit.confirmNumberAccount" />
<input type="button" value="saveAccountDebit" onclick="consultarInforme('saveAccountDebit', '#m_saveAccountDebit')" />
</fieldset>
<fieldset id="m_saveActiveDebitAccount"><legend>saveActiveDebitAccount</legend>
<label for="saveActiveDebitAccount_debitAccount_debitAccountID">debitAccount.debitAccountID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_debitAccountID" data-parametro="debitAccount.debitAccountID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_cdgimnasio">debitAccount.cdgimnasio</label> <input type="number" id="saveActiveDebitAccount_debitAccount_cdgimnasio" data-parametro="debitAccount.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_clientID">debitAccount.clientID</label> <input type="text" id="saveActiveDebitAccount_debitAccount_clientID" data-parametro="debitAccount.clientID" />
<label for="saveActiveDebitAccount_debitAccount_planID">debitAccount.planID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_planID" data-parametro="debitAccount.planID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_branchID">debitAccount.branchID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_branchID" data-parametro="debitAccount.branchID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_creationDate">debitAccount.creationDate</label> <input type="text" id="saveActiveDebitAccount_debitAccount_creationDate" data-parametro="debitAccount.creationDate" />
<label for="saveActiveDebitAccount_debitAccount_creationUser">debitAccount.creationUser</label> <input type="text" id="saveActiveDebitAccount_debitAccount_creationUser" data-parametro="debitAccount.creationUser" />
<label for="saveActiveDebitAccount_debitAccount_state">debitAccount.state</label> <input type="text" id="saveActiveDebitAccount_debitAccount_state" data-parametro="debitAccount.state" />
<label for="saveActiveDebitAccount_debitAccount_accountDebitAccountID">debitAccount.accountDebitAccountID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_accountDebitAccountID" data-parametro="debitAccount.accountDebitAccountID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_modifyDate">debitAccount.modifyDate</label> <input type="text" id="saveActiveDebitAccount_debitAccount_modifyDate" data-parametro="debitAccount.modifyDate" />
<label for="saveActiveDebitAccount_debitAccount_modifyUser">debitAccount.modifyUser</label> <input type="text" id="saveActiveDebitAccount_debitAccount_modifyUser" data-parametro="debitAccount.modifyUser" />
<label for="saveActiveDebitAccount_debitAccount_active">debitAccount.active</label> <input type="checkbox" id="saveActiveDebitAccount_debitAccount_active" data-parametro="debitAccount.active" />
<label for="saveActiveDebitAccount_debitAccount_planName">debitAccount.planName</label> <input type="text" id="saveActiveDebitAccount_debitAccount_planName" data-parametro="debitAccount.planName" />
<label for="saveActiveDebitAccount_debitAccount_branchName">debitAccount.branchName</label> <input type="text" id="saveActiveDebitAccount_debitAccount_branchName" data-parametro="debitAccount.branchName" />
<label for="saveActiveDebitAccount_debitAccount_referenceCollect">debitAccount.referenceCollect</label> <input type="text" id="saveActiveDebitAccount_debitAccount_referenceCollect" data-parametro="debitAccount.referenceCollect" />
<label for="saveActiveDebitAccount_debitAccount_strCodigoPromoActividad">debitAccount.strCodigoPromoActividad</label> <input type="text" id="saveActiveDebitAccount_debitAccount_strCodigoPromoActividad" data-parametro="debitAccount.strCodigoPromoActividad" />
<label for="saveActiveDebitAccount_debitAccount_strCodigoPromoConvenio">debitAccount.strCodigoPromoConvenio</label> <input type="text" id="saveActiveDebitAccount_debitAccount_strCodigoPromoConvenio" data-parametro="debitAccount.strCodigoPromoConvenio" />
<label for="saveActiveDebitAccount_debitAccount_strCodigoPromoCampana">debitAccount.strCodigoPromoCampana</label> <input type="text" id="saveActiveDebitAccount_debitAccount_strCodigoPromoCampana" data-parametro="debitAccount.strCodigoPromoCampana" />
<input type="button" value="saveActiveDebitAccount" onclick="consultarInforme('saveActiveDebitAccount', '#m_saveActiveDebitAccount')" />
</fieldset>
<fieldset id="m_validateTransactionPending"><legend>validateTransactionPending</legend>
<input type="button" value="validateTransactionPending" onclick="consultarInforme('validateTransactionPending', '#m_validateTransactionPending')" />
</fieldset>
<fieldset id="m_GetAccountsType"><legend>GetAccountsType</legend>
<input type="button" value="GetAccountsType" onclick="consultarInforme('GetAccountsType', '#m_GetAccountsType')" />
</fieldset>
<fieldset id="m_ActiveAccountDebitAccount"><legend>ActiveAccountDebitAccount</legend>
<label for="ActiveAccountDebitAccount_accountDebitAccountID">accountDebitAccountID</label> <input type="number" id="ActiveAccountDebitAccount_accountDebitAccountID" data-parametro="accountDebitAccountID" data-tipo="entero" value="0" />
<input type="button" value="ActiveAccountDebitAccount" onclick="consultarInforme('ActiveAccountDebitAccount', '#m_ActiveAccountDebitAccount')" />
</fieldset>
<fieldset id="m_SimboloMoneda"><legend>SimboloMoneda</legend>
<input type="button" value="SimboloMoneda" onclick="consultarInforme('SimboloMoneda', '#m_SimboloMoneda')" />
</fieldset>
<fieldset id="m_dataCommerceGlo"><legend>dataCommerceGlo</legend>
<label for="dataCommerceGlo_cdgimnasio">cdgimnasio</label> <input type="number" id="dataCommerceGlo_cdgimnasio" data-parametro="cdgimnasio" data-tipo="entero" value="0" />
<input type="button" value="dataCommerceGlo" onclick="consultarInforme('dataCommerceGlo', '#m_dataCommerceGlo')" />
</fieldset>
<fieldset id="m_getSessionSubscriptionWompi"><legend>getSessionSubscriptionWompi</legend>
<input type="button" value="getSessionSubscriptionWompi" onclick="consultarInforme('getSessionSubscriptionWompi', '#m_getSessionSubscriptionWompi')" />
</fieldset>
<fieldset id="m_getContratoTerminosWompi"><legend>getContratoTerminosWompi</legend>
<input type="button" value="getContratoTerminosWompi" onclick="consultarInforme('getContratoTerminosWompi', '#m_getContratoTerminosWompi')" />
</fieldset>
<fieldset id="m_TokenizarWompi"><legend>TokenizarWompi</legend>
<label for="TokenizarWompi_continuarRec_tokenContrato">continuarRec.tokenContrato</label> <input type="text" id="TokenizarWompi_continuarRec_tokenContrato" data-parametro="continuarRec.tokenContrato" />
<label for="TokenizarWompi_continuarRec_referenciaTransaccionSubs">continuarRec.referenciaTransaccionSubs</label> <input type="text" id="TokenizarWompi_continuarRec_referenciaTransaccionSubs" data-parametro="continuarRec.referenciaTransaccionSubs" />
<label for="TokenizarWompi_tokenContrato">tokenContrato</label> <input type="text" id="TokenizarWompi_tokenContrato" data-parametro="tokenContrato" />
<input type="button" value="TokenizarWompi" onclick="consultarInforme('TokenizarWompi', '#m_TokenizarWompi')" />
</fieldset>
<fieldset id="m_getSessionSubscriptionOP"><legend>getSessionSubscriptionOP</legend>
<input type="button" value="getSessionSubscriptionOP" onclick="consultarInforme('getSessionSubscriptionOP', '#m_getSessionSubscriptionOP')" />
</fieldset>
<fieldset id="m_ContinuarRecurrenciaOpenpay"><legend>ContinuarRecurrenciaOpenpay</legend>
<label for="ContinuarRecurrenciaOpenpay_deviceSessionId">deviceSessionId</label> <input type="text" id="ContinuarRecurrenciaOpenpay_deviceSessionId" data-parametro="deviceSessionId" />
<label for="ContinuarRecurrenciaOpenpay_datosTokenOpenPay_card">datosTokenOpenPay.card</label> <textarea id="ContinuarRecurrenciaOpenpay_datosTokenOpenPay_card" data-parametro="datosTokenOpenPay.card" data-tipo="json"></textarea>
<label for="ContinuarRecurrenciaOpenpay_datosTokenOpenPay_id">datosTokenOpenPay.id</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosTokenOpenPay_id" data-parametro="datosTokenOpenPay.id" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idClient">datosPagoOpenpay.idClient</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idClient" data-parametro="datosPagoOpenpay.idClient" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_typeIdentifi">datosPagoOpenpay.typeIdentifi</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_typeIdentifi" data-parametro="datosPagoOpenpay.typeIdentifi" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_totalValue">datosPagoOpenpay.totalValue</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_totalValue" data-parametro="datosPagoOpenpay.totalValue" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_description">datosPagoOpenpay.description</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_description" data-parametro="datosPagoOpenpay.description" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_currency">datosPagoOpenpay.currency</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_currency" data-parametro="datosPagoOpenpay.currency" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idBranch">datosPagoOpenpay.idBranch</label> <input type="number" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idBranch" data-parametro="datosPagoOpenpay.idBranch" data-tipo="entero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_nameBranch">datosPagoOpenpay.nameBranch</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_nameBranch" data-parametro="datosPagoOpenpay.nameBranch" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idPlan">datosPagoOpenpay.idPlan</label> <input type="number" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_idPlan" data-parametro="datosPagoOpenpay.idPlan" data-tipo="entero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_namePLan">datosPagoOpenpay.namePLan</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_namePLan" data-parametro="datosPagoOpenpay.namePLan" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cdgimnasio">datosPagoOpenpay.cdgimnasio</label> <input type="number" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cdgimnasio" data-parametro="datosPagoOpenpay.cdgimnasio" data-tipo="entero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_automaticDebit">datosPagoOpenpay.automaticDebit</label> <input type="number" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_automaticDebit" data-parametro="datosPagoOpenpay.automaticDebit" data-tipo="entero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_ipAdress">datosPagoOpenpay.ipAdress</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_ipAdress" data-parametro="datosPagoOpenpay.ipAdress" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_userAgent">datosPagoOpenpay.userAgent</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_userAgent" data-parametro="datosPagoOpenpay.userAgent" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_initDate">datosPagoOpenpay.initDate</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_initDate" data-parametro="datosPagoOpenpay.initDate" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_typePay">datosPagoOpenpay.typePay</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_typePay" data-parametro="datosPagoOpenpay.typePay" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_reference">datosPagoOpenpay.reference</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_reference" data-parametro="datosPagoOpenpay.reference" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_value_SI">datosPagoOpenpay.value_SI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_value_SI" data-parametro="datosPagoOpenpay.value_SI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_valueAdi_SI">datosPagoOpenpay.valueAdi_SI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_valueAdi_SI" data-parametro="datosPagoOpenpay.valueAdi_SI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_value_CI">datosPagoOpenpay.value_CI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_value_CI" data-parametro="datosPagoOpenpay.value_CI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_valueAdi_CI">datosPagoOpenpay.valueAdi_CI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_valueAdi_CI" data-parametro="datosPagoOpenpay.valueAdi_CI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_email">datosPagoOpenpay.email</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_email" data-parametro="datosPagoOpenpay.email" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_surname">datosPagoOpenpay.surname</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_surname" data-parametro="datosPagoOpenpay.surname" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_nameClient">datosPagoOpenpay.nameClient</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_nameClient" data-parametro="datosPagoOpenpay.nameClient" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_referredCode">datosPagoOpenpay.referredCode</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_referredCode" data-parametro="datosPagoOpenpay.referredCode" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_aggreementCode">datosPagoOpenpay.aggreementCode</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_aggreementCode" data-parametro="datosPagoOpenpay.aggreementCode" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_token">datosPagoOpenpay.token</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_token" data-parametro="datosPagoOpenpay.token" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_authorizationCUS">datosPagoOpenpay.authorizationCUS</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_authorizationCUS" data-parametro="datosPagoOpenpay.authorizationCUS" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cokie">datosPagoOpenpay.cokie</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cokie" data-parametro="datosPagoOpenpay.cokie" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_sessionID">datosPagoOpenpay.sessionID</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_sessionID" data-parametro="datosPagoOpenpay.sessionID" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminId">datosPagoOpenpay.cashingAdminId</label> <input type="number" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminId" data-parametro="datosPagoOpenpay.cashingAdminId" data-tipo="entero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminCI">datosPagoOpenpay.cashingAdminCI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminCI" data-parametro="datosPagoOpenpay.cashingAdminCI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminSI">datosPagoOpenpay.cashingAdminSI</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_cashingAdminSI" data-parametro="datosPagoOpenpay.cashingAdminSI" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_actPromoCode">datosPagoOpenpay.actPromoCode</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_actPromoCode" data-parametro="datosPagoOpenpay.actPromoCode" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_totalDescontado">datosPagoOpenpay.totalDescontado</label> <input type="number" step="any" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_totalDescontado" data-parametro="datosPagoOpenpay.totalDescontado" data-tipo="numero" value="0" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Direccion">datosPagoOpenpay.Direccion</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Direccion" data-parametro="datosPagoOpenpay.Direccion" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Celular">datosPagoOpenpay.Celular</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Celular" data-parametro="datosPagoOpenpay.Celular" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Pais">datosPagoOpenpay.Pais</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_Pais" data-parametro="datosPagoOpenpay.Pais" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_NombreEmpresa">datosPagoOpenpay.NombreEmpresa</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_NombreEmpresa" data-parametro="datosPagoOpenpay.NombreEmpresa" />
<label for="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_PaisTitutar">datosPagoOpenpay.PaisTitutar</label> <input type="text" id="ContinuarRecurrenciaOpenpay_datosPagoOpenpay_PaisTitutar" data-parametro="datosPagoOpenpay.PaisTitutar" />
<input type="button" value="ContinuarRecurrenciaOpenpay" onclick="consultarInforme('ContinuarRecurrenciaOpenpay', '#m_ContinuarRecurrenciaOpenpay')" />
</fieldset>
</asp:Content>
