<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_MaetroGrupouscular" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server" Visible="false"></asp:TextBox>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_grupo"><legend>Grupo muscular</legend>
<input type="hidden" data-parametro="tabla" value="tblGruposMusculares" />
<label>Descripción <asp:TextBox ID="txtDescripcionMaestro" runat="server" data-parametro="valor"></asp:TextBox></label>
<label>Tipo de medición <input type="number" data-parametro="tipoMedici" data-tipo="entero" value="1" /></label>
<input type="button" value="Guardar grupo muscular" onclick="consultarInforme('guardarMaestros', '#m_grupo')" />
</fieldset>
<fieldset id="m_editar"><legend>Editar un grupo muscular</legend>
<label>Código del grupo <input type="number" data-parametro="id" data-tipo="entero" value="0" /></label>
<input type="button" value="Cargar grupo (descripción, tipo de medición)" onclick="consultarInforme('cargarEditarMaestros', '#m_editar, #m_tabla')" />
<input type="button" value="Actualizar grupo muscular" onclick="consultarInforme('editarMaestros', '#m_editar, #m_grupo')" />
</fieldset>
<fieldset id="m_estado" data-texto="dato" data-arreglo=""><legend>Habilitar, inhabilitar o eliminar un grupo muscular</legend>
<input type="hidden" data-parametro="dato.tabla" value="tblGruposMusculares" />
<label>Código del grupo <input type="number" data-parametro="dato.idMaestro" data-tipo="entero" value="0" /></label>
<input type="button" value="Habilitar" onclick="consultarInforme('habilitarMaestro', '#m_estado')" />
<input type="button" value="Inhabilitar" onclick="consultarInforme('inHabilitarMaestro', '#m_estado')" />
<input type="button" value="Eliminar" onclick="consultarInforme('EliminarMaestro', '#m_estado')" />
</fieldset>
<fieldset id="m_lista"><legend>Grupos musculares activos</legend>
<input type="hidden" data-parametro="dato" value="tblGruposMusculares" />
<input type="button" value="Listar grupos musculares" onclick="consultarInforme('cargarMaestros', '#m_lista')" />
</fieldset>
<div id="m_tabla"><input type="hidden" data-parametro="tabla" value="tblGruposMusculares" /></div>
<div id="resultadoInforme"></div>
</asp:Content>
