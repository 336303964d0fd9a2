<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_Principalp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<ul id="menuSocio"></ul>
<h3>Mi plan</h3><div id="divPlan"></div>
<h3>Mis facturas del mes</h3><div id="divFacturas"></div>
<h3>Mis cortesías del mes</h3><div id="divCortesias"></div>
<h3>Mis reservas</h3><div id="divReservas"></div>
<h3>Mis ingresos del mes</h3><div id="divEntradas"></div>
<h3>Mis citas</h3><div id="divCitas"></div>
<h3>Mi progreso</h3><div id="divGraficas"></div>
<h3>Mi rendimiento</h3><div id="divRendimiento"></div>
<h3>Mi plan de entrenamiento</h3><div id="divEntrenamiento"></div>
<h3>Encuesta de salud</h3><div id="divEncuesta"></div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The member's home works through the page's [WebMethod]s; each list is shown as a table.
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
    filas.forEach(function (f) { var tr = t.insertRow(); cols.forEach(function (c) { tr.insertCell().innerText = valor(f[c]); }); });
    div.appendChild(t);
  }
  // Dates come as "/Date(ms)/" from the page methods' serializer.
  function valor(v) { var m = /^\/Date\((-?\d+)\)\/$/.exec(v); return v == null ? '' : m ? fecha(new Date(+m[1])) : v; }
  function fecha(d) { return ('0' + d.getDate()).slice(-2) + '/' + ('0' + (d.getMonth() + 1)).slice(-2) + '/' + d.getFullYear(); }
  var hoy = new Date(), inicioMes = new Date(hoy.getFullYear(), hoy.getMonth(), 1);
  metodo('ConsultaPlanActual', {}, 'divPlan');
  metodo('ConsultaReservaClases', {}, 'divReservas');
  metodo('ConsultaEntradas', { fechadesde: fecha(inicioMes), fechahasta: fecha(hoy) }, 'divEntradas');
  metodo('ConsultaCitasreservas', {}, 'divCitas');
  metodo('cargarGraficas', {}, 'divGraficas');
  metodo('ConsultaFacturasCliente', { fechadesde: fecha(inicioMes), fechahasta: fecha(hoy) }, 'divFacturas');
  metodo('ConsultaCortesiasCliente', { fechadesde: fecha(inicioMes), fechahasta: fecha(hoy) }, 'divCortesias');
  metodo('cargarGraficasRendimiento', {}, 'divRendimiento');
  // The member's menu (GetMenu: the gym's member menus of the central platform, as list items) and the answers that are
  // text or one object: the training session's address, the health survey data (GetData).
  function texto(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () { var r = JSON.parse(x.responseText); if (x.status == 200) alTerminar(r.d); };
    x.send(JSON.stringify(datos));
  }
  texto('GetMenu', {}, function (html) { document.getElementById('menuSocio').innerHTML = html; });
  // ConsultadePlanEntrenamiento answers the query ("<gym>&cedula=<member>") of the training session page the gym's
  // trainer runs (Empleado/Entrenador/RealizarPlanEntrenamiento.aspx reads id and cedula).
  texto('ConsultadePlanEntrenamiento', {}, function (t) {
    var a = document.createElement('a'); a.href = '/Empleado/Entrenador/RealizarPlanEntrenamiento.aspx?id=' + t; a.innerText = 'Realizar mi plan de entrenamiento en el gimnasio';
    document.getElementById('divEntrenamiento').appendChild(a);
  });
  var gym = /[?&]id=(\d+)/i.exec(location.search);
  if (gym) texto('GetData', { idGym: parseInt(gym[1], 10) }, function (d) { if (d) tabla('divEncuesta', [d]); else document.getElementById('divEncuesta').innerText = 'Sin registros'; });
</script>
</asp:Content>
