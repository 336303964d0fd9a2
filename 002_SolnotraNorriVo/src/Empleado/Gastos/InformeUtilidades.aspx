<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_InformeUtilidades" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Informe de utilidades</h3>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" /> (máximo <%= diasReporte %> días)
Sucursal (0: todas) <input type="number" id="txtSucursal" value="0" />
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod] generarInformeUtilidadesWS: income, expenses and profit by branch.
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
  function consultar() {
    metodo('generarInformeUtilidadesWS', { fechaDesde: valor('txtDesde'), fechaHasta: valor('txtHasta'), idSucursal: parseInt(valor('txtSucursal') || '0') }, 'divDatos');
  }
</script>
</asp:Content>
