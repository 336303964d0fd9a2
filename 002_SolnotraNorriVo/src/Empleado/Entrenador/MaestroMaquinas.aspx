<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Entrenador.Empleado_Entrenador_MaestroMaquinas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server" Visible="false"></asp:TextBox>
<script src="/Scripts/informes.js"></script>
<fieldset><legend>Máquina</legend>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<label>Código (para actualizar; lo pone "Cargar máquina") <input type="number" id="idMaquina" data-respuesta="idMaestro" /></label>
<label>Descripción <asp:TextBox ID="txtDescripcionMaestro" runat="server" data-respuesta="descripcion"></asp:TextBox></label>
<label>Imagen <asp:FileUpload ID="fileMaquina" runat="server"></asp:FileUpload></label>
<img id="imgMaquina" runat="server" alt="" />
<asp:LinkButton ID="btnGuardarMaquina" Text="Guardar máquina" runat="server" OnClick="btnGuardarMaquina_Click"></asp:LinkButton>
<asp:LinkButton ID="btnActualizarMaquina" Text="Actualizar máquina" runat="server" OnClick="btnActualizarMaquina_Click" OnClientClick="document.querySelector('[id$=hdidedit]').value = document.getElementById('idMaquina').value;"></asp:LinkButton>
</fieldset>
<fieldset id="m_editar"><legend>Editar una máquina</legend>
<input type="hidden" data-parametro="tabla" value="tblMaquinas" />
<label>Código de la máquina <input type="number" data-parametro="id" data-tipo="entero" value="0" /></label>
<input type="button" value="Cargar máquina" onclick="cargarMaquina()" />
</fieldset>
<script type="text/javascript">
  // The loaded machine fills the form above, and its picture (imgMaquina: the image's address) shows.
  function cargarMaquina() {
    llamarPagina('cargarEditarMaestros', { tabla: 'tblMaquinas', id: parseInt($('#m_editar [data-parametro=id]').val() || '0', 10) }, function (l) {
      mostrarInforme(l);
      $('[id$=imgMaquina]').attr('src', l && l.length ? l[0].imgMaquina : '');
    });
  }
</script>
<fieldset id="m_estado" data-texto="dato" data-arreglo=""><legend>Habilitar, inhabilitar o eliminar una máquina</legend>
<label>Código de la máquina <input type="number" data-parametro="dato.idMaestro" data-tipo="entero" value="0" /></label>
<input type="button" value="Habilitar" onclick="consultarInforme('habilitarMaestro', '#m_estado')" />
<input type="button" value="Inhabilitar" onclick="consultarInforme('inHabilitarMaestro', '#m_estado')" />
<input type="button" value="Eliminar" onclick="consultarInforme('EliminarMaestro', '#m_estado')" />
</fieldset>
<input type="button" value="Listar máquinas" onclick="consultarInforme('cargarMaestros', '#m_ninguno')" />
<div id="m_ninguno"></div>
<div id="resultadoInforme"></div>
</asp:Content>
