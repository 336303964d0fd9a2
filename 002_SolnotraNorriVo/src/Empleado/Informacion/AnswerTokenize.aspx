<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_AnswerTokenize" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetDataTransaction"><legend>Consultar transacción</legend>
<label for="GetDataTransaction_referencia">referencia</label> <input type="text" id="GetDataTransaction_referencia" data-parametro="referencia" />
<input type="button" value="Consultar transacción" onclick="consultarInforme('GetDataTransaction', '#m_GetDataTransaction')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
