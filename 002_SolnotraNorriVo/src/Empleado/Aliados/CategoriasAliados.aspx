<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Aliados.CategoriasAliados" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Categorías de aliados</h3>
<div id="m_GetByFilters">
<p>Nombre <input type="text" data-parametro="filters.nombre" /> Estado <select data-parametro="filters.estado"><option value="">Todas</option><option value="true">Activas</option><option value="false">Inactivas</option></select>
<input type="button" value="Consultar" onclick="consultarInforme('GetByFilters', '#m_GetByFilters')" /></p>
</div>
<div id="m_GetById">
<p>Categoría (id) <input type="text" data-parametro="id" data-tipo="entero" /> <input type="button" value="Cargar" onclick="cargarFormulario('GetById', '#m_GetById', '#m_Guardar')" /></p>
</div>
<div id="m_Guardar">
<p>Id <input type="text" data-parametro="eAliadosCategoria.id" data-respuesta="id" data-tipo="entero" readonly="readonly" /></p>
<p>Nombre <input type="text" data-parametro="eAliadosCategoria.nombre" data-respuesta="nombre" /></p>
<p>Imagen de fondo <input type="file" accept="image/png,image/jpeg" data-parametro="eAliadosCategoria.imagenFondoBase64" /></p>
<p>Ícono (SVG) <input type="file" accept="image/svg+xml" data-parametro="eAliadosCategoria.iconoSVGBase64" /></p>
<p><label><input type="checkbox" data-parametro="eAliadosCategoria.estado" data-respuesta="estado" checked="checked" /> Activa</label></p>
<input type="button" value="Guardar nueva" onclick="consultarInforme('Insert', '#m_Guardar')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('Update', '#m_Guardar')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
