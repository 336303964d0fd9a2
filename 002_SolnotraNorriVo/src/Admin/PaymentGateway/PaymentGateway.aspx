<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_PaymentGateway_PaymentGateway" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getPaymentGateway"><legend>getPaymentGateway</legend>
<input type="button" value="getPaymentGateway" onclick="consultarInforme('getPaymentGateway', '#m_getPaymentGateway')" />
</fieldset>
<fieldset id="m_savePaymentGateway"><legend>savePaymentGateway</legend>
<label for="savePaymentGateway_description">description</label> <input type="text" id="savePaymentGateway_description" data-parametro="description" />
<input type="button" value="savePaymentGateway" onclick="consultarInforme('savePaymentGateway', '#m_savePaymentGateway')" />
</fieldset>
<fieldset id="m_updatePaymentGateway"><legend>updatePaymentGateway</legend>
<label for="updatePaymentGateway_description">description</label> <input type="text" id="updatePaymentGateway_description" data-parametro="description" />
<label for="updatePaymentGateway_id">id</label> <input type="number" id="updatePaymentGateway_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="updatePaymentGateway" onclick="consultarInforme('updatePaymentGateway', '#m_updatePaymentGateway')" />
</fieldset>
<fieldset id="m_deletePaymentGateway"><legend>deletePaymentGateway</legend>
<label for="deletePaymentGateway_id">id</label> <input type="number" id="deletePaymentGateway_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="deletePaymentGateway" onclick="consultarInforme('deletePaymentGateway', '#m_deletePaymentGateway')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
