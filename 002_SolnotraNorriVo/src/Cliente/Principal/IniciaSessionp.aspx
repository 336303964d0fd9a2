<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/MasterWithoutSession.master" Inherits="Solnotra.NorriVo.Cliente.Principal.Cliente_Principal_IniciaSessionp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Image ID="imgLogoEmpresa" runat="server"></asp:Image>
<asp:Image ID="imgCliente" runat="server"></asp:Image>
<div id="divIngreso">
  <p>Usuario <input type="text" id="txtUsuario" /></p>
  <p>Contraseña <input type="password" id="txtClave" /></p>
  <p>Correo <input type="text" id="txtCorreo" /></p>
  <input type="button" id="btnIngresar" value="Ingresar" onclick="ingresar()" />
  <input type="button" id="btnRecuperar" value="¿Olvidó su contraseña?" onclick="recuperar()" />
</div>
<div id="divRegistro">
  <p>Identificación <input type="text" id="txtIdentificacionRegistro" /></p>
  <input type="button" id="btnValidarRegistro" value="Registrarse" onclick="validarRegistro()" />
</div>
<div id="divCrearClave" style="display:none">
  <p>Identificación <input type="text" id="txtIdRegistro" /></p>
  <p>Contraseña <input type="password" id="txtClaveRegistro" /></p>
  <p>Confirmar contraseña <input type="password" id="txtClaveRegistroConf" /></p>
  <input type="button" id="btnRegistrar" value="Crear cuenta" onclick="registrar()" />
</div>
<div id="divPreguntas">
  <p>Recuperar la contraseña con preguntas de seguridad</p>
  <p>Identificación <input type="text" id="txtIdPreguntas" /></p>
  <p>Correo <input type="text" id="txtCorreoPreguntas" /></p>
  <input type="button" id="btnPreguntas" value="Responder preguntas de seguridad" onclick="preguntas()" />
  <div id="divRespuestas"></div>
  <input type="button" id="btnValidarPreguntas" value="Validar respuestas" onclick="validarPreguntas()" style="display:none" />
</div>
<div id="divRedes"></div>
<div id="divMensaje"></div>
<script type="text/javascript">
  // The page's [WebMethod]s, called as ASP.NET page methods (JSON POST to IniciaSession.aspx/Method).
  function gimnasio() { var m = /[?&]id=(\d+)/i.exec(location.search); return m ? parseInt(m[1], 10) : 0; }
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
  function valor(id) { return document.getElementById(id).value; }
  function ingresar() {
    metodo('ValidarUsuarioIngreso', { usuario: valor('txtUsuario'), clave: valor('txtClave'), cdgimnasio: gimnasio() },
      function (url) { location.href = url; });
  }
  function registro() { var m = /[?&]IdRegistro=(\d+)/i.exec(location.search); return m ? m[1] : ''; }
  function validarRegistro() {
    metodo('ValidarRegistro', { ID: valor('txtIdentificacionRegistro'), cdgimnasio: gimnasio() },
      function (mensaje) { document.getElementById('divMensaje').innerText = mensaje; });
  }
  function registrar() {
    metodo('RegistrodeCliente', { id: valor('txtIdRegistro'), cdgimnasio: gimnasio(), registro: parseInt(registro(), 10),
      contrasena: valor('txtClaveRegistro'), contrasena_conf: valor('txtClaveRegistroConf') },
      function (mensaje) { document.getElementById('divMensaje').innerText = mensaje; });
  }
  if (registro() != '') {
    metodo('ValidarIdRegistro', { registro: registro(), cdgimnasio: gimnasio() }, function () {
      document.getElementById('divRegistro').style.display = 'none';
      document.getElementById('divCrearClave').style.display = '';
    });
  }
  function recuperar() {
    metodo('RecuperarContrasena', { usuario: valor('txtUsuario'), email: valor('txtCorreo'), cdgimnasio: gimnasio() },
      function (mensaje) { document.getElementById('divMensaje').innerText = mensaje; });
  }
  // Password recovery by security questions: the user's identification and e-mail are checked
  // (validateUserInformationServer), the questions come from the member's own data (getUserQuestionsServer: dates as
  // dd/mm/yyyy, lists answered by their id) and right answers lead to the password reset page (validateSecurityQuestionsServer).
  var listaPreguntas = [];
  function preguntas() {
    var id = valor('txtIdPreguntas');
    metodo('validateUserInformationServer', { usuario: id, email: valor('txtCorreoPreguntas'), cdgimnasio: gimnasio() }, function () {
      metodo('getUserQuestionsServer', { identifyUser: id, cdgimnasio: gimnasio() }, function (lista) {
        listaPreguntas = lista;
        var div = document.getElementById('divRespuestas'); div.innerHTML = '';
        lista.forEach(function (q, i) {
          var p = document.createElement('p'); p.appendChild(document.createTextNode(q.question + ' '));
          var campo;
          if (q.type == 'select') {
            campo = document.createElement('select');
            (q.listData || []).forEach(function (o) { var op = document.createElement('option'); op.value = o.id; op.text = o.value; campo.appendChild(op); });
          } else {
            campo = document.createElement('input'); campo.type = 'text';
            if (q.type == 'date') campo.placeholder = 'dd/mm/aaaa';
          }
          campo.id = 'respuesta' + i; p.appendChild(campo); div.appendChild(p);
        });
        document.getElementById('btnValidarPreguntas').style.display = '';
      });
    });
  }
  function validarPreguntas() {
    var opts = listaPreguntas.map(function (q, i) { return { key: q.key, question: q.question, type: q.type, answer: valor('respuesta' + i) }; });
    metodo('validateSecurityQuestionsServer', { opts: opts, identifyUser: valor('txtIdPreguntas'), cdgimnasio: gimnasio() },
      function (url) { if (url) location.href = url; });
  }
  // The gym's active social networks (GetActiveSocialNetworks); signing in with one needs the network's own sign-in.
  metodo('GetActiveSocialNetworks', { gymId: gimnasio() }, function (redes) {
    document.getElementById('divRedes').innerText = (redes || []).length ? 'Redes sociales del gimnasio: ' + redes.map(function (r) { return r.social_network_name; }).join(', ') : '';
  });
</script>
</asp:Content>
