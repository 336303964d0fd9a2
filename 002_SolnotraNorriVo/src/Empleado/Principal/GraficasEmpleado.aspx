<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Principal.Empleado_Principal_GraficasEmpleado" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Mis indicadores del mes</h3>
<div><%= licencia %></div>
<div id="divDatos"></div>
<script type="text/javascript">
  // The employee's dashboard works through the page's [WebMethod] CargarDatos: each chart (titulo) with its figures.
  function abrirError(titulo, mensaje) { document.getElementById('divDatos').innerText = titulo + ': ' + mensaje; }
  var x = new XMLHttpRequest();
  x.open('POST', location.pathname + '/CargarDatos', true);
  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
  x.onload = function () {
    var r = JSON.parse(x.responseText), div = document.getElementById('divDatos');
    if (x.status != 200) { div.innerText = 'Error: ' + r.Message; return; }
    r.d.forEach(function (g) {
      var h = document.createElement('h4'); h.innerText = g.titulo; div.appendChild(h);
      var t = document.createElement('table');
      (g.datos || []).forEach(function (d) { var tr = t.insertRow(); tr.insertCell().innerText = d.name || d.key; tr.insertCell().innerText = d.value; });
      div.appendChild(t);
    });
  };
  x.send('{}');
</script>
</asp:Content>
