<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.MaestroEjercicios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server" Visible="false"></asp:TextBox>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_ejercicio"><legend>Ejercicio</legend>
<label>Descripción <asp:TextBox ID="txtDescripcionMaestro" runat="server" data-parametro="descripcion" data-respuesta="descripcion"></asp:TextBox></label>
<label>Ubicación en el gimnasio <asp:TextBox ID="txtUbicacion" runat="server" data-parametro="ubicacion" data-respuesta="ubicacion"></asp:TextBox></label>
<label>Observación <asp:TextBox ID="txtObservacion" runat="server" data-parametro="observacion" data-respuesta="observacion"></asp:TextBox></label>
<label>Grupo muscular <asp:DropDownList ID="ddlGrupoMuscular" runat="server" data-parametro="grupomuscular grupoMuscular" data-tipo="entero" data-respuesta="grupomuscular"></asp:DropDownList></label>
<label>Tipo de ejercicio <asp:DropDownList ID="ddlTipoEjercicio" runat="server" data-parametro="tipo" data-respuesta="tipo"><asp:ListItem Value="1" Text="Flexibilidad"></asp:ListItem><asp:ListItem Value="2" Text="Fuerza"></asp:ListItem><asp:ListItem Value="3" Text="Cardio"></asp:ListItem></asp:DropDownList></label>
<label>Máquina (código, 0: ninguna) <input type="number" data-parametro="maquina" data-tipo="entero" value="0" data-respuesta="idmaquina" /></label>
<label>Video (código, 0: ninguno) <input type="number" data-parametro="video" data-tipo="entero" value="0" data-respuesta="idvideo" /></label>
<label>Imagen (código, 0: ninguna) <input type="number" data-parametro="imagen" data-tipo="entero" value="0" data-respuesta="idimagen" /></label>
<label>Tips <input type="text" data-parametro="tips" data-respuesta="tips" /></label>
<label>Tipo de medición <input type="number" data-parametro="tipoMedicion" data-tipo="entero" value="1" data-respuesta="intTipoMedicion" /></label>
<input type="button" value="Guardar ejercicio" onclick="consultarInforme('guardarEjercicios', '#m_ejercicio')" />
</fieldset>
<fieldset id="m_editar"><legend>Editar un ejercicio</legend>
<label>Código del ejercicio <input type="number" data-parametro="id" data-tipo="entero" value="0" /></label>
<input type="button" value="Cargar ejercicio" onclick="consultarInforme('cargarDatosEditar', '#m_editar')" />
<input type="button" value="Actualizar ejercicio" onclick="consultarInforme('editarEjercicios', '#m_editar, #m_ejercicio')" />
</fieldset>
<fieldset id="m_estado" data-texto="dato" data-arreglo=""><legend>Habilitar, inhabilitar o eliminar un ejercicio</legend>
<label>Código del ejercicio <input type="number" data-parametro="dato.idMaestro" data-tipo="entero" value="0" /></label>
<input type="button" value="Habilitar" onclick="consultarInforme('habilitarMaestro', '#m_estado')" />
<input type="button" value="Inhabilitar" onclick="consultarInforme('inHabilitarMaestro', '#m_estado')" />
<input type="button" value="Eliminar" onclick="consultarInforme('EliminarMaestro', '#m_estado')" />
</fieldset>
<fieldset id="m_listas"><legend>Listas</legend>
<input type="button" value="Ejercicios" onclick="consultarInforme('cargarEjercicios', '#m_ninguno')" />
<input type="button" value="Máquinas" onclick="consultarInforme('cargarMaquinas', '#m_ninguno')" />
<label>Tipo de ejercicio <select data-parametro="tipoejercicio"><option>Flexibilidad</option><option>Fuerza</option><option>Cardio</option></select></label>
<label>Solo de ese tipo <select data-parametro="tipo"><option value="0">No</option><option value="1">Sí</option></select></label>
<input type="button" value="Videos" onclick="consultarInforme('cargarVideos', '#m_listas')" />
<input type="button" value="Imágenes" onclick="consultarInforme('cargarImagen', '#m_listas')" />
</fieldset>
<div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
</asp:Content>
