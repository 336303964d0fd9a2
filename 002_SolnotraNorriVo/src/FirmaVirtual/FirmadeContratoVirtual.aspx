<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.FirmaVirtual.FirmadeContratoVirtual" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/Scripts/mensajes.js"></script>
</head>
<body>
<form id="form1" runat="server">
<h3>Firma de contratos</h3>
<p>Identificación <input type="text" id="txtIdentificacion" />
<input type="button" id="btnConsultar" value="Consultar contratos pendientes" onclick="consultar()" /></p>
<div id="divCliente"></div>
<div id="divContratos"></div>
<div id="divFirmas" style="display:none">
  <p>Firma del cliente</p>
  <canvas id="cnvCliente" width="400" height="150" style="border:1px solid #000"></canvas>
  <input type="button" value="Borrar firma del cliente" onclick="borrar('cnvCliente')" />
  <div id="divAcudiente" style="display:none">
    <p>Firma del acudiente <span id="lblAcudiente"></span></p>
    <canvas id="cnvAcudiente" width="400" height="150" style="border:1px solid #000"></canvas>
    <input type="button" value="Borrar firma del acudiente" onclick="borrar('cnvAcudiente')" />
  </div>
  <p><input type="button" id="btnFirmar" value="Firmar contratos" onclick="firmar()" /></p>
</div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's [WebMethod]s: consultarContratosPendientesCliente lists the client's contracts still to sign,
  // GuardarFirmaContrato saves the signatures drawn here (PNG data URLs) on each of them.
  function parametro(n) { var m = new RegExp('[?&]' + n + '=([^&?]*)', 'i').exec(location.search); return m ? decodeURIComponent(m[1]) : ''; }
  function metodo(nombre, datos, alTerminar) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname + '/' + nombre, true);
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
      var r = JSON.parse(x.responseText);
      if (x.status != 200) abrirError('Error', r.Message); else alTerminar(r.d);
    };
    x.send(JSON.stringify(datos));
  }
  var contratos = null, firmado = {};
  function consultar() {
    metodo('consultarContratosPendientesCliente', { identificacionCliente: document.getElementById('txtIdentificacion').value.trim(), idgym: parseInt(parametro('id'), 10) }, function (r) {
      contratos = r;
      var div = document.getElementById('divContratos');
      div.innerHTML = '';
      document.getElementById('divFirmas').style.display = 'none';
      if (!r) { document.getElementById('divCliente').innerText = 'No se encontró el cliente.'; return; }
      document.getElementById('divCliente').innerText = r.nombreCliente + ' (' + r.identificacionCliente + ')';
      if (!r.lstContratos || r.lstContratos.length == 0) { div.innerText = 'No tiene contratos pendientes por firmar.'; return; }
      r.lstContratos.forEach(function (c) {
        var h = document.createElement('h4'); h.innerText = 'Contrato ' + c.cont_codigo; div.appendChild(h);
        var t = document.createElement('div'); t.innerHTML = c.cont_texto; div.appendChild(t);
      });
      var acudiente = r.necesitaFirmaAcudiente && !r.esMayorEdad;
      document.getElementById('divAcudiente').style.display = acudiente ? '' : 'none';
      document.getElementById('lblAcudiente').innerText = acudiente ? (r.nombreAcudiente || '') + ' (' + (r.identificacionAcudiente || '') + ')' : '';
      borrar('cnvCliente'); borrar('cnvAcudiente');
      document.getElementById('divFirmas').style.display = '';
    });
  }
  function sinTipo(o) { return JSON.parse(JSON.stringify(o, function (k, v) { return k == '__type' ? undefined : v; })); }
  function firmar() {
    var acudiente = contratos.necesitaFirmaAcudiente && !contratos.esMayorEdad;
    if (!firmado.cnvCliente || (acudiente && !firmado.cnvAcudiente)) { abrirError('Error', 'Firme en el recuadro antes de continuar.'); return; }
    var datos = sinTipo(contratos);
    datos.firmaCliente = document.getElementById('cnvCliente').toDataURL('image/png');
    if (acudiente) datos.firmaAcudiente = document.getElementById('cnvAcudiente').toDataURL('image/png');
    metodo('GuardarFirmaContrato', { objContratosCliente: datos }, function (ok) {
      if (ok) { consultar(); abrirError('Exitoso', 'Los contratos quedaron firmados.'); }
    });
  }
  function borrar(id) { var c = document.getElementById(id); c.getContext('2d').clearRect(0, 0, c.width, c.height); firmado[id] = false; }
  function lienzo(id) {
    var c = document.getElementById(id), g = c.getContext('2d'), trazando = false;
    function punto(e) { var r = c.getBoundingClientRect(), t = e.touches ? e.touches[0] : e; return { x: t.clientX - r.left, y: t.clientY - r.top }; }
    function inicio(e) { trazando = true; var q = punto(e); g.beginPath(); g.moveTo(q.x, q.y); e.preventDefault(); }
    function traza(e) { if (!trazando) return; var q = punto(e); g.lineTo(q.x, q.y); g.stroke(); firmado[id] = true; e.preventDefault(); }
    function fin() { trazando = false; }
    c.addEventListener('mousedown', inicio); c.addEventListener('mousemove', traza); window.addEventListener('mouseup', fin);
    c.addEventListener('touchstart', inicio); c.addEventListener('touchmove', traza); c.addEventListener('touchend', fin);
  }
  lienzo('cnvCliente'); lienzo('cnvAcudiente');
  document.getElementById('txtIdentificacion').value = parametro('cc');
  if (parametro('cc') != '') consultar();
</script>
</form>
</body>
</html>
