<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Medisoft.master" Inherits="Solnotra.NorriVo.Medisoft.Citas.AgendaMedica" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_agenda"><legend>Agenda médica: citas disponibles</legend>
<label>Sede <asp:DropDownList ID="ddlSucursales" runat="server" data-parametro="sucursal"></asp:DropDownList></label>
<label>Profesional <asp:DropDownList ID="ddlProfesionales" runat="server" data-parametro="idempleado"></asp:DropDownList></label>
<label>Especialidad <asp:DropDownList ID="ddlEspecialidad" runat="server" data-parametro="profesion"></asp:DropDownList></label>
<label>Desde (dd/mm/aaaa) <input type="text" id="txtFechaDesde" runat="server" data-parametro="fechaDesde" /></label>
<label>Hasta (dd/mm/aaaa) <input type="text" id="txtFechaHasta" runat="server" data-parametro="fechaHasta" /></label>
<input type="button" value="Consultar citas disponibles" onclick="consultarInforme('cargarCitasDisponiblesFiltros', '#m_agenda')" />
<input type="button" value="Consultar profesionales y colores" onclick="consultarInforme('cargarColores', '#m_colores')" />
</fieldset>
<div id="m_colores"><input type="hidden" data-parametro="sucursal" /><input type="hidden" data-parametro="idempleado" /><input type="hidden" data-parametro="profesion" /></div>
<fieldset id="m_TraerNombreCliente"><legend>Nombre de un cliente</legend>
<label>Identificación <input type="text" data-parametro="IdCliente" /></label>
<input type="button" value="Consultar nombre" onclick="consultarInforme('TraerNombreCliente', '#m_TraerNombreCliente')" />
</fieldset>
<asp:Label ID="lblAsignadas" runat="server"></asp:Label>
<asp:Label ID="lblDisponibles" runat="server"></asp:Label>
<div id="resultadoInforme"></div>
<script type="text/javascript">
  // The legend's filters are the calendar's own.
  $(function () { $('#m_agenda').on('change', 'select', function () { $('#m_colores [data-parametro="' + $(this).attr('data-parametro') + '"]').val($(this).val()); }).find('select').change(); });
</script>
</asp:Content>
