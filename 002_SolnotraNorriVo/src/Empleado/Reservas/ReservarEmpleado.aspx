<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas_ReservarEmpleado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:HiddenField ID="hidengimnasio" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="DropDownList_Clases" runat="server"></asp:DropDownList>
<asp:DropDownList ID="ddlInstructor" runat="server"></asp:DropDownList>
<input type="button" value="Ver horarios" onclick="cargarHorarios('GetEvens', {})" />
Mes <input type="number" id="txtMes" /> Año <input type="number" id="txtAnio" />
<input type="button" value="Ver horarios del mes" onclick="cargarHorarios('GetEvens2', { mes: $('#txtMes').val(), year: $('#txtAnio').val() })" />
<div id="divHorarios"></div>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">
  // The page's web methods: GetEvens(cdclass, idProfesional) gives the sessions of the class and teacher chosen (-1: all)
  // that can be booked now, GetEvens2 those of a month; each session's url is its booking page for the client
  // (ReservaInsert.aspx?...).
  $(function () { var hoy = new Date(); $('#txtMes').val(hoy.getMonth() + 1); $('#txtAnio').val(hoy.getFullYear()); });
  function cargarHorarios(metodo, datos) {
    datos.cdclass = parseInt($('#<%= DropDownList_Clases.ClientID %>').val(), 10);
    datos.idProfesional = parseInt($('#<%= ddlInstructor.ClientID %>').val(), 10);
    llamarPagina(metodo, datos, function (eventos) {
      $('#divHorarios').empty().append($.map(eventos || [], function (ev) {
        return $('<p>').append($('<a>').attr('href', ev.url).text(ev.start + ' - ' + ev.end + ' ' + ev.title + ' (' + ev.profesorP + ', cupos ' + ev.cupo + ')'));
      }));
      if (!(eventos || []).length) $('#divHorarios').text('No hay datos para mostrar');
    });
  }
</script>
</asp:Content>
