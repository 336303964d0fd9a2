<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.ClasesGrupales.Cliente_Mis_Reservas_Reservar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:DropDownList ID="txtSucursales" runat="server" OnSelectedIndexChanged="txtSucursales_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList>
<asp:DropDownList ID="ddl_Clases" runat="server"></asp:DropDownList>
<select id="selSucursal" onchange="cargarClases()"><%= ListSucursal %></select>
<select id="selClase" onchange="cargarHorarios()"><option value="0">Seleccione</option></select>
<div id="divHorarios"></div>
<script type="text/javascript">
  // The page's [WebMethod]s: CargarClases(idsucursal) gives the branch's classes, GetEvens(cdclass,
  // mes, year, intsucursal) the class schedule of the current month; each event's url is its
  // booking page.
  function metodo(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', 'Cliente_Mis_Reservas_Reservar.aspx/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) document.getElementById('divHorarios').innerText = r.Message; else alTerminar(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function cargarClases() {
    var suc = parseInt(document.getElementById('selSucursal').value, 10);
    var sel = document.getElementById('selClase');
    sel.length = 1;
    document.getElementById('divHorarios').innerHTML = '';
    if (suc == 0) return;
    metodo('CargarClases', { idsucursal: suc }, function (clases) {
      clases.forEach(function (c) { var o = document.createElement('option'); o.value = c.Value; o.text = c.Description; sel.add(o); });
    });
  }
  function cargarHorarios() {
    var suc = parseInt(document.getElementById('selSucursal').value, 10);
    var clase = parseInt(document.getElementById('selClase').value, 10);
    var div = document.getElementById('divHorarios');
    div.innerHTML = '';
    if (clase == 0) return;
    var hoy = new Date();
    metodo('GetEvens', { cdclass: clase, mes: hoy.getMonth() + 1, year: hoy.getFullYear(), intsucursal: suc }, function (eventos) {
      eventos.forEach(function (ev) {
        var a = document.createElement(ev.url ? 'a' : 'span');
        if (ev.url) a.href = ev.url;
        a.innerText = (ev.start || '') + ' ' + (ev.title || '');
        var p = document.createElement('p'); p.appendChild(a); div.appendChild(p);
      });
    });
  }
</script>
</asp:Content>
