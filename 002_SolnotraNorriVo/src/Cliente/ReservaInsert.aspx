<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_WebControls_ReservaInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hfPosicion" runat="server"></asp:HiddenField>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:Label ID="Label_ClienteReserva" runat="server"></asp:Label>
<asp:TextBox ID="Label_Fecha" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_Clase" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_CupoDis" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteCan" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteRes" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_LimiteResHasta" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_HoraInicio" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_HoraFin" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_profesor" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_TipoClase" runat="server"></asp:TextBox>
<div id="divTiquetesDisponibles" runat="server"></div>
<asp:TextBox ID="lblTiquetesDisponibles" runat="server"></asp:TextBox>
<div id="divPuntosDisponibles" runat="server"></div>
<asp:TextBox ID="lblPuntosDisponibles" runat="server"></asp:TextBox>
<asp:TextBox ID="Label_procentajeCancela" runat="server"></asp:TextBox>
<asp:Label ID="lblcancela" runat="server"></asp:Label>
<asp:TextBox ID="lblbitUbicaciones" runat="server"></asp:TextBox>
<asp:DropDownList ID="DropDownList_Intensidad" runat="server" OnSelectedIndexChanged="DropDownList_Intensidad_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
<asp:LinkButton ID="btnReservar" Text="Reservar" runat="server" OnClick="btnReservar_Click"></asp:LinkButton>
<asp:Panel ID="Panel1" runat="server"></asp:Panel>
<span id="posicionElegida"></span>
<script type="text/javascript">
  // Each free position of the class (RenderizarUbicaciones) calls reservar(n): the booking takes the position from hfPosicion.
  function reservar(n) {
    document.getElementById('<%= hfPosicion.ClientID %>').value = n;
    document.getElementById('posicionElegida').innerText = 'Posición ' + n;
  }
  // The class's session booked each week from one date to another: GetEvens gives the sessions of the span at this
  // session's hour, ReservaPeriodica books those of this session's weekday.
  function reservaPeriodica() {
    var dia = new Date(new URLSearchParams(location.search).get('date').split(' ')[0].split('/').reverse().join('-') + 'T00:00:00').getDay();
    llamar('GetEvens', { fechaDesde: document.getElementById('txtPeriodicaDesde').value, FechaHasta: document.getElementById('txtPeriodicaHasta').value, reservaMasiva: false }, function (lista) {
      var sesiones = (lista || []).filter(function (s) { return new Date(s.start.split(/[ T]/)[0] + 'T00:00:00').getDay() == dia; });
      llamar('ReservaPeriodica', { lista: JSON.stringify(sesiones), ubicacion: document.getElementById('<%= hfPosicion.ClientID %>').value || '0',
        intensidad: document.getElementById('<%= DropDownList_Intensidad.ClientID %>').value == '-1' ? 'Baja' : document.getElementById('<%= DropDownList_Intensidad.ClientID %>').value },
        function (r) { document.getElementById('respuestaPeriodica').innerText = (r || []).join('\n'); });
    });
  }
  function llamar(metodo, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', 'ReservaInsert.aspx/' + metodo, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () { var r = JSON.parse(x.responseText); if (x.status != 200) document.getElementById('respuestaPeriodica').innerText = r.Message; else alTerminar(r.d); };
    x.send(JSON.stringify(datos));
  }
</script>
<p>Reserva periódica desde <input type="date" id="txtPeriodicaDesde" /> hasta <input type="date" id="txtPeriodicaHasta" />
<input type="button" value="Reserva periódica" onclick="reservaPeriodica()" /></p>
<div id="respuestaPeriodica"></div>
</asp:Content>
