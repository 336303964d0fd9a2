<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Reservas.Empleado_Reservas_ReservaInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hfPosicion" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Image ID="Image_Clase" runat="server"></asp:Image>
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:Label ID="Label_Fecha" runat="server"></asp:Label>
<asp:Label ID="Label_Clase" runat="server"></asp:Label>
<asp:Label ID="Label_CupoDis" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteRes" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteResHasta" runat="server"></asp:Label>
<asp:Label ID="Label_LimiteCan" runat="server"></asp:Label>
<asp:Label ID="Label_HoraInicio" runat="server"></asp:Label>
<asp:Label ID="Label_HoraFin" runat="server"></asp:Label>
<asp:Label ID="Label_profesor" runat="server"></asp:Label>
<asp:Label ID="Label_TipoClase" runat="server"></asp:Label>
<div id="divTiquetesDisponibles" runat="server"></div>
<asp:Label ID="lblTiquetesDisponibles" runat="server"></asp:Label>
<div id="divPuntosDisponibles" runat="server"></div>
<asp:Label ID="lblPuntosDisponibles" runat="server"></asp:Label>
<asp:Label ID="Label_tiqmegasDis" runat="server"></asp:Label>
<asp:Label ID="Label_megas_dispo" runat="server"></asp:Label>
<asp:Label ID="Label_tiq_megas" runat="server"></asp:Label>
<asp:Label ID="Label_Megas" runat="server"></asp:Label>
<asp:Label ID="Label_lblprocentajeCancela" runat="server"></asp:Label>
<asp:Label ID="Label_procentajeCancela" runat="server"></asp:Label>
<asp:Label ID="lblbitUbicaciones" runat="server"></asp:Label>
<asp:HiddenField ID="hidden_cdclase" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hidden_cdhorario_clase" runat="server"></asp:HiddenField>
<asp:DropDownList ID="DropDownList_Intensidad" runat="server" OnSelectedIndexChanged="DropDownList_Intensidad_SelectedIndexChanged"></asp:DropDownList>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<asp:Button ID="btnReservar" Text="Reservar" runat="server"></asp:Button>
<span id="posicionElegida"></span>
<p>Reserva periódica desde <asp:TextBox ID="TexfechaDesde" runat="server" TextMode="Date"></asp:TextBox>
hasta <asp:TextBox ID="TexfechaHasta" runat="server" TextMode="Date"></asp:TextBox>
<asp:CheckBox ID="chkReservaMasiva" runat="server" Text="Todas las sesiones"></asp:CheckBox>
<input type="button" value="Ver sesiones del periodo" onclick="verSesiones()" />
<input type="button" value="Reservar las sesiones marcadas" onclick="reservarSesiones()" /></p>
<div id="divSesiones"></div>
<script src="/Scripts/informes.js"></script>
<script type="text/javascript">
  // Each free position of the class calls reservar(n): the bookings take the position from hfPosicion.
  function reservar(n) {
    $('#<%= hfPosicion.ClientID %>').val(n);
    $('#posicionElegida').text('Posición ' + n);
  }
  // The page's web methods: GetEvens(fechaDesde, FechaHasta, reservaMasiva) gives the client's sessions of this class
  // and hour in the span (all marked when reservaMasiva), ReservaPeriodica(lista, ubicacion, intensidad) books those sent.
  var sesiones = [];
  function verSesiones() {
    var todas = $('#<%= chkReservaMasiva.ClientID %>').is(':checked');
    llamarPagina('GetEvens', { fechaDesde: $('#<%= TexfechaDesde.ClientID %>').val(), FechaHasta: $('#<%= TexfechaHasta.ClientID %>').val(), reservaMasiva: todas }, function (lista) {
      sesiones = lista || [];
      $('#divSesiones').empty().append($.map(sesiones, function (s, i) {
        return $('<p>').append($('<label>').append($('<input type="checkbox" class="sesion">').val(i).prop('checked', todas), ' ' + s.start + ' - ' + s.end + ' ' + s.title));
      }));
      if (!sesiones.length) $('#divSesiones').text('No hay datos para mostrar');
    });
  }
  function reservarSesiones() {
    var marcadas = $.map($('#divSesiones .sesion:checked'), function (c) { return sesiones[parseInt(c.value, 10)]; });
    llamarPagina('ReservaPeriodica', { lista: JSON.stringify(marcadas), ubicacion: $('#<%= hfPosicion.ClientID %>').val() || '0',
      intensidad: $('#<%= DropDownList_Intensidad.ClientID %>').val() }, function (r) { $('#divSesiones').text((r || []).join(' / ')); });
  }
</script>
</asp:Content>
