<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.Agenda" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_guardarConfigEspecialidad" data-texto="dato" data-arreglo=""><legend>Registrar un profesional de la salud</legend>
<label>Empleado <asp:DropDownList ID="ddlEmpleados" runat="server" data-parametro="dato.idEmpleado"></asp:DropDownList></label>
<label>Especialidad <asp:DropDownList ID="ddlEspecialidad" runat="server" data-parametro="dato.idEspecialidad"></asp:DropDownList></label>
<label>Número de registro <input type="text" data-parametro="dato.nRegistro" /></label>
<label>Atiende alto riesgo <input type="checkbox" data-parametro="dato.riesgo" /></label>
<label>Color de sus citas <input type="color" value="#2196f3" onchange="color(this)" /><input type="hidden" data-parametro="dato.colorcitas" value="2196f3" /></label>
<label>Firma digital <input type="file" accept="image/*" onchange="firma(this, '#hdFirma')" /></label><input type="hidden" id="hdFirma" data-parametro="dato.firmaDigital" value="" />
<input type="button" value="Registrar profesional" onclick="consultarInforme('guardarConfigEspecialidad', '#m_guardarConfigEspecialidad')" />
</fieldset>
<fieldset id="m_consultarProfesionales"><legend>Profesionales</legend>
<input type="button" value="Consultar profesionales" onclick="consultarInforme('consultarProfesionales', '#m_consultarProfesionales')" />
</fieldset>
<fieldset id="m_cargarDatosEditar"><legend>Ver un profesional (intPkEspecialidadEmpleado de la lista)</legend>
<label>Registro <input type="text" data-parametro="id" data-tipo="entero" /></label>
<input type="button" value="Ver profesional" onclick="consultarInforme('cargarDatosEditar', '#m_cargarDatosEditar')" />
</fieldset>
<fieldset id="m_editarConfigEspecialidad" data-texto="dato" data-arreglo=""><legend>Modificar un profesional</legend>
<label>Registro (intPkEspecialidadEmpleado) <input type="text" data-parametro="dato.id" /></label>
<label>Identificación del empleado <input type="text" data-parametro="dato.idEmpleado" /></label>
<label>Especialidad <select data-parametro="dato.idEspecialidad"><option value="1">Médico</option><option value="2">Fisioterapeuta</option><option value="3">Evaluador</option><option value="4">Nutricionista</option></select></label>
<label>Número de registro <input type="text" data-parametro="dato.nRegistro" /></label>
<label>Atiende alto riesgo <input type="checkbox" data-parametro="dato.riesgo" /></label>
<label>Color de sus citas <input type="color" value="#2196f3" onchange="color(this)" /><input type="hidden" data-parametro="dato.colorcitas" value="2196f3" /></label>
<label>Firma digital <input type="file" accept="image/*" onchange="firma(this, '#hdFirmaEditar')" /></label><input type="hidden" id="hdFirmaEditar" data-parametro="dato.firmaDigital" value="" />
<input type="button" value="Modificar profesional" onclick="consultarInforme('editarConfigEspecialidad', '#m_editarConfigEspecialidad')" />
</fieldset>
<fieldset id="m_habilitarInhabilitarProfesional"><legend>Habilitar o inhabilitar un profesional</legend>
<label>Identificación del empleado <input type="text" data-parametro="idEmpleado" /></label>
<label>Habilitado <input type="checkbox" data-parametro="bitHabilita" checked="checked" /></label><input type="hidden" data-parametro="cdGimnasio" data-tipo="entero" value="0" />
<input type="button" value="Habilitar / inhabilitar" onclick="consultarInforme('habilitarInhabilitarProfesional', '#m_habilitarInhabilitarProfesional')" />
</fieldset>
<fieldset id="m_EliminarConfiguracionProfesional"><legend>Eliminar la configuración de un profesional (y sus agendas)</legend>
<label>Registro (intPkEspecialidadEmpleado) <input type="text" data-parametro="idEspecialidad" /></label>
<label>Identificación del empleado <input type="text" data-parametro="idEmpleado" /></label>
<input type="button" value="Eliminar configuración" onclick="consultarInforme('EliminarConfiguracionProfesional', '#m_EliminarConfiguracionProfesional')" />
</fieldset>
<p><a href="Agenda.aspx">Recargar la página (los profesionales registrados pasan a la agenda)</a></p>
<fieldset><legend>Agenda de un profesional</legend>
<label>Sede <asp:DropDownList ID="ddlSucursales" runat="server"></asp:DropDownList></label>
<label>Profesional <asp:DropDownList ID="ddlProfesionales" runat="server"></asp:DropDownList></label>
<label>Hora inicial (hh:mm) <asp:TextBox ID="txtHoraInicial" runat="server"></asp:TextBox></label>
<label>Hora final (hh:mm) <asp:TextBox ID="txtHoraFinal" runat="server"></asp:TextBox></label>
<label>Intervalo de las citas (minutos) <asp:DropDownList ID="ddlIntervaloCita" runat="server">
<asp:ListItem Value="-1" Text="Seleccionar"></asp:ListItem>
<asp:ListItem Value="15" Text="15"></asp:ListItem>
<asp:ListItem Value="20" Text="20"></asp:ListItem>
<asp:ListItem Value="30" Text="30"></asp:ListItem>
<asp:ListItem Value="60" Text="60"></asp:ListItem>
</asp:DropDownList></label>
<label>Vigencia inicial (aaaa-mm-dd) <asp:TextBox ID="txtVigenciaInicial" runat="server"></asp:TextBox></label>
<label>Vigencia final (aaaa-mm-dd) <asp:TextBox ID="txtVigenciaFinal" runat="server"></asp:TextBox></label>
<asp:CheckBox ID="chkLunes" runat="server" Text="Lunes"></asp:CheckBox>
<asp:CheckBox ID="chkMartes" runat="server" Text="Martes"></asp:CheckBox>
<asp:CheckBox ID="chkMiercoles" runat="server" Text="Miércoles"></asp:CheckBox>
<asp:CheckBox ID="chkJueves" runat="server" Text="Jueves"></asp:CheckBox>
<asp:CheckBox ID="chkViernes" runat="server" Text="Viernes"></asp:CheckBox>
<asp:CheckBox ID="chkSabado" runat="server" Text="Sábado"></asp:CheckBox>
<asp:CheckBox ID="chkDomingo" runat="server" Text="Domingo"></asp:CheckBox>
<asp:LinkButton ID="btnCancelar2" Text="Cancelar" runat="server" OnClick="btnCancelar2_Click"></asp:LinkButton>
<asp:LinkButton ID="btnGuardarAgenda" Text="Guardar agenda" runat="server" OnClick="btnGuardarAgenda_Click"></asp:LinkButton>
</fieldset>
<fieldset id="m_consultarAgendaProfesional"><legend>Agendas</legend>
<input type="button" value="Consultar agendas" onclick="consultarInforme('consultarAgendaProfesional', '#m_consultarAgendaProfesional')" />
</fieldset>
<fieldset id="m_EliminarAgenda"><legend>Eliminar una agenda</legend>
<label>Agenda (intPkAgenda) <input type="text" data-parametro="dato" /></label>
<input type="button" value="Eliminar agenda" onclick="consultarInforme('EliminarAgenda', '#m_EliminarAgenda')" />
</fieldset>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The colour is kept without its "#" (the agenda's booked slots add one, AgendaMedica's crearEventsFiltroFechas).
  function color(campo) { $(campo).next().val(campo.value.substring(1)); }
  // The signature goes to the page methods as the base64 text of the image, which they decode (Convert.FromBase64String).
  function firma(archivo, destino) {
    var lector = new FileReader();
    lector.onload = function () { $(destino).val(String(lector.result).split(',')[1] || ''); };
    if (archivo.files[0]) lector.readAsDataURL(archivo.files[0]); else $(destino).val('');
  }
</script>
</asp:Content>
