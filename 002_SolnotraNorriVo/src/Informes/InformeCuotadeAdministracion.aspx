<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformeCuotadeAdministracion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Informe de cuota de administración</h3>
Desde <input type="date" id="txtDateInicio" /> Hasta <input type="date" id="txtDateFinal" /> (máximo <%= diasReporte %> días)
Sucursal <select id="txtSucursal"><%= ListSucursal %></select>
Identificación <input type="text" id="strID" /> Nombre <input type="text" id="strNombre" />
Estado <select id="txtEstado"><option value="">Todos</option><option value="0">Pendiente</option><option value="1">Pagado</option></select>
<input type="button" value="Consultar" onclick="consultar()" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod] CargarFacturas (the invoices of plans with an administration fee and
  // whether the fee was paid); its rows are shown as a table.
  function valor(id) { return document.getElementById(id).value; }
  var hoy = new Date();
  function iso(d) { return d.getFullYear() + '-' + ('0' + (d.getMonth() + 1)).slice(-2) + '-' + ('0' + d.getDate()).slice(-2); }
  document.getElementById('txtDateInicio').value = iso(new Date(hoy.getFullYear(), hoy.getMonth(), 1));
  document.getElementById('txtDateFinal').value = iso(hoy);
  function consultar() {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/CargarFacturas', true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText), div = document.getElementById('divDatos');
      div.innerHTML = '';
      if (x.status != 200) { div.innerText = 'Error: ' + r.Message; return; }
      var filas = r.d;
      if (!filas || filas.length == 0) { div.innerText = 'Sin registros'; return; }
      var t = document.createElement('table'), cols = Object.keys(filas[0]).filter(function (k) { return k != '__type'; });
      var h = t.insertRow(); cols.forEach(function (c) { var th = document.createElement('th'); th.innerText = c; h.appendChild(th); });
      filas.forEach(function (f) { var tr = t.insertRow(); cols.forEach(function (c) { tr.insertCell().innerText = f[c] == null ? '' : f[c]; }); });
      div.appendChild(t);
    };
    x.send(JSON.stringify({ json: { txtSucursal: valor('txtSucursal'), txtDateInicio: valor('txtDateInicio'), txtDateFinal: valor('txtDateFinal'),
      strID: valor('strID'), strNombre: valor('strNombre'), txtEstado: valor('txtEstado') } }));
  }
</script>
</asp:Content>
