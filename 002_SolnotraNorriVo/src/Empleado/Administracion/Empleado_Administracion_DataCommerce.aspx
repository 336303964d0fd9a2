<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_DataCommerce" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_loadDataDataCommerce"><legend>loadDataDataCommerce</legend>
<input type="button" value="loadDataDataCommerce" onclick="consultarInforme('loadDataDataCommerce', '#m_loadDataDataCommerce')" />
</fieldset>
<fieldset id="m_saveDataCommerce"><legend>saveDataCommerce</legend>
<label for="saveDataCommerce_dataCommerce_dataCommerceID">dataCommerceID</label> <input type="number" id="saveDataCommerce_dataCommerce_dataCommerceID" data-parametro="dataCommerce.dataCommerceID" data-tipo="entero" value="0" />
<label for="saveDataCommerce_dataCommerce_paymentMethodID">paymentMethodID</label> <input type="number" id="saveDataCommerce_dataCommerce_paymentMethodID" data-parametro="dataCommerce.paymentMethodID" data-tipo="entero" value="0" />
<label for="saveDataCommerce_dataCommerce_paymentMethodName">paymentMethodName</label> <input type="text" id="saveDataCommerce_dataCommerce_paymentMethodName" data-parametro="dataCommerce.paymentMethodName" />
<label for="saveDataCommerce_dataCommerce_identifier">identifier</label> <input type="text" id="saveDataCommerce_dataCommerce_identifier" data-parametro="dataCommerce.identifier" />
<label for="saveDataCommerce_dataCommerce_transactionalKey">transactionalKey</label> <input type="text" id="saveDataCommerce_dataCommerce_transactionalKey" data-parametro="dataCommerce.transactionalKey" />
<label for="saveDataCommerce_dataCommerce_cdgimnasio">cdgimnasio</label> <input type="number" id="saveDataCommerce_dataCommerce_cdgimnasio" data-parametro="dataCommerce.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveDataCommerce_dataCommerce_branchID">branchID</label> <input type="number" id="saveDataCommerce_dataCommerce_branchID" data-parametro="dataCommerce.branchID" data-tipo="entero" value="0" />
<label for="saveDataCommerce_dataCommerce_branchName">branchName</label> <input type="text" id="saveDataCommerce_dataCommerce_branchName" data-parametro="dataCommerce.branchName" />
<label for="saveDataCommerce_dataCommerce_merchantID">merchantID</label> <input type="text" id="saveDataCommerce_dataCommerce_merchantID" data-parametro="dataCommerce.merchantID" />
<label for="saveDataCommerce_dataCommerce_accountID">accountID</label> <input type="text" id="saveDataCommerce_dataCommerce_accountID" data-parametro="dataCommerce.accountID" />
<label for="saveDataCommerce_dataCommerce_maximumValue">maximumValue</label> <input type="number" step="any" id="saveDataCommerce_dataCommerce_maximumValue" data-parametro="dataCommerce.maximumValue" data-tipo="numero" value="0" />
<label for="saveDataCommerce_dataCommerce_userCreation">userCreation</label> <input type="text" id="saveDataCommerce_dataCommerce_userCreation" data-parametro="dataCommerce.userCreation" />
<label for="saveDataCommerce_dataCommerce_dateCreation">dateCreation</label> <input type="date" id="saveDataCommerce_dataCommerce_dateCreation" data-parametro="dataCommerce.dateCreation" data-tipo="fecha" />
<label for="saveDataCommerce_dataCommerce_userModify">userModify</label> <input type="text" id="saveDataCommerce_dataCommerce_userModify" data-parametro="dataCommerce.userModify" />
<label for="saveDataCommerce_dataCommerce_dateModify">dateModify</label> <input type="date" id="saveDataCommerce_dataCommerce_dateModify" data-parametro="dataCommerce.dateModify" data-tipo="fecha" />
<input type="button" value="saveDataCommerce" onclick="consultarInforme('saveDataCommerce', '#m_saveDataCommerce')" />
</fieldset>
<fieldset id="m_updateDataCommerce"><legend>updateDataCommerce</legend>
<label for="updateDataCommerce_dataCommerce_dataCommerceID">dataCommerceID</label> <input type="number" id="updateDataCommerce_dataCommerce_dataCommerceID" data-parametro="dataCommerce.dataCommerceID" data-tipo="entero" value="0" />
<label for="updateDataCommerce_dataCommerce_paymentMethodID">paymentMethodID</label> <input type="number" id="updateDataCommerce_dataCommerce_paymentMethodID" data-parametro="dataCommerce.paymentMethodID" data-tipo="entero" value="0" />
<label for="updateDataCommerce_dataCommerce_paymentMethodName">paymentMethodName</label> <input type="text" id="updateDataCommerce_dataCommerce_paymentMethodName" data-parametro="dataCommerce.paymentMethodName" />
<label for="updateDataCommerce_dataCommerce_identifier">identifier</label> <input type="text" id="updateDataCommerce_dataCommerce_identifier" data-parametro="dataCommerce.identifier" />
<label for="updateDataCommerce_dataCommerce_transactionalKey">transactionalKey</label> <input type="text" id="updateDataCommerce_dataCommerce_transactionalKey" data-parametro="dataCommerce.transactionalKey" />
<label for="updateDataCommerce_dataCommerce_cdgimnasio">cdgimnasio</label> <input type="number" id="updateDataCommerce_dataCommerce_cdgimnasio" data-parametro="dataCommerce.cdgimnasio" data-tipo="entero" value="0" />
<label for="updateDataCommerce_dataCommerce_branchID">branchID</label> <input type="number" id="updateDataCommerce_dataCommerce_branchID" data-parametro="dataCommerce.branchID" data-tipo="entero" value="0" />
<label for="updateDataCommerce_dataCommerce_branchName">branchName</label> <input type="text" id="updateDataCommerce_dataCommerce_branchName" data-parametro="dataCommerce.branchName" />
<label for="updateDataCommerce_dataCommerce_merchantID">merchantID</label> <input type="text" id="updateDataCommerce_dataCommerce_merchantID" data-parametro="dataCommerce.merchantID" />
<label for="updateDataCommerce_dataCommerce_accountID">accountID</label> <input type="text" id="updateDataCommerce_dataCommerce_accountID" data-parametro="dataCommerce.accountID" />
<label for="updateDataCommerce_dataCommerce_maximumValue">maximumValue</label> <input type="number" step="any" id="updateDataCommerce_dataCommerce_maximumValue" data-parametro="dataCommerce.maximumValue" data-tipo="numero" value="0" />
<label for="updateDataCommerce_dataCommerce_userCreation">userCreation</label> <input type="text" id="updateDataCommerce_dataCommerce_userCreation" data-parametro="dataCommerce.userCreation" />
<label for="updateDataCommerce_dataCommerce_dateCreation">dateCreation</label> <input type="date" id="updateDataCommerce_dataCommerce_dateCreation" data-parametro="dataCommerce.dateCreation" data-tipo="fecha" />
<label for="updateDataCommerce_dataCommerce_userModify">userModify</label> <input type="text" id="updateDataCommerce_dataCommerce_userModify" data-parametro="dataCommerce.userModify" />
<label for="updateDataCommerce_dataCommerce_dateModify">dateModify</label> <input type="date" id="updateDataCommerce_dataCommerce_dateModify" data-parametro="dataCommerce.dateModify" data-tipo="fecha" />
<input type="button" value="updateDataCommerce" onclick="consultarInforme('updateDataCommerce', '#m_updateDataCommerce')" />
</fieldset>
<fieldset id="m_deleteDataCommerce"><legend>deleteDataCommerce</legend>
<label for="deleteDataCommerce_dataCommerceID">dataCommerceID</label> <input type="number" id="deleteDataCommerce_dataCommerceID" data-parametro="dataCommerceID" data-tipo="entero" value="0" />
<input type="button" value="deleteDataCommerce" onclick="consultarInforme('deleteDataCommerce', '#m_deleteDataCommerce')" />
</fieldset>
<fieldset id="m_SimboloMoneda"><legend>SimboloMoneda</legend>
<input type="button" value="SimboloMoneda" onclick="consultarInforme('SimboloMoneda', '#m_SimboloMoneda')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
