<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.Movement.MovementLog" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Registro de movimientos</h3>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" /> (máximo <%= diasReporte %> días)
Tabla <select id="ddlTabla"><option value="">Todas</option></select>
Tipo <select id="ddlTipo"><option value="">Todos</option><option value="I">Creación</option><option value="U">Modificación</option></select>
Empleado <input type="text" id="txtEmpleado" /> <input type="button" value="Buscar empleado" onclick="empleados()" />
<select id="ddlEmpleado"><option value="">Todos</option></select>
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The log works through the page's [WebMethod]s: LoadTables (the tables with movements), GetEmployeesByLikeIdServer (the
  // employees found by identification or name) and GetDataMovementServer (the movements, before and after each change).
  function metodo(nombre, datos, destino) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { document.getElementById('divDatos').innerText = 'Error: ' + r.Message; return; }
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
  function opciones(id, lista, clave, texto) {
    var s = document.getElementById(id);
    s.options.length = 1;
    (lista || []).forEach(function (i) { var o = document.createElement('option'); o.value = i[clave]; o.text = i[texto]; s.appendChild(o); });
  }
  function valor(id) { return document.getElementById(id).value; }
  var hoy = new Date();
  function iso(d) { return d.getFullYear() + '-' + ('0' + (d.getMonth() + 1)).slice(-2) + '-' + ('0' + d.getDate()).slice(-2); }
  document.getElementById('txtDesde').value = iso(new Date(hoy.getFullYear(), hoy.getMonth(), 1));
  document.getElementById('txtHasta').value = iso(hoy);
  metodo('LoadTables', {}, function (d) { opciones('ddlTabla', d, 'Value', 'Description'); });
  function empleados() { metodo('GetEmployeesByLikeIdServer', { searchKey: valor('txtEmpleado') }, function (d) { opciones('ddlEmpleado', d, 'employeeID', 'name'); }); }
  function consultar() {
    // The day "hasta" is included whole: the method compares the moment of each movement.
    var hasta = new Date(valor('txtHasta') + 'T00:00:00'); hasta.setDate(hasta.getDate() + 1);
    metodo('GetDataMovementServer', { opts: { DateFrom: valor('txtDesde'), DateTo: iso(hasta), TableId: valor('ddlTabla'), Type: valor('ddlTipo'),
      EmployeeId: valor('ddlEmpleado') } }, 'divDatos');
  }
</script>
</asp:Content>
