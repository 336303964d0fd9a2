<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.AppMobile.CustomMessages" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Mensajes personalizados de la aplicación</h3>
<div id="m_getCustomMessagesServer">
<p>Módulo <select id="ddlModulo" data-parametro="templateId" data-tipo="entero"></select>
<input type="button" value="Cargar" onclick="cargarFormulario('getCustomMessagesServer', '#m_getCustomMessagesServer', '#m_saveCustomMessagesServer')" /></p>
</div>
<div id="m_saveCustomMessagesServer">
<p>Mensaje en español <textarea data-parametro="values.value_es" data-respuesta="value_es" rows="3" cols="60"></textarea></p>
<p>Mensaje en inglés <textarea data-parametro="values.value_en" data-respuesta="value_en" rows="3" cols="60"></textarea></p>
<input type="button" value="Guardar" onclick="consultarInforme('saveCustomMessagesServer', '#m_getCustomMessagesServer, #m_saveCustomMessagesServer')" />
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  $(function () { llenarLista('getModulesListServer', null, '#ddlModulo', 'key', 'value'); });
</script>
</asp:Content>
