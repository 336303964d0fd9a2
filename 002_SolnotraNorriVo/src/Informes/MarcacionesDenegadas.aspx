<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.MarcacionesDenegadas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Informe de marcaciones denegadas</h3>
Desde <input type="date" id="txtDesde" /> Hasta <input type="date" id="txtHasta" /> (máximo <%= diasReporte %> días)
Empresa <select id="ddlEmpresa" onchange="sucursales()"><%= ListEmpresa %></select>
Sucursal <select id="ddlSucursal"><option value="0">Todas</option></select>
Persona <input type="text" id="txtPersona" /> <input type="button" value="Buscar persona" onclick="personas()" />
<select id="ddlPersona"><option value="">Todas</option></select>
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod]s: CargarSucursales (the company's branches), cargarPersonas (clients
  // and employees by identification or name) and ConsultarReporte (the rows).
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
  document.getElementById('txtDesde').value = iso(new Date(hoy.getFullYear(), hoy.getMonth(), 1));
  document.getElementById('txtHasta').value = iso(hoy);
  function sucursales() { metodo('CargarSucursales', { nit: valor('ddlEmpresa') }, function (d) { opciones('ddlSucursal', d); }); }
  function personas() {
    metodo('cargarPersonas', { cc: valor('txtPersona') }, function (d) {
      opciones('ddlPersona', (d || []).map(function (p) { return { Value: p.identifi, Description: p.identifi + ' ' + p.nombre + ' (' + p.tipo + ')' }; }));
    });
  }
  sucursales();
  function consultar() {
    metodo('ConsultarReporte', { startDate: valor('txtDesde'), endDate: valor('txtHasta'), company: valor('ddlEmpresa'), identification: valor('ddlPersona'),
      branchId: parseInt(valor('ddlSucursal') || '0', 10) }, 'divDatos');
  }
</script>
</asp:Content>
