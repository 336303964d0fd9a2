<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_Reservar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="ddl_Clases" runat="server" onchange="cargarHorarios()"></asp:DropDownList>
<div id="divHorarios"></div>
<script type="text/javascript">
  // The page's [WebMethod] GetEvens(cdclass, mes, year) gives the chosen class's schedule of the
  // current month; each event's url is its booking page (ReservaInsert.aspx?...).
  function cargarHorarios() {
    var clase = document.getElementById('<%= ddl_Clases.ClientID %>').value;
    var div = document.getElementById('divHorarios');
    div.innerHTML = '';
    if (clase == 'SELECCIONE') return;
    var hoy = new Date();
    var x = new XMLHttpRequest();
    x.open('POST', 'Reservar.aspx/GetEvens', true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { div.innerText = r.Message; return; }
      r.d.forEach(function (ev) {
        var a = document.createElement(ev.url ? 'a' : 'span');
        if (ev.url) a.href = ev.url;
        a.innerText = (ev.start || '') + ' ' + (ev.title || '');
        var p = document.createElement('p'); p.appendChild(a); div.appendChild(p);
      });
    };
    x.send(JSON.stringify({ cdclass: parseInt(clase, 10), mes: hoy.getMonth() + 1, year: hoy.getFullYear() }));
  }
</script>
</asp:Content>
