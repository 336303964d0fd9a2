<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Admin.master" Inherits="LogPel" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Log de servicios</h3>
Desde <input type="datetime-local" id="txtFechainihora" /> Hasta <input type="datetime-local" id="txtFechaFinhora" />
Gimnasio (código, 0 todos) <input type="text" id="ddlGym" value="0" />
Servicio <input type="text" id="txtServicio" />
Tipo <select id="txtTipo"><option value="">Todos</option><option value="Error">Error</option><option value="Proceso">Proceso</option></select>
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The log works through the page's [WebMethod] ConsultadeLog.
  function metodo(nombre, datos, destino) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { document.getElementById(destino).innerText = 'Error: ' + r.Message; return; }
      if (typeof destino == 'function') { destino(r.d); return; }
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
  function opciones(id, lista) {
    var s = document.getElementById(id);
    s.options.length = 1;
    (lista || []).forEach(function (i) { var o = document.createElement('option'); o.value = i.Value; o.text = i.Description; s.appendChild(o); });
  }
  function valor(id) { return document.getElementById(id).value; }
  var hoy = new Date();
  function iso(d) { return d.getFullYear() + '-' + ('0' + (d.getMonth() + 1)).slice(-2) + '-' + ('0' + d.getDate()).slice(-2); }
  function local(d) { return iso(d) + 'T' + ('0' + d.getHours()).slice(-2) + ':' + ('0' + d.getMinutes()).slice(-2); }
  document.getElementById('txtFechainihora').value = iso(hoy) + 'T00:00';
  document.getElementById('txtFechaFinhora').value = local(new Date(hoy.getTime() + 3600000));
  function consultar() {
    metodo('ConsultadeLog', { txtFechainihora: valor('txtFechainihora'), txtFechaFinhora: valor('txtFechaFinhora'), ddlGym: valor('ddlGym'),
      txtServicio: valor('txtServicio'), txtTipo: valor('txtTipo') }, 'divDatos');
  }
</script>
</asp:Content>
