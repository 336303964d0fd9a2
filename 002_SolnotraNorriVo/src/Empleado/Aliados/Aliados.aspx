<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Aliados.Aliados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Aliados</h3>
<div id="m_GetByFilters">
<p>Nombre <input type="text" data-parametro="filters.nombre" /> Categoría <select id="ddlCategoriaFiltro" data-parametro="filters.categoria" data-tipo="entero" data-nulo=""></select>
Estado <select data-parametro="filters.estado"><option value="">Todos</option><option value="true">Activos</option><option value="false">Inactivos</option></select>
<input type="button" value="Consultar" onclick="consultarInforme('GetByFilters', '#m_GetByFilters')" /></p>
</div>
<div id="m_GetById">
<p>Aliado (id) <input type="text" data-parametro="id" data-tipo="entero" /> <input type="button" value="Cargar" onclick="cargarFormulario('GetById', '#m_GetById', '#m_Guardar')" /></p>
</div>
<div id="m_Guardar">
<p>Id <input type="text" data-parametro="eAliados.id" data-respuesta="id" data-tipo="entero" readonly="readonly" /></p>
<p>Nombre <input type="text" data-parametro="eAliados.nombre" data-respuesta="nombre" /></p>
<p>Descripción <textarea data-parametro="eAliados.descripcion" data-respuesta="descripcion" rows="2" cols="60"></textarea></p>
<p>Condiciones y restricciones <textarea data-parametro="eAliados.condicionesyRestricciones" data-respuesta="condicionesyRestricciones" rows="2" cols="60"></textarea></p>
<p>Descuento <input type="text" data-parametro="eAliados.descuento" data-respuesta="descuento" /></p>
<p>Categorías <select id="ddlCategoria" multiple="multiple" data-parametro="eAliados.categorias[].idCategoria" data-respuesta="categorias[].idCategoria" data-tipo="entero"></select></p>
<p>Logo <input type="file" accept="image/png,image/jpeg" data-parametro="eAliados.logoBase64" /></p>
<p>País <select id="ddlPais" data-parametro="eAliados.idPais" data-respuesta="idPais" data-tipo="entero" onchange="llenarLista('GetDepartamentos', { idPais: parseInt(this.value, 10) }, '#ddlDepartamento', 'Value', 'Description')"></select>
Departamento <select id="ddlDepartamento" data-parametro="eAliados.idDepartamento" data-respuesta="idDepartamento" data-tipo="entero" onchange="llenarLista('GetCiudades', { idDepartamento: parseInt(this.value, 10) }, '#ddlCiudad', 'Value', 'Description')"></select>
Ciudad <select id="ddlCiudad" data-parametro="eAliados.idCiudad" data-respuesta="idCiudad" data-tipo="entero"></select></p>
<p>Dirección <input type="text" data-parametro="eAliados.direccion" data-respuesta="direccion" /> Teléfono <input type="text" data-parametro="eAliados.telefono" data-respuesta="telefono" /></p>
<p>Horarios <input type="text" data-parametro="eAliados.horarios" data-respuesta="horarios" /></p>
<p>Facebook <input type="text" data-parametro="eAliados.facebookURL" data-respuesta="facebookURL" /> Instagram <input type="text" data-parametro="eAliados.instagramURL" data-respuesta="instagramURL" /> WhatsApp <input type="text" data-parametro="eAliados.whatsApp" data-respuesta="whatsApp" /></p>
<p><label><input type="checkbox" data-parametro="eAliados.estado" data-respuesta="estado" checked="checked" /> Activo</label></p>
<input type="button" value="Guardar nuevo" onclick="consultarInforme('Insert', '#m_Guardar')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('Update', '#m_Guardar')" />
</div>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  $(function () {
    llenarLista('GetCategoriesList', null, '#ddlCategoria', 'id', 'nombre');
    llenarLista('GetCategoriesList', null, '#ddlCategoriaFiltro', 'id', 'nombre');
    llenarLista('GetPaises', null, '#ddlPais', 'Value', 'Description');
  });
</script>
</asp:Content>
