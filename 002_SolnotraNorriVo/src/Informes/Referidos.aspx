<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Referidos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Informe de referidos</h3>
<input type="checkbox" id="chkFechas" checked="checked" /> Con fechas: desde <input type="date" id="txtDesde" /> hasta <input type="date" id="txtHasta" /> (máximo <%= diasReporte %> días)
Vendedor <select id="ddlVendedor"><option value="0">Todos</option></select>
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod]s: GetDropDownInformation('Seller') fills the sellers, cargarInforme the rows.
  function metodo(nombre, datos, destino) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { document.getElementById(destino).innerText = 'Error: ' + r.Message; return; }
      tabla(destino, r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function tabla(destino, filas) {
    var div = document.getElementById(destino);
    div.innerHTML = '';
    if (!filas || filas.length == 0) { div.innerText = 'Sin registros'; return; }
    var t = document.createElement('table');
    var cols = Object.keys(filas[0]).filter(function (k) { return k != '__type'; });
    var h = t.insertRow(); cols.forEach(function (c) { var th = document.createElement('th'); th.innerText = c; h.appendChild(th); });
    filas.forEach(function (f) { var tr = t.insertRow(); cols.forEach(function (c) { tr.insertCell().innerText = f[c] == null ? '' : f[c]; }); });
    div.appendChild(t);
  }
  function valor(id) { return document.getElementById(id).value; }
  var hoy = new Date();
  function iso(d) { return d.getFullYear() + '-' + ('0' + (d.getMonth() + 1)).slice(-2) + '-' + ('0' + d.getDate()).slice(-2); }
  document.getElementById('txtDesde').value = iso(new Date(hoy.getFullYear(), hoy.getMonth(), 1));
  document.getElementById('txtHasta').value = iso(hoy);
  var xv = new XMLHttpRequest();
  xv.open('POST', location.pathname + '/GetDropDownInformation', true);
  xv.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  xv.onload = function () {
    if (xv.status != 200) return;
    var s = document.getElementById('ddlVendedor');
    (JSON.parse(xv.responseText).d || []).forEach(function (i) { var o = document.createElement('option'); o.value = i.Value; o.text = i.Description; s.appendChild(o); });
  };
  xv.send(JSON.stringify({ ddlName: 'Seller' }));
  function consultar() {
    metodo('cargarInforme', { conFecha: document.getElementById('chkFechas').checked, fechaDesde: valor('txtDesde'), fechaHasta: valor('txtHasta'),
      ddlcomercialEmpleado: valor('ddlVendedor') }, 'divDatos');
  }
</script>
</asp:Content>
