<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_Version" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Versiones</h3>
<input type="button" value="Consultar versiones" onclick="consultarInforme('GetVersions')" />
<div id="cargarVersion">
<p>Versión (id) <input type="text" data-parametro="id" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('GetSpecificVersion', '#cargarVersion', '#datosVersion')" />
<input type="button" value="Eliminar" onclick="consultarInforme('DeleteVersion', '#cargarVersion')" /></p>
</div>
<div id="datosVersion">
<p><label><input type="checkbox" data-parametro="insert" checked="checked" /> Nueva versión</label> (sin marcar: guarda los cambios de la versión cargada)</p>
<p>Id <input type="text" data-parametro="obj.id" data-respuesta="id" data-tipo="entero" readonly="readonly" /></p>
<p>Aplicación <select id="ddlAplicacion" data-parametro="obj.applicationId" data-respuesta="applicationId" data-tipo="entero"></select>
Plataforma <select id="ddlPlataforma" data-parametro="obj.platformId" data-respuesta="platformId" data-tipo="entero"></select></p>
<p>Versión <input type="text" data-parametro="obj.strVersion" data-respuesta="strVersion" /> (antes de editar <input type="text" data-parametro="versionToUpdate" data-respuesta="strVersion" readonly="readonly" />)</p>
<p><label><input type="checkbox" data-parametro="obj.bitState" data-respuesta="bitState" checked="checked" /> Activa</label></p>
<input type="button" value="Guardar" onclick="consultarInforme('SaveVersionServer', '#datosVersion')" />
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  $(function () {
    llenarLista('GetApplicationsServer', null, '#ddlAplicacion', 'key', 'value');
    llenarLista('GetPlatformsServer', null, '#ddlPlataforma', 'key', 'value');
  });
</script>
</asp:Content>
