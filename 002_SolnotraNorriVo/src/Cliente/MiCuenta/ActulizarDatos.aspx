<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.MiCuenta.Cliente_MiCuenta_ActulizarDatos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="divDatos">
  <p>Identificación <input type="text" id="clientID" disabled="disabled" /></p>
  <p>Correo <input type="text" id="mail" /></p>
  <p>Nombres <input type="text" id="name" /></p>
  <p>Apellidos <input type="text" id="lastName" /></p>
  <p>Sexo <select id="genderID"></select></p>
  <p>Medio de transporte <select id="conveyanceID"></select></p>
  <p>Profesión <select id="professionID"></select></p>
  <p>Universidad <input type="text" id="university" /></p>
  <p>Dirección <input type="text" id="address" /></p>
  <p>Barrio <select id="neighborhoodID"></select></p>
  <p>Número de hijos <input type="text" id="numberChidren" /></p>
  <p>Estrato <select id="stratumID"></select></p>
  <p>Teléfono <input type="text" id="phone" /></p>
  <p>Celular <input type="text" id="cellPhone" /></p>
  <p>EPS <select id="epsID"></select></p>
  <p>RH <input type="text" id="rh" /></p>
  <p>Medicina prepagada <select id="prepaidHealthID"></select></p>
  <p>Nombre de contacto <input type="text" id="contactName" /></p>
  <p>Teléfono de contacto <input type="text" id="contactPhone" /></p>
  <input type="button" id="btnGuardar" value="Guardar" onclick="guardar()" />
</div>
<div id="divCambioSede" style="display:none">
  <p>Cambiar la sede de mi plan <select id="ddlSedeIngreso"></select>
  <input type="button" id="btnCambiarSede" value="Cambiar de sede" onclick="cambiarSede()" /></p>
</div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's [WebMethod]s: getDataClient() gives the member's data and the lists to choose from,
  // updateDataClient(client) saves it.
  var listas = { genderID: 'genders', conveyanceID: 'conveyances', professionID: 'professions', neighborhoodID: 'neighborhoods',
                 stratumID: 'stratum', epsID: 'eps', prepaidHealthID: 'prepaidHealth' };
  var textos = ['clientID', 'mail', 'name', 'lastName', 'university', 'address', 'numberChidren', 'phone', 'cellPhone', 'rh', 'contactName', 'contactPhone'];
  var gimnasio = 0;
  function mensaje(t) { document.getElementById('divMensaje').innerText = t; }
  function metodo(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) mensaje('Error: ' + r.Message); else alTerminar(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  function cargar() {
    metodo('getDataClient', {}, function (d) {
      var c = d.client || {};
      gimnasio = c.cdgimnasio || d.cdgimnasio;
      for (var id in listas) {
        var sel = document.getElementById(id);
        var o0 = document.createElement('option'); o0.value = '0'; o0.text = 'SELECCIONE'; sel.add(o0);
        (d[listas[id]] || []).forEach(function (e) { var o = document.createElement('option'); o.value = e.id; o.text = e.value; sel.add(o); });
        sel.value = String(c[id] || 0);
      }
      textos.forEach(function (id) { document.getElementById(id).value = c[id] == null ? '' : c[id]; });
    });
  }
  function guardar() {
    var c = { cdgimnasio: gimnasio };
    for (var id in listas) c[id] = parseInt(document.getElementById(id).value, 10) || 0;
    textos.forEach(function (id) { c[id] = document.getElementById(id).value; });
    c.numberChidren = parseInt(c.numberChidren, 10) || 0;
    metodo('updateDataClient', { client: c }, function () { mensaje('Datos actualizados'); });
  }
  // Changing the branch of the member's plan: offered when the gym allows it (ValidarCambiodesucursal), with the branches
  // the plan may move to (SucursalesIngreso, which also checks the changes left) and made by changeplanbranch.
  function sedes() {
    metodo('SucursalesIngreso', { identificacion: document.getElementById('clientID').value }, function (lista) {
      var sel = document.getElementById('ddlSedeIngreso'); sel.innerHTML = '';
      (lista || []).forEach(function (b) { var o = document.createElement('option'); o.value = b.BranchId; o.text = b.Name; sel.add(o); });
    });
  }
  function cambiarSede() {
    metodo('changeplanbranch', { identificacion: document.getElementById('clientID').value, idsucursal: parseInt(document.getElementById('ddlSedeIngreso').value, 10) || 0 },
      function (ok) { mensaje(ok ? 'Sede del plan cambiada' : 'No se pudo cambiar la sede del plan'); });
  }
  metodo('ValidarCambiodesucursal', {}, function (permite) { if (permite) { document.getElementById('divCambioSede').style.display = ''; sedes(); } });
  cargar();
</script>
</asp:Content>
