<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.AcademiaVirtual.CharlasYSesiones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Charlas y sesiones</h3>
<div id="m_GetByFilters">
<p>Tipo <select data-parametro="filters.tipo"><option value="C">Charlas</option><option value="S">Sesiones</option></select>
Desde <input type="date" data-parametro="filters.fechaInicio" data-tipo="fecha" /> Hasta <input type="date" data-parametro="filters.fechaFin" data-tipo="fecha" />
Estado <select data-parametro="filters.estado"><option value="">Todos</option><option value="true">Activos</option><option value="false">Inactivos</option></select>
<input type="button" value="Consultar" onclick="consultarInforme('GetByFilters', '#m_GetByFilters')" /></p>
</div>
<div id="m_GetById">
<p>Charla o sesión (id) <input type="text" data-parametro="id" data-tipo="entero" /> <input type="button" value="Cargar" onclick="cargarFormulario('GetById', '#m_GetById', '#m_Guardar')" /></p>
</div>
<div id="m_Guardar">
<p>Id <input type="text" data-parametro="eCharlasYSesiones.id" data-respuesta="id" data-tipo="entero" readonly="readonly" /></p>
<p>Tipo <select id="ddlTipo" data-parametro="eCharlasYSesiones.tipo" data-respuesta="tipo"><option value="C">Charla</option><option value="S">Sesión</option></select></p>
<p>Nombre <input type="text" data-parametro="eCharlasYSesiones.nombre" data-respuesta="nombre" /></p>
<p>Descripción <textarea data-parametro="eCharlasYSesiones.descripcion" data-respuesta="descripcion" rows="2" cols="60"></textarea></p>
<p>Duración (minutos) <input type="text" data-parametro="eCharlasYSesiones.duracion" data-respuesta="duracion" data-tipo="entero" /></p>
<p>Enlace del recurso <input type="text" data-parametro="eCharlasYSesiones.linkRecurso" data-respuesta="linkRecurso" /></p>
<p>Foto <input type="file" accept="image/png,image/jpeg" data-parametro="eCharlasYSesiones.fotoBase64" /></p>
<p>Orden <input type="text" id="txtOrden" data-parametro="eCharlasYSesiones.orden" data-respuesta="orden" data-tipo="entero" />
<input type="button" value="Siguiente orden del tipo" onclick="llamarMetodo('GetLastOrder', { tipo: $('#ddlTipo').val() }, function (orden) { $('#txtOrden').val(orden); })" /></p>
<p><label><input type="checkbox" data-parametro="eCharlasYSesiones.estado" data-respuesta="estado" checked="checked" /> Activa</label></p>
<input type="button" value="Guardar nueva" onclick="consultarInforme('Insert', '#m_Guardar')" />
<input type="button" value="Guardar cambios" onclick="consultarInforme('Update', '#m_Guardar')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
