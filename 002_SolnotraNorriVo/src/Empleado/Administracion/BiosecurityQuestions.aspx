<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.BiosecurityQuestions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getDataBioQuestions"><legend>getDataBioQuestions</legend>
<input type="button" value="getDataBioQuestions" onclick="consultarInforme('getDataBioQuestions', '#m_getDataBioQuestions')" />
</fieldset>
<fieldset id="m_getPositiveBioQuestions"><legend>getPositiveBioQuestions</legend>
<input type="button" value="getPositiveBioQuestions" onclick="consultarInforme('getPositiveBioQuestions', '#m_getPositiveBioQuestions')" />
</fieldset>
<fieldset id="m_getQuestionById"><legend>getQuestionById</legend>
<label for="getQuestionById_id">id</label> <input type="number" id="getQuestionById_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="getQuestionById" onclick="consultarInforme('getQuestionById', '#m_getQuestionById')" />
</fieldset>
<fieldset id="m_saveQuestion"><legend>saveQuestion</legend>
<label for="saveQuestion_questionId">questionId</label> <input type="number" id="saveQuestion_questionId" data-parametro="questionId" data-tipo="entero" value="0" />
<label for="saveQuestion_description">description</label> <input type="text" id="saveQuestion_description" data-parametro="description" />
<label for="saveQuestion_toEmployee">toEmployee</label> <input type="checkbox" id="saveQuestion_toEmployee" data-parametro="toEmployee" />
<label for="saveQuestion_toClient">toClient</label> <input type="checkbox" id="saveQuestion_toClient" data-parametro="toClient" />
<label for="saveQuestion_state">state</label> <input type="checkbox" id="saveQuestion_state" data-parametro="state" />
<label for="saveQuestion_isNew">isNew</label> <input type="checkbox" id="saveQuestion_isNew" data-parametro="isNew" />
<input type="button" value="saveQuestion" onclick="consultarInforme('saveQuestion', '#m_saveQuestion')" />
</fieldset>
<fieldset id="m_orderQuestion"><legend>orderQuestion</legend>
<label for="orderQuestion_questionId">questionId</label> <input type="number" id="orderQuestion_questionId" data-parametro="questionId" data-tipo="entero" value="0" />
<label for="orderQuestion_orderUp">orderUp</label> <input type="checkbox" id="orderQuestion_orderUp" data-parametro="orderUp" />
<input type="button" value="orderQuestion" onclick="consultarInforme('orderQuestion', '#m_orderQuestion')" />
</fieldset>
<fieldset id="m_positiveAnswersQuantity"><legend>positiveAnswersQuantity</legend>
<input type="button" value="positiveAnswersQuantity" onclick="consultarInforme('positiveAnswersQuantity', '#m_positiveAnswersQuantity')" />
</fieldset>
<fieldset id="m_markAsRead"><legend>markAsRead</legend>
<label for="markAsRead_questionDetailId">questionDetailId</label> <input type="number" id="markAsRead_questionDetailId" data-parametro="questionDetailId" data-tipo="entero" value="0" />
<input type="button" value="markAsRead" onclick="consultarInforme('markAsRead', '#m_markAsRead')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
