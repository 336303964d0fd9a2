<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/InformesEmpleado_GymSoft.master" Inherits="Solnotra.NorriVo.Informes.InformesKPIs.InformesKPIsModulo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Informe de KPIs</h3>
Empresa <select id="ddlEmpresa" onchange="sucursales()"><%= ListEmpresa %></select>
Sucursal <select id="ddlSucursal"><option value="0">Todas</option></select>
Periodo <select id="ddlPeriodo"><%= ListPeriodoFact %></select>
<input type="button" value="Afiliados" onclick="consultar('CargarInformeKPIs')" />
<input type="button" value="Captación y fidelización" onclick="consultar('CargarInformeKPIsCaptacionFidelizacion')" />
<br />Detalle (lupa) <select id="ddlLupa"><option value="CargarAfiliados_GenerosLupa">Géneros</option><option value="CargarAfiliadosPorPlanes_Lupa">Planes</option>
<option value="CargarAfiliadosPorEdadLupa">Edades</option><option value="CargarAfiliadosPorAccesos_Lupa">Accesos</option><option value="CargarAfiliadosEnRiesgo_Lupa">En riesgo</option><option value="CargarAfiliadosPorEdadVisitantes">Visitantes</option><option value="CargarAfiliadosAntiguosContinuos">Antigüedad continua</option></select>
desde <select id="ddlPeriodoDesde"><%= ListPeriodoFact %></select> hasta <select id="ddlPeriodoHasta"><%= ListPeriodoFact %></select>
<input type="button" value="Ver detalle" onclick="consultar(valor('ddlLupa'), true)" />
<div id="divDatos"></div>
<script type="text/javascript">
  // The report works through the page's [WebMethod]s: CargarSucursales fills the branches of the company chosen;
  // CargarInformeKPIs and CargarInformeKPIsCaptacionFidelizacion answer the period's figures, shown group by group.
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
  function valor(id) { return document.getElementById(id).value; }
  function sucursales() {
    llamar('CargarSucursales', { nit: valor('ddlEmpresa') }, function (lista) {
      var s = document.getElementById('ddlSucursal');
      s.innerHTML = '<option value="0">Todas</option>';
      (lista || []).forEach(function (i) { var o = document.createElement('option'); o.value = i.Value; o.text = i.Description; s.appendChild(o); });
    });
  }
  function mostrar(div, nombre, v) {
    if (v == null || nombre == '__type') return;
    if (typeof v != 'object') { var p = document.createElement('div'); p.innerText = nombre + ': ' + v; div.appendChild(p); return; }
    var h = document.createElement('h4'); h.innerText = nombre; div.appendChild(h);
    if (Array.isArray(v)) {
      if (v.length == 0) return;
      var t = document.createElement('table'), cols = Object.keys(v[0]).filter(function (k) { return k != '__type'; });
      var tr = t.insertRow(); cols.forEach(function (c) { var th = document.createElement('th'); th.innerText = c; tr.appendChild(th); });
      v.forEach(function (f) { var r = t.insertRow(); cols.forEach(function (c) { r.insertCell().innerText = f[c] == null ? '' : f[c]; }); });
      div.appendChild(t);
    } else Object.keys(v).forEach(function (k) { mostrar(div, k, v[k]); });
  }
  function consultar(metodo, lupa) {
    var datos = { strNit: valor('ddlEmpresa'), branchId: parseInt(valor('ddlSucursal') || '0'), periodo: valor('ddlPeriodo') };
    if (metodo == 'CargarInformeKPIs' || /GenerosLupa|Planes_Lupa|EdadLupa|AntiguosContinuos/.test(metodo)) datos.categoriaInforme = '1';
    if (lupa) { datos.periodoDesde = valor('ddlPeriodoDesde'); datos.periodoHasta = valor('ddlPeriodoHasta'); }
    llamar(metodo, datos, function (r) { var div = document.getElementById('divDatos'); div.innerHTML = ''; mostrar(div, 'Informe', r); });
  }
</script>
</asp:Content>
