<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.MensajesCliente" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getDataClientMessage"><legend>getDataClientMessage</legend>
<label for="getDataClientMessage_strDescripcion">strDescripcion</label> <input type="text" id="getDataClientMessage_strDescripcion" data-parametro="strDescripcion" />
<label for="getDataClientMessage_intCodigo">intCodigo</label> <input type="number" id="getDataClientMessage_intCodigo" data-parametro="intCodigo" data-tipo="entero" value="0" />
<label for="getDataClientMessage_strFechaDesde">strFechaDesde</label> <input type="text" id="getDataClientMessage_strFechaDesde" data-parametro="strFechaDesde" />
<label for="getDataClientMessage_strFechaHasta">strFechaHasta</label> <input type="text" id="getDataClientMessage_strFechaHasta" data-parametro="strFechaHasta" />
<label for="getDataClientMessage_intTipo">intTipo</label> <input type="number" id="getDataClientMessage_intTipo" data-parametro="intTipo" data-tipo="entero" value="0" />
<label for="getDataClientMessage_intOrden">intOrden</label> <input type="number" id="getDataClientMessage_intOrden" data-parametro="intOrden" data-tipo="entero" value="0" />
<input type="button" value="getDataClientMessage" onclick="consultarInforme('getDataClientMessage', '#m_getDataClientMessage')" />
</fieldset>
<fieldset id="m_saveClientMessage"><legend>saveClientMessage</legend>
<label for="saveClientMessage_blnActualiza">blnActualiza</label> <input type="checkbox" id="saveClientMessage_blnActualiza" data-parametro="blnActualiza" />
<label for="saveClientMessage_intCodigo">intCodigo</label> <input type="number" id="saveClientMessage_intCodigo" data-parametro="intCodigo" data-tipo="entero" value="0" />
<label for="saveClientMessage_strDescripcion">strDescripcion</label> <input type="text" id="saveClientMessage_strDescripcion" data-parametro="strDescripcion" />
<label for="saveClientMessage_intTipo">intTipo</label> <input type="number" id="saveClientMessage_intTipo" data-parametro="intTipo" data-tipo="entero" value="0" />
<label for="saveClientMessage_intOrden">intOrden</label> <input type="number" id="saveClientMessage_intOrden" data-parametro="intOrden" data-tipo="entero" value="0" />
<label for="saveClientMessage_blnActivo">blnActivo</label> <input type="checkbox" id="saveClientMessage_blnActivo" data-parametro="blnActivo" />
<label for="saveClientMessage_strMensaje">strMensaje</label> <input type="text" id="saveClientMessage_strMensaje" data-parametro="strMensaje" />
<label for="saveClientMessage_imagen">imagen</label> <input type="text" id="saveClientMessage_imagen" data-parametro="imagen" />
<label for="saveClientMessage_strFechaDesde">strFechaDesde</label> <input type="text" id="saveClientMessage_strFechaDesde" data-parametro="strFechaDesde" />
<label for="saveClientMessage_strFechaHasta">strFechaHasta</label> <input type="text" id="saveClientMessage_strFechaHasta" data-parametro="strFechaHasta" />
<label for="saveClientMessage_strHoraDesde">strHoraDesde</label> <input type="text" id="saveClientMessage_strHoraDesde" data-parametro="strHoraDesde" />
<label for="saveClientMessage_strHoraHasta">strHoraHasta</label> <input type="text" id="saveClientMessage_strHoraHasta" data-parametro="strHoraHasta" />
<label for="saveClientMessage_intDuracion">intDuracion</label> <input type="number" id="saveClientMessage_intDuracion" data-parametro="intDuracion" data-tipo="entero" value="0" />
<label for="saveClientMessage_urlRedirect">urlRedirect</label> <input type="text" id="saveClientMessage_urlRedirect" data-parametro="urlRedirect" />
<label for="saveClientMessage_enviarPush">enviarPush</label> <input type="checkbox" id="saveClientMessage_enviarPush" data-parametro="enviarPush" />
<input type="button" value="saveClientMessage" onclick="consultarInforme('saveClientMessage', '#m_saveClientMessage')" />
</fieldset>
<fieldset id="m_getClientMessageById"><legend>getClientMessageById</legend>
<label for="getClientMessageById_id">id</label> <input type="text" id="getClientMessageById_id" data-parametro="id" />
<input type="button" value="getClientMessageById" onclick="consultarInforme('getClientMessageById', '#m_getClientMessageById')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
