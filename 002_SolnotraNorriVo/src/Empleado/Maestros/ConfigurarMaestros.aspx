<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Maestros.ConfigurarMaestros" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<asp:TextBox ID="txtDescripcionMaestroAnterior" runat="server"></asp:TextBox>
<asp:TextBox ID="txtDescripcionMaestro" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddlGrupoMuscular" runat="server"></asp:DropDownList>
<script src="/Scripts/informes.js"></script>
<datalist id="tablasMaestros"><option value="tblAntecedentesDeportivos"></option><option value="tblAntecedentesFamiliares"></option><option value="tblAntecedentesOcupacionales"></option><option value="tblAntecedentesPersonales"></option><option value="tblDiagnosticos"></option><option value="tblEjercicios"></option><option value="tblEvaluacionPorSistemas"></option><option value="tblGruposMusculares"></option><option value="tblMaquinas"></option><option value="tblObjetivos"></option><option value="tblPerimetros"></option><option value="tblPliegues"></option><option value="tblRiesgoCaderaInferior"></option><option value="tblRiesgoCaderaSuperior"></option><option value="tblRiesgoEspalda"></option><option value="tblTipoConsultas"></option></datalist>
<fieldset id="m_cargarMaestros"><legend>cargarMaestros</legend>
<label for="cargarMaestros_dato">dato</label> <input type="text" id="cargarMaestros_dato" data-parametro="dato" list="tablasMaestros" />
<input type="button" value="cargarMaestros" onclick="consultarInforme('cargarMaestros', '#m_cargarMaestros')" />
</fieldset>
<fieldset id="m_guardarMaestros"><legend>guardarMaestros</legend>
<label for="guardarMaestros_valor">valor</label> <input type="text" id="guardarMaestros_valor" data-parametro="valor" />
<label for="guardarMaestros_tabla">tabla</label> <input type="text" id="guardarMaestros_tabla" data-parametro="tabla" list="tablasMaestros" />
<label for="guardarMaestros_grupoMuscular">grupoMuscular</label> <input type="number" id="guardarMaestros_grupoMuscular" data-parametro="grupoMuscular" data-tipo="entero" value="0" />
<label for="guardarMaestros_grupoEjercicios">grupoEjercicios</label> <input type="text" id="guardarMaestros_grupoEjercicios" data-parametro="grupoEjercicios" />
<input type="button" value="guardarMaestros" onclick="consultarInforme('guardarMaestros', '#m_guardarMaestros')" />
</fieldset>
<fieldset id="m_habilitarMaestro"><legend>habilitarMaestro</legend>
<label for="habilitarMaestro_dato">dato</label> <input type="text" id="habilitarMaestro_dato" data-parametro="dato" />
<input type="button" value="habilitarMaestro" onclick="consultarInforme('habilitarMaestro', '#m_habilitarMaestro')" />
</fieldset>
<fieldset id="m_inHabilitarMaestro"><legend>inHabilitarMaestro</legend>
<label for="inHabilitarMaestro_dato">dato</label> <input type="text" id="inHabilitarMaestro_dato" data-parametro="dato" />
<input type="button" value="inHabilitarMaestro" onclick="consultarInforme('inHabilitarMaestro', '#m_inHabilitarMaestro')" />
</fieldset>
<fieldset id="m_EliminarMaestro"><legend>EliminarMaestro</legend>
<label for="EliminarMaestro_dato">dato</label> <input type="text" id="EliminarMaestro_dato" data-parametro="dato" />
<input type="button" value="EliminarMaestro" onclick="consultarInforme('EliminarMaestro', '#m_EliminarMaestro')" />
</fieldset>
<fieldset id="m_cargarGrupoEditarMaestros"><legend>cargarGrupoEditarMaestros</legend>
<label for="cargarGrupoEditarMaestros_tabla">tabla</label> <input type="text" id="cargarGrupoEditarMaestros_tabla" data-parametro="tabla" list="tablasMaestros" />
<label for="cargarGrupoEditarMaestros_id">id</label> <input type="number" id="cargarGrupoEditarMaestros_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="cargarGrupoEditarMaestros" onclick="consultarInforme('cargarGrupoEditarMaestros', '#m_cargarGrupoEditarMaestros')" />
</fieldset>
<fieldset id="m_editarMaestros"><legend>editarMaestros</legend>
<label for="editarMaestros_id">id</label> <input type="number" id="editarMaestros_id" data-parametro="id" data-tipo="entero" value="0" />
<label for="editarMaestros_valor">valor</label> <input type="text" id="editarMaestros_valor" data-parametro="valor" />
<label for="editarMaestros_tabla">tabla</label> <input type="text" id="editarMaestros_tabla" data-parametro="tabla" list="tablasMaestros" />
<label for="editarMaestros_grupoMuscular">grupoMuscular</label> <input type="number" id="editarMaestros_grupoMuscular" data-parametro="grupoMuscular" data-tipo="entero" value="0" />
<label for="editarMaestros_grupoEjercicios">grupoEjercicios</label> <input type="text" id="editarMaestros_grupoEjercicios" data-parametro="grupoEjercicios" />
<input type="button" value="editarMaestros" onclick="editarMaestro()" />
</fieldset>
<script type="text/javascript">
  // editarMaestros saves the entry without its state, so that the edit leaves it inactive: an entry that was active
  // (cargarMaestros) is enabled again through habilitarMaestro, and the state stays the one its switch gave it.
  function editarMaestro() {
    var id = parseInt($('#editarMaestros_id').val() || '0', 10), tabla = $('#editarMaestros_tabla').val();
    llamarPagina('cargarMaestros', { dato: tabla }, function (maestros) {
      var activo = $.grep(maestros || [], function (m) { return m.idMaestro === id && m.bitActivo; }).length > 0;
      llamarPagina('editarMaestros', { id: id, valor: $('#editarMaestros_valor').val(), tabla: tabla, grupoMuscular: parseInt($('#editarMaestros_grupoMuscular').val() || '0', 10), grupoEjercicios: $('#editarMaestros_grupoEjercicios').val() }, function (respuesta) {
        if (!activo || !/^Exitoso/.test(respuesta)) { mostrarInforme(respuesta); return; }
        llamarPagina('habilitarMaestro', { dato: JSON.stringify([{ idMaestro: id, tabla: tabla }]) }, function () { mostrarInforme(respuesta); });
      });
    });
  }
</script>
<div id="resultadoInforme"></div>
</asp:Content>
