<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.InterfacesContables" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Interfaces contables</h3>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" /> (máximo <%= diasReporte %> días)
Empresa <select id="ddlEmpresa"><%= ListEmpresa %></select>
Sucursal (0: todas) <input type="number" id="txtSucursal" value="0" />
Interfaz <select id="ddlInterfaz"><%= ListInterfaces %></select>
<input type="button" value="Consultar archivos" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The page works through its [WebMethod]s: getInterfacesArchivosContables lists the interface's files,
  // getDescargarDetalle answers a file's content (base64), which is downloaded.
  function valor(id) { return document.getElementById(id).value; }
  var hoy = new Date();
  function iso(d) { return d.getFullYear() + '-' + ('0' + (d.getMonth() + 1)).slice(-2) + '-' + ('0' + d.getDate()).slice(-2); }
  document.getElementById('txtDesde').value = iso(new Date(hoy.getFullYear(), hoy.getMonth(), 1));
  document.getElementById('txtHasta').value = iso(hoy);
  function llamar(nombre, datos, hecho) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { document.getElementById('divDatos').innerText = 'Error: ' + r.Message; return; }
      hecho(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function consultar() {
    llamar('getInterfacesArchivosContables', { fechadesde: valor('txtDesde'), fechahasta: valor('txtHasta'), codigo: valor('ddlInterfaz') }, function (archivos) {
      var div = document.getElementById('divDatos');
      div.innerHTML = '';
      if (!archivos) { div.innerText = 'Sin registros'; return; }
      var t = document.createElement('table');
      archivos.forEach(function (a) {
        var tr = t.insertRow();
        tr.insertCell().innerText = a.Codigo; tr.insertCell().innerText = a.NombreArchivo; tr.insertCell().innerText = a.DescripcionArchivo;
        var b = document.createElement('input'); b.type = 'button'; b.value = 'Descargar';
        b.onclick = function () { descargar(a); };
        tr.insertCell().appendChild(b);
      });
      div.appendChild(t);
    });
  }
  function descargar(a) {
    llamar('getDescargarDetalle', { fechadesde: valor('txtDesde'), fechahasta: valor('txtHasta'), cdSucursal: parseInt(valor('txtSucursal') || '0'),
      archivo: a.Codigo + '|' + a.NombreArchivo }, function (base64) {
      var l = document.createElement('a');
      l.href = 'data:text/plain;base64,' + base64;
      l.download = a.NombreArchivo + '.' + a.ExtensionArchivo;
      l.innerText = l.download;
      document.getElementById('divDatos').appendChild(l);
      l.click();
    });
  }
</script>
</asp:Content>
