<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_ModGastos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Gastos</h3>
Sucursal <select id="ddl_sucursal"></select>
Proveedor <select id="ddl_proveedor"><option value="">Ninguno</option></select>
Tipo de gasto <select id="ddl_tipoGasto" onchange="subgrupos()"></select>
Subgrupo <select id="ddl_subGrupo"></select>
Valor (<%= simboloMoneda %>) <input type="number" id="txtValor" required="required" />
Forma de pago <select id="ddl_formaPago"><option>EFECTIVO</option><option>TRANSFERENCIA</option><option>TARJETA</option><option>CHEQUE</option></select>
Fecha del gasto <input type="date" id="txtFechaGasto" />
Nota <input type="text" id="txtNota" />
<input type="button" value="Guardar" onclick="guardar()" /> <span id="lblMensaje"></span>
<h4>Gastos activos</h4>
Número <input type="text" id="txtAnular" /> Motivo <input type="text" id="txtMotivo" /> <input type="button" value="Anular" onclick="anular()" />
<div id="divActivos"></div>
<h4>Gastos anulados</h4>
<div id="divAnulados"></div>
<script type="text/javascript">
  // The page works through its [WebMethod]s: fillComboBox and fillComboSubGTipoGasto fill the lists, InsertGastos saves an
  // expense (answers its number), listAllGastoByGym and listAllGastoAnuByGym list the active and voided ones,
  // nullifyGastos voids one.
  function metodo(nombre, datos, hecho) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) { document.getElementById('lblMensaje').innerText = 'Error: ' + r.Message; return; }
      hecho(r.d);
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
  function llenar(id, lista, clave, texto) {
    var s = document.getElementById(id);
    (lista || []).forEach(function (i) { var o = document.createElement('option'); o.value = i[clave]; o.text = i[texto]; s.appendChild(o); });
  }
  function valor(id) { return document.getElementById(id).value; }
  ['ddl_sucursal', 'ddl_proveedor', 'ddl_tipoGasto'].forEach(function (id) {
    metodo('fillComboBox', { ddlId: id }, function (d) { llenar(id, d, 'key', 'value'); if (id == 'ddl_tipoGasto') subgrupos(); });
  });
  function subgrupos() {
    document.getElementById('ddl_subGrupo').innerHTML = '';
    if (valor('ddl_tipoGasto')) metodo('fillComboSubGTipoGasto', { _codTipo: parseInt(valor('ddl_tipoGasto'), 10) }, function (d) { llenar('ddl_subGrupo', d, 'id', 'value'); });
  }
  function listar() {
    metodo('listAllGastoByGym', {}, function (d) { tabla('divActivos', d); });
    metodo('listAllGastoAnuByGym', {}, function (d) { tabla('divAnulados', d); });
  }
  var hoy = new Date();
  document.getElementById('txtFechaGasto').value = hoy.getFullYear() + '-' + ('0' + (hoy.getMonth() + 1)).slice(-2) + '-' + ('0' + hoy.getDate()).slice(-2);
  listar();
  function guardar() {
    // The lists read every expense's value: an expense is saved with one.
    if (valor('txtValor') === '') { document.getElementById('lblMensaje').innerText = 'Ingrese el valor del gasto'; return; }
    var gasto = { g_intIdSucursal: parseInt(valor('ddl_sucursal'), 10), g_intIdProveedor: valor('ddl_proveedor') ? parseInt(valor('ddl_proveedor'), 10) : null,
      g_intIdTipoGasto: parseInt(valor('ddl_tipoGasto'), 10), g_intIdSubGrupoTipoGasto: parseInt(valor('ddl_subGrupo'), 10), g_floValor: parseFloat(valor('txtValor')),
      g_strFormaPago: valor('ddl_formaPago'), g_strNota: valor('txtNota'), dtmFechaGasto: valor('txtFechaGasto') };
    metodo('InsertGastos', { objGastos: gasto }, function (d) {
      document.getElementById('lblMensaje').innerText = d ? 'Gasto guardado: ' + d : 'No se guardó el gasto';
      listar();
    });
  }
  function anular() {
    metodo('nullifyGastos', { idEgreso: parseInt(valor('txtAnular'), 10), motivo: valor('txtMotivo') }, function (d) {
      document.getElementById('lblMensaje').innerText = d ? 'Gasto anulado' : 'No se anuló el gasto';
      listar();
    });
  }
</script>
</asp:Content>
