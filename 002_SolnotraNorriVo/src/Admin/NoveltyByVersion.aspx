<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Admin_NoveltyByVersion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Novedades por versión</h3>
<input type="button" value="Consultar novedades" onclick="consultarInforme('GetNoveltiesByVersion')" />
<div id="cargarNovedad">
<p>Novedad (id) <input type="text" data-parametro="id" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('GetSpecificNovelty', '#cargarNovedad', '#filtroVersiones, #datosNovedad')" />
<input type="button" value="Eliminar" onclick="consultarInforme('DeleteNovelty', '#cargarNovedad')" /></p>
</div>
<div id="filtroVersiones">
<p>Aplicación <select id="ddlAplicacion" data-parametro="idApplication" data-respuesta="applicationId" data-tipo="entero"></select>
Plataforma <select id="ddlPlataforma" data-parametro="idPlatform" data-respuesta="platformId" data-tipo="entero"></select>
<input type="button" value="Consultar versiones" onclick="llenarLista('GetVersions', '#filtroVersiones', '#ddlVersion', 'id', 'strVersion')" /></p>
</div>
<div id="datosNovedad">
<p><label><input type="checkbox" data-parametro="insert" checked="checked" /> Nueva novedad</label> (sin marcar: guarda los cambios de la novedad cargada)</p>
<p>Id <input type="text" data-parametro="noveltyId" data-respuesta="id" data-tipo="entero" readonly="readonly" /></p>
<p>Versión <select id="ddlVersion" data-parametro="versionId" data-respuesta="versionId" data-tipo="entero"></select></p>
<p>Tipo de novedad <input type="text" data-parametro="noveltyType" data-respuesta="noveltyType" /></p>
<p>Título <input type="text" data-parametro="title" data-respuesta="title" /></p>
<p>Descripción <textarea data-parametro="description" data-respuesta="noveltyDescription" rows="3" cols="60"></textarea></p>
<p>Orden <input type="text" data-parametro="order" data-respuesta="intOrder" data-tipo="entero" /></p>
<p><label><input type="checkbox" data-parametro="bitState" data-respuesta="bitState" checked="checked" /> Activa</label></p>
<input type="button" value="Guardar" onclick="consultarInforme('Save', '#filtroVersiones, #datosNovedad')" />
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The applications and platforms are the versions page's lists (its web methods).
  $(function () {
    llenarLista('/Admin/Version.aspx/GetApplicationsServer', null, '#ddlAplicacion', 'key', 'value');
    llenarLista('/Admin/Version.aspx/GetPlatformsServer', null, '#ddlPlataforma', 'key', 'value');
  });
</script>
</asp:Content>
