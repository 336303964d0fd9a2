<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_PaymentGateway" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getPaymentsGateway"><legend>getPaymentsGateway</legend>
<label for="getPaymentsGateway_gymID">gymID</label> <input type="number" id="getPaymentsGateway_gymID" data-parametro="gymID" data-tipo="entero" value="0" />
<input type="button" value="getPaymentsGateway" onclick="consultarInforme('getPaymentsGateway', '#m_getPaymentsGateway')" />
</fieldset>
<fieldset id="m_savePaymentGatewayAdmin"><legend>savePaymentGatewayAdmin</legend>
<label for="savePaymentGatewayAdmin_paymentGateway_paymentGatewayID">paymentGateway.paymentGatewayID</label> <input type="number" id="savePaymentGatewayAdmin_paymentGateway_paymentGatewayID" data-parametro="paymentGateway.paymentGatewayID" data-tipo="entero" value="0" />
<label for="savePaymentGatewayAdmin_paymentGateway_name">paymentGateway.name</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_name" data-parametro="paymentGateway.name" />
<label for="savePaymentGatewayAdmin_paymentGateway_cdgimnasio">paymentGateway.cdgimnasio</label> <input type="number" id="savePaymentGatewayAdmin_paymentGateway_cdgimnasio" data-parametro="paymentGateway.cdgimnasio" data-tipo="entero" value="0" />
<label for="savePaymentGatewayAdmin_paymentGateway_urlApi">paymentGateway.urlApi</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_urlApi" data-parametro="paymentGateway.urlApi" />
<label for="savePaymentGatewayAdmin_paymentGateway_code">paymentGateway.code</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_code" data-parametro="paymentGateway.code" />
<label for="savePaymentGatewayAdmin_paymentGateway_urlInformation">paymentGateway.urlInformation</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_urlInformation" data-parametro="paymentGateway.urlInformation" />
<label for="savePaymentGatewayAdmin_paymentGateway_nameImage">paymentGateway.nameImage</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_nameImage" data-parametro="paymentGateway.nameImage" />
<label for="savePaymentGatewayAdmin_paymentGateway_test">paymentGateway.test</label> <input type="checkbox" id="savePaymentGatewayAdmin_paymentGateway_test" data-parametro="paymentGateway.test" />
<label for="savePaymentGatewayAdmin_paymentGateway_urlUniquePay">paymentGateway.urlUniquePay</label> <input type="text" id="savePaymentGatewayAdmin_paymentGateway_urlUniquePay" data-parametro="paymentGateway.urlUniquePay" />
<input type="button" value="savePaymentGatewayAdmin" onclick="consultarInforme('savePaymentGatewayAdmin', '#m_savePaymentGatewayAdmin')" />
</fieldset>
<fieldset id="m_saveEditPaymentGatewayAdmin"><legend>saveEditPaymentGatewayAdmin</legend>
<label for="saveEditPaymentGatewayAdmin_paymentGateway_paymentGatewayID">paymentGateway.paymentGatewayID</label> <input type="number" id="saveEditPaymentGatewayAdmin_paymentGateway_paymentGatewayID" data-parametro="paymentGateway.paymentGatewayID" data-tipo="entero" value="0" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_name">paymentGateway.name</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_name" data-parametro="paymentGateway.name" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_cdgimnasio">paymentGateway.cdgimnasio</label> <input type="number" id="saveEditPaymentGatewayAdmin_paymentGateway_cdgimnasio" data-parametro="paymentGateway.cdgimnasio" data-tipo="entero" value="0" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_urlApi">paymentGateway.urlApi</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_urlApi" data-parametro="paymentGateway.urlApi" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_code">paymentGateway.code</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_code" data-parametro="paymentGateway.code" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_urlInformation">paymentGateway.urlInformation</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_urlInformation" data-parametro="paymentGateway.urlInformation" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_nameImage">paymentGateway.nameImage</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_nameImage" data-parametro="paymentGateway.nameImage" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_test">paymentGateway.test</label> <input type="checkbox" id="saveEditPaymentGatewayAdmin_paymentGateway_test" data-parametro="paymentGateway.test" />
<label for="saveEditPaymentGatewayAdmin_paymentGateway_urlUniquePay">paymentGateway.urlUniquePay</label> <input type="text" id="saveEditPaymentGatewayAdmin_paymentGateway_urlUniquePay" data-parametro="paymentGateway.urlUniquePay" />
<input type="button" value="saveEditPaymentGatewayAdmin" onclick="consultarInforme('saveEditPaymentGatewayAdmin', '#m_saveEditPaymentGatewayAdmin')" />
</fieldset>
<fieldset id="m_getDataPaymentGatewayAdmin"><legend>getDataPaymentGatewayAdmin</legend>
<label for="getDataPaymentGatewayAdmin_gymID">gymID</label> <input type="number" id="getDataPaymentGatewayAdmin_gymID" data-parametro="gymID" data-tipo="entero" value="0" />
<label for="getDataPaymentGatewayAdmin_paymentGatewayID">paymentGatewayID</label> <input type="number" id="getDataPaymentGatewayAdmin_paymentGatewayID" data-parametro="paymentGatewayID" data-tipo="entero" value="0" />
<input type="button" value="getDataPaymentGatewayAdmin" onclick="consultarInforme('getDataPaymentGatewayAdmin', '#m_getDataPaymentGatewayAdmin')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
