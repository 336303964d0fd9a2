<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_DatosDePago" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetClients"><legend>GetClients</legend>
<input type="button" value="GetClients" onclick="consultarInforme('GetClients', '#m_GetClients')" />
</fieldset>
<fieldset id="m_GetDatosPago"><legend>GetDatosPago</legend>
<label for="GetDatosPago_identificacion">identificacion</label> <input type="text" id="GetDatosPago_identificacion" data-parametro="identificacion" />
<input type="button" value="GetDatosPago" onclick="consultarInforme('GetDatosPago', '#m_GetDatosPago')" />
</fieldset>
<fieldset id="m_GetDataClient"><legend>GetDataClient</legend>
<label for="GetDataClient_identificacion">identificacion</label> <input type="text" id="GetDataClient_identificacion" data-parametro="identificacion" />
<input type="button" value="GetDataClient" onclick="consultarInforme('GetDataClient', '#m_GetDataClient')" />
</fieldset>
<fieldset id="m_GetTipoIdentificacion"><legend>GetTipoIdentificacion</legend>
<input type="button" value="GetTipoIdentificacion" onclick="consultarInforme('GetTipoIdentificacion', '#m_GetTipoIdentificacion')" />
</fieldset>
<fieldset id="m_GetMotivosCancelacion"><legend>GetMotivosCancelacion</legend>
<input type="button" value="GetMotivosCancelacion" onclick="consultarInforme('GetMotivosCancelacion', '#m_GetMotivosCancelacion')" />
</fieldset>
<fieldset id="m_GetAccountsType"><legend>GetAccountsType</legend>
<input type="button" value="GetAccountsType" onclick="consultarInforme('GetAccountsType', '#m_GetAccountsType')" />
</fieldset>
<fieldset id="m_validateTransactionPending"><legend>validateTransactionPending</legend>
<label for="validateTransactionPending_clientID">clientID</label> <input type="text" id="validateTransactionPending_clientID" data-parametro="clientID" />
<input type="button" value="validateTransactionPending" onclick="consultarInforme('validateTransactionPending', '#m_validateTransactionPending')" />
</fieldset>
<fieldset id="m_SaveActiveDebAuto"><legend>SaveActiveDebAuto</legend>
<label for="SaveActiveDebAuto_debAuto_identificacion">identificacion</label> <input type="text" id="SaveActiveDebAuto_debAuto_identificacion" data-parametro="debAuto.identificacion" />
<label for="SaveActiveDebAuto_debAuto_idPlan">idPlan</label> <input type="number" id="SaveActiveDebAuto_debAuto_idPlan" data-parametro="debAuto.idPlan" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_idSucursal">idSucursal</label> <input type="number" id="SaveActiveDebAuto_debAuto_idSucursal" data-parametro="debAuto.idSucursal" data-tipo="entero" value="0" />
<label for="SaveActiveDebAuto_debAuto_token">token</label> <input type="text" id="SaveActiveDebAuto_debAuto_token" data-parametro="debAuto.token" />
<label for="SaveActiveDebAuto_debAuto_estado">estado</label> <input type="checkbox" id="SaveActiveDebAuto_debAuto_estado" data-parametro="debAuto.estado" />
<input type="button" value="SaveActiveDebAuto" onclick="consultarInforme('SaveActiveDebAuto', '#m_SaveActiveDebAuto')" />
</fieldset>
<fieldset id="m_CancelarDebitoAutomatico"><legend>CancelarDebitoAutomatico</legend>
<label for="CancelarDebitoAutomatico_debAutoId">debAutoId</label> <input type="number" id="CancelarDebitoAutomatico_debAutoId" data-parametro="debAutoId" data-tipo="entero" value="0" />
<label for="CancelarDebitoAutomatico_comentario">comentario</label> <input type="text" id="CancelarDebitoAutomatico_comentario" data-parametro="comentario" />
<label for="CancelarDebitoAutomatico_motivoId">motivoId</label> <input type="number" id="CancelarDebitoAutomatico_motivoId" data-parametro="motivoId" data-tipo="entero" value="0" />
<label for="CancelarDebitoAutomatico_identificacion">identificacion</label> <input type="text" id="CancelarDebitoAutomatico_identificacion" data-parametro="identificacion" />
<label for="CancelarDebitoAutomatico_type">type</label> <input type="number" id="CancelarDebitoAutomatico_type" data-parametro="type" data-tipo="entero" value="0" />
<input type="button" value="CancelarDebitoAutomatico" onclick="consultarInforme('CancelarDebitoAutomatico', '#m_CancelarDebitoAutomatico')" />
</fieldset>
<fieldset id="m_getSessionSubscription"><legend>getSessionSubscription</legend>
<label for="getSessionSubscription_identifi">identifi</label> <input type="text" id="getSessionSubscription_identifi" data-parametro="identifi" />
<input type="button" value="getSessionSubscription" onclick="consultarInforme('getSessionSubscription', '#m_getSessionSubscription')" />
</fieldset>
<fieldset id="m_processTransaction"><legend>processTransaction</legend>
<label for="processTransaction_reference">reference</label> <input type="text" id="processTransaction_reference" data-parametro="reference" />
<input type="button" value="processTransaction" onclick="consultarInforme('processTransaction', '#m_processTransaction')" />
</fieldset>
<fieldset id="m_DeleteCreditCard"><legend>DeleteCreditCard</legend>
<label for="DeleteCreditCard_idCard">idCard</label> <input type="text" id="DeleteCreditCard_idCard" data-parametro="idCard" />
<input type="button" value="DeleteCreditCard" onclick="consultarInforme('DeleteCreditCard', '#m_DeleteCreditCard')" />
</fieldset>
<fieldset id="m_saveAccountDebit"><legend>saveAccountDebit</legend>
<label for="saveAccountDebit_accountDebit_clientID">clientID</label> <input type="text" id="saveAccountDebit_accountDebit_clientID" data-parametro="accountDebit.clientID" />
<label for="saveAccountDebit_accountDebit_holderIdType">holderIdType</label> <input type="number" id="saveAccountDebit_accountDebit_holderIdType" data-parametro="accountDebit.holderIdType" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_holderID">holderID</label> <input type="text" id="saveAccountDebit_accountDebit_holderID" data-parametro="accountDebit.holderID" />
<label for="saveAccountDebit_accountDebit_holderName">holderName</label> <input type="text" id="saveAccountDebit_accountDebit_holderName" data-parametro="accountDebit.holderName" />
<label for="saveAccountDebit_accountDebit_bankID">bankID</label> <input type="number" id="saveAccountDebit_accountDebit_bankID" data-parametro="accountDebit.bankID" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_accountType">accountType</label> <input type="number" id="saveAccountDebit_accountDebit_accountType" data-parametro="accountDebit.accountType" data-tipo="entero" value="0" />
<label for="saveAccountDebit_accountDebit_numberAccount">numberAccount</label> <input type="text" id="saveAccountDebit_accountDebit_numberAccount" data-parametro="accountDebit.numberAccount" />
<input type="button" value="saveAccountDebit" onclick="consultarInforme('saveAccountDebit', '#m_saveAccountDebit')" />
</fieldset>
<fieldset id="m_saveActiveDebitAccount"><legend>saveActiveDebitAccount</legend>
<label for="saveActiveDebitAccount_debitAccount_clientID">clientID</label> <input type="text" id="saveActiveDebitAccount_debitAccount_clientID" data-parametro="debitAccount.clientID" />
<label for="saveActiveDebitAccount_debitAccount_branchID">branchID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_branchID" data-parametro="debitAccount.branchID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_planID">planID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_planID" data-parametro="debitAccount.planID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_accountDebitAccountID">accountDebitAccountID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_accountDebitAccountID" data-parametro="debitAccount.accountDebitAccountID" data-tipo="entero" value="0" />
<label for="saveActiveDebitAccount_debitAccount_debitAccountID">debitAccountID</label> <input type="number" id="saveActiveDebitAccount_debitAccount_debitAccountID" data-parametro="debitAccount.debitAccountID" data-tipo="entero" value="0" />
<input type="button" value="saveActiveDebitAccount" onclick="consultarInforme('saveActiveDebitAccount', '#m_saveActiveDebitAccount')" />
</fieldset>
<fieldset id="m_deleteAccountDebitAccount"><legend>deleteAccountDebitAccount</legend>
<label for="deleteAccountDebitAccount_accountID">accountID</label> <input type="number" id="deleteAccountDebitAccount_accountID" data-parametro="accountID" data-tipo="entero" value="0" />
<input type="button" value="deleteAccountDebitAccount" onclick="consultarInforme('deleteAccountDebitAccount', '#m_deleteAccountDebitAccount')" />
</fieldset>
<fieldset id="m_ActiveAccountDebitAccount"><legend>ActiveAccountDebitAccount</legend>
<label for="ActiveAccountDebitAccount_accountDebitAccountID">accountDebitAccountID</label> <input type="number" id="ActiveAccountDebitAccount_accountDebitAccountID" data-parametro="accountDebitAccountID" data-tipo="entero" value="0" />
<input type="button" value="ActiveAccountDebitAccount" onclick="consultarInforme('ActiveAccountDebitAccount', '#m_ActiveAccountDebitAccount')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
