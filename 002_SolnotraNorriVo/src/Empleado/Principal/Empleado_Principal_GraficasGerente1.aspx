<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Principal.Empleado_Principal_GraficasGerente1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Indicadores del año</h3>
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
Sucursal (0: todas) <input type="number" id="txtSucursal" value="0" />
Año <input type="number" id="txtAno" />
<input type="button" value="Consultar" onclick="cargar()" />
<p>Tipo 1: ventas; 2: clientes activos; 3: prospectos; 4: clientes nuevos; 5: planes a vencer en 7 días.</p>
<div id="divDatos"></div>
<script type="text/javascript">
  // The manager's dashboard works through the page's [WebMethod] CargarDatos; its rows are shown as a table.
  function abrirError(titulo, mensaje) { document.getElementById('divDatos').innerText = titulo + ': ' + mensaje; }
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
  function cargar() {
    metodo('CargarDatos', { sucursal: parseInt(document.getElementById('txtSucursal').value || '0'), year: parseInt(document.getElementById('txtAno').value) }, 'divDatos');
  }
  document.getElementById('txtAno').value = new Date().getFullYear();
  cargar();
</script>
</asp:Content>
