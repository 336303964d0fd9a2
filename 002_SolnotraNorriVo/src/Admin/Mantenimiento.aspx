<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="Mantenimiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script><script src="/Scripts/formularios.js"></script>
<h3>Avisos de mantenimiento</h3>
<div id="buscarMantenimiento">
<p>Título <input type="text" data-parametro="titulo" /> Desde <input type="date" data-parametro="fechaDesde" /> Hasta <input type="date" data-parametro="fechaHasta" />
<input type="button" value="Buscar" onclick="consultarInforme('buscarMantenimiento', '#buscarMantenimiento')" /></p>
</div>
<div id="seleccionarMantenimiento">
<p>Aviso (idMantenimiento) <input type="text" data-parametro="idMantenimiento" data-tipo="entero" />
<input type="button" value="Cargar" onclick="cargarFormulario('seleccionarMantenimiento', '#seleccionarMantenimiento', '#datosMantenimiento')" />
<input type="button" value="Eliminar" onclick="consultarInforme('eliminarMantenimiento', '#seleccionarMantenimiento')" /></p>
</div>
<div id="datosMantenimiento">
<p><label><input type="checkbox" data-parametro="insert" checked="checked" /> Nuevo aviso</label> (sin marcar: guarda los cambios del aviso cargado)</p>
<p>Id <input type="text" data-parametro="idMantenimiento" data-respuesta="idMantenimiento" readonly="readonly" /></p>
<p>Título <input type="text" data-parametro="tituloMantenimiento" data-respuesta="tituloMantenimiento" /></p>
<p>Desde <input type="date" data-parametro="fechaDesde" data-respuesta="fechaDesde" /> Hasta <input type="date" data-parametro="fechaHasta" data-respuesta="fechaHasta" /></p>
<p>Descripción <textarea data-parametro="descripcion" data-respuesta="descripcion" rows="3" cols="60"></textarea></p>
<p><label><input type="checkbox" data-parametro="Estado" data-respuesta="estado" checked="checked" /> Activo</label></p>
<input type="button" value="Guardar" onclick="consultarInforme('guardarMantenimiento', '#datosMantenimiento')" />
</div>
<div id="resultadoInforme"></div>
</asp:Content>
